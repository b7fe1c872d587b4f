// Stand-in for ESGraphics3.esgLayer (the maker's ESGraphics3 library, which can't be had):
// an ordered collection of graphics with extents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ESGraphics3
{
    /// <summary>World bounding box (Y up).</summary>
    public class esgExtents
    {
        internal double Left = double.NaN, Right = double.NaN;
        public double Top = double.NaN, Bottom = double.NaN;

        internal bool IsEmpty { get { return double.IsNaN(Left); } }

        internal void Include(esgPoint p)
        {
            if (double.IsNaN(p.X) || double.IsNaN(p.Y)) return;
            if (IsEmpty) { Left = Right = p.X; Top = Bottom = p.Y; return; }
            Left = Math.Min(Left, p.X); Right = Math.Max(Right, p.X);
            Bottom = Math.Min(Bottom, p.Y); Top = Math.Max(Top, p.Y);
        }

        internal void Include(esgExtents e)
        {
            if (e.IsEmpty) return;
            Include(new esgPoint(e.Left, e.Bottom));
            Include(new esgPoint(e.Right, e.Top));
        }
    }

    public class esgLayer : IEnumerable<esgGraphic>
    {
        readonly List<esgGraphic> _graphics = new List<esgGraphic>();
        esgExtents _extents = new esgExtents();

        public bool Visible { get; set; } = true;

        public esgLayer() { }
        public esgLayer(esgGraphic graphic) { Add(graphic); }

        internal int Count { get { return _graphics.Count; } }

        /// <summary>Adds a graphic; null is ignored.</summary>
        public void Add(esgGraphic graphic) { if (graphic != null) _graphics.Add(graphic); }

        public void Add(esgGraphic graphic, PolylineAddMode mode) { Add(graphic); }

        public void Add(params esgGraphic[] graphics) { foreach (var g in graphics) Add(g); }

        public void AddRange(IEnumerable<esgGraphic> graphics) { foreach (var g in graphics) Add(g); }

        public void AddDimenstion(string text, esgPoint p1, esgPoint p2, double barOffset, double extension, TextAlignmentEnum alignment, Color textColor, Color lineColor)
        {
            AddDimenstion(text, p1, p2, barOffset, extension, alignment, textColor, lineColor, 1f);
        }

        /// <summary>Dimension between p1 and p2 with a fixed caption.</summary>
        public void AddDimenstion(string text, esgPoint p1, esgPoint p2, double barOffset, double extension, TextAlignmentEnum alignment, Color textColor, Color lineColor, float textScale)
        {
            var d = new esgDimension(p1, p2);
            d.Height = barOffset;
            d.FixedText = text;
            d.Alignment = alignment;
            d.TextColor = textColor;
            d.Color = lineColor;
            d.TextScale = textScale;
            Add(d);
        }

        /// <summary>Adds all graphics of the source layer (same objects).</summary>
        public void Append(esgLayer source) { if (source != null) AddRange(source._graphics); }

        public void CopyGraphicsToLayer(esgLayer target) { target.Append(this); }

        public void Clear() { _graphics.Clear(); }

        /// <summary>Sets the name of every graphic.</summary>
        public void LabelGraphics(string label) { foreach (var g in _graphics) g._Name = label; }

        public void Move(double deltaX, double deltaY) { foreach (var g in _graphics) g.Move(deltaX, deltaY); RefreshExtents(); }

        public esgExtents Extents { get { RefreshExtents(); return _extents; } }

        public void RefreshExtents()
        {
            var e = new esgExtents();
            foreach (var g in _graphics)
            {
                if (g.FitIgnore) continue;
                foreach (var p in g.Outline()) e.Include(p);
            }
            _extents = e;
        }

        public IEnumerator GetEnumerator() { return _graphics.GetEnumerator(); }
        IEnumerator<esgGraphic> IEnumerable<esgGraphic>.GetEnumerator() { return _graphics.GetEnumerator(); }
    }
}
