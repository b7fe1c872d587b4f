// Stand-in for ESGraphics3.esgGraphic (the maker's ESGraphics3 library, which can't be had):
// base of every drawable, holding style, flags and the XML round-trip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace ESGraphics3
{
    public class esgGraphic
    {
        public string _Name = "";

        public Pen LineStyle { get; set; } = new Pen(Color.Black, 1f);
        /// <summary>Fill brush; null means not filled.</summary>
        public Brush FillStyle { get; set; }
        public bool FitIgnore { get; set; }
        public bool Locked { get; set; }
        public bool Reflective { get; set; }
        public bool Selected { get; set; }

        public Color Color
        {
            get { return LineStyle.Color; }
            set { LineStyle.Color = value; }
        }

        /// <summary>Deep copy keeping the runtime type, with its own pen.</summary>
        public virtual esgGraphic Clone()
        {
            var copy = (esgGraphic)MemberwiseClone();
            copy.LineStyle = (Pen)LineStyle.Clone();
            copy.CloneParts();
            return copy;
        }

        /// <summary>Gives a MemberwiseClone its own copies of reference-type parts.</summary>
        protected virtual void CloneParts() { }

        public virtual int HandleCount { get { return Handles().Count; } }
        public virtual esgPoint GetHandle(int handleNumber) { return Handles()[handleNumber - 1]; }
        public virtual Cursor GetHandleCursor(int handleNumber) { return Cursors.SizeAll; }
        public virtual void MoveHandleTo(esgPoint point, int handleNumber) { }
        public virtual void Move(double deltaX, double deltaY) { }
        public void Invalidate() { }

        /// <summary>The defining points, in world units.</summary>
        protected internal virtual List<esgPoint> Handles() { return new List<esgPoint>(); }

        /// <summary>World points used for extents and plain drawing.</summary>
        protected internal virtual List<esgPoint> Outline() { return Handles(); }

        /// <summary>Draws the outline as a polyline through Outline() (closed for filled shapes).</summary>
        public virtual void Draw(RenderBox renderBox, Graphics dc)
        {
            var pts = Outline();
            if (pts.Count < 2) return;
            var view = new PointF[pts.Count];
            for (int i = 0; i < pts.Count; i++) view[i] = renderBox.TransWorldToView(pts[i]);
            if (FillStyle != null && pts.Count > 2) dc.FillPolygon(FillStyle, view);
            if (LineStyle.Color.A != 0) dc.DrawLines(LineStyle, view);
        }

        #region XML
        public void XMLNodeSave(XmlElement node)
        {
            node.SetAttribute("Type", GetType().Name);
            node.SetAttribute("Name", _Name ?? "");
            node.SetAttribute("Color", LineStyle.Color.ToArgb().ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Width", LineStyle.Width.ToString("R", CultureInfo.InvariantCulture));
            node.SetAttribute("DashStyle", ((int)LineStyle.DashStyle).ToString(CultureInfo.InvariantCulture));
            var solid = FillStyle as SolidBrush;
            if (solid != null) node.SetAttribute("Fill", solid.Color.ToArgb().ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Reflective", Reflective.ToString());
            node.SetAttribute("Locked", Locked.ToString());
            node.SetAttribute("FitIgnore", FitIgnore.ToString());
            SaveGeometry(node);
        }

        public void XMLNodeLoad(XmlElement node)
        {
            if (node == null) return;
            if (node.HasAttribute("Name")) _Name = node.GetAttribute("Name");
            if (node.HasAttribute("Color"))
            {
                var pen = new Pen(Color.FromArgb(int.Parse(node.GetAttribute("Color"), CultureInfo.InvariantCulture)),
                                  float.Parse(node.GetAttribute("Width"), CultureInfo.InvariantCulture));
                pen.DashStyle = (DashStyle)int.Parse(node.GetAttribute("DashStyle"), CultureInfo.InvariantCulture);
                LineStyle = pen;
            }
            if (node.HasAttribute("Fill")) FillStyle = new SolidBrush(Color.FromArgb(int.Parse(node.GetAttribute("Fill"), CultureInfo.InvariantCulture)));
            if (node.HasAttribute("Reflective")) Reflective = bool.Parse(node.GetAttribute("Reflective"));
            if (node.HasAttribute("Locked")) Locked = bool.Parse(node.GetAttribute("Locked"));
            if (node.HasAttribute("FitIgnore")) FitIgnore = bool.Parse(node.GetAttribute("FitIgnore"));
            LoadGeometry(node);
        }

        protected virtual void SaveGeometry(XmlElement node) { }
        protected virtual void LoadGeometry(XmlElement node) { }

        protected static void SavePoints(XmlElement node, IEnumerable<esgPoint> points)
        {
            foreach (var p in points)
            {
                var e = node.OwnerDocument.CreateElement("Point");
                e.SetAttribute("X", p.X.ToString("R", CultureInfo.InvariantCulture));
                e.SetAttribute("Y", p.Y.ToString("R", CultureInfo.InvariantCulture));
                node.AppendChild(e);
            }
        }

        protected static List<esgPoint> LoadPoints(XmlElement node)
        {
            var list = new List<esgPoint>();
            foreach (XmlNode n in node.ChildNodes)
            {
                var e = n as XmlElement;
                if (e == null || e.Name != "Point") continue;
                list.Add(new esgPoint(double.Parse(e.GetAttribute("X"), CultureInfo.InvariantCulture),
                                      double.Parse(e.GetAttribute("Y"), CultureInfo.InvariantCulture)));
            }
            return list;
        }

        protected static void SaveDouble(XmlElement node, string name, double value)
        {
            node.SetAttribute(name, value.ToString("R", CultureInfo.InvariantCulture));
        }

        protected static double LoadDouble(XmlElement node, string name, double fallback)
        {
            return node.HasAttribute(name) ? double.Parse(node.GetAttribute(name), CultureInfo.InvariantCulture) : fallback;
        }
        #endregion

        protected static Pen MakePen(Color color, float width) { return new Pen(color, width); }
    }
}
