namespace CADDYDATATYPESLib
{
}
