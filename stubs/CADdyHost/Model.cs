// CAD host stand-in: the model. A 2D draft with one sketchboard, and a 3D parent; faces are
// polygons (area, point-in, collision by overlap), straight segments, groups, symbols (a group of
// children in their own coordinates with a transformation and reference points), 3D solids,
// groups and scene items; user attributes on every object. Lists are 1-based.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CADDYACISLib;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyHost
{
    class ModelManager : ICADdyModelManager
    {
        readonly Host _host;
        readonly Resolution _resolution = new Resolution();
        readonly Factory2D _factory2D;
        readonly Factory3D _factory3D;
        readonly UserAttTypeManager _attributeTypes = new UserAttTypeManager();
        internal readonly Dictionary<string, OpObject> Objects = new Dictionary<string, OpObject>();
        int _nextId;

        internal ModelManager(Host host)
        {
            _host = host;
            _factory2D = new Factory2D(this);
            _factory3D = new Factory3D(this);
            Root = new Container(this, "XOpModel", "model");
            Draft = new Container(this, "XOpDraft", "draft");
            Sketchboard = new Sketchboard(this);
            Parent3D = new Container(this, "XOp3DParent", "3d");
            Root.Add(Draft);
            Draft.Add(Sketchboard);
            Root.Add(Parent3D);
            SymbolManager = new SymbolManager(host, this);
        }

        internal Container Root { get; private set; }
        internal Container Draft { get; private set; }
        internal Sketchboard Sketchboard { get; private set; }
        internal Container Parent3D { get; private set; }
        internal SymbolManager SymbolManager { get; private set; }

        /// <summary>Gives each new object its id, "1", "2", ..., unless it has a name.</summary>
        internal string Register(OpObject obj, string name)
        {
            string id = name ?? (++_nextId).ToString();
            Objects[id] = obj;
            return id;
        }

        public CADdyOpModel Model { get { return Root; } }
        public CADdy2DFactory Factory2D { get { return _factory2D; } }
        public CADdy3DFactory Factory3D { get { return _factory3D; } }
        public CADdyOpObjectList CreateOpObjectList() { return new OpObjectList(); }
        public CADdyClass FindClassByName(string sName) { return new ClassInfo(sName); }
        public CADdyOpLayerManager OpLayerManager { get { return null; } }
        public CADdyOpFontManager OpFontManager { get { return null; } }
        public CADdyOpSymbolManager OpSymbolManager { get { return SymbolManager; } }
        public CADdyUserAttTypeManager UserAttTypeManager { get { return _attributeTypes; } }
        public CADdyResolution GlobalResolution { get { return _resolution; } }
        public CADdyObjectList CreateObjectList() { throw new NotSupportedException("CreateObjectList"); }
        public CADdyClassList CreateClassList() { return new ClassList(); }
        public CADdyDependencySet InitDynamicMode(CADdyOpObjectList pICADdyOpObjectList)
        {
            return new DependencySet(((OpObjectList)pICADdyOpObjectList).List.OfType<Element2D>());
        }

        public ICADdyObject GetObject(string sId)
        {
            OpObject obj;
            return Objects.TryGetValue(sId, out obj) && !obj.Deleted ? obj : null;
        }
    }

    class ClassInfo : CADdyClass
    {
        internal ClassInfo(string name) { Name = name; }
        public string Name { get; private set; }
    }

    class ClassList : CADdyClassList
    {
        internal readonly List<string> Names = new List<string>();
        public void Add(CADdyClass pIClass) { Names.Add(pIClass.Name); }
    }

    class OpObjectList : CADdyOpObjectList
    {
        internal readonly List<ICADdyOpObject> List = new List<ICADdyOpObject>();
        int _highlighted;

        internal OpObjectList() { }
        internal OpObjectList(IEnumerable<ICADdyOpObject> objects) { List.AddRange(objects); }

        public int Count { get { return List.Count; } }
        public ICADdyOpObject this[int lIndex] { get { return lIndex >= 1 && lIndex <= List.Count ? List[lIndex - 1] : null; } }
        public void Add(ICADdyOpObject pIObject) { List.Add(pIObject); }
        public void Clear() { List.Clear(); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }

        public int IsHighlighted
        {
            get { return _highlighted; }
            set { _highlighted = value; foreach (OpObject obj in List.OfType<OpObject>()) obj.Highlighted = value != 0; }
        }
    }

    /// <summary>What every object of the model has: id, class, parent, attributes.</summary>
    abstract class OpObject : ICADdyObject, ICADdyOpObject, ICADdyChild, ICADdyUserAttributes
    {
        internal readonly ModelManager Model;
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        internal readonly List<AttInst> Attributes = new List<AttInst>();
        internal Container Owner;
        internal bool Deleted;
        internal bool Highlighted;

        protected OpObject(ModelManager model, string className, string name = null)
        {
            Model = model;
            ClassName = className;
            Id = model.Register(this, name);
        }

        internal string ClassName { get; private set; }
        public CADdyClass ClassInfo { get { return new ClassInfo(ClassName); } }
        public string Id { get; private set; }
        public object this[string sPropertyName]
        {
            get { object value; return _values.TryGetValue(sPropertyName, out value) ? value : null; }
            set { _values[sPropertyName] = value; }
        }

        public virtual void Delete()
        {
            if (Owner != null)
                Owner.Remove(this);
            Deleted = true;
        }

        /// <summary>A copy without parent; it keeps the attributes whose type says so.</summary>
        public ICADdyObject Copy()
        {
            OpObject copy = CopyObject();
            copy.Attributes.AddRange(Attributes.Where(a => a.Type.CopyWithOwner != 0).Select(a => new AttInst(a.Type, a.ValueAsString)));
            return copy;
        }

        protected abstract OpObject CopyObject();

        public ICADdyParent Parent { get { return Owner; } }
        public ICADdyChild Next { get { return Owner == null ? null : Owner.After(this); } }

        public ICADdyOpUserAttInstances OpUserAttInstances { get { return new AttInstances(Attributes); } }

        public void AddUserAttString(CADdyUserAttTypeString pIType, string sValue, out CADdyOpUserAttInstString pIInst)
        {
            var inst = new AttInst((AttType)pIType, sValue);
            Attributes.Add(inst);
            pIInst = inst;
        }

        public void RemoveUserAttribute(ICADdyOpUserAttInst pIInst) { Attributes.Remove((AttInst)pIInst); }

        internal string Attribute(string name)
        {
            AttInst inst = Attributes.FirstOrDefault(a => a.Type.Name == name);
            return inst == null ? null : inst.ValueAsString;
        }

        /// <summary>One line for the model listing.</summary>
        internal virtual string Describe() { return ClassName; }

        internal string Listing()
        {
            return Id + " " + Describe() + string.Concat(Attributes.Select(a => " " + a.Type.Name + "=" + a.ValueAsString));
        }
    }

    /// <summary>An object that holds children: the model, the draft, the 3D parent, groups.</summary>
    class Container : OpObject, ICADdyParent, CADdyOpModel
    {
        internal readonly List<OpObject> Children = new List<OpObject>();

        internal Container(ModelManager model, string className, string name = null) : base(model, className, name) { }

        public ICADdyChild First { get { return Children.FirstOrDefault(); } }

        public void Add(ICADdyChild pIChild)
        {
            var child = (OpObject)pIChild;
            if (child.Owner != null)
                child.Owner.Remove(child);
            child.Owner = this;
            child.Deleted = false;
            Children.Add(child);
        }

        public void Remove(ICADdyChild pIChild)
        {
            var child = (OpObject)pIChild;
            if (Children.Remove(child))
                child.Owner = null;
        }

        internal OpObject After(OpObject child)
        {
            int index = Children.IndexOf(child);
            return index >= 0 && index + 1 < Children.Count ? Children[index + 1] : null;
        }

        public override void Delete()
        {
            foreach (OpObject child in Children.ToList())
                child.Delete();
            base.Delete();
        }

        protected override OpObject CopyObject()
        {
            var copy = new Container(Model, ClassName);
            foreach (OpObject child in Children)
                copy.Add((OpObject)child.Copy());
            return copy;
        }

        /// <summary>This object and all below it.</summary>
        internal IEnumerable<OpObject> Tree()
        {
            yield return this;
            foreach (OpObject child in Children)
            {
                if (child is Container)
                    foreach (OpObject obj in ((Container)child).Tree())
                        yield return obj;
                else
                    yield return child;
            }
        }
    }

    class Sketchboard : Container, ICADdyOp2DSketchboard
    {
        internal Sketchboard(ModelManager model) : base(model, "XOpSkB2Draft", "sketchboard") { }
        public int IsVisible { get { return 1; } }
        public int IsPickable { get { return 1; } }
    }

    class DisplayMode : CADdyOpDisplayMode
    {
        public int IsVisible { get { return 1; } }
        public int IsPickable { get { return 1; } }
    }

    class DisplaySwitch : CADdyOpDisplaySwitch
    {
        public int UseElementVisibility { get { return 0; } }
        public int UseElementPickability { get { return 0; } }
    }

    class Layer : CADdyOpLayer
    {
        internal static readonly Layer Default = new Layer();
        public CADdyOpDisplayMode DisplayMode { get { return new DisplayMode(); } }
    }

    /// <summary>2D geometry: closed outlines and open lines, in model coordinates.</summary>
    interface IGeometry2D
    {
        IEnumerable<List<Position2D>> Outlines { get; }
        IEnumerable<List<Position2D>> Lines { get; }
    }

    /// <summary>A 2D element.</summary>
    abstract class Element2D : OpObject, CADdyOp2DElement, IGeometry2D
    {
        protected Element2D(ModelManager model, string className) : base(model, className) { }

        internal bool Dynamic;

        public virtual IEnumerable<List<Position2D>> Outlines { get { yield break; } }
        public virtual IEnumerable<List<Position2D>> Lines { get { yield break; } }
        /// <summary>Transforms the element's own points.</summary>
        internal abstract void Transform(Transform2D t);

        public CADdy2DBox Box2D
        {
            get
            {
                var box = new Box2D();
                foreach (Position2D p in Outlines.Concat(Lines).SelectMany(l => l))
                    box.Add(p.X, p.Y);
                return box;
            }
        }

        public void Modify(CADdy2DTransform pITransform) { Transform((Transform2D)pITransform); }
        public CADdyOpLayer Layer { get { return CADdyHost.Layer.Default; } }
        public CADdyOpDisplayMode DisplayMode { get { return new DisplayMode(); } }
        public CADdyOpDisplaySwitch DisplaySwitch { get { return new DisplaySwitch(); } }
        public void ExitDynamicMode() { Dynamic = false; }
        public void AbortDynamicMode() { Dynamic = false; }

        /// <summary>Gives back what puts the element where it is now.</summary>
        internal abstract System.Action Keep();

        internal static string Points(IEnumerable<Position2D> points) { return string.Join(" ", points.Select(p => "(" + p + ")")); }
    }

    class StraSeg : Element2D, CADdyOp2DStraSeg, ICADdyOpCurve
    {
        internal Position2D Start, End;

        internal StraSeg(ModelManager model, Position2D start, Position2D end) : base(model, "XOpStraSeg2")
        {
            Start = new Position2D(start.X, start.Y);
            End = new Position2D(end.X, end.Y);
        }

        public CADdy2DPosition PositionStart { get { return Start.Clone(); } set { Start.Assign(value); } }
        public CADdy2DPosition PositionEnd { get { return End.Clone(); } set { End.Assign(value); } }
        public override IEnumerable<List<Position2D>> Lines { get { yield return new List<Position2D> { Start, End }; } }
        internal override void Transform(Transform2D t) { Start.Transform(t); End.Transform(t); }
        internal override System.Action Keep() { var s = Start.Clone(); var e = End.Clone(); return () => { Start.Assign(s); End.Assign(e); }; }
        protected override OpObject CopyObject() { return new StraSeg(Model, Start, End); }
        internal override string Describe() { return "line " + Points(new[] { Start, End }); }

        public CADdy2DPosition get_ClosestToPosition(CADdy2DPosition p) { return Geometry.Closest(Start, End, (Position2D)p); }
        public double Length { get { return Start.Difference(End).Length; } }
        public CADdy2DPosition get_PositionRatio(double r) { return new Position2D(Start.X + r * (End.X - Start.X), Start.Y + r * (End.Y - Start.Y)); }
        public CADdy2DPosition get_TangentAtRatio(double r) { return new Position2D(End.X - Start.X, End.Y - Start.Y); }

        public double get_RatioAtPosition(CADdy2DPosition p)
        {
            double length = Length;
            return length < 1e-12 ? 0 : ((p.X - Start.X) * (End.X - Start.X) + (p.Y - Start.Y) * (End.Y - Start.Y)) / (length * length);
        }

        public double get_Distance(ICADdyOpCurve pICurve)
        {
            var other = (StraSeg)pICurve;
            return Geometry.SegmentDistance(Start, End, other.Start, other.End);
        }
    }

    class Point2D : Element2D, CADdyOp2DPoint
    {
        internal Position2D At;

        internal Point2D(ModelManager model, CADdy2DPosition position) : base(model, "XOpPoint2") { At = (Position2D)position.Clone(); }

        public CADdy2DPosition Position { get { return At.Clone(); } set { At.Assign(value); } }
        public override IEnumerable<List<Position2D>> Lines { get { yield return new List<Position2D> { At }; } }
        internal override void Transform(Transform2D t) { At.Transform(t); }
        internal override System.Action Keep() { var kept = At.Clone(); return () => At.Assign(kept); }
        protected override OpObject CopyObject() { return new Point2D(Model, At); }
        internal override string Describe() { return "point (" + At + ")"; }
    }

    /// <summary>Elements in dynamic mode: Exit keeps what changed meanwhile, Abort undoes it.</summary>
    class DependencySet : CADdyDependencySet
    {
        readonly List<System.Action> _restore;
        internal DependencySet(IEnumerable<Element2D> elements) { _restore = elements.Select(e => e.Keep()).ToList(); }
        public void ExitDynamicMode() { }
        public void AbortDynamicMode() { foreach (System.Action restore in _restore) restore(); }
    }

    class Face : Element2D, CADdyOp2DFace
    {
        internal readonly List<Position2D> Outline = new List<Position2D>();

        internal Face(ModelManager model, IEnumerable<Position2D> outline) : base(model, "XOpFace")
        {
            Outline.AddRange(outline.Select(p => new Position2D(p.X, p.Y)));
        }

        public override IEnumerable<List<Position2D>> Outlines { get { yield return Outline; } }
        internal override void Transform(Transform2D t) { foreach (Position2D p in Outline) p.Transform(t); }
        internal override System.Action Keep() { var kept = Outline.Select(p => p.Clone()).ToList(); return () => { for (int i = 0; i < kept.Count; i++) Outline[i].Assign(kept[i]); }; }
        protected override OpObject CopyObject() { return new Face(Model, Outline); }
        internal override string Describe() { return "face " + Points(Outline); }

        public double get_Area(out CADdy2DPosition pCenter)
        {
            double area = Geometry.Area(Outline, out double x, out double y);
            pCenter = new Position2D(x, y);
            return area;
        }

        public int get_PointIn(CADdy2DPosition p) { return Geometry.Inside(Outline, p.X, p.Y) ? 1 : 0; }

        public tagCOLLISIONCHECK CheckCollision(ICADdyOp2DElement pIElement)
        {
            var element = (IGeometry2D)pIElement;
            bool overlap = element.Outlines.Any(o => Geometry.Overlap(Outline, o)) || element.Lines.Any(l => Geometry.Crosses(Outline, l));
            return overlap ? tagCOLLISIONCHECK.COLLISION_OVERLAP : tagCOLLISIONCHECK.COLLISION_NONE;
        }

        /// <summary>The edges of the outline as straight segments (not part of the model).</summary>
        public CADdyOpObjectList DefiningOpObjects
        {
            get
            {
                var list = new OpObjectList();
                for (int i = 0; i < Outline.Count; i++)
                    list.Add(new StraSeg(Model, Outline[i], Outline[(i + 1) % Outline.Count]));
                return list;
            }
        }
    }

    class Group2D : Container, CADdyOp2DGroup, CADdyOp2DElement, IGeometry2D
    {
        internal Group2D(ModelManager model, string name) : base(model, "XOpGroup") { Name = name; }

        internal string Name { get; private set; }
        CADdyOp2DElement[] Elements { get { return Children.OfType<CADdyOp2DElement>().ToArray(); } }
        public int IsVisible { get { return 1; } }
        public int IsPickable { get { return 1; } }

        public IEnumerable<List<Position2D>> Outlines { get { return Elements.Cast<IGeometry2D>().SelectMany(e => e.Outlines); } }
        public IEnumerable<List<Position2D>> Lines { get { return Elements.Cast<IGeometry2D>().SelectMany(e => e.Lines); } }
        public CADdy2DBox Box2D
        {
            get
            {
                var box = new Box2D();
                foreach (CADdyOp2DElement e in Elements)
                    box.Union(e.Box2D);
                return box;
            }
        }
        public void Modify(CADdy2DTransform pITransform) { foreach (CADdyOp2DElement e in Elements) e.Modify(pITransform); }
        public CADdyOpLayer Layer { get { return CADdyHost.Layer.Default; } }
        public CADdyOpDisplayMode DisplayMode { get { return new DisplayMode(); } }
        public CADdyOpDisplaySwitch DisplaySwitch { get { return new DisplaySwitch(); } }
        public void ExitDynamicMode() { }
        public void AbortDynamicMode() { }

        protected override OpObject CopyObject()
        {
            var copy = new Group2D(Model, Name);
            foreach (OpObject child in Children)
                copy.Add((OpObject)child.Copy());
            return copy;
        }
    }

    /// <summary>
    /// A symbol: its group holds the children in the symbol's own coordinates; the transformation
    /// places them in the model.
    /// </summary>
    class Symbol : Element2D, CADdyOp2DSymbol, ICADdyParent
    {
        internal readonly Group2D SymbolGroup;
        internal Transform2D Matrix = new Transform2D();
        internal readonly Position2D[] References;

        internal Symbol(ModelManager model, string name, Group2D group, Position2D[] references) : base(model, "XOpSymbol")
        {
            Name = name;
            SymbolGroup = group;
            References = references.Select(p => new Position2D(p.X, p.Y)).ToArray();
        }

        public string Name { get; private set; }
        public CADdyOp2DGroup Group { get { return SymbolGroup; } }
        public CADdy2DTransform Transformation
        {
            get { return Matrix.Copy(); }
            set { Matrix = ((Transform2D)value).Copy(); }
        }

        public void GetGroupReferencePoints(out CADdy2DPosition pIScale, out CADdy2DPosition pIRotation, out CADdy2DPosition pIReflection)
        {
            pIScale = References[0].Clone();
            pIRotation = References[1].Clone();
            pIReflection = References[2].Clone();
        }

        public void GetTransformedReferencePoints(out CADdy2DPosition pIScale, out CADdy2DPosition pIRotation, out CADdy2DPosition pIReflection)
        {
            GetGroupReferencePoints(out pIScale, out pIRotation, out pIReflection);
            pIScale.Transform(Matrix);
            pIRotation.Transform(Matrix);
            pIReflection.Transform(Matrix);
        }

        public void InitDynamicMode() { Dynamic = true; }

        IEnumerable<List<Position2D>> Placed(IEnumerable<List<Position2D>> lines)
        {
            return lines.Select(l => l.Select(p => { var q = (Position2D)p.Clone(); q.Transform(Matrix); return q; }).ToList());
        }

        public override IEnumerable<List<Position2D>> Outlines { get { return Placed(SymbolGroup.Outlines); } }
        public override IEnumerable<List<Position2D>> Lines { get { return Placed(SymbolGroup.Lines); } }
        internal override void Transform(Transform2D t) { Matrix.AppTransformation(t); }
        internal override System.Action Keep() { Transform2D kept = Matrix.Copy(); return () => Matrix = kept.Copy(); }

        protected override OpObject CopyObject()
        {
            var copy = new Symbol(Model, Name, (Group2D)SymbolGroup.Copy(), References);
            copy.Matrix = Matrix.Copy();
            return copy;
        }

        internal override string Describe()
        {
            Position2D reference = (Position2D)References[0].Clone();
            reference.Transform(Matrix);
            CADdy2DVector x = new Vector2D(1, 0);
            x.Transform(Matrix);
            return "symbol " + Name + " at (" + reference + ") angle " + Position2D.Format(x.Angle.Grad) + (Matrix.get_PreservesOrientation(null) == 0 ? " mirrored" : "");
        }

        public ICADdyChild First { get { return SymbolGroup.First; } }
        public void Add(ICADdyChild pIChild) { SymbolGroup.Add(pIChild); }
        public void Remove(ICADdyChild pIChild) { SymbolGroup.Remove(pIChild); }
    }

    class Box2D : CADdy2DBox
    {
        public double dLowX { get; private set; }
        public double dLowY { get; private set; }
        public double dHighX { get; private set; }
        public double dHighY { get; private set; }

        internal Box2D()
        {
            dLowX = dLowY = double.MaxValue;
            dHighX = dHighY = double.MinValue;
        }

        internal void Add(double x, double y)
        {
            dLowX = Math.Min(dLowX, x); dLowY = Math.Min(dLowY, y);
            dHighX = Math.Max(dHighX, x); dHighY = Math.Max(dHighY, y);
        }

        public void Union(CADdy2DBox pIBox)
        {
            if (pIBox.dLowX > pIBox.dHighX)
                return;
            Add(pIBox.dLowX, pIBox.dLowY);
            Add(pIBox.dHighX, pIBox.dHighY);
        }
    }

    /// <summary>A 3D element keeps its placement as a transformation of its own.</summary>
    abstract class Element3D : OpObject, ICADdyOp3DElement
    {
        protected Element3D(ModelManager model, string className) : base(model, className) { Layer = CADdyHost.Layer.Default; }
        public CADdyOpLayer Layer { get; set; }
        public abstract void Modify(CADdy3DTransform pITransform);
    }

    class Solid : Element3D, CADdyOp3DSolid
    {
        internal Solid(ModelManager model) : base(model, "XOpSolid") { }

        /// <summary>The body; Modify transforms it.</summary>
        public CADdyAcisEntity Body { get; set; }
        public override void Modify(CADdy3DTransform pITransform) { Body = ((AcisEntity)Body).Transformed((Transform3D)pITransform); }
        protected override OpObject CopyObject() { return new Solid(Model) { Body = Body }; }
        internal override string Describe() { return "solid " + (Body == null ? "(no body)" : ((AcisEntity)Body).Describe()); }
    }

    class Group3D : Container, CADdyOp3DGroup, ICADdyOp3DElement
    {
        internal Group3D(ModelManager model, string name) : base(model, "XOp3DGroup") { Name = name; Layer = CADdyHost.Layer.Default; }
        internal string Name { get; private set; }
        public CADdyOpLayer Layer { get; set; }
        public void Modify(CADdy3DTransform pITransform) { foreach (ICADdyOp3DElement e in Children.OfType<ICADdyOp3DElement>()) e.Modify(pITransform); }
        internal override string Describe() { return "group3D " + Name; }

        protected override OpObject CopyObject()
        {
            var copy = new Group3D(Model, Name);
            foreach (OpObject child in Children)
                copy.Add((OpObject)child.Copy());
            return copy;
        }
    }

    /// <summary>Shows a 3D scene file, placed by its transformation.</summary>
    class SceneItem : Element3D, ICADdyOp3DSceneItem
    {
        internal readonly string FileName;
        internal Transform3D Placement = new Transform3D();

        internal SceneItem(ModelManager model, string fileName) : base(model, "XOpSceneItem") { FileName = fileName; }
        public override void Modify(CADdy3DTransform pITransform) { Placement = Placement.Then((Transform3D)pITransform); }
        protected override OpObject CopyObject() { return new SceneItem(Model, FileName) { Placement = Placement }; }
        internal override string Describe() { return "sceneItem " + System.IO.Path.GetFileName(FileName) + " at " + Placement.Describe(); }
    }

    class Factory2D : CADdy2DFactory
    {
        readonly ModelManager _model;
        internal Factory2D(ModelManager model) { _model = model; }

        public CADdyOp2DGroup CreateOp2DGroup(string sName) { return new Group2D(_model, sName); }
        public CADdyOp2DStraSeg CreateOp2DStraSeg(CADdy2DPosition pI2DPositionStart, CADdy2DPosition pI2DPositionEnd) { return new StraSeg(_model, (Position2D)pI2DPositionStart, (Position2D)pI2DPositionEnd); }
        public CADdyOp2DPoint CreateOp2DPoint(CADdy2DPosition pI2DPosition) { return new Point2D(_model, pI2DPosition); }
        public CADdyOp2DFace CreateOp2DFace(int bManifold) { return new Face(_model, new Position2D[0]); }
        public CADdyOp2DHatch CreateOp2DHatch(CADdyOp2DFace pICADdyOp2DFace, CADdy2DPosition pI2DPosition, double dScale, CADdyAngle pAngle) { throw new NotSupportedException("CreateOp2DHatch"); }
        public CADdyOp2DText CreateOp2DText(CADdy2DPosition pI2DPosition, CADdyAngle pIAngle, string sTextString, CADdyOpTextStyle pIOpTextStyle) { throw new NotSupportedException("CreateOp2DText"); }
        public CADdyOpDisplayMode CreateOpDisplayMode() { return new DisplayMode(); }
        public CADdyOpTextStyle CreateOpTextStyleFromTextOptions(string sName) { throw new NotSupportedException("CreateOpTextStyleFromTextOptions"); }
    }

    class Factory3D : CADdy3DFactory
    {
        readonly ModelManager _model;
        internal Factory3D(ModelManager model) { _model = model; }

        public CADdyOp3DSolid CreateOp3DSolid() { return new Solid(_model); }
        public CADdyOp3DGroup CreateOp3DGroup(string sName) { return new Group3D(_model, sName); }
        public ICADdyOp3DSceneItem CreateOp3DSceneItem(string sFileName) { return new SceneItem(_model, sFileName); }
    }

    class AttType : CADdyUserAttTypeString
    {
        internal AttType(string name) { Name = name; CopyWithOwner = 1; }
        public string Name { get; private set; }
        public int CopyWithOwner { get; set; }
    }

    class AttInst : CADdyOpUserAttInstString
    {
        internal readonly AttType Type;
        internal AttInst(AttType type, string value) { Type = type; ValueAsString = value; }
        public string ValueAsString { get; set; }
        public ICADdyUserAttType UserAttType { get { return Type; } }
    }

    class AttInstances : ICADdyOpUserAttInstances
    {
        readonly List<AttInst> _list;
        internal AttInstances(List<AttInst> list) { _list = list; }
        public ICADdyOpUserAttInst this[int lIndex] { get { return lIndex >= 1 && lIndex <= _list.Count ? _list[lIndex - 1] : null; } }
    }

    class UserAttTypeManager : CADdyUserAttTypeManager
    {
        readonly Dictionary<string, AttType> _types = new Dictionary<string, AttType>();

        public CADdyUserAttTypeString FindUserAttTypeString(string sName)
        {
            AttType type;
            return _types.TryGetValue(sName, out type) ? type : null;
        }

        public CADdyUserAttTypeString CreateUserAttTypeString(string sName, int l1, int l2, int l3, int l4, int l5, int l6, tagATTSTRGTYPE eType, int l7)
        {
            return _types[sName] = new AttType(sName);
        }

        internal AttType FindOrCreate(string name)
        {
            return (AttType)(FindUserAttTypeString(name) ?? CreateUserAttTypeString(name, 1, 0, 0, 0, 0, 0, 0, 1));
        }
    }
}
