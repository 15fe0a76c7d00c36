using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using DSLicenceCore;

namespace PelnoVio
{
    //
    // PatchProgramm
    //
    // class to manipulate a binary file by searching for a specific pattern and then patch it
    // following the pattern with different data
    //
    // used by ds licence client to patch several programs with default data to register
    // them with the correct user, organisation, serialnumber and registration key data
    // 
    class PatchFile
    {
        // search for a specfic string patter in a file, read by 4kb chunks
        private static long searchPattern(string fileName, string pattern)        
        {
            try
            { 
                // Opened read-only, so the search works even where the program file is
                // write-protected.
                FileStream stream =  File.Open(fileName, FileMode.Open, FileAccess.Read);
                long filePos = 0;

                byte[] buffer = new byte[4096];
                int readCount;
                int matchIndex = 0;
                // Each char of the pattern is compared with one file byte, so only patterns of
                // single-byte characters can match.
                int patternLength = pattern.Length;
                while ((readCount = stream.Read(buffer, 0, 4096)) > 0)
                {
                    // search for byte pattern in current read buffer
                    for (int index = 0; index<readCount; index++)
                    {
                        // if current byte matches the current search pattern then
                        // advance, otherwise reset to begin of pattern again
                        if (buffer[index] == pattern[matchIndex])
                        {
                            // matchIndex counts how many pattern characters have matched in a row,
                            // across 4096-byte chunk boundaries.
                            matchIndex++;
                        }
                        else
                            matchIndex = 0;

                        // count up even if no match
                        filePos++;

                        // if entire pattern matched, exit with success
                        if (matchIndex == patternLength)   
                        {
                            stream.Close();
                            // filePos has counted every byte up to and including the last matched
                            // one. Example: an 11-char pattern starting at offset 100 ends at 110,
                            // filePos is 111, 111 - 11 = 100.
                            return filePos - patternLength;   // pattern found at this position
                        }
                    }
                }
                stream.Close();
            }
            catch (Exception)
            {
                // Only failures to open or read the file land here. A pattern that is simply
                // absent shows no message.
                Program.ErrorMessage(Mes.ErrPatchPatternNotFound);
            }

            // 0 means not found. The caller treats only positions greater than 0 as valid, so a
            // pattern at offset 0 counts as not found.
            return 0; // pattern not found
        }

        // helper function copy a string to an arbitrary buffer
        private static void copyStringToBuffer (byte[] buffer, int pos, string s)
        {
            // Encoding.Default is the system ANSI code page. Characters it cannot represent are
            // replaced.
            var src = Encoding.Default.GetBytes(s);
            // At most 59 bytes are copied, so the 60th byte of each slot stays 0 and terminates
            // the string.
            var cnt = Math.Min (59, src.Length);
            Buffer.BlockCopy(src, 0, buffer, pos, cnt);
        }

        // replace the patched data in the file from specific position
        // terminate all strings with 0-char, so content at 0x0000 will be empty
        // 60 byte boundary is reserved for each string, including the terminating 0-char
        private static bool patchData(string fileName, long filePos, string userName, string organization, 
                                        string serialNumber, string registrationKey, string information)        
        {
            bool result = false;
            try
            { 
                // FileMode.Open with write access does not truncate. Only the 300 bytes at filePos
                // are overwritten.
                FileStream stream =  File.Open(fileName, FileMode.Open, FileAccess.Write);
                stream.Seek(filePos, SeekOrigin.Begin);
                // Five 60-byte slots of zeros: user, organisation, serial, key, information.
                // Shorter or empty strings leave zeros behind them, clearing the old content.
                byte[] buffer = new byte[300];
                copyStringToBuffer(buffer,   0, userName);
                copyStringToBuffer(buffer,  60, organization);
                copyStringToBuffer(buffer, 120, serialNumber);
                copyStringToBuffer(buffer, 180, registrationKey);
                copyStringToBuffer(buffer, 240, information);
                // Writes the whole 300 bytes over the pattern, regardless of how long the strings
                // are.
                stream.Write(buffer, 0, buffer.Length);
                stream.Close();
                result = true;
            }
            catch (Exception)
            {
                Program.ErrorMessage(Mes.ErrPatchWriteError);
                result = false;
            }

            return result;
        }

