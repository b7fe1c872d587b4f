// Stand-in for ESGraphics3.RenderBox (the maker's ESGraphics3 library, which can't be had):
// a plain canvas that draws its layers with GDI+, fits them to the control and exports images.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ESGraphics3
{
    public class RenderBox : UserControl
    {
        public delegate string FormatDimensionArgs(object sender, float Measurement);
        public delegate string FormatPolyDimensionArgs(object sender, float Measurement);

        public enum MouseZoomModes { None, Zoom }

        public event FormatDimensionArgs FormatDimension;
        public event FormatPolyDimensionArgs FormatPolyDimension;

        readonly List<esgLayer> _layers = new List<esgLayer>();
        esgLayer _redlines;
        // world -> view: x' = (x - _left) * _scale + _offX, y' = (_top - y) * _scale + _offY
        double _scale = 1, _left, _top, _offX, _offY;

        public RenderBox()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public esgTools ActiveTool { get; set; }
        public bool AllowCopyPaste { get; set; }
        public bool DrawBorder { get; set; }
        public bool EditRedlineMenu { get; set; }
        public bool GeometryInspectorVisible { get; set; }
        public MouseZoomModes MouseWheelMode { get; set; }
        public int Pad { get; set; } = 10;
        public ScaleUnits ScaleMode { get; set; }
        public bool SelectionBox { get; set; }
        public bool ShowAlignmentMarker { get; set; }
        public bool ShowAnnotations { get; set; } = true;
        public bool ShowBitmaps { get; set; }
        public bool ShowCrossHair { get; set; }
        public bool ShowGrid { get; set; }
        public bool ShowGridAxis { get; set; }
        public bool ShowRulers { get; set; }
        public bool ShowToolbar { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<esgLayer> Layers { get { return _layers; } }

        /// <summary>Annotation layer; an empty one is made when none is set.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esgLayer Redlines
        {
            get { if (_redlines == null) _redlines = new esgLayer(); return _redlines; }
            set { _redlines = value; }
        }

        /// <summary>World extents of all visible layers.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esgExtents Extents
        {
            get
            {
                var e = new esgExtents();
                foreach (var layer in DrawnLayers()) e.Include(layer.Extents);
                return e;
            }
        }

        IEnumerable<esgLayer> DrawnLayers()
        {
            foreach (var layer in _layers) if (layer != null && layer.Visible) yield return layer;
            if (_redlines != null && _redlines.Visible && ShowAnnotations) yield return _redlines;
        }

        public void Fit() { Fit(FitAlignment.Center); }

        public void Fit(FitAlignment alignment)
        {
            FitTo(ClientSize.Width, ClientSize.Height, alignment);
            Invalidate();
        }

        void FitTo(int width, int height, FitAlignment alignment)
        {
            var e = Extents;
            if (e.IsEmpty) { _scale = 1; _left = 0; _top = 0; _offX = width / 2.0; _offY = height / 2.0; return; }
            double w = Math.Max(e.Right - e.Left, 1e-6), h = Math.Max(e.Top - e.Bottom, 1e-6);
            double availW = Math.Max(1, width - 2 * Pad), availH = Math.Max(1, height - 2 * Pad);
            _scale = Math.Min(availW / w, availH / h);
            _left = e.Left; _top = e.Top;
            _offX = Pad + (availW - w * _scale) / 2;
            _offY = Pad + (availH - h * _scale) / 2;
        }

        public PointF TransWorldToView(esgPoint world)
        {
            return new PointF((float)((world.X - _left) * _scale + _offX), (float)((_top - world.Y) * _scale + _offY));
        }

        /// <summary>Writes the drawing as an image width pixels wide, its height following the drawing.</summary>
        public void ExportToFile(string fileName, int width, bool flag) { ExportToFile(fileName, width, int.MaxValue); }

        /// <summary>Writes the drawing as an image width pixels wide and at most maxHeight (or -maxHeight) high.</summary>
        public void ExportToFile(string fileName, int width, int maxHeight)
        {
            var e = Extents;
            int height = width;
            if (!e.IsEmpty)
            {
                double w = Math.Max(e.Right - e.Left, 1e-6), h = Math.Max(e.Top - e.Bottom, 1e-6);
                height = (int)Math.Ceiling((width - 2 * Pad) * h / w) + 2 * Pad;
            }
            height = Math.Max(1, Math.Min(height, Math.Abs(maxHeight)));
            double s = _scale, l = _left, t = _top, ox = _offX, oy = _offY;
            using (var bmp = new Bitmap(width, height))
            {
                using (var dc = Graphics.FromImage(bmp))
                {
                    FitTo(width, height, FitAlignment.Center);
                    Render(dc, width, height);
                }
                // through a FileStream, so Mono's path mapping applies to the file name
                using (var file = File.Create(fileName)) bmp.Save(file, FormatOf(fileName));
            }
            _scale = s; _left = l; _top = t; _offX = ox; _offY = oy;
        }

        static ImageFormat FormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".jpg": case ".jpeg": return ImageFormat.Jpeg;
                case ".bmp": return ImageFormat.Bmp;
                case ".gif": return ImageFormat.Gif;
                default: return ImageFormat.Png;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics, ClientSize.Width, ClientSize.Height);
        }

        void Render(Graphics dc, int width, int height)
        {
            dc.Clear(BackColor);
            dc.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var layer in DrawnLayers())
                foreach (esgGraphic g in layer)
                {
                    if (!ShowAnnotations && (g is esgDimension || g is esgArcDimension)) continue;
                    g.Draw(this, dc);
                }
            if (DrawBorder)
                using (var pen = new Pen(Color.Gray)) dc.DrawRectangle(pen, 0, 0, width - 1, height - 1);
        }

        /// <summary>Measurement text through the FormatDimension handler, else in mm.</summary>
        internal string FormatMeasurement(float measurement)
        {
            var handler = FormatDimension;
            return handler != null ? handler(this, measurement) : measurement.ToString("0.00");
        }

        internal void DrawText(Graphics dc, string text, esgPoint world, TextAlignmentEnum alignment, double angleDeg, float scale, Color color)
        {
            if (string.IsNullOrEmpty(text)) return;
            var p = TransWorldToView(world);
            using (var font = new Font(Font.FontFamily, Math.Max(1f, Font.Size * (scale > 0 ? scale : 1f))))
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat())
            {
                int col = (int)alignment % 3, row = (int)alignment / 3;
                format.Alignment = col == 0 ? StringAlignment.Near : col == 1 ? StringAlignment.Center : StringAlignment.Far;
                format.LineAlignment = row == 0 ? StringAlignment.Near : row == 1 ? StringAlignment.Center : StringAlignment.Far;
                var state = dc.Save();
                dc.TranslateTransform(p.X, p.Y);
                dc.RotateTransform((float)-angleDeg);
                dc.DrawString(text, font, brush, 0, 0, format);
                dc.Restore(state);
            }
        }
    }
}
