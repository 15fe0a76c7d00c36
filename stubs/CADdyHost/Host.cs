// CAD host stand-in: the host object that an add-in's Init receives, its managers, the UI
// manager, and the script lines that stand for what a user does. No CAD system is rebuilt here:
// it implements what the add-ins call, so that their own code runs and computes real results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CADDYLIB_ICADdyAddIn = CADDYLib.ICADdyAddIn;

namespace CADdyHost
{
    public class Host : CADDYLib.CoCADdy
    {
        readonly Dictionary<string, object> _managers = new Dictionary<string, object>();
        CADDYLIB_ICADdyAddIn _addIn;

        /// <summary>Everything the host showed, in order (also written to the console).</summary>
        public readonly List<string> Output = new List<string>();

        /// <summary>Both folders are given with a trailing separator, as the add-ins expect.</summary>
        public Host(string homeDirectory, string exeDirectory)
        {
            HomeDirectory = WithSeparator(homeDirectory);
            ExeDirectory = WithSeparator(exeDirectory);
            Frame = new FrameManager(this);
            UI = new UIManager(this);
            Model = new ModelManager(this);
            _managers["CADdyDataTypes.CADdyDataTypesManager"] = new DataTypesManager();
            _managers["CADdy.CADdyPartManager"] = new PartManager();
            _managers["CADdy.CADdyDimensionManager"] = new DimensionManager();
            _managers["CADdy.CADdyAcisManager"] = new AcisManager();
            _managers["CADdy.CADdyAcisHelper"] = new AcisHelper();
        }

        static string WithSeparator(string directory)
        {
            directory = Path.GetFullPath(directory);
            return directory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? directory : directory + Path.DirectorySeparatorChar;
        }

        internal FrameManager Frame { get; private set; }
        internal UIManager UI { get; private set; }
        internal ModelManager Model { get; private set; }

        public object FrameManager { get { return Frame; } }
        public object ModelManager { get { return Model; } }
        public object UIManager { get { return UI; } }
        public object this[string name] { get { object manager; return _managers.TryGetValue(name, out manager) ? manager : null; } }
        public string HomeDirectory { get; private set; }
        public string ExeDirectory { get; private set; }

        internal void Show(string text)
        {
            Output.Add(text);
            Console.WriteLine(text);
        }

        /// <summary>
        /// Loads the add-in assembly, creates the class that carries the ProgId (or has it as its
        /// full name) and calls its Init with this host.
        /// </summary>
        public void Load(string assemblyFile, string progId)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyFile);
            Type type = assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(a => a.Value == progId))
                        ?? assembly.GetType(progId);
            if (type == null)
                throw new ArgumentException("no class with ProgId '" + progId + "' in " + assemblyFile);
            _addIn = (CADDYLIB_ICADdyAddIn)Activator.CreateInstance(type);
            _addIn.Init(this);
            Application.DoEvents();
        }

        /// <summary>Ends the active action and calls the add-in's Exit.</summary>
        public void Exit()
        {
            Frame.DestroyAction();
            if (_addIn != null)
                _addIn.Exit();
            _addIn = null;
        }

        /// <summary>
        /// Runs one line of input: a host command as the add-ins and dialogs send it
        /// (".Buildings.DefineWalls", "val.val floor 2.5", "val.point 1 2", "val.break"), or a
        /// stand-in line for what a user does with the mouse. Lines starting with '#' are comments.
        /// </summary>
        public void Run(string line)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#"))
                return;
            Frame.SendCommand(line);
            Application.DoEvents();
        }

        /// <summary>"x y" as a position, or null after an error.</summary>
        internal Position2D ParsePosition(string text)
        {
            double[] numbers = ParseNumbers(text);
            if (numbers == null || numbers.Length != 2)
            {
                UI.Error("a position 'x y' expected: '" + text + "'");
                return null;
            }
            return new Position2D(numbers[0], numbers[1]);
        }

        internal static double[] ParseNumbers(string text)
        {
            var numbers = new List<double>();
            foreach (string word in text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                double number;
                if (!double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return null;
                numbers.Add(number);
            }
            return numbers.ToArray();
        }
    }

    class UIManager : CADDYUILib.ICADdyUIManager
    {
        readonly Host _host;
        Form _mainWindow;

        internal UIManager(Host host) { _host = host; }

        public void Error(string sText) { _host.Show("error: " + sText); }

        /// <summary>The host's main window: a real form that stays hidden.</summary>
        public long MainWindowHandle
        {
            get
            {
                if (_mainWindow == null)
                {
                    _mainWindow = new Form { Text = "CADdyHost", ShowInTaskbar = false };
                    _mainWindow.CreateControl();
                }
                return _mainWindow.Handle.ToInt64();
            }
        }
    }

    class PartManager : CADDYPARTSLib.ICADdyPartManager { }

    class DimensionManager : CADDYDIMENSIONLib.ICADdyDimensionManager { }
}
