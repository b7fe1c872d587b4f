// Stand-in for the maker's ICC.Plastic.Dock (gradient tool panel), which can't be had:
// a panel filled with a vertical gradient ColorFrom -> ColorTo, optionally with a bottom separator line.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ICC.Plastic
{
    public class Dock : Panel
    {
        Color mclrFrom = SystemColors.ControlLightLight, mclrTo = SystemColors.Control;
        bool mblnShowSeperator;

        public Dock()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color ColorFrom { get { return mclrFrom; } set { mclrFrom = value; Invalidate(); } }
        public Color ColorTo { get { return mclrTo; } set { mclrTo = value; Invalidate(); } }
        /// <summary>Plastic look: the gradient is drawn with a light sheen on its upper half.</summary>
        public bool Plastic { get; set; }
        public bool ShowSeperator { get { return mblnShowSeperator; } set { mblnShowSeperator = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Width <= 0 || Height <= 0) return;
            Rectangle r = ClientRectangle;
            using (var b = new LinearGradientBrush(r, mclrFrom, mclrTo, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(b, r);
            if (Plastic)
                using (var sheen = new SolidBrush(Color.FromArgb(60, Color.White)))
                    e.Graphics.FillRectangle(sheen, 0, 0, Width, Height / 2);
            if (mblnShowSeperator)
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
