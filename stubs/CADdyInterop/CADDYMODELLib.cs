// Stand-in declarations of the CAD host's type library CADDYMODELLib (the host is outside code):
// what the add-ins call and the folder CADDYMODELLib/ does not declare. The names without "I" are
// the type library's class names; values pass between both forms.
using System.Collections;
using CADDYDATATYPESLib;

namespace CADDYMODELLib
{
    public interface CADdy2DFactory : ICADdy2DFactory { }

    public interface ICADdy3DFactory
    {
        CADdyOp3DSolid CreateOp3DSolid();
        CADdyOp3DGroup CreateOp3DGroup(string sName);
        /// <summary>An object showing the scene file.</summary>
        ICADdyOp3DSceneItem CreateOp3DSceneItem(string sFileName);
    }
    public interface CADdy3DFactory : ICADdy3DFactory { }

    /// <summary>Any object of the model.</summary>
    public interface ICADdyOpObject { }

    public interface ICADdyOpObjectList : IEnumerable
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        ICADdyOpObject this[int lIndex] { get; }
        void Add(ICADdyOpObject pIObject);
        void Clear();
        /// <summary>1 while the objects are shown highlighted.</summary>
        int IsHighlighted { get; set; }
    }
    public interface CADdyOpObjectList : ICADdyOpObjectList { }

    public interface CADdyObjectList : ICADdyObjectList { }

    public interface ICADdyClass
    {
        string Name { get; }
    }
    public interface CADdyClass : ICADdyClass { }

    public interface ICADdyClassList
    {
        void Add(CADdyClass pIClass);
    }
    public interface CADdyClassList : ICADdyClassList { }

    /// <summary>An object holding children.</summary>
    public interface ICADdyParent
    {
        /// <summary>The first child, or null; ICADdyChild.Next gives the others.</summary>
        ICADdyChild First { get; }
        void Add(ICADdyChild pIChild);
        void Remove(ICADdyChild pIChild);
    }

    public interface ICADdyOpModel { }
    public interface CADdyOpModel : ICADdyOpModel { }

    public interface ICADdyOp2DGroup : ICADdyParent
    {
        int IsVisible { get; }
        int IsPickable { get; }
    }
    public interface CADdyOp2DGroup : ICADdyOp2DGroup { }

    public interface ICADdyOpCurve
    {
        CADdy2DPosition PositionStart { get; }
        CADdy2DPosition PositionEnd { get; }
        double Length { get; }
        /// <summary>The point at the ratio (0 start, 1 end) of the length.</summary>
        CADdy2DPosition get_PositionRatio(double dRatio);
        /// <summary>The direction there, as a position seen from the origin.</summary>
        CADdy2DPosition get_TangentAtRatio(double dRatio);
        /// <summary>The ratio of the length at the point of the curve.</summary>
        double get_RatioAtPosition(CADdy2DPosition pIPosition);
        /// <summary>The point of the curve closest to the position.</summary>
        CADdy2DPosition get_ClosestToPosition(CADdy2DPosition pIPosition);
        /// <summary>The shortest distance between the two curves.</summary>
        double get_Distance(ICADdyOpCurve pICurve);
    }

    public interface ICADdyOp2DStraSeg : ICADdyOp2DElement
    {
        CADdy2DPosition PositionStart { get; set; }
        CADdy2DPosition PositionEnd { get; set; }
    }

    public interface ICADdyOp2DPoint : ICADdyOp2DElement
    {
        CADdy2DPosition Position { get; set; }
    }
    public interface CADdyOp2DPoint : ICADdyOp2DPoint { }
    public interface CADdyOp2DStraSeg : ICADdyOp2DStraSeg { }

    public enum tagCOLLISIONCHECK
    {
        COLLISION_NONE = 0,
        /// <summary>The two share some area.</summary>
        COLLISION_OVERLAP = 1
    }

    public interface ICADdyOp2DFace
    {
        tagCOLLISIONCHECK CheckCollision(ICADdyOp2DElement pIElement);
        /// <summary>1 when the position lies inside the face.</summary>
        int get_PointIn(CADdy2DPosition pIPosition);
        /// <summary>The area, and the centre of gravity in pCenter.</summary>
        double get_Area(out CADdy2DPosition pCenter);
        /// <summary>The curves of the face's outline.</summary>
        CADdyOpObjectList DefiningOpObjects { get; }
    }
    public interface CADdyOp2DFace : ICADdyOp2DFace { }

    public interface ICADdyOp2DHatch { }
    public interface CADdyOp2DHatch : ICADdyOp2DHatch { }

    public interface ICADdyOp2DText { }
    public interface CADdyOp2DText : ICADdyOp2DText { }

    public interface ICADdyOpTextStyle { }
    public interface CADdyOpTextStyle : ICADdyOpTextStyle { }

    public interface ICADdyOpDisplayMode
    {
        int IsVisible { get; }
        int IsPickable { get; }
    }
    public interface CADdyOpDisplayMode : ICADdyOpDisplayMode { }

    public interface ICADdyOpLayerManager { }
    public interface CADdyOpLayerManager : ICADdyOpLayerManager { }

    public interface ICADdyOpFontManager { }
    public interface CADdyOpFontManager : ICADdyOpFontManager { }

    public interface ICADdyOpSymbolManager
    {
        void ConnectLibrary(string sLibrary);
        /// <summary>The names of the library's symbols.</summary>
        CADdyOp2DSymbols get_Op2DSymbols(string sLibrary);
        /// <summary>The symbol, inserted into the target sketchboard.</summary>
        ICADdyOp2DSymbol InsertOp2DSymbol(string sLibrary, string sName, CADdy2DPosition pIPosition, CADdyAngle pIAngle, double dScale);
    }
    public interface CADdyOpSymbolManager : ICADdyOpSymbolManager { }

    /// <summary>Objects in dynamic mode: changes to them are kept on exit and undone on abort.</summary>
    public interface ICADdyDependencySet
    {
        void ExitDynamicMode();
        void AbortDynamicMode();
    }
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

    /// <summary>An element of a drawing, a child of its parent.</summary>
    public interface ICADdyOp2DElement : ICADdyChild
    {
        CADdy2DBox Box2D { get; }
        /// <summary>Transforms the element.</summary>
        void Modify(CADdy2DTransform pITransform);
        CADdyOpLayer Layer { get; }
        CADdyOpDisplayMode DisplayMode { get; }
        CADdyOpDisplaySwitch DisplaySwitch { get; }
        void ExitDynamicMode();
        void AbortDynamicMode();
    }
    public interface CADdyOp2DElement : ICADdyOp2DElement { }

    public interface ICADdyOpLayer
    {
        CADdyOpDisplayMode DisplayMode { get; }
    }
    public interface CADdyOpLayer : ICADdyOpLayer { }

    /// <summary>Whether an element's own display mode or its layer's counts.</summary>
    public interface ICADdyOpDisplaySwitch
    {
        int UseElementVisibility { get; }
        int UseElementPickability { get; }
    }
    public interface CADdyOpDisplaySwitch : ICADdyOpDisplaySwitch { }

    public interface ICADdyOp2DSketchboard
    {
        int IsVisible { get; }
        int IsPickable { get; }
    }

    /// <summary>The names of a library's symbols.</summary>
    public interface CADdyOp2DSymbols : IEnumerable
    {
        int Count { get; }
    }

    /// <summary>
    /// A symbol: its group holds the children in the symbol's own coordinates, the
    /// transformation places them.
    /// </summary>
    public interface ICADdyOp2DSymbol : ICADdyOp2DElement
    {
        string Name { get; }
        /// <summary>A copy of the transformation; setting it places the symbol.</summary>
        CADdy2DTransform Transformation { get; set; }
        CADdyOp2DGroup Group { get; }
        /// <summary>The reference points for scaling, rotating and reflecting, untransformed.</summary>
        void GetGroupReferencePoints(out CADdy2DPosition pIScale, out CADdy2DPosition pIRotation, out CADdy2DPosition pIReflection);
        /// <summary>The same, transformed.</summary>
        void GetTransformedReferencePoints(out CADdy2DPosition pIScale, out CADdy2DPosition pIRotation, out CADdy2DPosition pIReflection);
        void InitDynamicMode();
        void Delete();
    }
    public interface CADdyOp2DSymbol : ICADdyOp2DSymbol { }

    public interface ICADdyOp3DElement
    {
        void Modify(CADdy3DTransform pITransform);
        CADdyOpLayer Layer { get; set; }
    }

    public interface ICADdyOp3DSolid
    {
        CADDYACISLib.CADdyAcisEntity Body { get; set; }
    }
    public interface CADdyOp3DSolid : ICADdyOp3DSolid { }

    public interface ICADdyOp3DGroup { }
    public interface CADdyOp3DGroup : ICADdyOp3DGroup { }

    public interface ICADdyOp3DSceneItem { }
}