        // write patch data to a patch file which will then be passed to elevated process to
        // actually change the file - this is used when the process doesn't have elevated
        // administrator privilegs to write to a protected file, as in case of c:\program file\xxx
        private static bool writePatchFile(string patchFile, string userName, string organization, 
                                        string serialNumber, string registrationKey, string information)        
        {
            bool result = false;
            try
            { 
                // Fixed layout: a 4-byte little-endian length (300) followed by the same 300-byte
                // block that patchData writes in place.
                BinaryWriter patchStream =  new BinaryWriter(File.Open(patchFile, FileMode.Create, FileAccess.Write));
                byte[] buffer = new byte[300];
                copyStringToBuffer(buffer,   0, userName);
                copyStringToBuffer(buffer,  60, organization);
                copyStringToBuffer(buffer, 120, serialNumber);
                copyStringToBuffer(buffer, 180, registrationKey);
                copyStringToBuffer(buffer, 240, information);
                patchStream.Write(buffer.Length);
                patchStream.Write(buffer);
                patchStream.Close();
                result = true;
            }
            catch (Exception)
            {
                Program.ErrorMessage(Mes.ErrPatchWriteError);
                result = false;
            }

            return result;
        }

        // run the ElteVexRegister.exe as administrator in elevated mode to patch the target exe            
        private static bool patchDataElevated(string fileName, long filePos, string userName, string organization, 
                                        string serialNumber, string registrationKey, string information)        
        {
            bool result = false;

            // check if exe exists
            var exe = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ElteVexRegister.exe");
            if (!File.Exists(exe))
            {
                Program.ErrorMessage("Cannot register Program - file not found!\n'" + exe + "'");
                return false;
            }

            // save patch file
            var patchFile = Path.Combine(Path.GetTempPath(), "Register.bin");
            if (!writePatchFile(patchFile, userName, organization, serialNumber, registrationKey, information))
            {
                return false;
            }

            // parameter patching file
            string patchFileParameter = string.Format("\"{0}\"  0x{1:X} \"{2}\"", fileName, filePos, patchFile);

            // run patch exe as elevated process
            LogFile.Write(3, "called '" + exe + "' as Administrator", false);
            // UseShellExecute must be true for the "runas" verb, which shows the elevation prompt.
            var startInfo = new ProcessStartInfo
                            {
                                UseShellExecute = true,
                                WorkingDirectory = Environment.CurrentDirectory,
                                FileName = exe,
                                Arguments = patchFileParameter,
                                Verb = "runas"
                            };
            try
            {
                // Declining the elevation prompt throws, so result stays false.
                Process.Start(startInfo);
                LogFile.Write(3, "Process.Start() executed without exception", false);
                // true only means the helper was started. It is not waited for, so its own outcome
                // is not known here.
                result = true;
            }
            catch
            {
                LogFile.Write(3, "Process.Start() failed with exception", false);
            }
            return result;
        }


        //
        // PatchProgramm - patch an exe file for ds licence
        //
        // - if filePos > 0 then use this position in file instead of searching for the patch sting
        //   this is a workaround for .net 64bit task manager executable since pattern is there 3-times and it is
        //   necessary to patch the last occurence and searching, the fourthtime, for the pattern
        //   doesn't work since the patch string already changed
        //
        public static bool PatchProgramm(long filePos, string fileName, PatchInfo patchInfo)
        {
            // check  
            if (!File.Exists(fileName))
            {
                Program.ErrorMessage("Cannot register Program - file not found!\n'" + fileName + "'");
                return false;
            }

            // default: no patch success
            bool result = false;
           
            // calculate file position of pattern
            if (filePos == 0)
                filePos = searchPattern(fileName, "YO_MCMULL_L");

            if (filePos > 0)
            {
                // get the modification dates to keep them intact
                var creation   = File.GetCreationTime(fileName);
                var lastWrite  = File.GetLastWriteTime(fileName);
                var lastAccess = File.GetLastAccessTime(fileName);

                // either directly patch, or call elevated dlicence call to do so
                if (Program.IsRunningAsAdmin())
                {
                    // Running as admin allows writing in place, even to protected folders.
                    result = patchData   (fileName, filePos, patchInfo._userName, patchInfo._organisation, 
                                                            patchInfo._serialDateHash, patchInfo._registrationKey, patchInfo._specialLicence);              
                }
                else
                {
                    result = patchDataElevated (fileName, filePos, patchInfo._userName, patchInfo._organisation, 
                                                            patchInfo._serialDateHash, patchInfo._registrationKey, patchInfo._specialLicence);              
                }

                // if successful, restore previous modification  dates
                if (result)
                {
                    // The timestamps are restored only on success, so a failed attempt leaves the
                    // file timestamps untouched.
                    File.SetCreationTime(fileName, creation);
                    File.SetLastWriteTime(fileName, lastWrite);
                    File.SetLastAccessTime(fileName, lastAccess);
                }
            }

            return result;
        }
    }

}
