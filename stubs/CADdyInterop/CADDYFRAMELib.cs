// Stand-in declarations of the CAD host's type library CADDYFRAMELib (the host is outside code):
// what the add-ins call and the folder CADDYFRAMELib/ does not declare. The names without "I" are
// the type library's class names; values pass between both forms.
using System.Collections;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADDYFRAMELib
{
    public interface ICADdyFrameManager
    {
        /// <summary>The pool that holds every command pool of the host and of the add-ins.</summary>
        CADdyCommandPool RootCommandPool { get; }

        /// <summary>Queues a command line; the host runs it after the current event.</summary>
        void SendCommand(string sCommand);
        /// <summary>Runs a command line at once.</summary>
        void ExecuteCommand(string sCommand);
        /// <summary>The argument text of the command run with the data handle lData.</summary>
        string GetCommandArguments(int lData);

        /// <summary>Makes the sink the active action of the command run with lCmd and lData.</summary>
        CADdyAction CreateAction(int lCmd, int lData, ICADdyActionEventSink pISink);

        CADdyMessage CreateMessage(string sPool, string sKey, string sText);
        /// <summary>The text of the message, "" for an unknown one.</summary>
        string GetMessage(string sPool, string sKey);
        /// <summary>Replaces the texts of the pool by the ones saved before.</summary>
        void ReplaceMessagesInPool(string sPool);
        void SaveMessagesOfPool(string sPool);

        CADdyTargetManager TargetManager { get; }
        CADdyUndoRedoManager UndoRedoManager { get; }
        CADdyGraficRefreshManager GraficRefreshManager { get; }
        CADdyPrompt Prompt { get; }

        /// <summary>While the filter lives, the selection offers only objects of the classes.</summary>
        ICADdySelectionFilter UseSelectionFilterWithTypes(tagFLTSELECTIONFLAG eFlags, tagFLTSELECTIONFLAG2 eFlags2, CADdyClassList pIClasses);
        /// <summary>While the filter lives, the selection offers objects of every class.</summary>
        ICADdySelectionFilter UseSelectionFilter(tagFLTSELECTIONFLAG eFlags, tagFLTSELECTIONFLAG2 eFlags2);
        ICADdyPointDefFilter UsePointDefFilter(tagFLTPOINTDEFFLAG eFlags);
        CADdyOptionsPools OptionsPools { get; }
        /// <summary>The values shown in the status bar.</summary>
        CADdyStatusBlock StatusBlock { get; }
    }

    public interface CADdyStatusBlock
    {
        double ValueAngle { set; }
    }

    public interface CADdyOptionsPools
    {
        /// <summary>The options pool of that name, or null.</summary>
        CADdyOptionsPool Find(string sName);
    }

    public interface ICADdyOptionsPool
    {
        /// <summary>The options in use.</summary>
        ICADdyOptions Current { get; }
        /// <summary>The named options, or null.</summary>
        ICADdyOptions Find(string sName);
    }
    public interface CADdyOptionsPool : ICADdyOptionsPool { }

    public interface ICADdyOptions
    {
        /// <summary>The option values by name.</summary>
        CADdyOptionValues Value { get; }
    }

    public interface CADdyOptionValues
    {
        object this[string sName] { get; set; }
    }
    public interface CADdyFrameManager : ICADdyFrameManager { }

    public interface ICADdyCommandPool
    {
        string FullName { get; }
        /// <summary>An ICADdyCommandPools.</summary>
        object CommandPools { get; }
        /// <summary>An ICADdyCommands.</summary>
        object Commands { get; }
        CADdyCommandPool AddCommandPool(string sName);
        CADdyCommand AddCommand(string sName, tagCMDFLAG eFlags);
        void Delete();
    }
    public interface CADdyCommandPool : ICADdyCommandPool { }

    public interface ICADdyCommandPools : IEnumerable
    {
        int Count { get; }
        /// <summary>The pool of that name, or null.</summary>
        CADdyCommandPool Find(string sName);
    }

    public interface ICADdyCommands : IEnumerable
    {
        int Count { get; }
    }

    public interface ICADdyCommand
    {
        string FullName { get; }
        void Delete();
    }
    public interface _ICADdyCommandEvents_Event
    {
        /// <summary>Raised when the command runs.</summary>
        event _ICADdyCommandEvents_ExecuteEventHandler Execute;
    }
    public interface CADdyCommand : ICADdyCommand, _ICADdyCommandEvents_Event { }

    public interface ICADdyMessage
    {
        void Delete();
    }
    public interface CADdyMessage : ICADdyMessage { }

    public interface ICADdyPrompt
    {
        void Reset();
        void Push(string sText);
    }
    public interface CADdyPrompt : ICADdyPrompt { }

    public interface CADdyUndoRedoManager : ICADdyUndoRedoManager { }

    /// <summary>Where new objects go: the 2D draft and its sketchboard, the 3D parent.</summary>
    public interface ICADdyTargetManager
    {
        ICADdyParent TargetOp2DDraft { get; }
        ICADdyParent TargetOp2DSketchboard { get; }
        ICADdyParent TargetOp3DParent { get; }
        ICADdyParent TargetOp3DSolids { get; }
    }
    public interface CADdyTargetManager : ICADdyTargetManager { }

    /// <summary>Temporary graphics: objects shown on a sketchboard without being in it.</summary>
    public interface ICADdyGraficRefreshManager
    {
        void AddTemporaryGrafic(ICADdyParent pISketchboard, object pIObject);
        void RemoveTemporaryGrafic(ICADdyParent pISketchboard, object pIObject);
        /// <summary>The object follows the cursor until ExitDynamicMode.</summary>
        void InitDynamicMode(object pIObject);
        void ExitDynamicMode();
    }
    public interface CADdyGraficRefreshManager : ICADdyGraficRefreshManager { }

    public interface ICADdyAction { }
    public interface CADdyAction : ICADdyAction { }

    /// <summary>
    /// The events of the active action. Return 0 to let the host go on with its own handling
    /// (a break then ends the action), 1 when the event is dealt with.
    /// </summary>
    public interface ICADdyActionEventSink
    {
        int ActionDestroy();
        int ActionBreak(ICADdyBreakEvent sICADdyBreakEvent);
        int ActionCommand(ICADdyCommandEvent sICADdyCommandEvent);
        int ActionDynamic2D(ICADdyDynamic2DEvent sICADdyDynamic2DEvent);
        int ActionDynamic3D(ICADdyDynamic3DEvent sICADdyDynamic3DEvent);
        int ActionGeneric(ICADdyGenericEvent sICADdyGenericEvent);
        int ActionPoint2D(ICADdyPoint2DEvent sICADdyPoint2DEvent);
        int ActionPoint3D(ICADdyPoint3DEvent sICADdyPoint3DEvent);
        int ActionSelection(ICADdySelectionEvent sICADdySelectionEvent);
        int ActionValue(ICADdyValueEvent sICADdyValueEvent);
        int ActionSketchBoardChange(ICADdySketchBoardChangeEvent sICADdySketchBoardChangeEvent);
        int ActionCondition2D(ICADdyCondition2DEvent sICADdyCondition2DEvent);
    }

    public interface ICADdyBreakEvent { }
    public interface ICADdyDynamic3DEvent { }
    public interface ICADdyGenericEvent { }
    public interface ICADdyPoint3DEvent { }
    public interface ICADdySketchBoardChangeEvent { }
    public interface ICADdyCondition2DEvent { }

    public interface ICADdyCommandEvent
    {
        /// <summary>The command line as given.</summary>
        string CommandString { get; }
        CADdyCommand Command { get; }
    }

    public interface ICADdyDynamic2DEvent
    {
        double XPosition { get; }
        double YPosition { get; }
        CADdy2DPosition Position2D { get; }
    }

    public interface ICADdyPoint2DEvent
    {
        double XPosition { get; }
        double YPosition { get; }
        CADdy2DPosition Position2D { get; }
    }

    public interface ICADdySelectionEvent
    {
        CADdyOpObjectList SelectionList { get; }
        /// <summary>1 when the objects were selected before the action, in the host's global selection.</summary>
        int IsGlobalSelection { get; }
        /// <summary>Where the objects were picked.</summary>
        CADdy2DPosition Position2D { get; }
    }

    public interface ICADdySelectionFilter { }
    public interface ICADdyPointDefFilter { }

    public interface CADdyGlobalSelectionList : IEnumerable { }

    /// <summary>The point definition flags of the options pool XParaPointDef.</summary>
    public enum tagPOINTDEFINITION { }
}
