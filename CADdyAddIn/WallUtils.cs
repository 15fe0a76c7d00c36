/*
 * Stores wall and opening heights as JSON in the '@3DWall' and '@3DOpening' attributes of 2D
 * objects, and turns tagged 2D faces and symbols into 3D sweep solids. UpdateWalls drives the
 * rebuild. It gathers tagged objects from a selection or the whole draft, deletes a wall's placed
 * solid when one is found, and sweeps a new one between floor and ceiling. It then subtracts
 * sweeps of the openings that collide with the wall, places the openings as 3D items, and deletes
 * 3D placings whose 2D source is no longer tagged. The nested finder classes fill a CADdy object
 * list through DoCollect, filtered by fields set before DoScan runs. FindWallProperties works the
 * other way, reading direction, thickness and heights from the wall area under a point.
 */
using System;
using CADDYMODELLib;
using CADDYDATATYPESLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

using Math = System.Math;

namespace CADdyAddIn
{
  /// <summary>
  /// This class contains all methods connected with Wall-objects.
  /// </summary>
  internal partial class WallUtils
  {
    /// <summary>
    /// This class represents the JSON-object in the attribute '@3DWall'.
    /// </summary>
    internal class JSON3DWall
    {
      /// <summary>Version number.</summary>
      public int version;
      /// <summary>Floor parameter.</summary>
      public double floor;
      /// <summary>Ceiling parameter.</summary>
      public double ceiling;
      /// <summary>Attribute type.</summary>
      private static ICADdyUserAttType _attType = null;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="floor">floor parameter</param>
      /// <param name="ceiling">ceiling parameter</param>
      internal JSON3DWall(double floor, double ceiling)
      {
        // A new object always carries version 1; FromJSON overwrites it afterwards with the
        // version it read.
        this.version = 1;
        this.floor = floor;
        this.ceiling = ceiling;
      }

      #region Method(s)
      /// <summary>
      /// Convert this object into a JSON string.
      /// </summary>
      /// <returns>JSON string</returns>
      public string ToJSON()
      {
        // Json.NET writes the public fields version, floor and ceiling, for example
        // {"version":1,"floor":0.0,"ceiling":2.5}; the static _attType is not serialized.
        return JsonConvert.SerializeObject(this);
      }

      /// <summary>
      /// Retrieve an object from given JSON string.
      /// </summary>
      /// <param name="json">JSON string</param>
      /// <returns>JSON3DWall-Object</returns>
      public static JSON3DWall FromJSON(string json)
      {
        JSON3DWall     wall = null;

        // An empty string gives null, as does a version below 1 or one that cannot be parsed;
        // GetWall then returns false.
        if (!json.Equals("")) {
          // A null json would already fail at json.Equals above; callers here pass only non-null
          // attribute values.
          JObject  obj = JObject.Parse(json);
          int    version;
          // A missing "version" key casts to a null string, which TryParse rejects, leaving
          // version at 0 and so the result null.
          int.TryParse((string) obj["version"],   out version);
          if (version >= 1) {
            double floor;
            double ceiling;
            // Numbers are read back by casting each token to string, so the text handed to
            // ParseDouble is the token's string form.
            UtilsDlg.ParseDouble((string) obj["floor"],   out floor);
            UtilsDlg.ParseDouble((string) obj["ceiling"], out ceiling);
            wall = new JSON3DWall(floor, ceiling);
            // Restores the stored version over the constructor's 1, so a higher version number
            // read here survives in the object.
            wall.version = version;
          }
        }

        return wall;
      }

      /// <summary>
      /// Puts attribute type on copy behavior.
      /// </summary>
      internal static void SetCopyBehavior()
      {
        // The attribute type is looked up only once per process; later calls find _attType set and
        // do nothing, so CopyWithOwner is set on the first call only.
        if (_attType == null) {
          _attType = UtilsAttributes.CreateOrFindAttTypeString("@3DWall") as ICADdyUserAttType;
          _attType.CopyWithOwner = 1;
        }
      }
      #endregion
    }

    /// <summary>
    /// This class represents the JSON-object in the attribute '@3DOpening'.
    /// </summary>
    internal class JSON3DOpening
    {
      /// <summary>Version number.</summary>
      public int version;
      /// <summary>Floor parameter.</summary>
      public double floor;
      /// <summary>Ceiling parameter.</summary>
      public double ceiling;
      /// <summary>Attribute type.</summary>
      private static ICADdyUserAttType _attType = null;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="floor">floor parameter</param>
      /// <param name="ceiling">ceiling parameter</param>
      internal JSON3DOpening(double floor, double ceiling)
      {
        this.version = 1;
        this.floor = floor;
        this.ceiling = ceiling;
      }

      #region Method(s)
      /// <summary>
      /// Convert this object into a JSON string.
      /// </summary>
      /// <returns>JSON string</returns>
      public string ToJSON()
      {
        return JsonConvert.SerializeObject(this);
      }

