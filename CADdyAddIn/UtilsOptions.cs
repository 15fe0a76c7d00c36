/*
 * Reads and writes single option values held in the frame's option pools. GetValue and SetValue
 * both look up their target through FindOptions. FindOptions picks a pool by name, then takes
 * either that pool's current options set or a named set from it.
 */
using System;

namespace CADdyAddIn
{
    class UtilsOptions
    {
        internal static object GetValue(string strPool, string strOptions, string strOption, object oDefault)
        {
            object oValue = oDefault;
            // Any exception raised by the lookup or the read is swallowed, so the caller gets
            // oDefault back. oDefault also stands when no pool or set is found.
            try
            {
                CADDYFRAMELib.ICADdyOptions options = FindOptions(strPool, strOptions);
                if (options != null)
                {
                    oValue = options.Value[strOption];
                }
            }
            catch (Exception)
            {}
            return oValue;
        }

        /// <summary>
        /// Sets one option value; a missing pool or options set is left alone.
        /// </summary>
        internal static void SetValue(string strPool, string strOptions, string strOption, object oValue)
        {
            // Unlike GetValue, this method catches no exceptions from the lookup or the
            // assignment.
            CADDYFRAMELib.ICADdyOptions options = FindOptions(strPool, strOptions);
            if (options != null)
            {
                options.Value[strOption] = oValue;
            }
        }

        private static CADDYFRAMELib.ICADdyOptions FindOptions(string strPool, string strOptions)
        {
            CADDYFRAMELib.ICADdyOptions options = null;
            CADDYFRAMELib.CADdyOptionsPool pool = CADdy.FrameManager.OptionsPools.Find(strPool);
            if (pool != null)
            {
                options = pool.Current;
                // An empty strOptions keeps the pool's current set. Any other name replaces it
                // with the result of pool.Find, which may be null.
                if (strOptions != "")
                {
                    options = pool.Find(strOptions);
                }
            }
            return options;
        }
    }
}
