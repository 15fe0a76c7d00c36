// CAD host stand-in: the frame (command pools and commands, the command line, the active action
// and its events, messages per pool, the prompt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CADDYDATATYPESLib;
using CADDYFRAMELib;
using CADDYMODELLib;

namespace CADdyHost
{
    class FrameManager : CADdyFrameManager
    {
        readonly Host _host;
        readonly CommandPool _root;
        readonly Queue<string> _queue = new Queue<string>();
        readonly Dictionary<int, string> _arguments = new Dictionary<int, string>();
        readonly Dictionary<string, Dictionary<string, string>> _messages = new Dictionary<string, Dictionary<string, string>>();
        int _depth;
        int _nextHandle;
        Action _action;

        internal FrameManager(Host host)
        {
            _host = host;
            _root = new CommandPool(null, "");
            Prompt = new Prompt(host);
            UndoRedoManager = new UndoRedoManager();
            GraficRefreshManager = new GraficRefreshManager();
            OptionsPools = new OptionsPools();
            StatusBlock = new StatusBlock();
            // the host's own commands: values for the action, and commands of host pools
            foreach (string command in new[] { "val.val", "val.point", "val.break", "webBrowser.open", "webBrowser.close",
                                               "view.scroll_right", "view.scroll_left", "view.scroll_fast_right", "view.scroll_fast_left",
                                               "sys.wnd.statusDlg", "sys.wnd.statusToggleDlg", "op.sym.block" })
            {
                string[] path = command.Split('.');
                CommandPool pool = _root;
                foreach (string name in path.Take(path.Length - 1))
                    pool = (CommandPool)(((CommandPools)pool.CommandPools).Find(name) ?? pool.AddCommandPool(name));
                pool.AddCommand(path.Last(), tagCMDFLAG.CMD_NOBREAK);
            }
        }

        /// <summary>What the last add-in command returned.</summary>
        internal int LastResult { get; private set; }

        /// <summary>The active action's event sink, or null.</summary>
        internal ICADdyActionEventSink ActiveAction { get { return _action == null ? null : _action.Sink; } }

        public CADdyCommandPool RootCommandPool { get { return _root; } }
        public CADdyTargetManager TargetManager { get { return new TargetManager(_host.Model); } }
        public CADdyUndoRedoManager UndoRedoManager { get; private set; }
        public CADdyGraficRefreshManager GraficRefreshManager { get; private set; }
        public CADdyPrompt Prompt { get; private set; }
        public CADdyOptionsPools OptionsPools { get; private set; }
        public CADdyStatusBlock StatusBlock { get; private set; }

        /// <summary>
        /// The classes that the selection filter lets through, or null for all: the filter is in
        /// force while the add-in holds it (as a COM object until it is released).
        /// </summary>
        internal List<string> SelectionClasses
        {
            get
            {
                Filter filter;
                return _filter != null && _filter.TryGetTarget(out filter) ? filter.Classes : null;
            }
        }

        WeakReference<Filter> _filter;

        /// <summary>
        /// This stub ignores both flag arguments and filters only by the class list, whereas the
        /// host's selection filter also applies the flags.
        /// </summary>
        public ICADdySelectionFilter UseSelectionFilterWithTypes(tagFLTSELECTIONFLAG eFlags, tagFLTSELECTIONFLAG2 eFlags2, CADdyClassList pIClasses)
        {
            var filter = new Filter { Classes = ((ClassList)pIClasses).Names };
            _filter = new WeakReference<Filter>(filter);
            return filter;
        }

        public ICADdySelectionFilter UseSelectionFilter(tagFLTSELECTIONFLAG eFlags, tagFLTSELECTIONFLAG2 eFlags2)
        {
            var filter = new Filter();
            _filter = new WeakReference<Filter>(filter);
            return filter;
        }

        public ICADdyPointDefFilter UsePointDefFilter(tagFLTPOINTDEFFLAG eFlags) { return new Filter(); }

