/*
 * Gives add-in actions a common base: the constructor asks the host frame manager to create an
 * action with this object as its event sink, and every event handler is a virtual method for
 * subclasses to override. Each default handler returns 0, the value of ACTIONEVENT_CONTINUE.
 */
namespace CADdyAddIn
{
	internal class ActionBase : CADDYFRAMELib.ICADdyActionEventSink
	{
		public const int ACTIONEVENT_CONTINUE = 0;
		public const int ACTIONEVENT_STOP = 1;
		public const int ACTIONEVENT_REPEAT = 2;

		/// <summary>
		/// Host action bound to this sink; stays null when the constructor gets a command of 0, and
		/// ActionDestroy sets it back to null.
		/// </summary>
		private CADDYFRAMELib.ICADdyAction _action = null;

		protected ActionBase ( int lCmd, int lData )
		{
			// A command of 0 builds the object without any host action.
			if ( lCmd != 0 )
			{
				_action = CADdy.FrameManager.CreateAction(lCmd, lData, this);
			}
		}

		#region ICADdyActionEventSink Members

		public virtual int ActionDestroy()
		{
			// Drops the reference when the host reports the action's destruction.
			_action = null;
			return 0;
		}

		public virtual int ActionBreak(CADDYFRAMELib.ICADdyBreakEvent sICADdyBreakEvent)
		{
			return 0; 
		}

		public virtual int ActionCommand(CADDYFRAMELib.ICADdyCommandEvent sICADdyCommandEvent)
		{
			return 0; 
		}

		public virtual int ActionDynamic2D(CADDYFRAMELib.ICADdyDynamic2DEvent sICADdyDynamic2DEvent)
		{
			return 0; 
		}

		public virtual int ActionDynamic3D(CADDYFRAMELib.ICADdyDynamic3DEvent sICADdyDynamic3DEvent)
		{
			return 0; 
		}

		public virtual int ActionGeneric(CADDYFRAMELib.ICADdyGenericEvent sICADdyGenericEvent)
		{
			return 0; 
		}

		public virtual int ActionPoint2D(CADDYFRAMELib.ICADdyPoint2DEvent sICADdyPoint2DEvent)
		{
			return 0; 
		}

		public virtual int ActionPoint3D(CADDYFRAMELib.ICADdyPoint3DEvent sICADdyPoint3DEvent)
		{
			return 0; 
		}

		public virtual int ActionSelection(CADDYFRAMELib.ICADdySelectionEvent sICADdySelectionEvent)
		{
			return 0; 
		}

		public virtual int ActionValue(CADDYFRAMELib.ICADdyValueEvent sICADdyValueEvent)
		{
			return 0; 
		}

        public virtual int ActionSketchBoardChange(CADDYFRAMELib.ICADdySketchBoardChangeEvent sICADdySketchBoardChangeEvent)
        {
            return 0;
        }

        public virtual int ActionCondition2D(CADDYFRAMELib.ICADdyCondition2DEvent sICADdyCondition2DEvent)
        {
            return 0;
        }

		#endregion
	}
}
