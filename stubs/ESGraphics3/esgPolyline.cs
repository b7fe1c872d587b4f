// Stand-in for ESGraphics3.esgPolyline and esgPolygon (the maker's ESGraphics3 library, which
// can't be had): an open point path and its closed, fillable variant.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;

namespace ESGraphics3
{
    public class esgPolyline : esgGraphic
    {
        public List<esgPoint> Points = new List<esgPoint>();

        public esgPolyline() { }
        public esgPolyline(esgPoint first) { Points.Add(first); }
        public esgPolyline(esgPoint first, esgPoint second) { Points.Add(first); Points.Add(second); }
        public esgPolyline(esgLine line) : this(line.Start, line.End) { }

        public void AddPoint(esgPoint point) { Points.Add(point); }
        public void AddPoint(double x, double y) { Points.Add(new esgPoint(x, y)); }
        public void Append(esgPoint point) { Points.Add(point); }

        /// <summary>Appends the other path's points to this one and returns this; a first point
        /// equal to this path's last point is not repeated.</summary>
        public esgPolyline Append(esgPolyline other)
        {
            if (other == null) return this;
            int from = 0;
            if (Points.Count > 0 && other.Points.Count > 0 && Same(Points[Points.Count - 1], other.Points[0])) from = 1;
            for (int i = from; i < other.Points.Count; i++) Points.Add(other.Points[i]);
            return this;
        }

        static bool Same(esgPoint a, esgPoint b) { return a.Distance(b) <= 1e-9 * Math.Max(1.0, Math.Abs(a.X) + Math.Abs(a.Y)); }

        /// <summary>Copies points and styles of another polyline into this one.</summary>
        public void Copy(esgPolyline source)
        {
            Points = new List<esgPoint>(source.Points);
            _Name = source._Name;
            LineStyle = (Pen)source.LineStyle.Clone();
            FillStyle = source.FillStyle;
            FitIgnore = source.FitIgnore;
            Locked = source.Locked;
            Reflective = source.Reflective;
        }

        protected override void CloneParts() { Points = new List<esgPoint>(Points); }

        /// <summary>Deep copy of points and styles, keeping the runtime type.</summary>
        public esgPolyline CloneGeometry() { return (esgPolyline)Clone(); }

        public void ClosePolygon() { if (Points.Count > 0) Points.Add(Points[0]); }

        public esgPoint FirstPoint
        {
            get { return Points[0]; }
            set { if (Points.Count == 0) Points.Add(value); else Points[0] = value; }
        }

        public esgPoint Start { get { return FirstPoint; } set { FirstPoint = value; } }

        public esgPoint LastPoint
        {
            get { return Points[Points.Count - 1]; }
            set { if (Points.Count == 0) Points.Add(value); else Points[Points.Count - 1] = value; }
        }

        public int NumSegments { get { return Math.Max(0, Points.Count - 1); } }

        /// <summary>Points[index] -> Points[index + 1] with this path's pen; null when out of range.</summary>
        public esgLine Segment(int index)
        {
            if (index < 0 || index >= NumSegments) return null;
            var l = new esgLine(LineStyle, Points[index], Points[index + 1]);
            l.Reflective = Reflective;
            l._Name = _Name;
            return l;
        }

        public esgLine FirstSegment() { return Segment(0); }
        public esgLine LastSegment() { return Segment(NumSegments - 1); }

        public List<esgLine> Segments { get { return Lines(); } }

        public List<esgLine> Lines()
        {
            var list = new List<esgLine>();
            for (int i = 0; i < NumSegments; i++) list.Add(Segment(i));
            return list;
        }

        public double Length
        {
            get
            {
                double sum = 0;
                for (int i = 0; i < NumSegments; i++) sum += Points[i].Distance(Points[i + 1]);
                return sum;
            }
        }

        public float Weight { get { return LineStyle.Width; } set { LineStyle.Width = value; } }

