using CADDYACISLib;
using CADDYDATATYPESLib;
using CADDYDIMENSIONLib;
using CADDYFRAMELib;
using CADDYLib;
using CADDYMODELLib;
using CADDYPARTSLib;
using CADDYUILib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace CADdyAddIn
{
	internal class ActionBase : ICADdyActionEventSink
	{
		protected ActionBase(int lCmd, int lData)
		{
			// A command id of 0 creates no host action, which lets subclasses be instantiated
			// without registering an action.
			bool flag = lCmd != 0;
			if (flag)
			{
				this._action = CADdy.FrameManager.CreateAction(lCmd, lData, this);
			}
		}

		public virtual int ActionDestroy()
		{
			this._action = null;
			return 0;
		}

		public virtual int ActionBreak(ICADdyBreakEvent sICADdyBreakEvent)
		{
			return 0;
		}

		public virtual int ActionCommand(ICADdyCommandEvent sICADdyCommandEvent)
		{
			return 0;
		}

		public virtual int ActionDynamic2D(ICADdyDynamic2DEvent sICADdyDynamic2DEvent)
		{
			return 0;
		}

		public virtual int ActionDynamic3D(ICADdyDynamic3DEvent sICADdyDynamic3DEvent)
		{
			return 0;
		}

		public virtual int ActionGeneric(ICADdyGenericEvent sICADdyGenericEvent)
		{
			return 0;
		}

		public virtual int ActionPoint2D(ICADdyPoint2DEvent sICADdyPoint2DEvent)
		{
			return 0;
		}

		public virtual int ActionPoint3D(ICADdyPoint3DEvent sICADdyPoint3DEvent)
		{
			return 0;
		}

		public virtual int ActionSelection(ICADdySelectionEvent sICADdySelectionEvent)
		{
			return 0;
		}

		public virtual int ActionValue(ICADdyValueEvent sICADdyValueEvent)
		{
			return 0;
		}

		public virtual int ActionSketchBoardChange(ICADdySketchBoardChangeEvent sICADdySketchBoardChangeEvent)
		{
			return 0;
		}

		public virtual int ActionCondition2D(ICADdyCondition2DEvent sICADdyCondition2DEvent)
		{
			return 0;
		}

		/// <summary>
		/// Return values the host expects from the event handlers; the base handlers all return
		/// continue.
		/// </summary>
		public const int ACTIONEVENT_CONTINUE = 0;

		public const int ACTIONEVENT_STOP = 1;

		public const int ACTIONEVENT_REPEAT = 2;

		private ICADdyAction _action;
	}

	internal class CADdy
	{
		internal static CultureInfo CultureInfoENUS
		{
			get
			{
				return CADdy._theCultureInfoENUS;
			}
		}

		internal static double MinDist
		{
			get
			{
				return CADdy._theMinDist;
			}
		}

		internal static double MinAngle
		{
			get
			{
				return CADdy._theMinAngle;
			}
		}

		internal static void InitGlobals(ICADdy theCADdy)
		{
			CADdy.TheCADdy = theCADdy;
			CADdy.DataTypesManager = (ICADdyDataTypesManager)CADdy.TheCADdy.Manager["CADdyDataTypes.CADdyDataTypesManager"];
			CADdy.ModelManager = (ICADdyModelManager)CADdy.TheCADdy.ModelManager;
			CADdy.Factory2D = CADdy.ModelManager.Factory2D;
			CADdy.Factory3D = CADdy.ModelManager.Factory3D;
			CADdy.FrameManager = (ICADdyFrameManager)CADdy.TheCADdy.FrameManager;
			CADdy.TargetManager = CADdy.FrameManager.TargetManager;
			CADdy.UndoRedoManager = CADdy.FrameManager.UndoRedoManager;
			CADdy.GraficRefreshManager = CADdy.FrameManager.GraficRefreshManager;
			CADdy.PartsManager = (ICADdyPartManager)CADdy.TheCADdy.Manager["CADdy.CADdyPartManager"];
			CADdy.DimensionManager = (ICADdyDimensionManager)CADdy.TheCADdy.Manager["CADdy.CADdyDimensionManager"];
			CADdy.UIManager = (ICADdyUIManager)CADdy.TheCADdy.UIManager;
			CADdy.AcisManager = (ICADdyAcisManager)CADdy.TheCADdy.Manager["CADdy.CADdyAcisManager"];
			CADdy.AcisHelper = (ICADdyAcisHelper)CADdy.TheCADdy.Manager["CADdy.CADdyAcisHelper"];
			// Resolution values are cached once here; later changes to the global resolution are
			// not picked up until InitGlobals runs again.
			CADdy._theMinDist = ((ICADdyResolution)CADdy.ModelManager.GlobalResolution).ResolutionDistance;
			CADdy._theMinAngle = ((ICADdyResolution)CADdy.ModelManager.GlobalResolution).ResolutionAngle;
		}

		/// <summary>
		/// Only the manager references are cleared; the cached resolution values and the culture
		/// survive.
		/// </summary>
		internal static void DisposeGlobals()
		{
			CADdy.TheCADdy = null;
			CADdy.DataTypesManager = null;
			CADdy.ModelManager = null;
			CADdy.Factory2D = null;
			CADdy.Factory3D = null;
			CADdy.FrameManager = null;
			CADdy.TargetManager = null;
			CADdy.UndoRedoManager = null;
			CADdy.GraficRefreshManager = null;
			CADdy.PartsManager = null;
			CADdy.DimensionManager = null;
			CADdy.UIManager = null;
			CADdy.AcisManager = null;
			CADdy.AcisHelper = null;
		}

		internal static ICADdy TheCADdy = null;

		internal static ICADdyDataTypesManager DataTypesManager = null;

		internal static ICADdyModelManager ModelManager = null;

		internal static ICADdy2DFactory Factory2D = null;

		internal static ICADdy3DFactory Factory3D = null;

		internal static ICADdyFrameManager FrameManager = null;

		internal static ICADdyTargetManager TargetManager = null;

		internal static ICADdyUndoRedoManager UndoRedoManager = null;

		internal static ICADdyPartManager PartsManager = null;

		internal static ICADdyDimensionManager DimensionManager = null;

		internal static ICADdyUIManager UIManager = null;

		internal static ICADdyGraficRefreshManager GraficRefreshManager = null;

		internal static ICADdyAcisManager AcisManager = null;

		internal static ICADdyAcisHelper AcisHelper = null;

		private static CultureInfo _theCultureInfoENUS = CultureInfo.CreateSpecificCulture("en-US");

		private static double _theMinDist;

		private static double _theMinAngle;
	}

	internal class CADdyMainWindow : IWin32Window
	{
		public CADdyMainWindow()
		{
			// The host reports the handle as a 64-bit value; the cast to IntPtr assumes it fits
			// the process pointer size.
			long handle = CADdy.UIManager.MainWindowHandle;
			this.pHWndMain = (IntPtr)handle;
		}

		public IntPtr Handle
		{
			get
			{
				return this.pHWndMain;
			}
		}

		private IntPtr pHWndMain;
	}

	internal class CommandPoolBase
	{
		private static void AddCommandPool(CommandPoolBase pool)
		{
			CommandPoolBase._allPools.Add(pool);
		}

		/// <summary>
		/// Disposes pools in creation order and then forgets them, so a second call does nothing.
		/// </summary>
		internal static void DisposeAll()
		{
			foreach (CommandPoolBase commandPoolBase in CommandPoolBase._allPools)
			{
				commandPoolBase.Dispose();
			}
			CommandPoolBase._allPools.Clear();
		}

		internal CommandPoolBase(string name, CommandPoolBase parent)
		{
			// A null parent attaches the pool under the host's root command pool.
			ICADdyCommandPool parentPool = (parent == null) ? CADdy.FrameManager.RootCommandPool : parent._pool;
			// An existing pool with the same name is reused, so constructing twice does not create
			// a duplicate in the host.
			this._pool = ((ICADdyCommandPools)parentPool.CommandPools).Find(name);
			bool flag = this._pool == null;
			if (flag)
			{
				this._pool = parentPool.AddCommandPool(name);
			}
			// Every instance is recorded so DisposeAll can delete the host objects it created.
			CommandPoolBase.AddCommandPool(this);
		}

		internal virtual void Dispose()
		{
			foreach (ICADdyCommand command in this._commands)
			{
				command.Delete();
			}
			foreach (ICADdyCommandPool pool in this._pools)
			{
				pool.Delete();
			}
			// The pool itself is deleted only once it holds no child pools or commands, so a pool
			// still shared with other entries stays in place.
			bool flag = ((ICADdyCommandPools)this._pool.CommandPools).Count == 0 && ((ICADdyCommands)this._pool.Commands).Count == 0;
			if (flag)
			{
				this._pool.Delete();
			}
		}

		internal ICADdyCommandPool AddPool(string poolName)
		{
			ICADdyCommandPool pool = this._pool.AddCommandPool(poolName);
			this._pools.Add(pool);
			return pool;
		}

		private ICADdyCommandPool _pool;

		private static List<CommandPoolBase> _allPools = new List<CommandPoolBase>();

		private List<ICADdyCommand> _commands = new List<ICADdyCommand>();

		private List<ICADdyCommandPool> _pools = new List<ICADdyCommandPool>();

		internal delegate int FuncExecute(int cmd, int data, string command);
	}

	internal class MessagePoolBase
	{
		/// <summary>
		/// The pool name, message list and instance are static, so the most recently constructed
		/// pool replaces any earlier one for all static callers such as TranslateForm.
		/// </summary>
		public MessagePoolBase(string sPool)
		{
			MessagePoolBase._poolName = sPool;
			MessagePoolBase._messages = new LinkedList<ICADdyMessage>();
			MessagePoolBase._thePool = this;
		}

		public static MessagePoolBase ThePool
		{
			get
			{
				return MessagePoolBase._thePool;
			}
		}

		public static void DisposeAll()
		{
			MessagePoolBase._thePool.Dispose();
		}

		public ICADdyMessage AddMessage(string key, string text)
		{
			return CADdy.FrameManager.CreateMessage(MessagePoolBase._poolName, key, text);
		}

		public string GetMessage(string key)
		{
			return CADdy.FrameManager.GetMessage(MessagePoolBase._poolName, key);
		}

		/// <summary>
		/// Registers the command pool's full name with the pool name as text, and each command's
		/// full name as its own default text.
		/// </summary>
		public void AddCommandMessages(string sCmdPool)
		{
			ICADdyCommandPool commandPool = ((ICADdyCommandPools)((ICADdyCommandPool)CADdy.FrameManager.RootCommandPool).CommandPools).Find(sCmdPool);
			this.AddMessage(commandPool.FullName, sCmdPool);
			foreach (CADdyCommand command in (ICADdyCommands)commandPool.Commands)
			{
				this.AddMessage(((ICADdyCommand)command).FullName, ((ICADdyCommand)command).FullName);
			}
		}

		public void AddFormMessages(string formType)
		{
			try
			{
				// The form is created by type name in the CADdyAddIn namespace only to read its
				// design-time texts; any failure, such as an unknown type, is silently skipped.
				Form form = (Form)Activator.CreateInstance(Type.GetType("CADdyAddIn." + formType));
				this.AddMessage(formType + ".Title", form.Text);
				this.AddLabelMessages(formType, form.Controls);
				form.Close();
			}
			catch (Exception)
			{
			}
		}

		private void AddLabelMessages(string formType, Control.ControlCollection controls)
		{
			foreach (object obj in controls)
			{
				Control control = (Control)obj;
				// Text boxes hold user input, so only their tooltip key is registered, not their
				// text.
				bool flag = control.GetType().Name != "TextBox";
				if (flag)
				{
					this.AddMessage(formType + ".Label." + control.Name, control.Text);
				}
				// Tooltip entries start empty; TranslateForm sets a tooltip only when a non-empty
				// text has been stored.
				this.AddMessage(formType + ".ToolTip." + control.Name, "");
				bool flag2 = control.GetType().Name == "ComboBox";
				if (flag2)
				{
					this.AddComboMessages(formType, (ComboBox)control);
				}
				bool flag3 = control.GetType().Name == "DataGridView";
				if (flag3)
				{
					this.AddDataGridViewMessages(formType, (DataGridView)control);
				}
				// Recurses so that controls inside panels and group boxes get keys too.
				this.AddLabelMessages(formType, control.Controls);
			}
		}

		private void AddComboMessages(string formType, ComboBox combo)
		{
			int num = 0;
			foreach (object obj in combo.Items)
			{
				// Items are keyed by position, e.g. "Form1.Label.combo.Item0"; reordering items in
				// the designer changes which stored text each item receives.
				this.AddMessage(string.Concat(new string[]
				{
					formType,
					".Label.",
					combo.Name,
					".Item",
					num.ToString()
				}), (string)obj);
				num++;
			}
		}

		private void AddDataGridViewMessages(string formType, DataGridView grid)
		{
			foreach (object obj in grid.Columns)
			{
				DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
				this.AddMessage(string.Concat(new string[]
				{
					formType,
					".Label.",
					grid.Name,
					".",
					dataGridViewColumn.Name
				}), dataGridViewColumn.HeaderText);
			}
		}

		public void AddActionMessages(string actionType)
		{
			try
			{
				// Constructing the action is assumed to register its messages as a side effect;
				// creation failures are ignored.
				ActionBase actionBase = (ActionBase)Activator.CreateInstance(Type.GetType("CADdyAddIn." + actionType));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Replaces the pool's messages with stored ones and then saves them, so keys added at
		/// startup are persisted with any existing translations.
		/// </summary>
		public void MergeMessages()
		{
			CADdy.FrameManager.ReplaceMessagesInPool(MessagePoolBase._poolName);
			CADdy.FrameManager.SaveMessagesOfPool(MessagePoolBase._poolName);
		}

		public virtual void Dispose()
		{
			foreach (ICADdyMessage message in MessagePoolBase._messages)
			{
				message.Delete();
			}
			MessagePoolBase._poolName = null;
		}

		/// <summary>
		/// Must run after a MessagePoolBase has been constructed, since the static pool name is
		/// used for every lookup.
		/// </summary>
		public static void TranslateForm(Form dlg)
		{
			dlg.Text = CADdy.FrameManager.GetMessage(MessagePoolBase._poolName, dlg.GetType().Name + ".Title");
			ToolTip toolTip = new ToolTip();
			toolTip.ShowAlways = true;
			MessagePoolBase.TranslateForm(dlg.GetType().Name, dlg.Controls, toolTip);
		}

		private static void TranslateForm(string formType, Control.ControlCollection controls, ToolTip t)
		{
			foreach (object obj in controls)
			{
				Control control = (Control)obj;
				bool flag = control.GetType().Name != "TextBox";
				if (flag)
				{
					// Keys follow the same pattern as AddLabelMessages, e.g.
					// "Form1.Label.okButton"; renaming a control changes its key.
					control.Text = CADdy.FrameManager.GetMessage(MessagePoolBase._poolName, formType + ".Label." + control.Name);
				}
				bool flag2 = control.GetType().Name == "ComboBox";
				if (flag2)
				{
					MessagePoolBase.TranslateComboMessages(formType, (ComboBox)control);
				}
				bool flag3 = control.GetType().Name == "DataGridView";
				if (flag3)
				{
					MessagePoolBase.TranslateDataGridViewMessages(formType, (DataGridView)control);
				}
				string message = CADdy.FrameManager.GetMessage(MessagePoolBase._poolName, formType + ".ToolTip." + control.Name);
				bool flag4 = !message.Equals("");
				if (flag4)
				{
					t.SetToolTip(control, message);
				}
				MessagePoolBase.TranslateForm(formType, control.Controls, t);
			}
		}

		private static void TranslateComboMessages(string formType, ComboBox combo)
		{
			bool flag = combo.Items.Count > 0;
			if (flag)
			{
				// Translated items are collected first and swapped in afterwards because the item
				// collection cannot be modified while it is enumerated.
				object[] array = new object[combo.Items.Count];
				int num = 0;
				foreach (object obj in combo.Items)
				{
					string text = (string)obj;
					array[num] = CADdy.FrameManager.GetMessage(MessagePoolBase._poolName, string.Concat(new string[]
					{
						formType,
						".Label.",
						combo.Name,
						".Item",
						num.ToString()
					}));
					num++;
				}
				combo.Items.Clear();
				combo.Items.AddRange(array);
			}
		}

		private static void TranslateDataGridViewMessages(string formType, DataGridView grid)
		{
			bool flag = grid.Columns.Count > 0;
			if (flag)
			{
				foreach (object obj in grid.Columns)
				{
					DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
					dataGridViewColumn.HeaderText = CADdy.FrameManager.GetMessage(MessagePoolBase._poolName, string.Concat(new string[]
					{
						formType,
						".Label.",
						grid.Name,
						".",
						dataGridViewColumn.Name
					}));
				}
			}
		}

		private static string _poolName;

		private static LinkedList<ICADdyMessage> _messages;

		private static MessagePoolBase _thePool;
	}

	internal class IdGenerator
	{
		internal static long Next
		{
			get
			{
				// The result is strictly greater than the previous id and never below the current
				// Stopwatch timestamp, so ids keep rising across calls and start near the
				// timestamp rather than at 1. Example: last id 100 with timestamp 5000 gives 5000;
				// the next call gives 5001 if the timestamp has not moved past it.
				long lastId = IdGenerator._lastId;
				IdGenerator._lastId += 1L;
				// Taking the max with the timestamp means an id can jump far ahead; ids are unique
				// and increasing within the process but not consecutive.
				IdGenerator._lastId = Math.Max(IdGenerator._lastId, Stopwatch.GetTimestamp());
				return IdGenerator._lastId;
			}
		}

		private static long _lastId;
	}

	internal class UtilsAcis
	{
		/// <summary>
		/// Returns null when the face cannot be converted or the sweep throws; the exception text
		/// is shown to the user instead of being propagated.
		/// </summary>
		internal static ICADdyAcisEntity CreateSweepBody(CADdyOp2DFace opface, double height)
		{
			ICADdyAcisEntity result = null;
			try
			{
				CADdyAcisSweepOptions sweepOptions = CADdy.AcisManager.CreateSweepOptions();
				((ICADdyAcisSweepOptions)sweepOptions).DraftHole = (tagACISSWEEPDRAFTHOLE)1;
				CADdyAcisEntity faceEntity = (CADdyAcisEntity)CADdy.AcisHelper.Op2DFaceToFace(opface);
				bool flag = faceEntity != null;
				if (flag)
				{
					// The face is swept along its normal by height to form the solid.
					result = CADdy.AcisManager.CreateSweepDistance(faceEntity, height, sweepOptions);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return result;
		}
	}

	internal class UtilsAttributes
	{
		/// <summary>
		/// Reuses an existing string attribute type by name so repeated calls do not register
		/// duplicate types.
		/// </summary>
		internal static CADdyUserAttTypeString CreateOrFindAttTypeString(string name)
		{
			CADdyUserAttTypeString attType = ((ICADdyUserAttTypeManager)CADdy.ModelManager.UserAttTypeManager).FindUserAttTypeString(name);
			bool flag = attType == null;
			if (flag)
			{
				attType = ((ICADdyUserAttTypeManager)CADdy.ModelManager.UserAttTypeManager).CreateUserAttTypeString(name, 1, 0, 0, 0, 0, 0, (tagATTSTRGTYPE)0, 1);
			}
			return attType;
		}

		private static void CreateAttribute(ICADdyOpObject opObj, string name, string value)
		{
			ICADdyUserAttributes userAttributes = (ICADdyUserAttributes)opObj;
			CADdyOpUserAttInstString attInst;
			CADdyUserAttTypeString attType = UtilsAttributes.CreateOrFindAttTypeString(name);
			userAttributes.AddUserAttString(attType, value, out attInst);
		}

		/// <summary>
		/// Updates the first existing attribute with this name in place; only when none exists is a
		/// new attribute type looked up or created and attached.
		/// </summary>
		internal static void SetAttribute(ICADdyOpObject opObj, string name, string value)
		{
			ICADdyOpUserAttInst attInst = UtilsAttributes.FindAttribute(opObj, name);
			bool flag = attInst != null;
			if (flag)
			{
				attInst.ValueAsString = value;
			}
			else
			{
				UtilsAttributes.CreateAttribute(opObj, name, value);
			}
		}

		internal static string GetAttribute(ICADdyOpObject opObj, string name, string defaultValue)
		{
			int num = 1;
			ICADdyOpUserAttInstances opUserAttInstances = ((ICADdyUserAttributes)opObj).OpUserAttInstances;
			// Instances are indexed from 1, and the loop stops at the first null entry, so an
			// empty collection yields defaultValue immediately.
			ICADdyOpUserAttInst attInst = opUserAttInstances[num];
			while (attInst != null)
			{
				// Names are compared ordinally and case-sensitively; the first match wins if
				// several instances share a type name.
				bool flag = attInst.UserAttType.Name.Equals(name);
				if (flag)
				{
					return attInst.ValueAsString;
				}
				num++;
				attInst = opUserAttInstances[num];
			}
			return defaultValue;
		}

		/// <summary>
		/// Removes only the first matching instance; a missing attribute is ignored without error.
		/// </summary>
		internal static void RemoveAttribute(ICADdyOpObject opObj, string name)
		{
			ICADdyUserAttributes userAttributes = (ICADdyUserAttributes)opObj;
			ICADdyOpUserAttInst attInst = UtilsAttributes.FindAttribute(opObj, name);
			bool flag = attInst == null;
			if (!flag)
			{
				userAttributes.RemoveUserAttribute(attInst);
			}
		}

		/// <summary>
		/// Walks the same 1-based list as GetAttribute and returns null when no instance has the
		/// given type name.
		/// </summary>
		private static ICADdyOpUserAttInst FindAttribute(ICADdyOpObject opObj, string name)
		{
			int num = 1;
			ICADdyOpUserAttInstances opUserAttInstances = ((ICADdyUserAttributes)opObj).OpUserAttInstances;
			ICADdyOpUserAttInst attInst = opUserAttInstances[num];
			while (attInst != null)
			{
				bool flag = attInst.UserAttType.Name.Equals(name);
				if (flag)
				{
					return attInst;
				}
				num++;
				attInst = opUserAttInstances[num];
			}
			return null;
		}
	}
}
