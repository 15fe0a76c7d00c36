using System;
using CADDYMODELLib;

namespace CADdyAddIn
{
    partial class UtilsSymbols
    {
        /// <summary>
        /// Walks the children of parent, and of the groups and sketchboards in it, and hands each
        /// child of the class (or every child for null) to collect; symbols count as one child.
        /// </summary>
        internal static void ScanChildren(ICADdyParent parent, string className, Action<ICADdyChild> collect)
        {
            for (ICADdyChild child = parent.First; child != null; child = child.Next)
            {
                string name = (child as ICADdyObject).ClassInfo.Name;
                if (name.Equals("XOpGroup") || name.Equals("XOpSkB2Draft"))
                {
                    ScanChildren(child as ICADdyParent, className, collect);
                }
                else if (className == null || name.Equals(className))
                {
                    collect(child);
                }
            }
        }

        partial class BoxScanner
        {
            private void DoScan()
            {
                ScanChildren(_parent, null, DoCalcBox);
            }
        }
    }
}
