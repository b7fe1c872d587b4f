// Stand-in for the maker's iccLibrary.iccXML (XML attribute helpers), which can't be had.
// Values are written in the invariant culture and read back through the matching GetAttribute*,
// which return the caller's default when the attribute is missing or unreadable.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace iccLibrary
{
    public static class iccXML
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static void AddAttribute(XmlElement n, string name, string v) { n.SetAttribute(name, v ?? ""); }
        public static void AddAttribute(XmlElement n, string name, int v) { n.SetAttribute(name, v.ToString(Inv)); }
        public static void AddAttribute(XmlElement n, string name, float v) { n.SetAttribute(name, v.ToString("R", Inv)); }
        public static void AddAttribute(XmlElement n, string name, bool v) { n.SetAttribute(name, v ? "True" : "False"); }
        /// <summary>Colour as its ARGB value, so alpha survives.</summary>
        public static void AddAttribute(XmlElement n, string name, Color v) { n.SetAttribute(name, v.ToArgb().ToString(Inv)); }

        public static string GetAttribute(XmlNode n, string name) { return GetAttribute(n, name, ""); }
        public static string GetAttribute(XmlNode n, string name, string d)
        {
            XmlAttribute a = n == null || n.Attributes == null ? null : n.Attributes[name];
            return a == null ? d : a.Value;
        }

        public static bool GetAttributeBool(XmlNode n, string name) { return GetAttributeBool(n, name, false); }
        public static bool GetAttributeBool(XmlNode n, string name, bool d)
        {
            string s = GetAttribute(n, name, null);
            bool b;
            if (s == null) return d;
            if (bool.TryParse(s.Trim(), out b)) return b;
            int i;
            return int.TryParse(s, NumberStyles.Integer, Inv, out i) ? i != 0 : d;
        }

        public static int GetAttributeInt(XmlNode n, string name) { return GetAttributeInt(n, name, 0); }
        public static int GetAttributeInt(XmlNode n, string name, int d)
        {
            int i;
            return int.TryParse(GetAttribute(n, name, null), NumberStyles.Integer, Inv, out i) ? i : d;
        }

        public static float GetAttributeFloat(XmlNode n, string name) { return GetAttributeFloat(n, name, 0f); }
        public static float GetAttributeFloat(XmlNode n, string name, float d)
        {
            float f;
            return float.TryParse(GetAttribute(n, name, null), NumberStyles.Float, Inv, out f) ? f : d;
        }

        public static Color GetAttributeColor(XmlNode n, string name) { return GetAttributeColor(n, name, Color.Empty); }
        public static Color GetAttributeColor(XmlNode n, string name, Color d)
        {
            int argb;
            return int.TryParse(GetAttribute(n, name, null), NumberStyles.Integer, Inv, out argb) ? Color.FromArgb(argb) : d;
        }

        /// <summary>The nearest descendant element of parent called name (children first), or null.</summary>
        public static XmlElement FindNode(XmlNode parent, string name)
        {
            // A file's first child can be its <?xml ?> declaration: search from its root element then.
            if (parent is XmlDeclaration) parent = parent.OwnerDocument.DocumentElement;
            var queue = new Queue<XmlNode>();
            if (parent != null) queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                foreach (XmlNode child in queue.Dequeue().ChildNodes)
                {
                    if (child is XmlElement && child.Name == name) return (XmlElement)child;
                    queue.Enqueue(child);
                }
            }
            return null;
        }
    }
}