      /// <summary>
      /// Retrieve an object from given JSON string.
      /// </summary>
      /// <param name="json">JSON string</param>
      /// <returns>JSON3DOpening-Object</returns>
      public static JSON3DOpening FromJSON(string json)
      {
        // Parsing follows the same steps as JSON3DWall.FromJSON, only for the '@3DOpening' value.
        JSON3DOpening   opening = null;

        // An empty string gives null, as does a version below 1 or one that cannot be parsed;
        // GetOpening then returns false.
        if (!json.Equals("")) {
          JObject  obj = JObject.Parse(json);
          int    version;
          int.TryParse((string) obj["version"],   out version);
          if (version >= 1) {
            double floor;
            double ceiling;
            UtilsDlg.ParseDouble((string) obj["floor"],   out floor);
            UtilsDlg.ParseDouble((string) obj["ceiling"], out ceiling);
            opening = new JSON3DOpening(floor, ceiling);
            opening.version = version;
          }
        }

        return opening;
      }

      /// <summary>
      /// Puts attribute type on copy behavior.
      /// </summary>
      internal static void SetCopyBehavior()
      {
        if (_attType == null) {
          // This cache is separate from the wall's, so each of the two attribute types is
          // configured once on its own.
          _attType = UtilsAttributes.CreateOrFindAttTypeString("@3DOpening") as ICADdyUserAttType;
          _attType.CopyWithOwner = 1;
        }
      }
      #endregion
    }

    internal static bool IsWall(ICADdyOpObject obj)
    {
      return UtilsAttributes.GetAttribute(obj, "@3DWall", null) != null;
    }

    /// <summary>
    /// Returns true with the stored heights, or false with floor and ceiling both 0 when the
    /// attribute is missing or does not parse.
    /// </summary>
    internal static bool GetWall(ICADdyOpObject obj, out double floor, out double ceiling)
    {
      string   attr = UtilsAttributes.GetAttribute(obj, "@3DWall", null);
      if (attr == null) {
        floor   = 0;
        ceiling = 0;
        return false;
      }
      // The attribute exists at this point, but FromJSON may still return null for an empty value
      // or a bad version; such a tag counts as no wall.
      JSON3DWall    json = JSON3DWall.FromJSON(attr);
      if (json == null) {
        floor   = 0;
        ceiling = 0;
        return false;
      }
      floor   = json.floor;
      ceiling = json.ceiling;

      return true;
    }

    internal static void SetWall(ICADdyOpObject obj, double floor, double ceiling)
    {
      JSON3DWall    json = new JSON3DWall(floor, ceiling);
      UtilsAttributes.SetAttribute(obj, "@3DWall", json.ToJSON());
    }

    internal static bool IsOpening(ICADdyOpObject obj)
    {
      return UtilsAttributes.GetAttribute(obj, "@3DOpening", null) != null;
    }

    /// <summary>
    /// Follows the same rules as GetWall: zeros and false when the attribute is missing or
    /// unparsable.
    /// </summary>
    internal static bool GetOpening(ICADdyOpObject obj, out double floor, out double ceiling)
    {
      string   attr = UtilsAttributes.GetAttribute(obj, "@3DOpening", null);
      if (attr == null) {
        floor   = 0;
        ceiling = 0;
        return false;
      }
      JSON3DOpening    json = JSON3DOpening.FromJSON(attr);
      if (json == null) {
        floor   = 0;
        ceiling = 0;
        return false;
      }
      floor   = json.floor;
      ceiling = json.ceiling;

      return true;
    }

    internal static void SetOpening(ICADdyOpObject obj, double floor, double ceiling)
    {
      JSON3DOpening    json = new JSON3DOpening(floor, ceiling);
      UtilsAttributes.SetAttribute(obj, "@3DOpening", json.ToJSON());
    }

    /// <summary>
    /// Returns null for a face with near-zero area or when the sweep fails; UpdateWalls turns a
    /// null into ERROR_CREATE_WALL.
    /// </summary>
    internal static ICADdyOp3DSolid CreateWall(CADdyOp2DFace opface, double floor, double ceiling)
    {
      CADdy2DPosition   pos;

      // The signed area is taken as an absolute value, so faces of either orientation pass; the
      // centre position returned by get_Area is not used.
      if (Math.Abs(opface.get_Area(out pos)) < CADdy.MinDist) {
        return null;
      }
      // The sweep height is the wall height, e.g. floor 0.5 and ceiling 3.0 give a 2.5 high solid.
      ICADdyOp3DSolid sweep = UtilsSolids.CreateSweepSolid(opface, ceiling - floor);
      if (sweep == null) {
        return null;
      }

      // The solid is lifted by floor along Z with no shift in X or Y, no rotation, unit scale and
      // no mirroring.
      UtilsSolids.Modify(sweep, 0, 0, 0, 0, floor, 0, 1, 1, 1, false);
      TransferLayer(opface as ICADdyOp2DElement, sweep as ICADdyOp3DElement);
      // Links the face and the solid under the name "Wall", which FindPlacedWall and the cleanup
      // in UpdateWalls later match by placing id.
      Place3DTool.Set3DPlaced(opface as ICADdyOpObject, sweep as ICADdyOpObject, "Wall");

      // solids must always be added at this point
      CADdy.TargetManager.TargetOp3DParent.Add(sweep as ICADdyChild);

      return sweep;
    }

