namespace CADDYFRAMELib
{
}
