// Stand-in declarations of the CAD host's type library CADDYMODELLib (the host is outside code):
// what the add-ins call and 004 does not declare. The names without "I" are the type library's
// class names; values pass between both forms.
using System.Collections;
using CADDYDATATYPESLib;

namespace CADDYMODELLib
{
    public interface CADdy2DFactory : ICADdy2DFactory { }

    public interface ICADdy3DFactory { }
    public interface CADdy3DFactory : ICADdy3DFactory { }

    /// <summary>Any object of the model.</summary>
    public interface ICADdyOpObject { }

    public interface ICADdyOpObjectList : IEnumerable
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        ICADdyOpObject this[int lIndex] { get; }
        void Add(ICADdyOpObject pIObject);
    }
    public interface CADdyOpObjectList : ICADdyOpObjectList { }

    public interface CADdyObjectList : ICADdyObjectList { }

    public interface ICADdyClass
    {
        string Name { get; }
    }
    public interface CADdyClass : ICADdyClass { }

    public interface ICADdyClassList { }
    public interface CADdyClassList : ICADdyClassList { }

    /// <summary>An object holding children.</summary>
    public interface ICADdyParent { }

    public interface ICADdyOpModel { }
    public interface CADdyOpModel : ICADdyOpModel { }

    public interface ICADdyOp2DGroup { }
    public interface CADdyOp2DGroup : ICADdyOp2DGroup { }

    public interface ICADdyOp2DStraSeg { }
    public interface CADdyOp2DStraSeg : ICADdyOp2DStraSeg { }

    public interface ICADdyOp2DFace { }
    public interface CADdyOp2DFace : ICADdyOp2DFace { }

    public interface ICADdyOp2DHatch { }
    public interface CADdyOp2DHatch : ICADdyOp2DHatch { }

    public interface ICADdyOp2DText { }
    public interface CADdyOp2DText : ICADdyOp2DText { }

    public interface ICADdyOpTextStyle { }
    public interface CADdyOpTextStyle : ICADdyOpTextStyle { }

    public interface ICADdyOpDisplayMode { }
    public interface CADdyOpDisplayMode : ICADdyOpDisplayMode { }

    public interface ICADdyOpLayerManager { }
    public interface CADdyOpLayerManager : ICADdyOpLayerManager { }

    public interface ICADdyOpFontManager { }
    public interface CADdyOpFontManager : ICADdyOpFontManager { }

    public interface ICADdyOpSymbolManager { }
    public interface CADdyOpSymbolManager : ICADdyOpSymbolManager { }

    public interface ICADdyDependencySet { }
    public interface CADdyDependencySet : ICADdyDependencySet { }

    public enum tagATTSTRGTYPE { }

    public interface ICADdyUserAttType
    {
        string Name { get; }
        /// <summary>1 when a copy of the owner gets the attribute too.</summary>
        int CopyWithOwner { get; set; }
    }
    public interface CADdyUserAttTypeString : ICADdyUserAttType { }

    public interface ICADdyUserAttTypeManager
    {
        /// <summary>The string attribute type of that name, or null.</summary>
        CADdyUserAttTypeString FindUserAttTypeString(string sName);
        /// <summary>A new string attribute type; the numbers are its display settings, held only.</summary>
        CADdyUserAttTypeString CreateUserAttTypeString(string sName, int l1, int l2, int l3, int l4, int l5, int l6, tagATTSTRGTYPE eType, int l7);
    }
    public interface CADdyUserAttTypeManager : ICADdyUserAttTypeManager { }

    /// <summary>An attribute value on an object.</summary>
    public interface ICADdyOpUserAttInst
    {
        string ValueAsString { get; set; }
        ICADdyUserAttType UserAttType { get; }
    }
    public interface CADdyOpUserAttInstString : ICADdyOpUserAttInst { }

    public interface ICADdyOpUserAttInstances
    {
        /// <summary>1-based; null past the last one.</summary>
        ICADdyOpUserAttInst this[int lIndex] { get; }
    }

    /// <summary>The attributes of an object.</summary>
    public interface ICADdyUserAttributes
    {
        ICADdyOpUserAttInstances OpUserAttInstances { get; }
        void AddUserAttString(CADdyUserAttTypeString pIType, string sValue, out CADdyOpUserAttInstString pIInst);
        void RemoveUserAttribute(ICADdyOpUserAttInst pIInst);
    }
}
