// Stand-in for ESGraphics3.esgPoint (the maker's ESGraphics3 library, which can't be had):
// a 2-D world point in mm, Y up, angles in degrees counter-clockwise from +X.
using System;

namespace ESGraphics3
{
    public struct esgPoint
    {
        public double X;
        public double Y;
        bool _invalid;

        public esgPoint(double x, double y) { X = x; Y = y; _invalid = false; }

        /// <summary>The "no point" value (esgPolyline.PointAlongLine past the end).</summary>
        internal static esgPoint Invalid { get { var p = new esgPoint(double.NaN, double.NaN); p._invalid = true; return p; } }

        public bool IsValid { get { return !_invalid && !double.IsNaN(X) && !double.IsNaN(Y); } }

        public esgPoint Project(double distance, double angleDeg)
        {
            double a = esgMath.Radians(angleDeg);
            return new esgPoint(X + distance * Math.Cos(a), Y + distance * Math.Sin(a));
        }

        public float Angle(esgPoint to) { return (float)esgMath.Dir(this, to); }
        public float Angle(ref esgPoint to) { return Angle(to); }

        public double Distance(esgPoint other) { double dx = other.X - X, dy = other.Y - Y; return Math.Sqrt(dx * dx + dy * dy); }
        public double Distance(ref esgPoint other) { return Distance(other); }

        public static bool operator ==(esgPoint a, esgPoint b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(esgPoint a, esgPoint b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is esgPoint && this == (esgPoint)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
        public override string ToString() { return "(" + X + ", " + Y + ")"; }
    }
}