    /// <summary>
    /// Builds the cutting solid for an opening from the first face inside the symbol's group. It is
    /// not linked or added to a parent here; UpdateWalls passes it straight to Subtract.
    /// </summary>
    internal static ICADdyOp3DSolid CreateOpening(CADdyOp2DSymbol symbol, double floor, double ceiling)
    {
      CADdyOp2DFace   opface = FaceFinder.FindFaceInSymbol(symbol);
      if (opface == null) {
        return null;
      }

      CADdy2DPosition  origPosScl;
      CADdy2DPosition  origPosRot;
      CADdy2DPosition  origPosRfl;
      // The untransformed reference point of the group and its transformed counterpart give the
      // translation from symbol space to drawing space.
      symbol.GetGroupReferencePoints(out origPosScl, out origPosRot, out origPosRfl);

      CADdy2DPosition  transPosScl;
      CADdy2DPosition  transPosRot;
      CADdy2DPosition  transPosRfl;
      symbol.GetTransformedReferencePoints(out transPosScl, out transPosRot, out transPosRfl);

      double       rotAng;
      double       scalX;
      double       scalY;
      double       scalZ;
      double       flipAng;
      bool         mirrored;
      UtilsSymbols.GetTransform(symbol, out rotAng, out scalX, out scalY, out scalZ, out flipAng, out mirrored);      

      // The height is divided by the symbol's Z scale, e.g. floor 0 and ceiling 2.1 with scalZ 0.5
      // give a 4.2 high sweep, and the same scalZ is then passed to Modify below.
      ICADdyOp3DSolid sweep = UtilsSolids.CreateSweepSolid(opface, (ceiling - floor) / scalZ);
      if (sweep == null) {
        return null;
      }
      // This maps the symbol's group reference point onto its transformed reference point, lifts
      // the solid to floor and applies the symbol's rotation, scale and mirroring, so the opening
      // lands where the 2D symbol is drawn.
      UtilsSolids.Modify(sweep, origPosScl.X, origPosScl.Y,
                         transPosScl.X, transPosScl.Y,
                         floor, rotAng, scalX, scalY, scalZ, mirrored);
      TransferLayer(symbol as ICADdyOp2DElement, sweep as ICADdyOp3DElement);
      
      return sweep;
    }

    private static void DebugTransform(string mes, CADdy2DTransform t)
    {
    }

    /// <summary>
    /// Error codes collected by UpdateWalls; the same code can appear several times, once for each
    /// failing object.
    /// </summary>
    internal enum Error
    {
      ERROR_CREATE_WALL = 0,
      ERROR_PLACE_3DOBJECT,
      ERROR_MIRRORED_SYMBOL
    }

