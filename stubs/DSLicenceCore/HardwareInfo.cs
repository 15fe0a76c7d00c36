// Stand-in of the licence library's hardware information (DSLicenceCore is outside code): the
// identifiers are read from this machine (Linux /proc and /sys); what the machine does not show
// stays null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DSLicenceCore
{
    public class HardwareInfo
    {
        public string computerName;
        public string biosID;
        public string processorID;
        public string harddiskID;
        public string logicalDiskID;
        public string hardwareHash;

        public HardwareInfo()
        {
            computerName  = Environment.MachineName;
            biosID        = readFirstLine("/sys/class/dmi/id/product_uuid") ?? readFirstLine("/sys/class/dmi/id/board_serial");
            Dictionary<string, string> cpu = readCpuInfo();
            processorID   = cpu.Count == 0 ? null : string.Join("-", new[] { "vendor_id", "cpu family", "model", "stepping" }.Select(k => cpu.ContainsKey(k) ? cpu[k] : ""));
            harddiskID    = readFirstLine(Path.Combine("/sys/block", systemDisk() ?? "-", "serial")) ?? readFirstLine(Path.Combine("/sys/block", systemDisk() ?? "-", "device/serial"));
            logicalDiskID = rootFileSystemUuid();
            hardwareHash  = calcHash(computerName + "|" + biosID + "|" + processorID + "|" + harddiskID + "|" + logicalDiskID);
        }

        /// <summary>
        /// The rows of the System Info page; a key ending in ":<Name>" starts a group whose header
        /// is its value.
        /// </summary>
        public List<KeyValuePair<string, string>> getValues()
        {
            var values = new List<KeyValuePair<string, string>>();
            values.Add(new KeyValuePair<string, string>("Computer:<Name>", "Computer"));
            values.Add(new KeyValuePair<string, string>("Name", Environment.MachineName));
            values.Add(new KeyValuePair<string, string>("Operating System", readFirstLine("/proc/sys/kernel/osrelease") ?? Environment.OSVersion.ToString()));
            values.Add(new KeyValuePair<string, string>("User", Environment.UserName));
            values.Add(new KeyValuePair<string, string>("Processor:<Name>", "Processor"));
            foreach (var item in readCpuInfo())
                values.Add(item);
            values.Add(new KeyValuePair<string, string>("Memory:<Name>", "Memory"));
            foreach (string line in readLines("/proc/meminfo").Take(3))
                values.Add(splitPair(line));
            values.Add(new KeyValuePair<string, string>("Drives:<Name>", "Drives"));
            foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.IsReady && d.TotalSize > 0))
                values.Add(new KeyValuePair<string, string>(drive.Name, drive.DriveFormat + ", " + (drive.TotalSize >> 20) + " MB"));
            return values;
        }

        private static Dictionary<string, string> readCpuInfo()
        {
            // the first processor block of /proc/cpuinfo, up to the first empty line
            var cpu = new Dictionary<string, string>();
            foreach (string line in readLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != ""))
            {
                var pair = splitPair(line);
                if (pair.Key != "flags" && pair.Key != "bugs" && !cpu.ContainsKey(pair.Key))
                    cpu.Add(pair.Key, pair.Value);
            }
            return cpu;
        }

        private static string systemDisk()
        {
            // the first block device that is neither a loop, ram nor zram device
            if (!Directory.Exists("/sys/block"))
                return null;
            return Directory.GetDirectories("/sys/block").Select(Path.GetFileName).OrderBy(n => n)
                            .FirstOrDefault(n => !n.StartsWith("loop") && !n.StartsWith("ram") && !n.StartsWith("zram"));
        }

        private static string rootFileSystemUuid()
        {
            // the device number of "/" in mountinfo, and its file system UUID in udev's data
            string device = readLines("/proc/self/mountinfo").Select(l => l.Split(' ')).Where(p => p.Length > 4 && p[4] == "/").Select(p => p[2]).LastOrDefault();
            string uuid = readLines("/run/udev/data/b" + device).FirstOrDefault(l => l.StartsWith("E:ID_FS_UUID="));
            return (device == null || uuid == null) ? null : uuid.Substring("E:ID_FS_UUID=".Length);
        }

        private static string calcHash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return string.Join("-", Enumerable.Range(0, 4).Select(i => BitConverter.ToString(hash, i * 2, 2).Replace("-", "")));
            }
        }

        private static KeyValuePair<string, string> splitPair(string line)
        {
            int colon = line.IndexOf(':');
            if (colon < 0)
                return new KeyValuePair<string, string>(line.Trim(), "");
            return new KeyValuePair<string, string>(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
        }

        private static IEnumerable<string> readLines(string file)
        {
            try { return File.ReadAllLines(file); }
            catch (Exception) { return new string[0]; }
        }

        private static string readFirstLine(string file)
        {
            string line = readLines(file).FirstOrDefault();
            return string.IsNullOrWhiteSpace(line) ? null : line.Trim();
        }
    }
}
