/*
 * Works on the target program as a file: starting it from the dialog, patching the licence block
 * into it in place, and patching it through the runner and the elevated helper for a user without
 * administrator rights. The tests call chmod, chown, runuser and mono, so they need a Unix host
 * and rights to change owners and switch users.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PelnoVio;
using Xunit;

namespace Tests.PelnoVio
{
    public class ProgramFileTests
    {
        [Fact]
        public void StartButtonStartsTheTargetInItsDefaultUserDir()
        {
            using (var manager = new LicenceManager())
            {
                string userDir = Directory.CreateDirectory(Path.Combine(manager.Dir, "user")).FullName;
                string target = Path.Combine(manager.Dir, "cad.exe");
                // The target is a shell script that writes its arguments into started.txt in its
                // current directory. That one file shows both the arguments and the working
                // directory.
                File.WriteAllText(target, "#!/bin/sh\necho \"$@\" > started.txt\n");
                Process.Start("chmod", "+x " + target).WaitForExit();
                // The ini named after the target supplies DefaultUserDir, the folder the target
                // must start in.
                File.WriteAllText(Path.Combine(manager.Dir, "cad.ini"), "[Program]\nDefaultUserDir=" + userDir + "\n");
                string cwd = Directory.GetCurrentDirectory();
                try
                {
                    manager.Start("x", target, "CADdy", "A User", "", "#31.12.2099");
                    manager.Open();
                    manager.Click("buttonFullStart");
                    Assert.False(manager.Dialog.Visible);
                    string started = Path.Combine(userDir, "started.txt");
                    // The target runs in its own process, so the test polls up to 100 times 50 ms,
                    // about five seconds, for its output.
                    for (int i = 0; i < 100 && !File.Exists(started); i++)
                        Thread.Sleep(50);
                    Assert.Equal("-SuppressStartupDialogs", File.ReadAllText(started).Trim());
                }
                finally
                {
                    // The current directory belongs to the whole test process, so it is restored
                    // whatever the start did to it.
                    Directory.SetCurrentDirectory(cwd);
                }
            }
        }

        [Fact]
        public void PatchWritesFiveSlotsAtThePatternOrPositionAndKeepsTheFileTime()
        {
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                var info = new PatchInfo("A User", "An Org", "4711#31.12.2099", "KEY", "special");
                DateTime written = new DateTime(2020, 5, 6, 7, 8, 9);
                File.SetLastWriteTime(target, written);
                byte[] before = File.ReadAllBytes(target);

                // Position 0 makes the patch search for the pattern, which MakeTarget placed at
                // offset 16.
                Assert.True(PatchFile.PatchProgramm(0, target, info));
                byte[] after = File.ReadAllBytes(target);
                Assert.Equal(new[] { "A User", "An Org", "4711#31.12.2099", "KEY", "special" }, RegisterTests.Slots(target, 16));
                // Five 60-byte slots take 300 bytes, so only offsets 16 to 315 may change. The
                // first 16 bytes and everything from 316 on must stay the same.
                Assert.Equal(before.Take(16), after.Take(16));
                Assert.Equal(before.Skip(316), after.Skip(316));
                // The last write time set before the patch must survive it.
                Assert.Equal(written, File.GetLastWriteTime(target));

                // -position: written there, without a search
                Assert.True(PatchFile.PatchProgramm(100, target, new PatchInfo("B", "", "", "", "")));
                Assert.Equal(new[] { "B", "", "", "", "" }, RegisterTests.Slots(target, 100));
                Assert.Equal("A User", RegisterTests.Slots(target, 16)[0]);

                // no pattern, no position: nothing is written
                string plain = Path.Combine(manager.Dir, "plain.exe");
                File.WriteAllBytes(plain, new byte[400]);
                // Without the pattern and with position 0, the patch returns false and leaves
                // every byte as it was.
                Assert.False(PatchFile.PatchProgramm(0, plain, info));
                Assert.Equal(new byte[400], File.ReadAllBytes(plain));
            }
        }

        [Fact]
        public void WithoutAdministratorTheElevatedHelperAppliesRegisterBin()
        {
            using (var manager = new LicenceManager())
            {
                string target = manager.MakeTarget();
                string temp = Directory.CreateDirectory(Path.Combine(manager.Dir, "temp")).FullName;
                // Both folders are opened to every user so the runner, run as nobody, can work in
                // them, and nobody is made the target's owner.
                Process.Start("chmod", "a+rwx " + manager.Dir + " " + temp).WaitForExit();
                Process.Start("chown", "nobody " + target).WaitForExit();
                // PatchProgramm run by a user who is no administrator
                string runner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PatchRunner.exe");
                // The runner takes position, target, user, organisation, serial, key and special.
                // TMPDIR points at the temp folder so the helper's file can be checked there.
                var start = new ProcessStartInfo("runuser", "-u nobody -- env TMPDIR=" + temp + " mono " + runner + " 0 " + target + " \"A User\" \"An Org\" 4711 KEY \"\"") { UseShellExecute = false, RedirectStandardError = true };
                using (Process process = Process.Start(start))
                {
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    // Standard error serves as the assertion message, so a failing run shows its
                    // output.
                    Assert.True(process.ExitCode == 0, error);
                }
                // The target changes after the runner has exited, so the test polls the first slot
                // up to 200 times 50 ms, about ten seconds.
                for (int i = 0; i < 200 && RegisterTests.Slots(target, 16)[0] == ""; i++)
                    Thread.Sleep(50);
                Assert.Equal(new[] { "A User", "An Org", "4711", "KEY", "" }, RegisterTests.Slots(target, 16));
                Assert.Equal(304, new FileInfo(Path.Combine(temp, "Register.bin")).Length);
            }
        }
    }
}