    /// <summary>
    /// Returns every problem met, in the order it occurred; an empty list means all walls and
    /// openings were handled.
    /// </summary>
    internal static LinkedList<Error> UpdateWalls(ICADdyOpObjectList selection)
    {
      LinkedList<Error>  err = new LinkedList<Error>();

      ICADdyParent parentDraft = CADdy.TargetManager.TargetOp2DDraft as ICADdyParent;
      ICADdyParent parentSolids = CADdy.TargetManager.TargetOp3DParent;

      // A null selection means a full rebuild of the current draft, and it also switches on the
      // wider cleanup at the end.
      bool       allObjects = (selection == null);
      if (allObjects) {
        ICADdyOpObjectList  selWalls = WallAreaFinder.CollectWallAreas(parentDraft);
        ICADdyOpObjectList  selOpenings = OpeningFinder.CollectOpenings(parentDraft);
        // The openings are appended to the wall list returned by the finder, so the selection
        // becomes one list holding both kinds.
        selection = selWalls;
        foreach (ICADdyOpObject obj in selOpenings) {
          selection.Add(obj);
        }
      }

      // collect all walls and wall openings that need to be updated
      HashSet<ICADdyOpObject>   lstWalls = new HashSet<ICADdyOpObject>();
      HashSet<ICADdyOpObject>   lstOpenings = new HashSet<ICADdyOpObject>();
      Dictionary<ICADdyOpObject, ICADdyOpObject>    lstRelation = new Dictionary<ICADdyOpObject, ICADdyOpObject>();
      // An object carrying both attributes is put in both sets; the sets keep each object once
      // even if the selection repeats it.
      foreach (ICADdyOpObject obj in selection) {
        if (IsWall(obj))    // @3DWall
          lstWalls.Add(obj);
        if (IsOpening(obj)) // @3DOpening
          lstOpenings.Add(obj);
      }

      // find overlapping wall openings for modified walls
      foreach (ICADdyOpObject obj in lstOpenings) {
        // An opening pulls in every wall area it collides with, so moving an opening also rebuilds
        // the walls it cuts.
        foreach (ICADdyOpObject obj2 in WallAreaFinder.FindOverlappingWallAreas(obj as ICADdyOp2DSymbol)) {
          lstRelation[obj] = obj2;
          lstWalls.Add(obj2);
        }
      }

      // handle wall(s)
      foreach (ICADdyOpObject obj in lstWalls) {
        // find related 3d solid for replacement
        ICADdyOp3DSolid solid = WallFinder.FindPlacedWall(obj as ICADdyOp2DFace);
        // The old solid is removed first, so the wall has no stale copy even when GetWall below
        // fails and no new solid is made.
        if (solid != null) {
          ((ICADdyObject) solid).Delete();
        }
        // create new wall sweep
        double floor;
        double ceil;
        // Collision-found areas without a parsable '@3DWall' value fail here and are skipped
        // without an error.
        if (GetWall(obj, out floor, out ceil)) {
          solid = CreateWall(obj as CADdyOp2DFace, floor, ceil);
          if (solid != null) {
            // Subtract related wall openings
            foreach (ICADdyOpObject opening in OpeningFinder.CollectRelatedOpenings(obj)) {
              // Openings found through the wall are added to lstOpenings, so they are also placed
              // as 3D items in the next loop even when they were not selected.
              lstRelation[opening] = obj;
              lstOpenings.Add(opening);
              double   tFloor;
              double   tCeil;
              // The return value is ignored; an unparsable opening gives floor and ceiling 0, and
              // the sweep for it is still attempted.
              GetOpening(opening, out tFloor, out tCeil);
              ICADdyOp3DSolid tSolid = CreateOpening(opening as CADdyOp2DSymbol, tFloor, tCeil);
              if (tSolid != null) {
                UtilsSolids.Subtract(solid, tSolid, true);
              }
            }
          }
          else {
            err.AddLast(Error.ERROR_CREATE_WALL);
          }
        }
      }

      // handle openings
      foreach (ICADdyOpObject obj in lstOpenings) {
        double  floor;
        double  ceil;
        // Heights of 0 are used if the opening's attribute does not parse.
        GetOpening(obj, out floor, out ceil);
        Place3DTool tool = new Place3DTool();
        try {
          Place3DTool.Get3DPlacingId(obj);
          double      rotAng;
          double      scalX;
          double      scalY;
          double      scalZ;
          double      flipAng;
          bool        mirrored;
          UtilsSymbols.GetTransform(obj as ICADdyOp2DSymbol, out rotAng, out scalX, out scalY, out scalZ, out flipAng, out mirrored);
          // Mirrored symbols are not placed; the error is recorded and the loop moves on to the
          // next opening.
          if (mirrored) {
            err.AddLast(Error.ERROR_MIRRORED_SYMBOL);
            continue;
          }
          else {
            // The opening symbol is placed at its floor height under the name "Opening", the name
            // the full cleanup below searches for.
            tool.Place3DObject(Place3DTool.PlaceableType.PlaceableType3DSceneItem,
                               obj as ICADdyOp2DSymbol, floor, "Opening");
          }
        }
        catch (Exception) {
          // Any exception from reading the transform or placing the symbol is recorded, and
          // processing continues with the next opening.
          err.AddLast(Error.ERROR_PLACE_3DOBJECT);
        }
      }

      // remove all wall and openings
      LinkedList<ICADdyOpObject>  lstDelete = new LinkedList<ICADdyOpObject>();
      // A full rebuild deletes every "Opening" or "Wall" placing whose 2D source cannot be found
      // in the draft or has lost both attributes.
      if (allObjects) {
        string[]    placingNames = { "Opening", "Wall" };
        foreach (ICADdyOpObject obj in Place3DTool.PlacingsFinder.CollectPlacings(parentSolids, null, placingNames)) {
          long    id = Place3DTool.Get3DPlacingId(obj);
          ICADdyOpObject objPlacings = Place3DTool.PlacingsFinder.FindPlacing(parentDraft, id);
          if (objPlacings == null || (!IsWall(objPlacings) && !IsOpening(objPlacings))) {
            lstDelete.AddLast(obj);
          }
        }
      }
      else {
        // For a selection, only selected objects that are no longer tagged lose their 3D placing,
        // found by the placing id they still carry.
        foreach (ICADdyOpObject obj in selection) {
          if (!IsWall(obj) && !IsOpening(obj)) {
            long    id = Place3DTool.Get3DPlacingId(obj);
            if (id != 0) {
              ICADdyOpObject objPlacings = Place3DTool.PlacingsFinder.FindPlacing(parentSolids, id);
              if (objPlacings != null) {
                lstDelete.AddLast(objPlacings);
              }
            }
          }
        }
      }
      // Deletion waits until both loops finish, so the lists being enumerated are not changed
      // while they are walked.
      foreach (ICADdyOpObject obj in lstDelete) {
        ((ICADdyObject) obj).Delete();
      }

      return err;
    }

