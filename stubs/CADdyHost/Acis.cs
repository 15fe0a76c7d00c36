// CAD host stand-in: the solid modeller. There is no solid modelling: a body records what it was
// made from (a face, the sweep of a face, a subtraction, a SAT file) and where it was placed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CADDYACISLib;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyHost
{
    class AcisManager : CADdyAcisManager
    {
        public CADdyAcisSweepOptions CreateSweepOptions() { return new SweepOptions(); }

        public CADdyAcisEntity CreateSweepDistance(CADdyAcisEntity pIFace, double dDistance, CADdyAcisSweepOptions pIOptions)
        {
            var face = (AcisEntity)pIFace;
            return new AcisEntity("sweep", face.Outline, dDistance, face.Placement);
        }

        public CADdyAcisEntity Subtract(CADdyAcisEntity pIBlank, CADdyAcisEntity pITool)
        {
            var blank = (AcisEntity)pIBlank;
            return new AcisEntity("subtract", blank.Outline, blank.Height, blank.Placement) { Parts = new[] { blank, (AcisEntity)pITool } };
        }

        /// <summary>One body for each "body" record of the SAT file.</summary>
        public CADdyAcisEntityList ReadSAT(CADdyFileName pIFileName)
        {
            var list = new AcisEntityList();
            string file = pIFileName.FullName.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(file))
                return null;
            int bodies = File.ReadAllLines(file).Count(l => l.TrimStart().StartsWith("body "));
            for (int i = 1; i <= bodies; i++)
                list.Entities.Add(new AcisEntity("sat " + Path.GetFileName(file) + " body " + i, new List<Position2D>(), 0, new Transform3D()));
            return list;
        }
    }

    class AcisHelper : CADdyAcisHelper
    {
        public ICADdyAcisEntity Op2DFaceToFace(CADdyOp2DFace pIFace)
        {
            return new AcisEntity("face", ((Face)pIFace).Outline, 0, new Transform3D());
        }
    }

    class SweepOptions : CADdyAcisSweepOptions
    {
        public tagACISSWEEPDRAFTHOLE DraftHole { get; set; }
    }

    class AcisEntityList : CADdyAcisEntityList
    {
        internal readonly List<AcisEntity> Entities = new List<AcisEntity>();
        public int Count { get { return Entities.Count; } }
        public CADdyAcisEntity this[int lIndex] { get { return Entities[lIndex - 1]; } }
    }

    /// <summary>A body: what it was made from, an outline swept over a height, and its placement.</summary>
    class AcisEntity : CADdyAcisEntity
    {
        internal readonly string Kind;
        internal readonly List<Position2D> Outline;
        internal readonly double Height;
        internal readonly Transform3D Placement;
        internal AcisEntity[] Parts = new AcisEntity[0];

        internal AcisEntity(string kind, IEnumerable<Position2D> outline, double height, Transform3D placement)
        {
            Kind = kind;
            Outline = outline.Select(p => new Position2D(p.X, p.Y)).ToList();
            Height = height;
            Placement = placement;
        }

        /// <summary>The same body, transformed after its placement.</summary>
        internal AcisEntity Transformed(Transform3D t)
        {
            return new AcisEntity(Kind, Outline, Height, Placement.Then(t)) { Parts = Parts.Select(p => p.Transformed(t)).ToArray() };
        }

        /// <summary>The box around the placed outline and height: low x, y, z, high x, y, z.</summary>
        internal double[] Box()
        {
            var box = new[] { double.MaxValue, double.MaxValue, double.MaxValue, double.MinValue, double.MinValue, double.MinValue };
            foreach (Position2D p in Outline)
                foreach (double z in new[] { 0, Height })
                {
                    double x, y, zz;
                    Placement.Apply(p.X, p.Y, z, out x, out y, out zz);
                    box[0] = Math.Min(box[0], x); box[1] = Math.Min(box[1], y); box[2] = Math.Min(box[2], zz);
                    box[3] = Math.Max(box[3], x); box[4] = Math.Max(box[4], y); box[5] = Math.Max(box[5], zz);
                }
            return box;
        }

        internal string Describe()
        {
            if (Outline.Count == 0)
                return Kind;
            string box = string.Join(" ", Box().Select(Position2D.Format));
            string text = Kind + " box " + box;
            return Parts.Length == 0 ? text : text + " of [" + string.Join("] minus [", Parts.Select(p => p.Describe())) + "]";
        }
    }
}
