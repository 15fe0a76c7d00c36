// CAD host stand-in: symbol libraries in a plain text format of the stand-in's own:
//
//   # comment
//   symbol /Openings/Window_24        a symbol named by its path in the library
//   ref 0 0 [0 0 [0 0]]               reference points for scaling, rotating, reflecting
//   face 0 0  1 0  1 0.24  0 0.24     a face by its corners
//   line 0 0  1 0                     a straight segment
//   end
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CADDYDATATYPESLib;
using CADDYMODELLib;

namespace CADdyHost
{
    class SymbolManager : CADdyOpSymbolManager
    {
        readonly Host _host;
        readonly ModelManager _model;
        readonly Dictionary<string, List<Definition>> _libraries = new Dictionary<string, List<Definition>>();

        class Definition
        {
            internal string Name;
            internal Position2D[] References = { new Position2D(0, 0), new Position2D(0, 0), new Position2D(0, 0) };
            internal readonly List<string[]> Elements = new List<string[]>();
        }

        internal SymbolManager(Host host, ModelManager model)
        {
            _host = host;
            _model = model;
        }

        static string Key(string library) { return library.Replace('\\', '/'); }

        public void ConnectLibrary(string sLibrary)
        {
            string file = Key(sLibrary);
            var definitions = new List<Definition>();
            Definition current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string[] words = raw.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                if (words[0] == "symbol" && words.Length == 2)
                    definitions.Add(current = new Definition { Name = words[1] });
                else if (words[0] == "end")
                    current = null;
                else if (current == null)
                    throw new InvalidDataException(file + ": '" + raw + "' outside a symbol");
                else if (words[0] == "ref")
                {
                    double[] xy = Numbers(file, words);
                    for (int i = 0; i < 3; i++)
                        current.References[i] = 2 * i + 1 < xy.Length ? new Position2D(xy[2 * i], xy[2 * i + 1]) : current.References[0];
                }
                else if (words[0] == "face" || words[0] == "line")
                {
                    Numbers(file, words);
                    current.Elements.Add(words);
                }
                else
                    throw new InvalidDataException(file + ": unknown line '" + raw + "'");
            }
            _libraries[Key(sLibrary)] = definitions;
        }

        static double[] Numbers(string file, string[] words)
        {
            double[] numbers = Host.ParseNumbers(string.Join(" ", words.Skip(1)));
            if (numbers == null || numbers.Length % 2 != 0)
                throw new InvalidDataException(file + ": coordinates expected in '" + string.Join(" ", words) + "'");
            return numbers;
        }

        List<Definition> Library(string library)
        {
            List<Definition> definitions;
            if (!_libraries.TryGetValue(Key(library), out definitions))
                throw new InvalidOperationException("library not connected: " + library);
            return definitions;
        }

        public CADdyOp2DSymbols get_Op2DSymbols(string sLibrary) { return new SymbolNames(Library(sLibrary).Select(d => d.Name).ToList()); }

        /// <summary>The symbol with its reference point at the position, turned and scaled, in the target sketchboard.</summary>
        public ICADdyOp2DSymbol InsertOp2DSymbol(string sLibrary, string sName, CADdy2DPosition pIPosition, CADdyAngle pIAngle, double dScale)
        {
            Definition definition = Library(sLibrary).FirstOrDefault(d => d.Name == sName);
            if (definition == null)
                return null;
            var group = new Group2D(_model, sName);
            foreach (string[] element in definition.Elements)
            {
                double[] xy = Host.ParseNumbers(string.Join(" ", element.Skip(1)));
                var points = Enumerable.Range(0, xy.Length / 2).Select(i => new Position2D(xy[2 * i], xy[2 * i + 1])).ToList();
                group.Add(element[0] == "face" ? (OpObject)new Face(_model, points) : new StraSeg(_model, points[0], points[1]));
            }
            var symbol = new Symbol(_model, sName, group, definition.References);
            var t = new Transform2D();
            t.AppTranslation(new Vector2D(-definition.References[0].X, -definition.References[0].Y));
            t.AppScale(dScale);
            t.AppRotation(pIAngle.ConvertToAngleRel());
            t.AppTranslation(pIPosition.ConvertTo2DVector());
            symbol.Matrix = t;
            _model.Sketchboard.Add(symbol);
            return symbol;
        }
    }

    class SymbolNames : CADdyOp2DSymbols
    {
        readonly List<string> _names;
        internal SymbolNames(List<string> names) { _names = names; }
        public int Count { get { return _names.Count; } }
        public IEnumerator GetEnumerator() { return _names.GetEnumerator(); }
    }
}
