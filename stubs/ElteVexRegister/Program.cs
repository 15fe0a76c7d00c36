// Stand-in of ElteVexRegister.exe, the helper that PelnoVio starts elevated to patch a protected
// CAD executable (outside code). Arguments: "<target>" 0x<offset> "<patch file>"; the patch file
// holds a 4-byte little-endian length and that many bytes, which are written into the target at
// the offset.
using System;
using System.Globalization;
using System.IO;

namespace ElteVexRegister
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: ElteVexRegister <target> 0x<offset> <patch file>");
                return 2;
            }
            try
            {
                string offset = args[1].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? args[1].Substring(2) : args[1];
                long position = long.Parse(offset, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                byte[] block;
                using (var reader = new BinaryReader(File.OpenRead(args[2])))
                    block = reader.ReadBytes(reader.ReadInt32());
                using (var target = File.Open(args[0], FileMode.Open, FileAccess.Write))
                {
                    target.Seek(position, SeekOrigin.Begin);
                    target.Write(block, 0, block.Length);
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ElteVexRegister: " + e.Message);
                return 1;
            }
        }
    }
}