    /*========================================================================*/

    private partial class WallAreaFinder
    {
      /// <summary>
      /// Fields set by the constructor; the combination of _id, _symbol and _point picks the filter
      /// DoCollect applies, and matches are added to _list.
      /// </summary>
      private ICADdyParent    _parent;
      private CADdyOpObjectList _list;
      private long         _id;
      private ICADdyOp2DSymbol _symbol;
      private CADdy2DPosition _point;

      internal static CADdyOpObjectList CollectWallAreas(ICADdyParent parent)
      {
        CADdyOpObjectList      list = CADdy.ModelManager.CreateOpObjectList();
        WallAreaFinder      finder = new WallAreaFinder(parent, 0, null, null, list);
        finder.DoScan();

        return list;
      }

      /// <summary>
      /// Finds the 2D wall area linked to a placed solid through its placing id; returns null when
      /// the solid has no id, there is no draft or nothing matches.
      /// </summary>
      internal static CADdyOp2DFace FindPlacedWallArea(CADdyOp3DSolid solid)
      {
        CADdyOpObjectList     list = CADdy.ModelManager.CreateOpObjectList();
        long            id = Place3DTool.Get3DPlacingId(solid as ICADdyOpObject);
        ICADdyParent        parent = (ICADdyParent) CADdy.TargetManager.TargetOp2DDraft;
        if (id != 0 && parent != null)
        {
          WallAreaFinder    finder = new WallAreaFinder(parent, id, null, null, list);
          finder.DoScan();
        }

        if (list.Count == 0)
        {
          return null;
        }
        // Reads the first match, at index 1; with several matches the rest are ignored.
        return (CADdyOp2DFace) list[1];
      }

      /// <summary>
      /// Searches the draft that contains the symbol, not the current target draft, for faces that
      /// collide with it in any way.
      /// </summary>
      internal static CADdyOpObjectList FindOverlappingWallAreas(ICADdyOp2DSymbol symbol)
      {
        CADdyOpObjectList    list = CADdy.ModelManager.CreateOpObjectList();
        ICADdyParent        parent = GetParentDraft(symbol as ICADdyOpObject);
        if (symbol != null && parent != null) {
          WallAreaFinder    finder = new WallAreaFinder(parent, 0, symbol, null, list);
          finder.DoScan();
        }

        return list;
      }

      internal static CADdyOpObjectList FindWallAreasAtPoint(ICADdyParent parent, CADdy2DPosition point)
      {
        CADdyOpObjectList   list = CADdy.ModelManager.CreateOpObjectList();
        WallAreaFinder    finder = new WallAreaFinder(parent, 0, null, point, list);
        finder.DoScan();

        return list;
      }

      internal WallAreaFinder(ICADdyParent parent, long id, ICADdyOp2DSymbol symbol, CADdy2DPosition point,
                              CADdyOpObjectList output)
      {
        _parent = parent;
        _id = id;
        _symbol = symbol;
        _point = point;
        _list = output;
      }

      /// <summary>
      /// The tests are tried in a fixed order, no filter, then symbol, then point, then id, so a
      /// finder built with both a symbol and a point filters by the symbol only.
      /// </summary>
      private void DoCollect(ICADdyChild child)
      {
        ICADdyOpObject    obj = (ICADdyOpObject) child;
        if (_id == 0 && _symbol == null && _point == null) {
          if (IsWall(obj)) {
            _list.Add(obj);
          }
        }
        else if (_symbol != null) {
          // Any collision result other than COLLISION_NONE counts, so touching as well as
          // overlapping faces are collected; every child is treated as a 2D face here.
          if (((ICADdyOp2DFace) child).CheckCollision(_symbol as ICADdyOp2DElement) != tagCOLLISIONCHECK.COLLISION_NONE) {
            _list.Add(obj);
          }
        }
        else if (_point != null) {
          // Only a result of 1 from get_PointIn is taken as inside.
          if (((ICADdyOp2DFace) child).get_PointIn(_point) == 1) {
            _list.Add(obj);
          }
        }
        else {
          // Reached only with a non-zero _id; objects whose placing id equals it are collected.
          if (Place3DTool.Get3DPlacingId(obj) == _id) {
            _list.Add(obj);
          }
        }
      }
    }

    /*========================================================================*/

