/*
 * Registers the message sets for the buildings command, its three dialogs, its three actions and
 * the shared dialog-helper messages under the "Buildings" pool, merging them only after all have
 * been added.
 */
namespace CADdyAddIn
{
    class MessagePoolBuildings : MessagePoolBase
    {
        public MessagePoolBuildings()
            : base("Buildings")
        {
            AddCommandMessages("Buildings");
            AddFormMessages("DlgDefineWalls");
            AddFormMessages("DlgDefineOpenings");
            AddFormMessages("DlgInsertOpening");

            AddActionMessages("ActDefineWalls");
            AddActionMessages("ActDefineOpenings");
            AddActionMessages("ActInsertOpenings");

            UtilsDlg.AddMessages();

            MergeMessages();
        }
    }
}
