using System.Collections.Generic;
using CADdyAddIn;

namespace XCADdy
{
    /// <summary>
    /// Base of an add-in: the ICADdyAddIn members the host calls. Init sets up the globals and
    /// lets the subclass register its command and message pools in AddCommandPools; Exit removes
    /// them again.
    /// </summary>
    public abstract class AddInBase : CADDYLib.ICADdyAddIn
    {
        private readonly string _strCLSID;
        private readonly string _strProgId;
        private readonly string _strDescription;

        private List<CommandPoolBase> _commandPools = new List<CommandPoolBase>();
        private List<MessagePoolBase> _messagePools = new List<MessagePoolBase>();

        protected AddInBase(string clsid, string progId, string description)
        {
            _strCLSID = clsid;
            _strProgId = progId;
            _strDescription = description;
        }

        /// <summary>
        /// Registers the add-in's command and message pools; runs in Init, after the globals.
        /// </summary>
        public abstract void AddCommandPools();

        internal void AddCommandPool(CommandPoolBase pool)
        {
            _commandPools.Add(pool);
        }

        /// <summary>
        /// The pool's texts are merged with the ones saved before, and saved.
        /// </summary>
        internal void AddMessagePool(MessagePoolBase pool)
        {
            _messagePools.Add(pool);
            pool.MergeMessages();
        }

        #region ICADdyAddIn

        public void Init(CADDYLib.CoCADdy theCADdy)
        {
            CADdy.InitGlobals(theCADdy);
            AddCommandPools();
        }

        public void Exit()
        {
            // pools first, globals last, since the pools use the globals while being released
            CommandPoolBase.DisposeAll();
            MessagePoolBase.DisposeAll();
            _commandPools.Clear();
            _messagePools.Clear();
            CADdy.DisposeGlobals();
        }

        public string CLSID
        {
            get { return "{" + _strCLSID + "}"; }
        }

        public string ProgId
        {
            get { return _strProgId; }
        }

        public string Description
        {
            get { return _strDescription; }
        }

        #endregion
    }
}
