using System.Collections.Generic;
using CADDYFRAMELib;

namespace CADdyAddIn
{
	/// <summary>
	/// Wraps one named host command pool and remembers what it added, so everything can be removed
	/// when the add-in unloads.
	/// </summary>
	internal class CommandPoolBase
	{
		internal delegate int FuncExecute( int cmd, int data, string command);

        private static List<CommandPoolBase> _allPools = new List<CommandPoolBase>();

		private static void AddCommandPool( CommandPoolBase pool )
		{
			_allPools.Add(pool);
		}

		/// <summary>
		/// Clearing the list makes a second call do nothing instead of deleting host objects again.
		/// The pools go in reverse order of creation, so a child pool is gone before its parent
		/// checks whether it is empty.
		/// </summary>
		internal static void DisposeAll()
		{
			_allPools.Reverse();
			foreach (CommandPoolBase p in _allPools)
			{
				p.Dispose();
			}
            _allPools.Clear();
		}

		private ICADdyCommandPool _pool = null;
		private List<ICADdyCommand> _commands = new List<ICADdyCommand>();
		private List<ICADdyCommandPool> _pools = new List<ICADdyCommandPool>();

		internal CommandPoolBase ( string name, CommandPoolBase parent )
		{
			ICADdyCommandPool pool;
			// Without a parent the pool is placed under the host's root pool.
			if ( parent != null )
			{
				pool = parent._pool;
			}
			else
			{
				pool = CADdy.FrameManager.RootCommandPool;
			}
			
			// An existing pool with this name is reused rather than duplicated.
			_pool = (ICADdyCommandPool)((ICADdyCommandPools)pool.CommandPools).Find(name);
			if ( _pool == null )
			{
				_pool = pool.AddCommandPool(name);
			}
			AddCommandPool(this);
		}

		internal virtual void Dispose()
		{
			foreach ( ICADdyCommand c in _commands)
			{
				c.Delete();
			}
			foreach ( ICADdyCommandPool cp in _pools)
			{
				cp.Delete();
			}
            // The pool itself goes only when nothing is left in it, so entries that other code put
            // into a reused pool survive.
            if (((ICADdyCommandPools)_pool.CommandPools).Count == 0 && ((ICADdyCommands)_pool.Commands).Count == 0)
            {
                _pool.Delete();
            }
		}

		/// <summary>
		/// Creates the command in this pool and runs func whenever the host executes it; Dispose
		/// deletes it again.
		/// </summary>
		internal ICADdyCommand AddCommand ( string name, tagCMDFLAG flags, FuncExecute func )
		{
			CADdyCommand c;
			c = _pool.AddCommand(name, flags);
			c.Execute += new _ICADdyCommandEvents_ExecuteEventHandler(func);
			_commands.Add(c);
			return c;
		}

		internal ICADdyCommandPool AddPool ( string poolName )
		{
			ICADdyCommandPool cp;
			cp = _pool.AddCommandPool(poolName);
			_pools.Add(cp);
			return cp;
		}
	}
}
