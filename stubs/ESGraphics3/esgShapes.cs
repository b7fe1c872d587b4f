// Stand-in for ESGraphics3.esgArc3pt, esgArcCenter, esgEllipse and esgRectangle (the maker's
// ESGraphics3 library, which can't be had): arcs, ellipses and rectangles in world units.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace ESGraphics3
{
    /// <summary>Arc from Start to End whose middle lies Height (sagitta) to the left of Start->End.</summary>
    public class esgArc3pt : esgGraphic
    {
        public esgPoint Start;
        public esgPoint End;
        public double Height { get; set; }

        public esgArc3pt(esgPoint start, esgPoint end, double height) { Start = start; End = end; Height = height; }
        public esgArc3pt(double startX, double startY, double endX, double endY, double height)
            : this(new esgPoint(startX, startY), new esgPoint(endX, endY), height) { }

        /// <summary>The chord Start->End.</summary>
        public esgLine LineGeometry
        {
            get
            {
                var l = new esgLine(LineStyle, Start, End);
                l.Reflective = Reflective;
                l._Name = _Name;
                return l;
            }
        }

        /// <summary>Centre, radius, start angle and signed sweep (negative = clockwise) of the arc;
        /// false when it is flat.</summary>
        internal bool Circle(out esgPoint center, out double radius, out double startDeg, out double sweepDeg)
        {
            double c = Start.Distance(End);
            center = Start; radius = 0; startDeg = 0; sweepDeg = 0;
            if (c < 1e-12 || Math.Abs(Height) < 1e-9) return false;
            double r = (c * c / 4 + Height * Height) / (2 * Height);
            double chord = esgMath.Dir(Start, End);
            var mid = new esgPoint((Start.X + End.X) / 2, (Start.Y + End.Y) / 2);
            center = mid.Project(r - Height, chord - 90);
            radius = Math.Abs(r);
            startDeg = esgMath.Dir(center, Start);
            sweepDeg = -esgMath.Degrees(4 * Math.Atan(2 * Height / c));
            return true;
        }

        /// <summary>The arc approximated by short straight segments.</summary>
        public esgPolyline Polyline()
        {
            var p = new esgPolyline();
            p.LineStyle = LineStyle;
            p.Reflective = Reflective;
            p._Name = _Name;
            esgPoint center; double r, a0, sweep;
            if (!Circle(out center, out r, out a0, out sweep)) { p.Points.Add(Start); p.Points.Add(End); return p; }
            int n = 2 * Math.Max(4, (int)Math.Ceiling(Math.Abs(sweep) / 4));
            p.Points.Add(Start);
            for (int i = 1; i < n; i++) p.Points.Add(center.Project(r, a0 + sweep * i / n));
            p.Points.Add(End);
            return p;
        }

        public override void Move(double deltaX, double deltaY)
        {
            Start = new esgPoint(Start.X + deltaX, Start.Y + deltaY);
            End = new esgPoint(End.X + deltaX, End.Y + deltaY);
        }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint> { Start, End }; }
        protected internal override List<esgPoint> Outline() { return Polyline().Points; }

        protected override void SaveGeometry(XmlElement node)
        {
            SavePoints(node, Handles());
            SaveDouble(node, "Height", Height);
        }

        protected override void LoadGeometry(XmlElement node)
        {
            var pts = LoadPoints(node);
            if (pts.Count >= 2) { Start = pts[0]; End = pts[1]; }
            Height = LoadDouble(node, "Height", Height);
        }
    }

    /// <summary>Arc about a centre from StartAngle to EndAngle in the given direction.</summary>
    public class esgArcCenter : esgGraphic
    {
        internal esgPoint Center;
        internal double Radius;
        internal double StartAngle;
        internal double EndAngle;
        internal ArcDirections Direction;

        public esgArcCenter(esgPoint center, double radius, double startAngleDeg, double endAngleDeg, ArcDirections direction)
        {
            Center = center; Radius = radius; StartAngle = startAngleDeg; EndAngle = endAngleDeg; Direction = direction;
        }

        /// <summary>Signed sweep in degrees (negative = clockwise).</summary>
        internal double Sweep
        {
            get
            {
                double d = Direction == ArcDirections.CCW ? esgMath.Normalize(EndAngle - StartAngle) : -esgMath.Normalize(StartAngle - EndAngle);
                return d == 0 ? (Direction == ArcDirections.CCW ? 360 : -360) : d;
            }
        }

        public override void Move(double deltaX, double deltaY) { Center = new esgPoint(Center.X + deltaX, Center.Y + deltaY); }

        protected internal override List<esgPoint> Handles()
        {
            return new List<esgPoint> { Center.Project(Radius, StartAngle), Center.Project(Radius, EndAngle) };
        }

        protected internal override List<esgPoint> Outline()
        {
            var pts = new List<esgPoint>();
            double sweep = Sweep;
            int n = Math.Max(8, (int)Math.Ceiling(Math.Abs(sweep) / 2));
            for (int i = 0; i <= n; i++) pts.Add(Center.Project(Radius, StartAngle + sweep * i / n));
            return pts;
        }

        protected override void SaveGeometry(XmlElement node)
        {
            SavePoints(node, new[] { Center });
            SaveDouble(node, "Radius", Radius);
            SaveDouble(node, "StartAngle", StartAngle);
            SaveDouble(node, "EndAngle", EndAngle);
            node.SetAttribute("Direction", Direction.ToString());
        }

        protected override void LoadGeometry(XmlElement node)
        {
            var pts = LoadPoints(node);
            if (pts.Count >= 1) Center = pts[0];
            Radius = LoadDouble(node, "Radius", Radius);
            StartAngle = LoadDouble(node, "StartAngle", StartAngle);
            EndAngle = LoadDouble(node, "EndAngle", EndAngle);
            if (node.HasAttribute("Direction")) Direction = (ArcDirections)Enum.Parse(typeof(ArcDirections), node.GetAttribute("Direction"));
        }
    }

    /// <summary>Axis-aligned ellipse inside the box with corners Start and End.</summary>
    public class esgEllipse : esgGraphic
    {
        public esgPoint Start;
        public esgPoint End;

        public esgEllipse() { }

        /// <summary>Circle of the given radius about center.</summary>
        public esgEllipse(esgPoint center, double radius)
        {
            Start = new esgPoint(center.X - radius, center.Y - radius);
            End = new esgPoint(center.X + radius, center.Y + radius);
        }

        internal esgPoint Center { get { return new esgPoint((Start.X + End.X) / 2, (Start.Y + End.Y) / 2); } }
        internal double RadiusX { get { return Math.Abs(End.X - Start.X) / 2; } }
        internal double RadiusY { get { return Math.Abs(End.Y - Start.Y) / 2; } }

        public override void Move(double deltaX, double deltaY)
        {
            Start = new esgPoint(Start.X + deltaX, Start.Y + deltaY);
            End = new esgPoint(End.X + deltaX, End.Y + deltaY);
        }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint> { Start, End }; }

        protected internal override List<esgPoint> Outline()
        {
            var pts = new List<esgPoint>();
            var c = Center;
            for (int i = 0; i <= 180; i++)
            {
                double a = esgMath.Radians(i * 2);
                pts.Add(new esgPoint(c.X + RadiusX * Math.Cos(a), c.Y + RadiusY * Math.Sin(a)));
            }
            return pts;
        }

        protected override void SaveGeometry(XmlElement node) { SavePoints(node, Handles()); }

        protected override void LoadGeometry(XmlElement node)
        {
            var pts = LoadPoints(node);
            if (pts.Count >= 2) { Start = pts[0]; End = pts[1]; }
        }
    }

    /// <summary>Axis-aligned rectangle with corners Start and End.</summary>
    public class esgRectangle : esgGraphic
    {
        public esgPoint Start;
        public esgPoint End;

        public esgRectangle(double x1, double y1, double x2, double y2) { Start = new esgPoint(x1, y1); End = new esgPoint(x2, y2); }
        public esgRectangle(Color color, float width, double x1, double y1, double x2, double y2) : this(x1, y1, x2, y2) { LineStyle = MakePen(color, width); }

        public esgPoint BottomLeft { get { return new esgPoint(Math.Min(Start.X, End.X), Math.Min(Start.Y, End.Y)); } }
        public esgPoint BottomRight { get { return new esgPoint(Math.Max(Start.X, End.X), Math.Min(Start.Y, End.Y)); } }

        /// <summary>Closed path of the four corners.</summary>
        public esgPolyline Polyline()
        {
            var p = new esgPolyline(Start);
            p.LineStyle = LineStyle;
            p.FillStyle = FillStyle;
            p.Reflective = Reflective;
            p._Name = _Name;
            p.AddPoint(End.X, Start.Y);
            p.AddPoint(End);
            p.AddPoint(Start.X, End.Y);
            p.ClosePolygon();
            return p;
        }

        public override void Move(double deltaX, double deltaY)
        {
            Start = new esgPoint(Start.X + deltaX, Start.Y + deltaY);
            End = new esgPoint(End.X + deltaX, End.Y + deltaY);
        }

        protected internal override List<esgPoint> Handles() { return new List<esgPoint> { Start, End }; }
        protected internal override List<esgPoint> Outline() { return Polyline().Points; }

        protected override void SaveGeometry(XmlElement node) { SavePoints(node, Handles()); }

        protected override void LoadGeometry(XmlElement node)
        {
            var pts = LoadPoints(node);
            if (pts.Count >= 2) { Start = pts[0]; End = pts[1]; }
        }
    }
}
