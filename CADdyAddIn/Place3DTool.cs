/*
 * Links 2D symbols in a CADdy drawing to 3D objects built from them, and keeps that link in a
 * "@3DPlacing" attribute holding JSON with a version, an id and a hint. To place a symbol, the
 * code removes any 3D object that already carries the symbol's id, reads the symbol's position,
 * rotation, scale and mirroring, and applies them as a 3D transform to a solid group loaded from a
 * SAT file or to a scene item loaded from one of several mesh formats. Set3DPlaced writes the same
 * id and hint to the 2D and the 3D object, which is how PlacingsFinder later finds the 3D side
 * again, by id set, by hint list or by both. The id 0 means "no placing" throughout. CheckIds
 * prints each 2D placing and whether its 3D counterpart exists.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using CADDYACISLib;
using CADDYMODELLib;
using CADDYDATATYPESLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CADdyAddIn
{
	internal partial class Place3DTool
    {
        internal class JSON3DPlacing
        {
            public int version;
            /// <summary>
            /// Set once in the constructor and then shared by a 2D symbol and its 3D object;
            /// lookups treat 0 as absent.
            /// </summary>
            public long id;
            /// <summary>
            /// Free text; "Area" and "Height" get special treatment in BelongsToOtherPlacing, and
            /// PlacingsFinder can filter on it.
            /// </summary>
            public string hint;

            static CADDYMODELLib.ICADdyUserAttType _attType;
                
            internal JSON3DPlacing()
            {
                this.version = 1;
                this.id = IdGenerator.Next; 
                this.hint = "";
            }
        
            public string ToJSON()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// Returns null for an empty string. A version or id that fails to parse is left at 0,
            /// and an id of 0 makes the placing look absent to Delete3DObject and FindPlacing.
            /// </summary>
            public static JSON3DPlacing FromJSON(string json)
            {
                JSON3DPlacing r = null;
                if (!json.Equals(""))
                {
                    JObject o = JObject.Parse(json);

                    int version;
                    int.TryParse((string)o["version"], out version);
                    long id;
                    long.TryParse((string)o["id"], NumberStyles.Integer, CADdy.CultureInfoENUS, out id);

                    // The constructor draws a new id here, but it is replaced by the parsed one on
                    // the next lines.
                    r = new Place3DTool.JSON3DPlacing();
                    r.version = version;
                    r.id = id;
                    r.hint = (string)o["hint"];
                }
                return r;
            }

            /// <summary>
            /// Runs its body only while the cache is empty, so CopyWithOwner is set to 0 once per
            /// process.
            /// </summary>
            internal static void SetCopyBehavior()
            {
                if (_attType == null)
                {
                    _attType = UtilsAttributes.CreateOrFindAttTypeString("@3DPlacing") as CADDYMODELLib.ICADdyUserAttType;
                    _attType.CopyWithOwner = 0;
                }
            }
        }

        internal static bool Is3DPlaced(CADDYMODELLib.ICADdyOpObject opObj)
        {
            return UtilsAttributes.GetAttribute(opObj, "@3DPlacing", null) != null;
        }

        /// <summary>
        /// One attribute object is serialized twice, so both objects get identical JSON with the
        /// same id, and that shared id is the link between them.
        /// </summary>
        internal static void Set3DPlaced(CADDYMODELLib.ICADdyOpObject opObj2D, CADDYMODELLib.ICADdyOpObject opObj3D, string hint)
        {
            var attrib = new JSON3DPlacing();
            attrib.hint = hint;
            UtilsAttributes.SetAttribute(opObj2D, "@3DPlacing", attrib.ToJSON());
            UtilsAttributes.SetAttribute(opObj3D, "@3DPlacing", attrib.ToJSON());
        }

        internal static long Get3DPlacingId(CADDYMODELLib.ICADdyOpObject opObj)
        {
            var json = UtilsAttributes.GetAttribute(opObj, "@3DPlacing", null);
            if (json == null)
                return 0;
            return JSON3DPlacing.FromJSON(json).id;
        }

        internal static string Get3DPlacingHint(CADDYMODELLib.ICADdyOpObject opObj)
        {
            var json = UtilsAttributes.GetAttribute(opObj, "@3DPlacing", null);
            if (json == null)
                return null;
            return JSON3DPlacing.FromJSON(json).hint;
        }

        internal enum PlaceableType
        {
            PlaceableType3DSatFile = 0,
            PlaceableType3DSceneItem = 1
        }

        /// <summary>
        /// The copy behaviour is set before anything is written, and any earlier 3D object for this
        /// symbol is deleted first, so placing the same symbol again replaces its 3D object.
        /// </summary>
        internal void Place3DObject(Place3DTool.PlaceableType type, CADDYMODELLib.ICADdyOp2DSymbol symbol, double height, string hint)
		{
            JSON3DPlacing.SetCopyBehavior();
            Delete3DObject(symbol);
			
            var parent = CADdy.TargetManager.TargetOp3DParent;
            ProcessSymbol(type, symbol, parent, height, hint);
        }

        /// <summary>
        /// Deletes only from the 3D solids target; a symbol with no placing id (0) leaves the model
        /// untouched. The hint is not checked here, so every hint with this id matches.
        /// </summary>
        void Delete3DObject(CADDYMODELLib.ICADdyOp2DSymbol symbol)
		{
            var id = Get3DPlacingId((CADDYMODELLib.ICADdyOpObject)symbol);
            if (id == 0)
                return;

            var ids = new HashSet<long>();
            ids.Add(id);
            foreach (CADDYMODELLib.ICADdyObject obj in PlacingsFinder.CollectPlacings(CADdy.TargetManager.TargetOp3DSolids as CADDYMODELLib.ICADdyParent, ids, null))
                obj.Delete();
		}

        /// <summary>
        /// With ids null only the hint matters; passing null hints as well would delete every
        /// placed 3D object in the target.
        /// </summary>
        void DeleteAll3DObjects(string[] hints)
        {
            foreach (CADDYMODELLib.ICADdyObject obj in PlacingsFinder.CollectPlacings(CADdy.TargetManager.TargetOp3DSolids as CADDYMODELLib.ICADdyParent, null, hints))
                obj.Delete();
        }

        /// <summary>
        /// Only objects whose class name is "XOpSymbol" and whose id is positive add to the set. An
        /// empty set is still non-null, so when nothing qualifies nothing is deleted. When hints is
        /// non-null, an object must match both an id and a hint.
        /// </summary>
        void Delete3DObjectsOfGlobalSelection(CADDYFRAMELib.CADdyGlobalSelectionList globalSelection, string[] hints)
        {
           HashSet<long> ids = new HashSet<long>();
           foreach (CADDYMODELLib.ICADdyObject obj in globalSelection)
           {
               if (obj.ClassInfo.Name.Equals("XOpSymbol"))
               {
                   long id = Get3DPlacingId(obj as CADDYMODELLib.ICADdyOpObject);
                   if (id > 0)
                       ids.Add(id);
               }
           }

           foreach (CADDYMODELLib.ICADdyObject obj in PlacingsFinder.CollectPlacings(CADdy.TargetManager.TargetOp3DSolids as CADDYMODELLib.ICADdyParent, ids, hints))
               obj.Delete();
        }

        /// <summary>
        /// False for unplaced objects and for the hints "Area" and "Height"; any other hint,
        /// including an empty one, counts as another placing.
        /// </summary>
        bool BelongsToOtherPlacing(CADDYMODELLib.ICADdyOpObject opObj)
        {
            var hint = Get3DPlacingHint(opObj);
            return hint != null && !hint.Equals("Area") && !hint.Equals("Height");
        }

        /// <summary>
        /// Plain holder for the 2D placement values that GetPlacingData reads and the Place3D*
        /// builders apply.
        /// </summary>
        internal class PlacingData
        {
            internal string name;
            internal CADDYDATATYPESLib.CADdy2DPosition pos;
            internal CADDYDATATYPESLib.CADdyAngle angle;
            internal double scaleX;
            internal double scaleY;
            internal bool mirror;
            internal CADDYDATATYPESLib.CADdy2DBox box;

            internal PlacingData(String name, CADDYDATATYPESLib.CADdy2DPosition pos, CADDYDATATYPESLib.CADdyAngle angle, double scaleX, double scaleY, bool mirror, CADDYDATATYPESLib.CADdy2DBox box)
            {
                this.name = name;
                this.pos = pos;
                this.angle = angle;
                this.scaleX = scaleX;
                this.scaleY = scaleY;
                this.mirror = mirror;
                this.box = box;
            }
        }

        /// <summary>
        /// The position is the transformed origin reference point, while angle, scales and mirror
        /// come only from the symbol's transform, and the box from an unrotated copy.
        /// </summary>
        PlacingData GetPlacingData(CADDYMODELLib.ICADdyOp2DSymbol symbol)
        {
            CADDYDATATYPESLib.CADdy2DPosition orgRefPoint, refPt1, refPt2;
            symbol.GetTransformedReferencePoints(out orgRefPoint, out refPt1, out refPt2);

            // Abhaengig von Sympbolposition und -Transformation, von refpunkten unabhaengig
            CADDYDATATYPESLib.CADdyAngle angle;
            double scaleX, scaleY;
            bool mirror;
            EvaluateTransform(symbol.Transformation, out angle, out scaleX, out scaleY, out mirror);

            // Versuch, den Symbolumrechteck des Originalsymbols zu ermitteln
            CADDYDATATYPESLib.CADdy2DBox box = GetUntransformedBox(symbol);

            return new PlacingData(symbol.Name, orgRefPoint, angle, scaleX, scaleY, mirror, box);
        } 

		/// <summary>
		/// Maps the unit vectors (0,1) and (1,0) through the transform; their lengths give scaleY
		/// and scaleX. The second GetPolar overwrites the angle, so the result is the direction of
		/// the transformed X axis. Example: a 90° rotation with scale 2 maps (1,0) to (0,2), giving
		/// angle 90 and scaleX 2, and maps (0,1) to (-2,0), giving scaleY 2.
		/// </summary>
		static void EvaluateTransform(CADDYDATATYPESLib.CADdy2DTransform transform2, out CADDYDATATYPESLib.CADdyAngle angle, out double scaleX, out double scaleY, out bool mirror)
		{
            // Der Ansatz ist folgender: Ein Einheitsvektor (0, 1) wird mit der Transformation in CADdy transformiert. Der sich ergebende Winkel ist dann der Rotationswinkel; ist die Skalierung konstant, muessen auch Betrag der Ergebnislaenge gleich bleiben (sonst bei mit Skalierung unterschiedlichen Effekten)
		    CADDYDATATYPESLib.CADdy2DPosition pos0 = CADdy.DataTypesManager.Create2DPosition(0, 0);
		    CADDYDATATYPESLib.CADdy2DVector vec = CADdy.DataTypesManager.Create2DVector(0,1);
		    vec.Transform(transform2);
		    vec.GetPolar(out angle, out scaleY);

            CADDYDATATYPESLib.CADdy2DVector vec2 = CADdy.DataTypesManager.Create2DVector(1,0);
            vec2.Transform(transform2);
            vec2.GetPolar(out angle, out scaleX);
                
            // Abfrage, ob da gespiegelt wurde
            mirror = transform2.get_PreservesOrientation(CADdy.ModelManager.GlobalResolution) == 0;

			// CreateTransform mirrors about the YZ plane before rotating, so the angle is turned
			// by a half turn to match. Example: a pure X mirror sends (1,0) to (-1,0), angle 180,
			// which becomes 360 here, so the 3D transform mirrors and adds no net rotation.
			if (mirror)
				angle.Grad += 180;
		}

        /// <summary>
        /// Applies the transform to the object passed in. The SAT path calls this for each solid,
        /// not for the group.
        /// </summary>
        static void Place(CADDYMODELLib.ICADdyObject obj, CADDYDATATYPESLib.CADdy2DPosition pos, CADDYDATATYPESLib.CADdyAngle angle, double scaleX, double scaleY, bool mirror, double height)
		{
		    CADDYMODELLib.ICADdyOp3DElement op = obj as CADDYMODELLib.ICADdyOp3DElement;
            CADDYDATATYPESLib.CADdy3DTransform transform3 = CreateTransform(pos, angle, scaleX, scaleY, mirror, height);

		    op.Modify(transform3);			
		}

        /// <summary>
        /// Appended in order: mirror, X and Y scale, rotation about Z, then a shift to the 2D
        /// position with the height as Z.
        /// </summary>
        static CADDYDATATYPESLib.CADdy3DTransform CreateTransform(CADDYDATATYPESLib.CADdy2DPosition pos, CADDYDATATYPESLib.CADdyAngle angle, double scaleX, double scaleY, bool mirror, double height)
        {
            CADDYDATATYPESLib.CADdy3DTransform transform3 = CADdy.DataTypesManager.Create3DTransform();

            if (mirror)
                transform3.AppMirrorYZ();
            transform3.AppScaleX(scaleX);
            transform3.AppScaleY(scaleY);
            transform3.AppRotationZ(angle.ConvertToAngleRel());

            // Translationvektor
            CADDYDATATYPESLib.CADdy3DVector vec = CADdy.DataTypesManager.Create3DVector(pos.X, pos.Y, height);
            transform3.AppTranslation(vec);

            return transform3;
        }

        static CADDYMODELLib.ICADdyOpObject Place3DSatFile(PlacingData data, double height)
        {
            // Slashes in the symbol name become backslashes, so the name "a/b" gives HomeDirectory
            // + "SATa\b.SAT".
            string filename = CADdy.TheCADdy.HomeDirectory + "SAT" + data.name.Replace('/', '\\')+ ".SAT";
            if (!new FileInfo(filename).Exists)
                return null;
            
            CADDYDATATYPESLib.CADdyFileName cfilename = CADdy.DataTypesManager.CreateFileName("", "", "", "");
            cfilename.FullName = filename;

            CADDYMODELLib.CADdyOp3DGroup group = CADdy.Factory3D.CreateOp3DGroup(data.name); 
            CADDYMODELLib.ICADdyParent groupp = group as CADDYMODELLib.ICADdyParent;
            
            // Returns null when the file is missing or yields no entities, and then no group is
            // returned to the caller.
            CADDYACISLib.CADdyAcisEntityList entities = CADdy.AcisManager.ReadSAT(cfilename);
            if (entities == null || entities.Count == 0)
                return null;

            // The entity list is indexed from 1 to Count, so the loop runs one past Count.
            for (int i = 1; i < entities.Count + 1; ++i)
            {
                CADDYACISLib.CADdyAcisEntity entity = entities[i];
                CADDYMODELLib.CADdyOp3DSolid solid = CADdy.Factory3D.CreateOp3DSolid();
                solid.Body = entity;
                groupp.Add(solid as CADDYMODELLib.ICADdyChild);
                Place(solid as CADDYMODELLib.ICADdyObject, data.pos, data.angle, data.scaleX, data.scaleY, data.mirror, height);
            }

            return (CADDYMODELLib.ICADdyOpObject)group;
        }

        /// <summary>
        /// Returns null when no file with a known extension exists. A mirrored item is pre-rotated
        /// and then still gets the mirror flag in Place.
        /// </summary>
        static CADDYMODELLib.ICADdyOpObject Place3DSceneFile(PlacingData data, double height)
        {
            string filename = Find3DSceneFile(data.name);
            if (filename == null)
                return null;
            
            CADDYMODELLib.ICADdyOp3DSceneItem item = CADdy.Factory3D.CreateOp3DSceneItem(filename); 
            if (data.mirror)
                PrepareMirroredSceneItem(item, data);
            Place(item as CADDYMODELLib.ICADdyObject, data.pos, data.angle, data.scaleX, data.scaleY, data.mirror, height);
            return (CADDYMODELLib.ICADdyOpObject)item;
        }

        /// <summary>
        /// Searched in this order; the first existing file wins, so an .osb beside an .obj of the
        /// same name is the one used.
        /// </summary>
        static string[] sceneExtensions = { ".osb", ".osg", ".obj", ".wrl", ".off", ".stl", ".dae", ".flt", ".3ds", ".ply" };
        static string Find3DSceneFile(string name)
        {
            string basename = CADdy.TheCADdy.HomeDirectory + "SAT" + name.Replace('/', '\\');
            foreach (string ext in sceneExtensions)
            {
                string filename = basename + ext;
                if (new FileInfo(filename).Exists)
                    return filename;
            }
            return null;
        }

		/// <summary>
		/// Reads the rotation and the X-axis length from the transform, then places a copy at the
		/// origin with angle 0 and that length as both scales. The box is therefore in the symbol's
		/// unrotated frame, scaled uniformly by the X scale.
		/// </summary>
		static CADDYDATATYPESLib.CADdy2DBox GetUntransformedBox(CADDYMODELLib.ICADdyOp2DSymbol symbol)
		{
			CADDYMODELLib.ICADdyObject self = symbol as CADDYMODELLib.ICADdyObject;
			
			// Rotationswinkel ermitteln
			CADDYDATATYPESLib.CADdy2DTransform transform = symbol.Transformation;
			CADDYDATATYPESLib.CADdy2DVector vec = CADdy.DataTypesManager.Create2DVector(1,0);
			vec.Transform(transform);
			CADDYDATATYPESLib.CADdyAngle angle = null;
			double mag;
			vec.GetPolar(out angle, out mag);

			// Symbol kopieren und in richtige Orientierung rotieren
			CADDYMODELLib.ICADdyOp2DSymbol symCopy = (CADDYMODELLib.ICADdyOp2DSymbol) self.Copy();
			CADDYDATATYPESLib.ICADdy2DPosition pos = CADdy.DataTypesManager.Create2DPosition(0, 0);
			UtilsSymbols.placeSymbol(symCopy, pos, CADdy.DataTypesManager.CreateAngleRel(0), mag, mag);

			// Box des transformierten Symbols auslesen
			return (symCopy as CADDYMODELLib.ICADdyOp2DElement).Box2D;
		}

        /// <summary>
        /// Builds a half turn about the Y axis through x = cx, so x is reflected about the box
        /// centre while z changes sign. Example: a box from 0 to 4 gives cx 2, and x 0 goes to -2,
        /// then 2, then 4.
        /// </summary>
        static void PrepareMirroredSceneItem(CADDYMODELLib.ICADdyOp3DSceneItem item, PlacingData data)
        {            
            CADDYMODELLib.ICADdyOp3DElement op = item as CADDYMODELLib.ICADdyOp3DElement;
        
            // Bounding-Box-Mitte oder Ursprung muss Drehmittelpunkt fuer den Mirror-Hack sein, je nachdem
            CADDYDATATYPESLib.ICADdy2DBox box = data.box;
            double cx = 0.5 * (box.dHighX + box.dLowX);

            CADDYDATATYPESLib.CADdy3DTransform transform = CADdy.DataTypesManager.Create3DTransform();
            CADDYDATATYPESLib.CADdyAngleRel rot = CADdy.DataTypesManager.CreateAngleRel(180);
            CADDYDATATYPESLib.CADdy3DVector vec = CADdy.DataTypesManager.Create3DVector(-cx, 0, 0);
            transform.AppTranslation(vec);
            transform.AppRotationY(rot);
            vec.SetCoord(cx, 0, 0);
            transform.AppTranslation(vec);
            
            op.Modify(transform);
        }

        internal partial class PlacingsFinder
        {
            /// <summary>
            /// Stored for the scan; the static helpers pass the target being searched.
            /// </summary>
            CADDYMODELLib.ICADdyParent _parent;
            CADDYMODELLib.CADdyOpObjectList _list;
            /// <summary>
            /// Null means any id passes, while an empty set lets nothing pass.
            /// </summary>
            HashSet<long> _ids;
            string[] _hints;

            /// <summary>
            /// Builds a finder that appends matches to a new list and returns that list after
            /// DoScan.
            /// </summary>
            internal static CADDYMODELLib.CADdyOpObjectList CollectPlacings(CADDYMODELLib.ICADdyParent parent, HashSet<long> ids, string[] hints)
            {
                var ret = CADdy.ModelManager.CreateOpObjectList();
                var obj = new PlacingsFinder(parent, ids, hints, ret);
                obj.DoScan();
                return ret;
            }

            /// <summary>
            /// Returns the first match, at index 1 because the list is indexed from 1, or null when
            /// nothing matches or the id is 0.
            /// </summary>
            internal static CADDYMODELLib.ICADdyOpObject FindPlacing(CADDYMODELLib.ICADdyParent parent, long id)
            {
                if (id == 0)
                    return null;
                
                var ret = CADdy.ModelManager.CreateOpObjectList();
                var ids = new HashSet<long>();
                ids.Add(id);

                var obj = new PlacingsFinder(parent, ids, null, ret);
                obj.DoScan();
                if (ret.Count == 0)
                    return null;
                return ret[1];
            }

            internal PlacingsFinder(CADDYMODELLib.ICADdyParent parent, HashSet<long> ids, string[] hints, CADDYMODELLib.CADdyOpObjectList output)
            {
                _parent = parent;
                _list = output;
                _ids = ids;
                _hints = hints;
            }

            /// <summary>
            /// An object is kept only if it carries a placing, its id is in the set when a set is
            /// given, and its hint is listed when hints are given.
            /// </summary>
            void DoCollect(ICADdyChild child)
            {
                CADDYMODELLib.ICADdyOpObject obj = child as CADDYMODELLib.ICADdyOpObject;
                if (!Place3DTool.Is3DPlaced(obj))
                    return;

                if (_ids != null && !_ids.Contains(Place3DTool.Get3DPlacingId(obj)))
                    return;

                if (_hints != null && !IsInHints(obj))
                    return;
 
                _list.Add(obj);               
            }

            /// <summary>
            /// A placing with a null hint never matches, because hint.Equals(null) is false.
            /// </summary>
            bool IsInHints(CADDYMODELLib.ICADdyOpObject opObj)
            {
                if (_hints == null)
                    return true;
                string h = Place3DTool.Get3DPlacingHint(opObj);
                foreach (String hint in _hints)
                    if (hint.Equals(h))
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Scans every placing in the 2D draft, looks up each id among the 3D solids and keys the
        /// output by id. A repeated id overwrites the earlier line but is marked "duplicate!".
        /// Lines come out sorted by id, for example "42 Area\tin 3D".
        /// </summary>
        internal static void CheckIds()
        {
            SortedList<long, string> dict = new SortedList<long, string>();
            CADDYMODELLib.ICADdyParent parent = CADdy.TargetManager.TargetOp2DDraft as CADDYMODELLib.ICADdyParent;
            CADDYMODELLib.ICADdyParent parent3D = CADdy.TargetManager.TargetOp3DSolids as CADDYMODELLib.ICADdyParent;
            foreach (CADDYMODELLib.ICADdyOpObject obj in PlacingsFinder.CollectPlacings(parent, null, null))
            {
                long id = Get3DPlacingId(obj);
                bool duplicate = dict.ContainsKey(id);
                
                // FindPlacing returns null for id 0, so a 2D placing whose id parsed as 0 is
                // always reported as not in 3D.
                bool in3D = (PlacingsFinder.FindPlacing(parent3D, id) != null);
                dict[id] = id.ToString() + " " + Get3DPlacingHint(obj) + (in3D ? "\tin 3D" : "\t     ") + (duplicate ? "\tduplicate!" : "");
            }

            foreach (var s in dict.Values)
            {
                Console.WriteLine(s);
            }
        }
	}
}