        /// <summary>Sends the objects that pass the selection filter, picked at the position, to the active action.</summary>
        internal void Select(IEnumerable<OpObject> objects, Position2D at)
        {
            if (_action == null)
            {
                _host.UI.Error("no action for a selection");
                return;
            }
            List<string> classes = SelectionClasses;
            var list = new OpObjectList(objects.Where(o => classes == null || classes.Contains(o.ClassName)));
            _action.Sink.ActionSelection(new SelectionEvent(list, at));
        }

        /// <summary>Sends the cursor position to the active action.</summary>
        internal void Move(Position2D position)
        {
            if (_action != null)
                _action.Sink.ActionDynamic2D(new PointEvent(position));
        }

        public void SendCommand(string sCommand)
        {
            _queue.Enqueue(sCommand);
        }

        public void ExecuteCommand(string sCommand)
        {
            _depth++;
            try { Execute(sCommand); }
            finally { _depth--; }
            if (_depth == 0)
                RunQueue();
        }

        /// <summary>Runs the commands sent meanwhile; the host does so whenever it is idle.</summary>
        internal void RunQueue()
        {
            while (_queue.Count > 0 && _depth == 0)
                ExecuteCommand(_queue.Dequeue());
        }

        public string GetCommandArguments(int lData)
        {
            string arguments;
            return _arguments.TryGetValue(lData, out arguments) ? arguments : "";
        }

        void Execute(string line)
        {
            line = line.Trim();
            int blank = line.IndexOf(' ');
            string path = blank < 0 ? line : line.Substring(0, blank);
            string arguments = blank < 0 ? "" : line.Substring(blank + 1).Trim();
            Command command = Find(path);
            if (command == null)
            {
                _host.UI.Error("unknown command '" + path + "'");
                return;
            }
            switch (command.FullName)
            {
                case ".val.val":
                case ".val.point":
                case ".val.break":
                    Value(command.FullName, arguments);
                    return;
            }
            if (_action != null && _action.Sink.ActionCommand(new CommandEvent(command, line)) != 0)
                return;
            if (!command.HasHandler)
            {
                _host.Show("> " + command.FullName + (arguments == "" ? "" : " " + arguments));
                return;
            }
            if ((command.Flags & tagCMDFLAG.CMD_BREAK) != 0)
                DestroyAction();
            int cmd = ++_nextHandle, data = ++_nextHandle;
            _arguments[data] = arguments;
            LastResult = command.Run(cmd, data);
        }

        /// <summary>The command of a path such as ".pool.command" or "pool.command".</summary>
        internal Command Find(string path)
        {
            string[] names = path.TrimStart('.').Split('.');
            CommandPool pool = _root;
            foreach (string name in names.Take(names.Length - 1))
            {
                pool = (CommandPool)((CommandPools)pool.CommandPools).Find(name);
                if (pool == null)
                    return null;
            }
            return ((Commands)pool.Commands).Cast<Command>().FirstOrDefault(c => c.Name == names.Last());
        }

        void Value(string command, string arguments)
        {
            if (_action == null)
            {
                _host.UI.Error("no action for '" + command + " " + arguments + "'");
                return;
            }
            if (command == ".val.break")
            {
                if (_action.Sink.ActionBreak(new Event()) == 0)
                    DestroyAction();
                return;
            }
            string[] words = arguments.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (command == ".val.val")
            {
                _action.Sink.ActionValue(new ValueEvent(words.Length > 0 ? words[0] : "", words.Length > 1 ? words[1].Trim() : ""));
                return;
            }
            Position2D position = _host.ParsePosition(arguments);
            if (position != null)
                _action.Sink.ActionPoint2D(new PointEvent(position));
        }

        public CADdyAction CreateAction(int lCmd, int lData, ICADdyActionEventSink pISink)
        {
            DestroyAction();
            _action = new Action(pISink);
            return _action;
        }

        /// <summary>Ends the active action.</summary>
        internal void DestroyAction()
        {
            Action action = _action;
            _action = null;
            _filter = null;
            if (action != null)
                action.Sink.ActionDestroy();
        }

        #region messages

        Dictionary<string, string> Pool(string name)
        {
            Dictionary<string, string> pool;
            if (!_messages.TryGetValue(name ?? "", out pool))
                _messages[name ?? ""] = pool = new Dictionary<string, string>();
            return pool;
        }

