using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelnoVio;

namespace Tests.PelnoVio
{
    /// <summary>
    /// Runs the licence manager's start as Program.Main does (ini file, messages, arguments, the
    /// dialog), with the program placed in a fresh folder that holds its ini, message and target
    /// files.
    /// </summary>
    internal sealed class LicenceManager : IDisposable
    {
        internal readonly string Dir = Path.Combine(Path.GetTempPath(), "PelnoVio-" + Guid.NewGuid().ToString("N"));
        internal global::PelnoVio.PelnoVio Dialog;

        internal LicenceManager()
        {
            Directory.CreateDirectory(Dir);
        }

        internal string Ini { get { return Path.Combine(Dir, "PelnoVio.ini"); } }

        /// <summary>A small target program holding the patch pattern at offset 16.</summary>
        internal string MakeTarget()
        {
            string target = Path.Combine(Dir, "target.exe");
            File.WriteAllBytes(target, Enumerable.Repeat((byte)'.', 16).Concat(System.Text.Encoding.ASCII.GetBytes("YO_MCMULL_L")).Concat(new byte[400]).ToArray());
            return target;
        }

        internal void Start(params string[] args)
        {
            // the fields that Main's steps leave alone keep their start values for each run
            Program._programName = Path.Combine(Dir, "PelnoVio.exe");
            Program._dialogMode = Program.Mode.MODE_INITIAL;
            Program._patchPosition = 0;
            Program._errorCode = (int)Program.DngErrorCode.DNG_E_OK;
            Program._exeFullName = "";
            Program._application = "";
            Program._userBindDays = Program._bindDefaultTime;
            ProgramIniFile.Read();
            Messages.Init();
            typeof(Program).GetMethod("ScanParameter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        /// <summary>Shows the dialog; its Load event picks the mode and the tab.</summary>
        internal global::PelnoVio.PelnoVio Open()
        {
            Dialog = new global::PelnoVio.PelnoVio();
            Dialog.Show();
            Application.DoEvents();
            return Dialog;
        }

        internal T Field<T>(string name)
        {
            return (T)typeof(global::PelnoVio.PelnoVio).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dialog);
        }

        /// <summary>Clicks as a mouse does: the button takes the focus first.</summary>
        internal void Click(string button)
        {
            Field<Button>(button).Select();
            Field<Button>(button).PerformClick();
            Application.DoEvents();
        }

        internal string[] Tabs
        {
            get { return Field<TabControl>("tabControl").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray(); }
        }

        internal string SelectedTab
        {
            get { return Field<TabControl>("tabControl").SelectedTab.Name; }
        }

        public void Dispose()
        {
            if (Dialog != null && !Dialog.IsDisposed)
                Dialog.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
