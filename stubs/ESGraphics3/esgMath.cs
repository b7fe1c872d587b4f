// Stand-in for ESGraphics3.esgMath (the maker's ESGraphics3 library, which can't be had): angle helpers.
using System;

namespace ESGraphics3
{
    public static class esgMath
    {
        public static double Radians(double degrees) { return degrees * Math.PI / 180.0; }
        public static double Degrees(double radians) { return radians * 180.0 / Math.PI; }
        public static float Degrees(float radians) { return (float)(radians * 180.0 / Math.PI); }

        /// <summary>Mirror true -> -1, false -> 1.</summary>
        public static int BoolFactor(bool mirror) { return mirror ? -1 : 1; }

        /// <summary>Direction a->b in degrees [0, 360), in double precision.</summary>
        internal static double Dir(esgPoint a, esgPoint b) { return Normalize(Degrees(Math.Atan2(b.Y - a.Y, b.X - a.X))); }

        /// <summary>Angle in degrees brought into [0, 360).</summary>
        internal static double Normalize(double deg)
        {
            deg %= 360.0;
            if (deg < 0) deg += 360.0;
            if (deg >= 360.0) deg -= 360.0;
            return deg;
        }
    }
}
