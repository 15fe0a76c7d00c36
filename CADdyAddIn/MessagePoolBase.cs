/*
 * Registers localizable text with the host frame manager under one pool name and applies it to
 * Windows Forms. AddFormMessages creates a form by type name and walks its control tree, creating
 * a message for the title, each label, tooltip, combo item and grid column header from the form's
 * own text. TranslateForm walks the same tree with the same keys and replaces the texts with the
 * pool's messages. All state is static, so the most recently constructed instance sets the pool
 * name that every static call uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CADDYFRAMELib;

namespace CADdyAddIn
{
	internal class MessagePoolBase
	{
		/// <summary>
		/// Static so that TranslateForm works without an instance; each constructor call replaces
		/// the name, the list and ThePool for all callers.
		/// </summary>
		private static string _poolName;
        private static LinkedList<ICADdyMessage> _messages;
		private static MessagePoolBase _thePool;

		public MessagePoolBase( string sPool)
		{
			_poolName = sPool;
            _messages = new LinkedList<ICADdyMessage>();
			_thePool = this;
		}

		public static MessagePoolBase ThePool
		{ 
			get { return _thePool; }
		}

		public static void DisposeAll()
		{
			// Needs a pool to have been constructed first, since _thePool starts as null.
			_thePool.Dispose();
		}

		public ICADdyMessage AddMessage( string key, string text )
		{
			ICADdyMessage message = CADdy.FrameManager.CreateMessage(_poolName, key, text);
			_messages.AddLast(message);
			return message;
		}

		public string GetMessage ( string key )
		{
			return CADdy.FrameManager.GetMessage(_poolName, key);
		}

		public void AddCommandMessages ( string sCmdPool )
		{
			ICADdyCommandPool poolRoot = (ICADdyCommandPool) CADdy.FrameManager.RootCommandPool;
			ICADdyCommandPool pool = (ICADdyCommandPool)((ICADdyCommandPools)poolRoot.CommandPools).Find(sCmdPool);

			// The pool's full name gets the pool name as its text, and each command gets its own
			// full name as both key and text.
			AddMessage(pool.FullName, sCmdPool);

			foreach (ICADdyCommand c in (ICADdyCommands)pool.Commands)
			{
				AddMessage(c.FullName, c.FullName);
			}
		}

		public void AddFormMessages ( string formType )
		{
			try
			{
				System.Windows.Forms.Form dlg;
				// The type must be in namespace CADdyAddIn and have a parameterless constructor;
				// any exception ends the method silently, and messages already added stay.
				dlg = (System.Windows.Forms.Form)Activator.CreateInstance(System.Type.GetType("CADdyAddIn." + formType));

				AddMessage(formType + ".Title", dlg.Text);
				AddLabelMessages(formType, dlg.Controls);
				dlg.Close();
			}
			catch ( Exception )
			{};
		}

		private void AddLabelMessages ( string formType, Control.ControlCollection controls )
		{
			foreach ( Control c in controls)
			{
				// TextBox controls get no label message, matching TranslateForm, which leaves
				// their text untouched.
				if ( c.GetType().Name != "TextBox" )
				{
					AddMessage(formType + ".Label." + c.Name, c.Text);
				}
				// Every control gets an empty tooltip entry; TranslateForm sets a tooltip only
				// when the stored text is not empty.
				AddMessage(formType + ".ToolTip." + c.Name, "");

				if ( c.GetType().Name == "ComboBox" )
				{
					AddComboMessages(formType, (ComboBox)c);
				}
				if ( c.GetType().Name == "DataGridView" )
				{
					AddDataGridViewMessages(formType, (DataGridView)c);
				}
				// Children share the formType prefix and are keyed only by their own Name.
				AddLabelMessages(formType, c.Controls);
			}
		}

		private void AddComboMessages ( string formType, ComboBox combo )
		{
			int i = 0;
			foreach (object o in combo.Items )
			{
				string s = (string)o;
				// Keys follow item position, e.g. items of combo cbMode on Form1 become
				// Form1.Label.cbMode.Item0, Form1.Label.cbMode.Item1; the cast needs every item to
				// be a string.
				AddMessage(formType + ".Label." + combo.Name + ".Item" + i.ToString(), s);
				i++;
			}
		}

		private void AddDataGridViewMessages ( string formType, DataGridView grid )
		{
			foreach (DataGridViewColumn c in grid.Columns)
			{
				AddMessage (formType + ".Label." + grid.Name + "." + c.Name, c.HeaderText);
			}
		}

		public void AddActionMessages ( string actionType )
		{
			try
			{
				ActionBase actionBase;
				// Constructs the named action type and discards it; any exception is swallowed.
				actionBase = (ActionBase)Activator.CreateInstance(System.Type.GetType("CADdyAddIn." + actionType));
			}
			catch ( Exception )
			{};
		}

		public void MergeMessages()
		{
			CADdy.FrameManager.ReplaceMessagesInPool(_poolName);
			CADdy.FrameManager.SaveMessagesOfPool(_poolName);
		}

		public virtual void Dispose()
		{
			// Deletes the host messages created through AddMessage and clears the pool name used
			// by the static translate methods.
			foreach ( ICADdyMessage m in _messages)
			{
				m.Delete();
			}
			_poolName = null;
		}

		public static void TranslateForm ( System.Windows.Forms.Form dlg )
		{
			// Keys use the runtime type name, so they match those AddFormMessages wrote for the
			// same form type.
			dlg.Text = CADdy.FrameManager.GetMessage(_poolName, dlg.GetType().Name + ".Title");

			// One ToolTip is shared by every control of the form.
			System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
			tt.ShowAlways = true;
			TranslateForm(dlg.GetType().Name, dlg.Controls, tt);
		}

		private static void TranslateForm ( string formType, Control.ControlCollection controls, System.Windows.Forms.ToolTip t )
		{
			foreach ( Control c in controls)
			{
				if ( c.GetType().Name != "TextBox" )
				{
					c.Text = CADdy.FrameManager.GetMessage(_poolName, formType + ".Label." + c.Name);
				}
				if ( c.GetType().Name == "ComboBox" )
				{
					TranslateComboMessages(formType, (ComboBox)c);
				}
				if ( c.GetType().Name == "DataGridView" )
				{
					TranslateDataGridViewMessages(formType, (DataGridView)c);
				}
				string tip = CADdy.FrameManager.GetMessage(_poolName, formType + ".ToolTip." +  c.Name);
				if ( !tip.Equals(""))
				{
					t.SetToolTip (c, tip);    
				}
				TranslateForm(formType, c.Controls, t);
			}
		}

		private static void TranslateComboMessages ( string formType, ComboBox combo )
		{
			if ( combo.Items.Count > 0 )
			{
				// Translated items are built by position and swapped in together, so the count
				// stays the same and only the text changes.
				object[] arr = new System.Object[combo.Items.Count];
				int i=0;
				foreach (object o in combo.Items )
				{
					string s = (string)o;
					arr[i] = CADdy.FrameManager.GetMessage(_poolName, formType + ".Label." + combo.Name + ".Item" + i.ToString());
					i++;
				}
				combo.Items.Clear();
				combo.Items.AddRange(arr);
			}
		}

		private static void TranslateDataGridViewMessages ( string formType, DataGridView grid )
		{
			if (grid.Columns.Count > 0 )
			{
				foreach (DataGridViewColumn c in grid.Columns)
				{
					// Column keys join the grid name and the column name, as in
					// AddDataGridViewMessages.
					c.HeaderText = CADdy.FrameManager.GetMessage(_poolName, formType + ".Label." + grid.Name + "." + c.Name);
				}
			}
		}

	}
}