    private partial class OpeningFinder
    {
      private ICADdyParent    _parent;
      private CADdyOpObjectList _list;
      private ICADdyOp2DFace   _face;

      internal static CADdyOpObjectList CollectOpenings(ICADdyParent parent)
      {
        CADdyOpObjectList     list = CADdy.ModelManager.CreateOpObjectList();
        OpeningFinder      finder = new OpeningFinder(parent, list);
        finder.DoScan();

        return list;
      }

      /// <summary>
      /// Collects tagged openings in the wall area's draft that collide with the wall area; returns
      /// an empty list when no enclosing draft is found.
      /// </summary>
      internal static CADdyOpObjectList CollectRelatedOpenings(ICADdyOpObject wallArea)
      {
        CADdyOpObjectList     list = CADdy.ModelManager.CreateOpObjectList();
        ICADdyParent          parent = GetParentDraft(wallArea);
        if (parent != null) {
          OpeningFinder       finder = new OpeningFinder(parent, list);
          // _face is set after construction and before the scan; left null, as in CollectOpenings,
          // every tagged opening is collected.
          finder._face = (ICADdyOp2DFace) wallArea;
          finder.DoScan();
        }

        return list;
      }

      internal OpeningFinder(ICADdyParent parent, CADdyOpObjectList output)
      {
        _parent = parent;
        _list = output;
      }

      private void DoCollect(ICADdyChild child)
      {
        ICADdyOpObject      obj = (ICADdyOpObject) child;
        if (IsOpening(obj)) {
          // An opening is kept when no face is set or when it collides with the face in any way.
          if (_face == null || _face.CheckCollision(obj as ICADdyOp2DElement) != tagCOLLISIONCHECK.COLLISION_NONE) {
            _list.Add(obj);
          }
        }
      }
    }

    /*========================================================================*/

    private partial class WallFinder
    {
      private ICADdyParent    _parent;
      private CADdyOpObjectList _list;
      private long         _id;

      /// <summary>
      /// With id 0, DoCollect keeps every object that is 3D placed, whatever its name.
      /// </summary>
      internal static CADdyOpObjectList CollectWalls(ICADdyParent parent)
      {
        CADdyOpObjectList     list = CADdy.ModelManager.CreateOpObjectList();
        WallFinder         finder = new WallFinder(parent, 0, list);
        finder.DoScan();

        return list;
      }

      /// <summary>
      /// Looks for the solid linked to a face by placing id under TargetOp3DSolids; returns null
      /// when the face has no id or nothing matches.
      /// </summary>
      internal static CADdyOp3DSolid FindPlacedWall(ICADdyOp2DFace face)
      {
        CADdyOpObjectList     list = CADdy.ModelManager.CreateOpObjectList();
        long            id = Place3DTool.Get3DPlacingId(face as ICADdyOpObject);
        ICADdyParent        parent = (ICADdyParent) CADdy.TargetManager.TargetOp3DSolids;
        if (id != 0 && parent != null) {
          WallFinder         finder = new WallFinder(parent, id, list);
          finder.DoScan();
        }

        if (list.Count == 0) {
          return null;
        }
        return (CADdyOp3DSolid) list[1];
      }

      internal WallFinder(ICADdyParent parent, long id, CADdyOpObjectList output)
      {
        _parent = parent;
        _id = id;
        _list = output;
      }

      private void DoCollect(ICADdyChild child)
      {
        ICADdyOpObject      obj = (ICADdyOpObject) child;
        // An id of 0 marks the collect-all mode; any other value keeps only objects with that
        // placing id.
        if (_id == 0) {
          if (Place3DTool.Is3DPlaced(obj))
            _list.Add(obj);
        }
        else {
          if (Place3DTool.Get3DPlacingId(obj) == _id)
            _list.Add(obj);
        }
      }
    }

    /*========================================================================*/

    private partial class FaceFinder
    {
      private ICADdyParent    _parent;
      private CADdyOpObjectList _list;

      internal static CADdyOp2DFace FindFaceInSymbol(CADdyOp2DSymbol symbol)
      {
        CADdyOpObjectList     list = CADdy.ModelManager.CreateOpObjectList();
        // The scan runs over the symbol's group, and DoCollect keeps every child unfiltered, so
        // the first child is what gets returned as the face.
        FaceFinder         finder = new FaceFinder((ICADdyParent) symbol.Group, list);
        finder.DoScan();

        if (list.Count == 0) {
          return null;
        }
        return (CADdyOp2DFace) list[1];
      }

      internal FaceFinder(ICADdyParent parent, CADdyOpObjectList output)
      {
        _parent = parent;
        _list = output;
      }

      private void DoCollect(ICADdyChild child)
      {
        ICADdyOpObject    obj = (ICADdyOpObject) child;
        _list.Add(obj);
      }
    }

    /*========================================================================*/

