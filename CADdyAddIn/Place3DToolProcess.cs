namespace CADdyAddIn
{
	internal partial class Place3DTool
    {
        /// <summary>
        /// Places the 3D model of the symbol under parent, height up: the kind of file that type
        /// names is tried first, the other kind after it. A placed model and the symbol share one
        /// placing id; without a file nothing is placed.
        /// </summary>
        void ProcessSymbol(Place3DTool.PlaceableType type, CADDYMODELLib.ICADdyOp2DSymbol symbol, CADDYMODELLib.ICADdyParent parent, double height, string hint)
        {
            PlacingData data = GetPlacingData(symbol);
            CADDYMODELLib.ICADdyOpObject obj;
            if (type == PlaceableType.PlaceableType3DSatFile)
                obj = Place3DSatFile(data, height) ?? Place3DSceneFile(data, height);
            else
                obj = Place3DSceneFile(data, height) ?? Place3DSatFile(data, height);
            if (obj == null)
                return;

            parent.Add(obj as CADDYMODELLib.ICADdyChild);
            Set3DPlaced(symbol as CADDYMODELLib.ICADdyOpObject, obj, hint);
        }

        internal partial class PlacingsFinder
        {
            void DoScan()
            {
                UtilsSymbols.ScanChildren(_parent, null, DoCollect);
            }
        }
	}
}
