// Stand-in for ESGraphics3.esgLine (the maker's ESGraphics3 library, which can't be had):
// a line segment Start->End with the geometry the callers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ESGraphics3
{
    public class esgLine : esgGraphic
    {
        public esgPoint Start;
        public esgPoint End;

        /// <summary>Ray tracing stops at this line instead of reflecting.</summary>
        public bool AbsorbRay { get; set; }
        /// <summary>Sound velocity of the face (data only).</summary>
        public float Velocity { get; set; }

        public esgLine() { }
        public esgLine(esgPoint start, esgPoint end) { Start = start; End = end; }
        public esgLine(double x1, double y1, double x2, double y2) : this(new esgPoint(x1, y1), new esgPoint(x2, y2)) { }
        public esgLine(Pen pen, esgPoint start, esgPoint end) : this(start, end) { LineStyle = pen; }
        public esgLine(Pen pen, double x1, double y1, double x2, double y2) : this(x1, y1, x2, y2) { LineStyle = pen; }
        public esgLine(Color color, float width, esgPoint start, esgPoint end) : this(start, end) { LineStyle = MakePen(color, width); }
        public esgLine(Color color, float width, double x1, double y1, double x2, double y2) : this(x1, y1, x2, y2) { LineStyle = MakePen(color, width); }

        /// <summary>Direction Start->End in degrees [0, 360).</summary>
        public float Angle { get { return Start.Angle(End); } }
        public double Length { get { return Start.Distance(End); } }
        public esgPoint Center { get { return new esgPoint((Start.X + End.X) / 2, (Start.Y + End.Y) / 2); } }

        public DashStyle LineDashStyle
        {
            get { return LineStyle.DashStyle; }
            set { LineStyle.DashStyle = value; }
        }

        public esgLine CloneGeometry() { return (esgLine)Clone(); }

        public esgLine Invert()
        {
            var l = CloneGeometry();
            l.Start = End;
            l.End = Start;
            return l;
        }

        /// <summary>New line from Start in the same direction with the given length.</summary>
        public esgLine ClipToLength(double length)
        {
            var l = CloneGeometry();
            l.End = Start.Project(length, esgMath.Dir(Start, End));
            return l;
        }

        public void Extend(double distance) { Extend(distance, LineExtensions.End); }

        public void Extend(double distance, LineExtensions ends)
        {
            double a = esgMath.Dir(Start, End);
            if (ends == LineExtensions.Start || ends == LineExtensions.Both) Start = Start.Project(distance, a + 180);
            if (ends == LineExtensions.End || ends == LineExtensions.Both) End = End.Project(distance, a);
        }

        /// <summary>Copy offset by the given distance to the right of Start->End.</summary>
        public esgLine ParallelLine(double offset)
        {
            double a = esgMath.Dir(Start, End) - 90;
            var l = CloneGeometry();
            l.Start = Start.Project(offset, a);
            l.End = End.Project(offset, a);
            return l;
        }

        /// <summary>Angle in degrees [0, 180] between this line's direction and the other's.</summary>
        public double RelativeAngle(ref esgLine other)
        {
            double d = esgMath.Normalize(esgMath.Dir(other.Start, other.End) - esgMath.Dir(Start, End));
            return d > 180 ? 360 - d : d;
        }

        /// <summary>Intersection of the two infinite lines; false when parallel.</summary>
        public bool Intersect(ref esgLine other, ref esgPoint intersection)
        {
            double t, u;
            if (!Solve(this, other, out t, out u)) return false;
            intersection = new esgPoint(Start.X + t * (End.X - Start.X), Start.Y + t * (End.Y - Start.Y));
            return true;
        }

        /// <summary>Point lies on the segment, ends included.</summary>
        public bool OnSegment(ref esgPoint point) { return OnSegment(point, false); }

        /// <summary>Point lies on the segment strictly between its ends.</summary>
        public bool OnSegmentExclusive(ref esgPoint point) { return OnSegment(point, true); }

        bool OnSegment(esgPoint p, bool exclusive)
        {
            double len = Length;
            double tol = 1e-6 * Math.Max(1.0, len);
            if (len < tol) return !exclusive && p.Distance(Start) <= tol;
            double dx = End.X - Start.X, dy = End.Y - Start.Y;
            double cross = ((p.X - Start.X) * dy - (p.Y - Start.Y) * dx) / len;
            if (Math.Abs(cross) > tol) return false;
            double along = ((p.X - Start.X) * dx + (p.Y - Start.Y) * dy) / len;
            if (exclusive) return along > tol && along < len - tol;
            return along >= -tol && along <= len + tol;
        }

        /// <summary>Parameters t (along a) and u (along b) of the infinite lines' crossing.</summary>
        internal static bool Solve(esgLine a, esgLine b, out double t, out double u)
        {
            double rx = a.End.X - a.Start.X, ry = a.End.Y - a.Start.Y;
            double sx = b.End.X - b.Start.X, sy = b.End.Y - b.Start.Y;
            double den = rx * sy - ry * sx;
            t = u = 0;
            if (Math.Abs(den) < 1e-12 * Math.Max(1.0, Math.Sqrt((rx * rx + ry * ry) * (sx * sx + sy * sy)))) return false;
            double qx = b.Start.X - a.Start.X, qy = b.Start.Y - a.Start.Y;
            t = (qx * sy - qy * sx) / den;
            u = (qx * ry - qy * rx) / den;
            return true;
        }

        public override void Move(double deltaX, double deltaY)
        {
            Start = new esgPoint(Start.X + deltaX, Start.Y + deltaY);
            End = new esgPoint(End.X + deltaX, End.Y + deltaY);
        }

        public override void MoveHandleTo(esgPoint point, int handleNumber)
        {
            if (handleNumber == 1) Start = point; else End = point;
        }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint> { Start, End }; }

        protected override void SaveGeometry(XmlElement node)
        {
            SavePoints(node, Handles());
            node.SetAttribute("AbsorbRay", AbsorbRay.ToString());
            SaveDouble(node, "Velocity", Velocity);
        }

        protected override void LoadGeometry(XmlElement node)
        {
            var pts = LoadPoints(node);
            if (pts.Count >= 2) { Start = pts[0]; End = pts[1]; }
            if (node.HasAttribute("AbsorbRay")) AbsorbRay = bool.Parse(node.GetAttribute("AbsorbRay"));
            Velocity = (float)LoadDouble(node, "Velocity", Velocity);
        }
    }
}