        /// <summary>Point at path distance d from the first point; not IsValid past the end.</summary>
        public esgPoint PointAlongLine(double distance)
        {
            if (Points.Count == 0 || distance < 0) return esgPoint.Invalid;
            double left = distance;
            for (int i = 0; i < NumSegments; i++)
            {
                double len = Points[i].Distance(Points[i + 1]);
                if (left <= len) return len == 0 ? Points[i] : Points[i].Project(left, esgMath.Dir(Points[i], Points[i + 1]));
                left -= len;
            }
            if (left <= 1e-9) return LastPoint;
            return esgPoint.Invalid;
        }

        /// <summary>Splits at path distance d; after is null when d is at or past the end.</summary>
        public void BreakAtDistance(double distance, out esgPolyline before, out esgPolyline after)
        {
            before = CloneGeometry();
            after = null;
            before.Points.Clear();
            double left = distance;
            int i = 0;
            if (Points.Count > 0) before.Points.Add(Points[0]);
            for (; i < NumSegments; i++)
            {
                double len = Points[i].Distance(Points[i + 1]);
                if (left < len)
                {
                    esgPoint cut = Points[i].Project(Math.Max(0, left), esgMath.Dir(Points[i], Points[i + 1]));
                    before.Points.Add(cut);
                    after = CloneGeometry();
                    after.Points.Clear();
                    after.Points.Add(cut);
                    for (int j = i + 1; j < Points.Count; j++) after.Points.Add(Points[j]);
                    return;
                }
                before.Points.Add(Points[i + 1]);
                left -= len;
            }
        }

        /// <summary>The first length of the path; null when nothing is left.</summary>
        public esgPolyline ClipToLength(double length)
        {
            if (length <= 0 || NumSegments == 0) return null;
            esgPolyline before, after;
            BreakAtDistance(length, out before, out after);
            return before;
        }

        /// <summary>New path with the point order reversed.</summary>
        public esgPolyline Invert()
        {
            var p = CloneGeometry();
            p.Points.Reverse();
            return p;
        }

        /// <summary>Mirrors all points about the vertical line x = center.X.</summary>
        public void FlipH(esgPoint center)
        {
            for (int i = 0; i < Points.Count; i++) Points[i] = new esgPoint(2 * center.X - Points[i].X, Points[i].Y);
        }

        /// <summary>Rotates all points counter-clockwise about center by angleDeg.</summary>
        public void Rotate(esgPoint center, double angleDeg)
        {
            double a = esgMath.Radians(angleDeg), c = Math.Cos(a), s = Math.Sin(a);
            for (int i = 0; i < Points.Count; i++)
            {
                double dx = Points[i].X - center.X, dy = Points[i].Y - center.Y;
                Points[i] = new esgPoint(center.X + dx * c - dy * s, center.Y + dx * s + dy * c);
            }
        }

        /// <summary>The points as a VRML 2-D list " [ x y, x y ] ".</summary>
        public string VRML()
        {
            var sb = new StringBuilder(" [ ");
            for (int i = 0; i < Points.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append(Points[i].X.ToString(CultureInfo.InvariantCulture)).Append(' ')
                  .Append(Points[i].Y.ToString(CultureInfo.InvariantCulture));
            }
            return sb.Append(" ] ").ToString();
        }

        public override void Move(double deltaX, double deltaY)
        {
            for (int i = 0; i < Points.Count; i++) Points[i] = new esgPoint(Points[i].X + deltaX, Points[i].Y + deltaY);
        }

        public override void MoveHandleTo(esgPoint point, int handleNumber) { Points[handleNumber - 1] = point; }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint>(Points); }

        protected override void SaveGeometry(XmlElement node) { SavePoints(node, Points); }

        protected override void LoadGeometry(XmlElement node)
        {
            var pts = LoadPoints(node);
            Points = pts;
        }
    }

    public class esgPolygon : esgPolyline
    {
        public esgPolygon() { }
        public esgPolygon(esgPoint first) : base(first) { }
        public esgPolygon(esgLine line) : base(line) { }
        public esgPolygon(params esgPoint[] points) { Points.AddRange(points); }
    }
}
