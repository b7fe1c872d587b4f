// Stand-in for the maker's ICC.Style.StyleColor (colour swatch picker), which can't be had:
// a swatch showing Color; a click opens the colour dialog and a picked colour raises Changed.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ICC.Style
{
    public class StyleColor : Control
    {
        public enum ColorPreviewStyles { Swatch }

        Color mclrColor = Color.Black;

        public event EventHandler Changed;

        public StyleColor()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint, true);
        }

        public ColorPreviewStyles PreviewStyle { get; set; }
        /// <summary>The picked colour keeps the current alpha (the dialog has none).</summary>
        public bool ShowAlpha { get; set; }
        public bool ShowNone { get; set; }

        /// <summary>Set by code silently; only the user's pick raises Changed.</summary>
        public Color Color
        {
            get { return mclrColor; }
            set { mclrColor = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dlg = new ColorDialog { Color = Color.FromArgb(255, mclrColor), FullOpen = true })
            {
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return;
                Color = ShowAlpha ? Color.FromArgb(mclrColor.A, dlg.Color) : dlg.Color;
            }
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(1, 1, Width - 3, Height - 3);
            using (var checker = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
                e.Graphics.FillRectangle(checker, r);
            using (var b = new SolidBrush(mclrColor)) e.Graphics.FillRectangle(b, r);
            e.Graphics.DrawRectangle(Enabled ? Pens.Black : Pens.Gray, r);
            base.OnPaint(e);
        }
    }
}
