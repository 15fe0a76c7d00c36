/*
 * Loads 2D symbols from libraries, inserts them and positions them through the CADdy model
 * manager. Placement builds a transform that moves a reference point to the origin, scales,
 * rotates and then moves that point to the target. FitInBox uses that placement, then rescales the
 * element about its box centre so it fits a given box. After such a change, ModifySymbolTexts
 * pushes the relative change (undo tOld, then apply tNew) down through the symbol's children when
 * the symbol has no XOpModel ancestor, recursing into groups and nested symbols. BoxScanner starts
 * from an empty box and unions element boxes into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyAddIn
{
    partial class UtilsSymbols
    {
        /// <summary>
        /// Connects the named library, then copies the names of its 2D symbols into an array sized
        /// from symList.Count.
        /// </summary>
        internal static string[] openLibrary(string name)
        {
            string[] list = null;
            CADdy.ModelManager.OpSymbolManager.ConnectLibrary(name);
            CADdyOp2DSymbols symList = CADdy.ModelManager.OpSymbolManager.get_Op2DSymbols(name);
            list = new string[symList.Count];
            int n = 0;
            foreach (string s in symList)
            {
                list[n] = s;
                n++;
            }
            return list;
        }

        /// <summary>
        /// Inserts the symbol at the origin with angle 0 and scale 1.0. getSymbol treats a null
        /// result as meaning no symbol was inserted.
        /// </summary>
        internal static ICADdyOp2DSymbol insertSymbol(string library, string path)
        {
            CADdy2DPosition pos = CADdy.DataTypesManager.Create2DPosition(0, 0);
            CADdyAngle angle = CADdy.DataTypesManager.CreateAngle(0);
            double scale = 1.0;
            return CADdy.ModelManager.OpSymbolManager.InsertOp2DSymbol(library, path, pos, angle, scale);
        }

        internal static ICADdyOp2DSymbol getSymbol(string library, string path)
        {
            ICADdyOp2DSymbol sym = insertSymbol(library, path);
            if (sym != null)
            {
                // The insert attaches the symbol to a parent, and removing it from that parent
                // returns a detached symbol.
                ICADdyChild ch = sym as ICADdyChild;
                ch.Parent.Remove(ch);
            }
            return sym;
        }

        internal static void placeSymbol(ICADdyOp2DSymbol symbol, ICADdy2DPosition pos, ICADdyAngleRel angle, double scaleX, double scaleY)
        {
            // The reference point is taken in the symbol's untransformed coordinates. As a result,
            // the new transform replaces the old one rather than stacking on top of it.
            CADdy2DTransform t = calcPlaceTransformation(getUntransformedReferencePoint(symbol), pos, angle, scaleX, scaleY);
            symbol.Transformation = t;
        }

        internal static CADdy2DPosition getUntransformedReferencePoint(ICADdyOp2DSymbol symbol)
        {
            CADdy2DPosition pos1, pos2, pos3;
            // Only the first of the three transformed reference points is used; it is mapped back
            // through the inverted transformation.
            symbol.GetTransformedReferencePoints(out pos1, out pos2, out pos3);
            return getUntransformedReferencePoint(symbol, pos1);
        }

        internal static CADdy2DPosition getUntransformedReferencePoint(ICADdyOp2DSymbol symbol, CADdy2DPosition refPos)
        {
            // Example: if Transformation only translates by (10,5), a transformed point (12,5)
            // comes back as (2,0).
            CADdy2DTransform t = symbol.Transformation;
            t.Invert();
            refPos.Transform(t);
            return refPos;
        }

        internal static CADdy2DBox GetUntransformedBox(ICADdyOp2DSymbol symbol)
        {
            return BoxScanner.CalcBox(symbol.Group as ICADdyParent);
        }

        /// <summary>
        /// Decomposes the transform by mapping the origin for x and y, the vector (1,0) for scaleX
        /// and angle, and (0,1) for scaleY. Example: a rotation by 90 with scale 2 maps (1,0) to
        /// (0,2), giving scaleX 2 and angle 90.
        /// </summary>
        internal static CADdy2DTransform getTransform(ICADdyOp2DSymbol symbol, out double x, out double y, out double angle, out double scaleX, out double scaleY)
        {
            CADdy2DTransform t = symbol.Transformation;
            CADdy2DPosition pos = CADdy.DataTypesManager.Create2DPosition(0.0, 0.0);
            pos.Transform(t);
            x = pos.X; y = pos.Y;
            CADdy2DVector vec1 = CADdy.DataTypesManager.Create2DVector(1.0, 0.0);
            vec1.Transform(symbol.Transformation);
            scaleX = vec1.Length;
            angle = vec1.Angle.Grad;
            CADdy2DVector vec2 = CADdy.DataTypesManager.Create2DVector(0.0, 1.0);
            vec2.Transform(symbol.Transformation);
            scaleY = vec2.Length;
            return t;
        }

        /// <summary>
        /// Rotation (degrees) and scales of the symbol's transformation, from the images of the
        /// unit axes; scalZ is their mean. A mirrored symbol has its y axis turned the other way,
        /// about the axis at flipAng.
        /// </summary>
        internal static void GetTransform(ICADdyOp2DSymbol symbol, out double rotAng, out double scalX, out double scalY, out double scalZ, out double flipAng, out bool mirrored)
        {
            CADdy2DTransform t = symbol.Transformation;
            CADdy2DVector vecX = CADdy.DataTypesManager.Create2DVector(1.0, 0.0);
            vecX.Transform(t);
            CADdy2DVector vecY = CADdy.DataTypesManager.Create2DVector(0.0, 1.0);
            vecY.Transform(t);
            // A PreservesOrientation result of 0, checked at the model's global resolution, is
            // taken to mean mirrored.
            mirrored = t.get_PreservesOrientation(CADdy.ModelManager.GlobalResolution) == 0;
            rotAng = vecX.Angle.Grad;
            scalX = vecX.Length;
            scalY = vecY.Length;
            // scalZ is the geometric mean: scales 2 and 8 give 4.
            scalZ = Math.Sqrt(scalX * scalY);
            flipAng = mirrored ? rotAng : 0.0;
        }

        /// <summary>
        /// Steps are appended in order: shift ref1 to the origin, scale each axis, rotate, then
        /// shift to pos, so ref1 always lands on pos. Example: with ref1 (1,1), scale 2, angle 0
        /// and pos (10,0), the point (2,1) goes to (1,0), then (2,0), then (12,0).
        /// </summary>
        internal static CADdy2DTransform calcPlaceTransformation(ICADdy2DPosition ref1, ICADdy2DPosition pos, ICADdyAngleRel angle, double scaleX, double scaleY)
        {
            CADdy2DTransform t = CADdy.DataTypesManager.Create2DTransform();
            t.Identity();
            CADdy2DVector vec = ref1.ConvertTo2DVector();
            vec.Multiply(-1.0);
            t.AppTranslation(vec);
            t.AppScaleX(scaleX);
            t.AppScaleY(scaleY);
            t.AppRotation(angle as CADdyAngleRel);
            t.AppTranslation(pos.ConvertTo2DVector());
            return t;
        }

        internal static void FitInBox(ICADdyOp2DSymbol symbol, CADdy2DBox box, double grad, double scaleX, double scaleY, bool adapt, double min, double max)
        {
            // Read before any change, so the net change can be passed on to the symbol's children
            // at the end.
            CADdy2DTransform tOld = symbol.Transformation;
            CADdy2DPosition pos = CADdy.DataTypesManager.Create2DPosition(0.5 * (box.dLowX + box.dHighX), 0.5 * (box.dLowY + box.dHighY));//reference point
            ICADdyAngleRel ang = CADdy.DataTypesManager.CreateAngleRel(grad);//angle
            placeSymbol(symbol, pos, ang, scaleX, scaleY);
            ICADdyOp2DElement elem = symbol as ICADdyOp2DElement;
            // The centre of the placed element's box becomes the fixed point for the uniform
            // rescale that follows.
            double refX = 0.5 * (elem.Box2D.dLowX + elem.Box2D.dHighX);
            double refY = 0.5 * (elem.Box2D.dLowY + elem.Box2D.dHighY);
            CADdy2DTransform t = CADdy.DataTypesManager.Create2DTransform();
            CADdy2DVector v = CADdy.DataTypesManager.Create2DVector(-refX, -refY);
            t.AppTranslation(v);
            double sizeBoxY = box.dHighY - box.dLowY;
            double sizeBoxX = box.dHighX - box.dLowX;
            double sizeSymbX = elem.Box2D.dHighX - elem.Box2D.dLowX;
            double sizeSymbY = elem.Box2D.dHighY - elem.Box2D.dLowY;
            // The Max guard keeps a zero-size side from dividing by zero and caps that ratio at
            // 10000. Taking the smaller ratio keeps both sides inside. Example: a 100x50 box and a
            // 20x20 symbol give fitX 5, fitY 2.5, so scale is 2.5.
            double fitY = sizeBoxY / Math.Max(sizeSymbY, 0.0001 * sizeBoxY);
            double fitX = sizeBoxX / Math.Max(sizeSymbX, 0.0001 * sizeBoxX); 
            double scale = Math.Min(fitY, fitX);
            // With adapt set, the fit scale snaps. At or below 1/max it is multiplied by max; at
            // or above 1/min it is multiplied by min; otherwise it becomes 1. Example with min 0.5
            // and max 2: a fit of 0.4 becomes 0.8, a fit of 3 becomes 1.5, and a fit of 1.2
            // becomes 1.
            if (adapt)
            {
                if (scale <= 1.0 / max) scale *= max;
                else if (scale >= 1.0 / min) scale *= min;
                else scale = 1.0;
            }
            t.AppScale(scale);
            t.AppTranslation(pos.ConvertTo2DVector());
            elem.Modify(t);
            CADdy2DTransform tNew = symbol.Transformation;
            ModifySymbolTexts(symbol, tOld, tNew);
        }

        internal static ICADdyOp2DText FindSymbolText(ICADdyOp2DSymbol symbol)
        {
            // Scans only direct children and returns the first whose class name is XOpText2, or
            // null; groups are not searched.
            for (ICADdyChild child = (symbol as ICADdyParent).First; child != null; child = child.Next)
            {
                ICADdyObject obj = child as ICADdyObject;
                if (obj.ClassInfo.Name.Equals("XOpText2"))
                    return obj as ICADdyOp2DText;
            }
            return null;
        }

        partial class BoxScanner
        {
            private ICADdyParent _parent;
            private CADdy2DBox _box;

            internal static CADdy2DBox CalcBox(ICADdyParent parent)
            {
                BoxScanner scanner = new BoxScanner(parent);
                scanner.DoScan();
                return scanner._box;
            }

            internal BoxScanner(ICADdyParent parent)
            {
                _parent = parent;
                // Starting from an empty box means the result is built only from the unioned child
                // boxes.
                _box = CADdy.DataTypesManager.CreateEmpty2DBox();
            }

            private void DoCalcBox(ICADdyChild child)
            {
                // Views the child first as an op object and then as a 2D element before reading
                // its Box2D.
                var elem = child as ICADdyOpObject as ICADdyOp2DElement;
                _box.Union(elem.Box2D);
            }
        }

        private static void ModifySymbolTexts(ICADdyOp2DSymbol symbol, CADdy2DTransform tOld, CADdy2DTransform tNew)
        {
            // Skipped when an XOpModel ancestor exists; otherwise the children receive the net
            // change undo-tOld-then-apply-tNew.
            if (!IsInsideModel(symbol as ICADdyChild))
            {
                CADdy2DTransform t = CADdy.DataTypesManager.Create2DTransform();
                t.Assign(tOld);
                t.Invert();
                t.AppTransformation(tNew);
                ModifySubtree(symbol as ICADdyParent, t);
            }
        }

        /// <summary>
        /// Walks up the parents; it returns true at the first XOpModel and false when no parent is
        /// left.
        /// </summary>
        private static bool IsInsideModel(ICADdyChild child)
        {
            if (child == null) return false;
            string name = (child as ICADdyObject).ClassInfo.Name;
            if (name.Equals("XOpModel")) return true;
            return IsInsideModel(child.Parent as ICADdyChild);
        }

        /// <summary>
        /// Groups recurse with the same t. Nested symbols get t, and then their own children get
        /// that symbol's own before/after change through ModifySymbolTexts. All other elements are
        /// modified directly.
        /// </summary>
        private static void ModifySubtree(ICADdyParent parent, CADdy2DTransform t)
        {
            ICADdyChild child = parent.First;
            while (child != null)
            {
                ICADdyObject obj = child as ICADdyObject;
                string name = obj.ClassInfo.Name;
                if (name.Equals("XOpGroup"))
                {
                    ModifySubtree(obj as ICADdyParent, t);
                }
                else if (name.Equals("XOpSymbol"))
                {
                    var sym = obj as CADdyOp2DSymbol;
                    // Read before Modify and again after, so the nested symbol's children follow
                    // its actual change.
                    CADdy2DTransform tOld = sym.Transformation; 
                    (obj as ICADdyOp2DElement).Modify(t);
                    CADdy2DTransform tNew = sym.Transformation;
                    ModifySymbolTexts(sym, tOld, tNew);
                }
                else
                {
                    (obj as ICADdyOp2DElement).Modify(t);
                }
                child = child.Next;
            }
        }
    }
}
