/*
 * Builds a message pool named "Event3D" from one command set, two dialog form sets and two action
 * sets, then merges them.
 */
namespace CADdyAddIn
{
    class MessagePoolEvent3D : MessagePoolBase
    {
        public MessagePoolEvent3D() : base("Event3D")
        {
            /* Commands */
            AddCommandMessages("Event3D");

            /* Forms */
            AddFormMessages("DlgDefineHeight");
            AddFormMessages("DlgHeight");

            /* Actions */
            AddActionMessages("ActPlace3DObjects");
            AddActionMessages("ActDefineHeight");

            // Merging comes after all five Add calls above.
            MergeMessages();
        }
    }
}
