/*
 * Registers the five commands of the "Buildings" pool and their handlers. The three interactive
 * commands are flagged CMD_BREAK, UpdateWalls CMD_NOBREAK, and CheckIds CMD_INVISIBLE. The action
 * handlers only construct their action objects, which do their work from their constructors
 * onward, and then return 0.
 */
using System.Windows;
using CADDYMODELLib;
using CADDYFRAMELib;
using CADDYDATATYPESLib;

namespace CADdyAddIn
{
    /**
       \brief Command pool for the building commands.

         Contains the worker functions for walls and openings.
       \library{CADdyAddIn}
    */
    class CommandPoolBuildings : CommandPoolBase
    {
        public CommandPoolBuildings()
            : base("Buildings", null)
        {
            AddCommand("DefineWalls", tagCMDFLAG.CMD_BREAK, new FuncExecute(DoDefineWalls));
            AddCommand("DefineOpenings", tagCMDFLAG.CMD_BREAK, new FuncExecute(DoDefineOpenings));
            AddCommand("InsertOpenings", tagCMDFLAG.CMD_BREAK, new FuncExecute(DoInsertOpenings));
            AddCommand("UpdateWalls", tagCMDFLAG.CMD_NOBREAK, new FuncExecute(DoUpdateWalls));
            AddCommand("CheckIds", tagCMDFLAG.CMD_INVISIBLE, new FuncExecute(DoCheckIds));
        }

        /**
         * Starts the wall definition.
         *
           \param cmd action id
           \param data action data
           \param commandName the command name with pathname
        */
        public int DoDefineWalls(int cmd, int data, string commandName)
        {
            // The local is not used again; the action's constructor has already started the
            // interaction.
            ActDefineWalls action = new ActDefineWalls(cmd, data);
            return 0;
        }


        public int DoDefineOpenings(int cmd, int data, string commandName)
        {
            ActDefineOpenings action = new ActDefineOpenings(cmd, data);
            return 0;
        }

        public int DoInsertOpenings(int cmd, int data, string commandName)
        {
            ActInsertOpenings action = new ActInsertOpenings(cmd, data);
            return 0;
        }

        public int DoUpdateWalls(int cmd, int data, string commandName)
        {
            // Passing null instead of a list, as FinishSymbol does, leaves the choice of walls to
            // UpdateWalls; the undo/redo state is switched afterwards.
            WallUtils.UpdateWalls(null);
            CADdy.UndoRedoManager.SwitchState();
            return 0;
        }

        public int DoCheckIds(int cmd, int data, string commandName)
        {
            Place3DTool.CheckIds();
            return 0;
        }
    }
}
