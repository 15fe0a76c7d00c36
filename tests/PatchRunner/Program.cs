using PelnoVio;

namespace PatchRunner
{
    /// <summary>
    /// Runs PatchFile.PatchProgramm(position, target, user, organisation, serial, key, special) as
    /// a program of its own, so that a test can run it as a user without administrator rights.
    /// </summary>
    static class Program
    {
        static int Main(string[] a)
        {
            return PatchFile.PatchProgramm(long.Parse(a[0]), a[1], new PatchInfo(a[2], a[3], a[4], a[5], a[6])) ? 0 : 1;
        }
    }
}
