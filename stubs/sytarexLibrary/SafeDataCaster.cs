// Stand-in for sytarexLibrary.SafeDataCaster (the maker's library can't be had):
// null- and DBNull-safe conversions of DataRow values, as its callers in 002_talreRen use them.
using System;

namespace sytarexLibrary
{
    public static class SafeDataCaster
    {
        public static string ToString(object o)
        {
            if (o == null || o == DBNull.Value) return "";
            return Convert.ToString(o);
        }

        public static bool ToBool(object o)
        {
            if (o == null || o == DBNull.Value) return false;
            if (o is bool) return (bool)o;
            string s = Convert.ToString(o).Trim();
            bool b;
            if (bool.TryParse(s, out b)) return b;
            double d;
            return double.TryParse(s, out d) && d != 0;
        }

        public static int ToInt(object o)
        {
            if (o == null || o == DBNull.Value) return 0;
            int i;
            return int.TryParse(Convert.ToString(o).Trim(), out i) ? i : 0;
        }
    }
}