        string MessageFile(string pool)
        {
            return Path.Combine(_host.HomeDirectory, "Messages", pool + ".txt");
        }

        public CADdyMessage CreateMessage(string sPool, string sKey, string sText)
        {
            Pool(sPool)[sKey] = sText ?? "";
            return new Message(Pool(sPool), sKey);
        }

        public string GetMessage(string sPool, string sKey)
        {
            string text;
            return Pool(sPool).TryGetValue(sKey, out text) ? text : "";
        }

        /// <summary>Each line of the saved file is "key" TAB "text", with \n, \t and \\ escaped.</summary>
        public void ReplaceMessagesInPool(string sPool)
        {
            Dictionary<string, string> pool = Pool(sPool);
            if (!File.Exists(MessageFile(sPool)))
                return;
            foreach (string line in File.ReadAllLines(MessageFile(sPool), Encoding.UTF8))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0 && pool.ContainsKey(line.Substring(0, tab)))
                    pool[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
            }
        }

        public void SaveMessagesOfPool(string sPool)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(MessageFile(sPool)));
            File.WriteAllLines(MessageFile(sPool), Pool(sPool).Select(m => m.Key + "\t" + m.Value.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")), new UTF8Encoding(false));
        }

        #endregion
    }

    class CommandPool : CADdyCommandPool
    {
        readonly CommandPool _parent;
        readonly CommandPools _pools = new CommandPools();
        readonly Commands _commands = new Commands();

        internal CommandPool(CommandPool parent, string name)
        {
            _parent = parent;
            Name = name;
        }

        internal string Name { get; private set; }
        public string FullName { get { return _parent == null ? "" : _parent.FullName + "." + Name; } }
        public object CommandPools { get { return _pools; } }
        public object Commands { get { return _commands; } }

        public CADdyCommandPool AddCommandPool(string sName)
        {
            var pool = new CommandPool(this, sName);
            _pools.List.Add(pool);
            return pool;
        }

        public CADdyCommand AddCommand(string sName, tagCMDFLAG eFlags)
        {
            var command = new Command(this, sName, eFlags);
            _commands.List.Add(command);
            return command;
        }

        internal void Remove(Command command) { _commands.List.Remove(command); }

        public void Delete()
        {
            if (_parent != null)
                _parent._pools.List.Remove(this);
        }
    }

    class CommandPools : ICADdyCommandPools
    {
        internal readonly List<CommandPool> List = new List<CommandPool>();
        public int Count { get { return List.Count; } }
        public CADdyCommandPool Find(string sName) { return List.FirstOrDefault(p => p.Name == sName); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    class Commands : ICADdyCommands
    {
        internal readonly List<Command> List = new List<Command>();
        public int Count { get { return List.Count; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    class Command : CADdyCommand
    {
        readonly CommandPool _pool;

        internal Command(CommandPool pool, string name, tagCMDFLAG flags)
        {
            _pool = pool;
            Name = name;
            Flags = flags;
        }

        internal string Name { get; private set; }
        internal tagCMDFLAG Flags { get; private set; }
        public string FullName { get { return _pool.FullName + "." + Name; } }
        public event _ICADdyCommandEvents_ExecuteEventHandler Execute;
        internal bool HasHandler { get { return Execute != null; } }
        internal int Run(int cmd, int data) { return Execute(cmd, data, FullName); }
        public void Delete() { _pool.Remove(this); }
    }

    class Message : CADdyMessage
    {
        readonly Dictionary<string, string> _pool;
        readonly string _key;
        internal Message(Dictionary<string, string> pool, string key) { _pool = pool; _key = key; }
        public void Delete() { _pool.Remove(_key); }
    }

    class Prompt : CADdyPrompt
    {
        readonly Host _host;
        internal readonly Stack<string> Texts = new Stack<string>();
        internal Prompt(Host host) { _host = host; }
        public void Reset() { Texts.Clear(); }
        public void Push(string sText) { Texts.Push(sText); _host.Show("prompt: " + sText); }
    }

    /// <summary>Counts the undo steps that the add-ins close.</summary>
    class UndoRedoManager : CADdyUndoRedoManager
    {
        internal int Steps;
        public void Clear() { Steps = 0; }
        public void SwitchState() { Steps++; }
    }

    class TargetManager : CADdyTargetManager
    {
        readonly ModelManager _model;
        internal TargetManager(ModelManager model) { _model = model; }
        public ICADdyParent TargetOp2DDraft { get { return _model.Draft; } }
        public ICADdyParent TargetOp2DSketchboard { get { return _model.Sketchboard; } }
        public ICADdyParent TargetOp3DParent { get { return _model.Parent3D; } }
        public ICADdyParent TargetOp3DSolids { get { return _model.Parent3D; } }
    }

    /// <summary>The objects shown as temporary graphics, per sketchboard.</summary>
    class GraficRefreshManager : CADdyGraficRefreshManager
    {
        internal readonly List<object> Temporary = new List<object>();
        /// <summary>The object that follows the cursor, or null.</summary>
        internal object Dynamic;
        public void AddTemporaryGrafic(ICADdyParent pISketchboard, object pIObject) { Temporary.Add(pIObject); }
        public void RemoveTemporaryGrafic(ICADdyParent pISketchboard, object pIObject) { Temporary.Remove(pIObject); }
        public void InitDynamicMode(object pIObject) { Dynamic = pIObject; }
        public void ExitDynamicMode() { Dynamic = null; }
    }

    class Filter : ICADdySelectionFilter, ICADdyPointDefFilter
    {
        internal List<string> Classes;
    }

    class StatusBlock : CADdyStatusBlock
    {
        internal double Angle;
        public double ValueAngle { set { Angle = value; } }
    }

    /// <summary>Options pools by name, each with its current options; the point definition pool is there from the start.</summary>
    class OptionsPools : CADdyOptionsPools
    {
        internal readonly Dictionary<string, OptionsPool> Pools = new Dictionary<string, OptionsPool>();

        internal OptionsPools()
        {
            var pointDef = new OptionsPool();
            pointDef.Values["iOverrideFlags"] = 447;
            pointDef.Values["eKeepOverride"] = false;
            pointDef.Values["eConstrMode"] = 0;
            Pools["XParaPointDef"] = pointDef;
        }

        public CADdyOptionsPool Find(string sName) { OptionsPool pool; return Pools.TryGetValue(sName, out pool) ? pool : null; }
    }

    class OptionsPool : CADdyOptionsPool, ICADdyOptions, CADdyOptionValues
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public ICADdyOptions Current { get { return this; } }
        public ICADdyOptions Find(string sName) { return null; }
        public CADdyOptionValues Value { get { return this; } }
        public object this[string sName]
        {
            get { object value; return Values.TryGetValue(sName, out value) ? value : null; }
            set { Values[sName] = value; }
        }
    }

    class SelectionEvent : ICADdySelectionEvent
    {
        internal SelectionEvent(CADdyOpObjectList list, Position2D at) { SelectionList = list; Position2D = at; }
        public CADdyOpObjectList SelectionList { get; private set; }
        public int IsGlobalSelection { get { return 0; } }
        public CADdy2DPosition Position2D { get; private set; }
    }

    class Action : CADdyAction
    {
        internal readonly ICADdyActionEventSink Sink;
        internal Action(ICADdyActionEventSink sink) { Sink = sink; }
    }

    class Event : ICADdyBreakEvent { }

    class CommandEvent : ICADdyCommandEvent
    {
        internal CommandEvent(Command command, string line) { Command = command; CommandString = line; }
        public string CommandString { get; private set; }
        public CADdyCommand Command { get; private set; }
    }

    class ValueEvent : ICADdyValueEvent
    {
        internal ValueEvent(string name, string value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public string Value { get; private set; }
        public int HasValue { get { return Value == "" ? 0 : 1; } }
    }

    class PointEvent : ICADdyPoint2DEvent, ICADdyDynamic2DEvent
    {
        internal PointEvent(Position2D position) { Position2D = position; }
        public double XPosition { get { return Position2D.X; } }
        public double YPosition { get { return Position2D.Y; } }
        public CADdy2DPosition Position2D { get; private set; }
    }
}
