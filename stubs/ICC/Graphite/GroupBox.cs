// Stand-in for the maker's ICC.Graphite.GroupBox (framed container), which can't be had:
// a panel drawing its Text over a frame, with ClientColor filling the inside.
using System.Drawing;
using System.Windows.Forms;

namespace ICC.Graphite
{
    public enum GroupBoxStyles { Standard }

    public class GroupBox : Panel
    {
        Color mclrClient = SystemColors.Control;

        public GroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public GroupBoxStyles Style { get; set; }
        public Color ClientColor { get { return mclrClient; } set { mclrClient = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            int top = Font.Height / 2;
            Rectangle r = new Rectangle(0, top, Width - 1, Height - top - 1);
            using (var b = new SolidBrush(mclrClient)) e.Graphics.FillRectangle(b, r);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            if (!string.IsNullOrEmpty(Text))
            {
                Size s = TextRenderer.MeasureText(Text, Font);
                using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, 6, 0, s.Width, s.Height);
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 0), ForeColor);
            }
            base.OnPaint(e);
        }
    }
}
