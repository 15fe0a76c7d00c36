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
            Application.Idle += OnIdle;
        }

        void OnIdle(object sender, EventArgs e) { Frame.RunQueue(); }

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
            Frame.RunQueue();
            Application.DoEvents();
        }

        /// <summary>The loaded add-in's assembly.</summary>
        internal Assembly AddInAssembly { get { return _addIn.GetType().Assembly; } }

        /// <summary>Ends the active action and calls the add-in's Exit.</summary>
        public void Exit()
        {
            Frame.DestroyAction();
            if (_addIn != null)
                _addIn.Exit();
            _addIn = null;
            Application.Idle -= OnIdle;
        }

        /// <summary>
        /// Runs one line of input: a host command as the add-ins and dialogs send it
        /// (".Buildings.DefineWalls", "val.val floor 2.5", "val.point 1 2", "val.break"), or a
        /// stand-in line (a first word without '.') for what a user does with the mouse and the
        /// host's own editing:
        ///   face x1 y1 x2 y2 x3 y3 ...     draws a face
        ///   line x1 y1 x2 y2               draws a straight segment
        ///   insert LIBRARY NAME x y [angle [scale]]   inserts a symbol of syl/LIBRARY
        ///   select ID ... [at x y] | select all   picks objects (the selection filter applies),
        ///                                  by default in the middle of the first one
        ///   move x y                       moves the cursor
        ///   attribute ID NAME [VALUE]      sets (or without value removes) a user attribute
        ///   copy ID dx dy                  copies an object, moved by dx dy
        ///   mirror ID                      mirrors an object about the vertical through its middle
        ///   delete ID
        ///   list                           prints the model
        /// Lines starting with '#' are comments.
        /// </summary>
        public void Run(string line)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#"))
                return;
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words[0].Contains("."))
                Frame.ExecuteCommand(line);
            else
                StandIn(words, line);
            Frame.RunQueue();
            Application.DoEvents();
        }

        void StandIn(string[] words, string line)
        {
            string rest = words.Length > 1 ? line.Substring(line.IndexOf(words[1], words[0].Length)) : "";
            double[] numbers = ParseNumbers(rest);
            switch (words[0])
            {
                case "face":
                case "line":
                    if (numbers == null || numbers.Length % 2 != 0 || numbers.Length < (words[0] == "face" ? 6 : 4))
                        break;
                    var points = Enumerable.Range(0, numbers.Length / 2).Select(i => new Position2D(numbers[2 * i], numbers[2 * i + 1])).ToList();
                    Added(words[0] == "face" ? (OpObject)new Face(Model, points) : new StraSeg(Model, points[0], points[1]));
                    return;
                case "insert":
                    double[] place = words.Length >= 5 ? ParseNumbers(string.Join(" ", words.Skip(3))) : null;
                    if (place == null || place.Length < 2 || place.Length > 4)
                        break;
                    string library = HomeDirectory + "syl" + Path.DirectorySeparatorChar + words[1];
                    Model.SymbolManager.ConnectLibrary(library);
                    var symbol = (Symbol)Model.SymbolManager.InsertOp2DSymbol(library, words[2], new Position2D(place[0], place[1]),
                                                                              new Angle(place.Length > 2 ? place[2] : 0), place.Length > 3 ? place[3] : 1);
                    if (symbol == null)
                        UI.Error("no symbol '" + words[2] + "' in " + library);
                    else
                        Show("+ " + symbol.Listing());
                    return;
                case "select":
                    int at = Array.IndexOf(words, "at");
                    List<OpObject> picked = words.Length == 2 && words[1] == "all" ? Model.Draft.Tree().Where(o => !(o is Container) || o is Group2D).ToList()
                                            : words.Skip(1).Take((at < 0 ? words.Length : at) - 1).Select(Find).Where(o => o != null).ToList();
                    Position2D where = at > 0 ? ParsePosition(string.Join(" ", words.Skip(at + 1))) : null;
                    if (picked.Count == 0 || (at > 0 && where == null))
                        break;
                    if (where == null)
                    {
                        CADDYDATATYPESLib.CADdy2DBox first = ((CADDYMODELLib.ICADdyOp2DElement)picked[0]).Box2D;
                        where = new Position2D((first.dLowX + first.dHighX) / 2, (first.dLowY + first.dHighY) / 2);
                    }
                    Frame.Select(picked, where);
                    return;
                case "move":
                    Position2D position = ParsePosition(rest);
                    if (position != null)
                        Frame.Move(position);
                    return;
                case "attribute":
                    OpObject owner = words.Length > 2 ? Find(words[1]) : null;
                    if (owner == null)
                        return;
                    owner.Attributes.RemoveAll(a => a.Type.Name == words[2]);
                    if (words.Length > 3)
                        owner.Attributes.Add(new AttInst(((UserAttTypeManager)Model.UserAttTypeManager).FindOrCreate(words[2]), line.Substring(line.IndexOf(words[3], line.IndexOf(words[2]) + words[2].Length))));
                    Show("= " + owner.Listing());
                    return;
                case "copy":
                    OpObject original = words.Length == 4 ? Find(words[1]) : null;
                    double[] offset = words.Length == 4 ? ParseNumbers(words[2] + " " + words[3]) : null;
                    if (original == null || offset == null)
                        break;
                    var copy = (OpObject)original.Copy();
                    var move = new Transform2D();
                    move.AppTranslation(new Vector2D(offset[0], offset[1]));
                    ((Element2D)copy).Modify(move);
                    Added(copy);
                    return;
                case "mirror":
                    var element = words.Length == 2 ? Find(words[1]) as Element2D : null;
                    if (element == null)
                        break;
                    CADDYDATATYPESLib.CADdy2DBox box = element.Box2D;
                    double middle = (box.dLowX + box.dHighX) / 2;
                    var mirror = new Transform2D();
                    mirror.AppTranslation(new Vector2D(-middle, 0));
                    mirror.AppScaleX(-1);
                    mirror.AppTranslation(new Vector2D(middle, 0));
                    element.Modify(mirror);
                    Show("= " + element.Listing());
                    return;
                case "delete":
                    OpObject deleted = words.Length == 2 ? Find(words[1]) : null;
                    if (deleted != null)
                        deleted.Delete();
                    return;
                case "list":
                    foreach (string entry in Listing())
                        Show(entry);
                    return;
            }
            UI.Error("cannot run '" + line + "'");
        }

        void Added(OpObject obj)
        {
            Model.Sketchboard.Add(obj);
            Show("+ " + obj.Listing());
        }

        OpObject Find(string id)
        {
            var obj = (OpObject)Model.GetObject(id);
            if (obj == null)
                UI.Error("no object " + id);
            return obj;
        }

        /// <summary>The 2D objects of the draft and the 3D objects, one line each.</summary>
        internal IEnumerable<string> Listing()
        {
            foreach (OpObject obj in Model.Draft.Tree().Concat(Model.Parent3D.Tree()))
                if (!(obj is Container) || obj is Group2D || obj is Group3D)
                    yield return (obj.Owner is Group2D || obj.Owner is Group3D ? "  " : "") + obj.Listing();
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
