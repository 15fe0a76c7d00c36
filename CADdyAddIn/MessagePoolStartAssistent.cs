using XCADdy;

namespace CADdyAddIn
{
    /// <summary>
    /// additional start assistent messages
    /// </summary>
    class MessagePoolStartAssistent : MessagePoolBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public MessagePoolStartAssistent()
			: base("startAssistent")
        {
            // The name matches the command pool prefix "startAssistent".
            AddCommandMessages("startAssistent");
        }
    }
}