    internal static bool FindWallProperties(ICADdyParent parent, CADdy2DPosition pos,
                                            ref CADdyAngleRel angle, ref double thickness,
                                            ref double floor, ref double ceiling)
    {
      // Returns false only when no visible, pickable wall area contains pos; otherwise true, even
      // if angle and thickness stay at the caller's values because no suitable segments were
      // found.
      CADdyOp2DFace face = FindWallArea(parent, pos);
      if (face == null) {
        return false;
      }
      // floor and ceiling come back as 0 when the area's attribute does not parse.
      GetWall(face as ICADdyOpObject, out floor, out ceiling);
      ICADdyOpObjectList     loops = face.DefiningOpObjects;
      ICADdyOp2DStraSeg   line = null;
      double           dist = double.MaxValue;
      foreach (ICADdyOpObject obj in loops) {
        // Only straight segments are measured; the nearest one to pos, by distance to its closest
        // point, becomes the reference side of the wall.
        if (((ICADdyClass) ((ICADdyObject) obj).ClassInfo).Name.Equals("XOpStraSeg2")) {
          CADdy2DPosition    posNear = ((ICADdyOpCurve) obj).get_ClosestToPosition(pos);
          double        posDist = ((ICADdy2DVector) posNear.Difference(pos)).Length;
          if (posDist < dist) {
            line = (ICADdyOp2DStraSeg) obj;
            dist = posDist;
          }
        }
      }
      // Without a parallel partner, angle and thickness are left as the caller passed them.
      if (line != null) {
        ICADdyOp2DStraSeg   other = FindParallelLine(loops, line);
        if (other != null) {
          CADdy2DVector   difLine = ((ICADdy2DPosition) line.PositionEnd).Difference(line.PositionStart);
          CADdy2DVector   lineToPos = pos.Difference(line.PositionStart);
          // A positive cross product puts pos to the left of the segment's direction, e.g. a
          // segment at 30 degrees gives 30 with pos on its left and 210 with pos on its right.
          bool      first = ((ICADdy2DVector) difLine).CrossProduct(lineToPos) > 0.0;
          angle.Grad = first ? ((ICADdy2DVector) difLine).Angle.Grad : ((ICADdy2DVector) difLine).Angle.Grad + 180.0;
          ICADdyOpCurve   curve1 = (ICADdyOpCurve) line;
          ICADdyOpCurve   curve2 = (ICADdyOpCurve) other;
          // Thickness is the distance between the two parallel segments, the wall's width.
          thickness = curve1.get_Distance(curve2);
        }
      }
      return true;
    }

    private static CADdyOp2DFace FindWallArea(ICADdyParent parent, CADdy2DPosition pos)
    {
      CADdyOpObjectList     list = WallAreaFinder.FindWallAreasAtPoint(parent, pos);
      CADdyOp2DFace        result = null;
      // When several visible, pickable wall areas contain the point, the last one in scan order
      // wins.
      foreach (ICADdyOpObject obj in list) {
        if (IsWall(obj) && IsVisibleAndPickable(obj as ICADdyObject)) {
          result = (CADdyOp2DFace) obj;
        }
      }

      return result;
    }

    /// <summary>
    /// Walks up the parent chain; an element is visible and pickable only when every enclosing
    /// group and the sketchboard at the top are too.
    /// </summary>
    private static bool IsVisibleAndPickable(ICADdyObject obj)
    {
      CADdyOp2DElement    ele;
      CADdyOpDisplayMode   mode;
      bool          vis;
      bool          pick;

      // The recursion stops at the sketchboard, which carries its own flags.
      if (((ICADdyClass) obj.ClassInfo).Name.Equals("XOpSkB2Draft")) {
        ICADdyOp2DSketchboard sketch = obj as ICADdyOp2DSketchboard;
        return sketch.IsVisible == 1 && sketch.IsPickable == 1;
      }

      // Parents are checked before the object, so a hidden group hides everything inside it.
      if (!IsVisibleAndPickable((obj as ICADdyChild).Parent as ICADdyObject)) {
        return false;
      }
      if (((ICADdyClass) obj.ClassInfo).Name.Equals("XOpGroup")) {
        ICADdyOp2DGroup     group = obj as ICADdyOp2DGroup;
        return group.IsVisible == 1 && group.IsPickable == 1;
      }

      ele = obj as CADdyOp2DElement;
      CADdyOpDisplaySwitch sw = ele.DisplaySwitch;
      // The display switch decides whether an element uses its own display mode or its layer's,
      // and visibility and pickability are decided separately.
      if (sw.UseElementVisibility != 0) {
        mode = ele.DisplayMode;
      }
      else {
        mode = ele.Layer.DisplayMode;
      }
      vis = mode.IsVisible != 0;
      if (sw.UseElementPickability != 0) {
        mode = ele.DisplayMode;
      }
      else {
        mode = ele.Layer.DisplayMode;
      }
      pick = mode.IsPickable != 0;

      return vis && pick;
    }

