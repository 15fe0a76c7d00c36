using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADdyHost;

namespace Tests.AddIns
{
    /// <summary>
    /// An add-in loaded into the CAD host stand-in as the host example does it, with fresh home
    /// and exe folders; Dispose calls the add-in's Exit.
    /// </summary>
    internal sealed class AddIn : IDisposable
    {
        internal readonly string Dir = Path.Combine(Path.GetTempPath(), "AddIn-" + Guid.NewGuid().ToString("N"));
        internal readonly Host Host;
        private bool _loaded;

        /// <summary>project: the add-in's folder and assembly, e.g. "StartAssistent/StartAssistent".</summary>
        internal AddIn(string project, string progId, Action<AddIn> prepare = null)
        {
            Directory.CreateDirectory(Home);
            Directory.CreateDirectory(Exe);
            if (prepare != null)
                prepare(this);
            Host = new Host(Home, Exe);
            // the add-in's own build output, in the configuration the tests are built in
            string configuration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar).Reverse().Take(2).Reverse().ToArray());
            string folder = Path.GetDirectoryName(project), assembly = Path.GetFileName(project);
            Host.Load(Path.Combine(Root, folder, "bin", configuration, assembly + ".dll"), progId);
            _loaded = true;
            // as in a new host session, the add-in's cached settings and attribute types start empty
            foreach (Type type in Host.AddInAssembly.GetTypes())
                foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => f.Name == "_current" || f.Name == "_attType"))
                    field.SetValue(null, null);
        }

        internal static string Root
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..")); }
        }

        /// <summary>
        /// Puts the Buildings add-in's settings files and the host's sample library into the
        /// home directory, as the README says.
        /// </summary>
        internal static void BuildingsHome(AddIn addIn)
        {
            foreach (string source in new[] { Path.Combine(Root, "Buildings", "Home"), Path.Combine(Root, "stubs", "CADdyHost", "Sample") })
                foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(addIn.Home, file.Substring(source.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
        }

        internal string Home { get { return Path.Combine(Dir, "home"); } }
        internal string Exe { get { return Path.Combine(Dir, "exe"); } }

        /// <summary>Runs the lines and gives what the host showed meanwhile.</summary>
        internal string[] Run(params string[] lines)
        {
            int start = Host.Output.Count;
            foreach (string line in lines)
                Host.Run(line);
            return Host.Output.Skip(start).ToArray();
        }

        /// <summary>Runs a line that draws or inserts an object and gives the new object's id.</summary>
        internal string Add(string line)
        {
            return Run(line).Single(l => l.StartsWith("+ ")).Split(' ')[1];
        }

        /// <summary>
        /// Starts an action of the add-in that no command starts, as a command handler does.
        /// </summary>
        internal object Start(string action, params object[] more)
        {
            object started = Activator.CreateInstance(Host.AddInAssembly.GetType("CADdyAddIn." + action), new object[] { 1, 2 }.Concat(more).ToArray());
            Host.Frame.RunQueue();
            return started;
        }

        /// <summary>The object of the model with that id.</summary>
        internal OpObject this[string id]
        {
            get { return Host.Model.Objects[id]; }
        }

        /// <summary>The 3D objects (placed solids, groups, scene items).</summary>
        internal List<OpObject> Objects3D
        {
            get { return Host.Model.Parent3D.Children.ToList(); }
        }

        /// <summary>The open dialog of that name.</summary>
        internal static Form Dialog(string name)
        {
            return Application.OpenForms.Cast<Form>().Single(f => f.Name == name && f.Visible);
        }

        /// <summary>
        /// Fills the dialog's fields and clicks the button, as a user does; the host then runs
        /// what the dialog sent.
        /// </summary>
        internal void Enter(string dialog, string button, params string[] fieldsAndTexts)
        {
            Form form = Dialog(dialog);
            for (int i = 0; i < fieldsAndTexts.Length; i += 2)
                form.Controls.Find(fieldsAndTexts[i], true).Single().Text = fieldsAndTexts[i + 1];
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            Host.Frame.RunQueue();
        }

        internal void Exit()
        {
            if (_loaded)
                Host.Exit();
            _loaded = false;
        }

        public void Dispose()
        {
            Exit();
            Directory.Delete(Dir, true);
        }
    }
}
