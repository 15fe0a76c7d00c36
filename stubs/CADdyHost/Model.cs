// CAD host stand-in: the model.
using System;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyHost
{
    class ModelManager : ICADdyModelManager
    {
        readonly Host _host;
        readonly Resolution _resolution = new Resolution();

        internal ModelManager(Host host) { _host = host; }

        public CADdyOpModel Model { get { return null; } }
        public CADdy2DFactory Factory2D { get { return null; } }
        public CADdy3DFactory Factory3D { get { return null; } }
        public CADdyOpObjectList CreateOpObjectList() { throw new NotSupportedException(); }
        public CADdyClass FindClassByName(string sName) { throw new NotSupportedException(); }
        public CADdyOpLayerManager OpLayerManager { get { return null; } }
        public CADdyOpFontManager OpFontManager { get { return null; } }
        public CADdyOpSymbolManager OpSymbolManager { get { return null; } }
        public CADdyUserAttTypeManager UserAttTypeManager { get { return null; } }
        public CADdyResolution GlobalResolution { get { return _resolution; } }
        public CADdyObjectList CreateObjectList() { throw new NotSupportedException(); }
        public CADdyClassList CreateClassList() { throw new NotSupportedException(); }
        public CADdyDependencySet InitInstantMode(CADdyOpObjectList pICADdyOpObjectList) { throw new NotSupportedException(); }
        public ICADdyObject GetObject(string sId) { throw new NotSupportedException(); }
    }
}
