/*
 * Finders fill their results by scanning _parent through UtilsSymbols.ScanChildren, which descends
 * into groups and sketchboards; each finder hands the children of its class to its own DoCollect.
 */
namespace CADdyAddIn
{
  internal partial class WallUtils
  {
    partial class WallAreaFinder
    {
      /// <summary>Collects among the faces of the parent.</summary>
      private void DoScan()
      {
        UtilsSymbols.ScanChildren(_parent, "XOpFace", DoCollect);
      }
    }

    partial class OpeningFinder
    {
      /// <summary>Collects among the symbols of the parent.</summary>
      private void DoScan()
      {
        UtilsSymbols.ScanChildren(_parent, "XOpSymbol", DoCollect);
      }
    }

    partial class WallFinder
    {
      private void DoScan()
      {
        // With null as class name, every child that is no group or sketchboard reaches DoCollect.
        UtilsSymbols.ScanChildren(_parent, null, DoCollect);
      }
    }

    partial class FaceFinder
    {
      private void DoScan()
      {
        UtilsSymbols.ScanChildren(_parent, null, DoCollect);
      }
    }
  }
}