    /// <summary>
    /// Returns the nearest straight segment of the contour that runs parallel to line1 in either
    /// direction but does not lie on its line; returns null if none qualifies.
    /// </summary>
    private static ICADdyOp2DStraSeg FindParallelLine(ICADdyOpObjectList contour, ICADdyOp2DStraSeg line1)
    {
      CADdy2DVector   dir1 = ((ICADdy2DPosition) line1.PositionEnd).Difference(line1.PositionStart);
      ICADdyOpCurve   curve1 = (ICADdyOpCurve) line1;
      double       minDist = double.MaxValue;
      ICADdyOp2DStraSeg result = null;
      foreach (ICADdyOpObject obj in contour) {
        if (((ICADdyClass) ((ICADdyObject) obj).ClassInfo).Name.Equals("XOpStraSeg2")) {
          ICADdyOp2DStraSeg line2 = (ICADdyOp2DStraSeg) obj;
          if (!AreCollinear(line1, line2)) {
            CADdy2DVector dir2 = ((ICADdy2DPosition) line2.PositionEnd).Difference(line2.PositionStart);
            double   ang1 = dir1.Angle.Grad;
            double   ang2 = dir2.Angle.Grad;
            // The reversed angle lets a segment drawn the opposite way match, as wall sides often
            // are.
            double   ang2o = CADdy.DataTypesManager.CreateAngle(ang2 + 180).Grad;
            // CADdy.MinAngle is converted from radians to degrees before comparing with the Grad
            // values.
            if (Math.Abs(ang2 - ang1) < CADdy.MinAngle * 180.0 / Math.PI
                || Math.Abs(ang2o - ang1) < CADdy.MinAngle * 180.0 / Math.PI)
            {
              ICADdyOpCurve curve2 = (ICADdyOpCurve) line2;
              double   dist = curve1.get_Distance(curve2);
              // Distances at or below MinDist are rejected, so segments that touch line1 do not
              // count as the other wall side.
              if (dist > CADdy.MinDist && dist < minDist) {
                minDist = dist;
                result = line2;
              }
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Both end points of line2 must lie on line1's infinite line; a parallel segment offset from
    /// it is not collinear.
    /// </summary>
    private static bool AreCollinear(ICADdyOp2DStraSeg line1, ICADdyOp2DStraSeg line2)
    {
      return AreCollinear(line1.PositionStart, line1.PositionEnd, line2.PositionStart)
             && AreCollinear(line1.PositionStart, line1.PositionEnd, line2.PositionEnd);
    }

    private static bool AreCollinear(ICADdy2DPosition pos1, ICADdy2DPosition pos2, ICADdy2DPosition pos3)
    {
      double  x1 = pos1.X;
      double  y1 = pos1.Y;
      double  x2 = pos2.X;
      double  y2 = pos2.Y;
      double  x3 = pos3.X;
      double  y3 = pos3.Y;
      // Twice the signed area of the triangle, e.g. (0,0), (4,0) and (2,0) give 0, while (0,0),
      // (4,0) and (2,1) give 4.
      double  area = (x2 - x1) * (y3 - y1) - (x3 - x1) * (y2 - y1);

      // The area is compared with MinDist directly, so the tolerance also grows with the length of
      // the segment.
      return Math.Abs(area) < CADdy.MinDist;
    }

    /// <summary>
    /// Formats a segment as "(x1,y1--x2,y2)" with two decimals each, e.g. "(0.00,0.00--5.00,0.00)".
    /// </summary>
    private static string FormatLine(ICADdyOp2DStraSeg line)
    {
      return "(" + UtilsDlg.FormatDouble(line.PositionStart.X, 2) + "," +
                   UtilsDlg.FormatDouble(line.PositionStart.Y, 2) + "--" +
                   UtilsDlg.FormatDouble(line.PositionEnd.X, 2) + "," +
                   UtilsDlg.FormatDouble(line.PositionEnd.Y, 2) + ")";
    }

    /*========================================================================*/

    private static ICADdyParent GetParentDraft(ICADdyOpObject op)
    {
      ICADdyParent   parent = ((ICADdyChild) op).Parent;
      ICADdyObject   cur = (ICADdyObject) parent;
      // Climbs parents until one has class "XOpDraft"; if the chain ends first, parent becomes
      // null, which the callers check.
      while (cur != null && !((ICADdyClass) cur.ClassInfo).Name.Equals("XOpDraft")) {
        parent = ((ICADdyChild) parent).Parent;
        cur = (ICADdyObject) parent;
      }

      return parent;
    }

    /// <summary>
    /// The solid takes the source element's layer, so it is shown and hidden with the 2D original.
    /// </summary>
    private static void TransferLayer(ICADdyOp2DElement ele2, ICADdyOp3DElement ele3)
    {
      ele3.Layer = ele2.Layer;
    }
  }
}
