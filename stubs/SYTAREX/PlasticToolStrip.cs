// Stand-in for the maker's SYTAREX.Plastic.PlasticToolStrip, which can't be had: a ToolStrip
// that can take a click while its window is inactive (ClickThrough), draw its buttons' frames
// even when the pointer is elsewhere (ShowButtonAlways) and leave out the hover highlight
// (SuppressHighlighting).
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.Plastic
{
    public class PlasticToolStrip : ToolStrip
    {
        const int WM_MOUSEACTIVATE = 0x21;
        const int MA_ACTIVATE = 1;
        const int MA_ACTIVATEANDEAT = 2;

        public bool ClickThrough { get; set; }
        public bool ShowButtonAlways { get; set; }
        public bool SuppressHighlighting { get; set; }

        public PlasticToolStrip()
        {
            Renderer = new PlasticRenderer();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (System.IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (System.IntPtr)MA_ACTIVATE;
            }
        }

        class PlasticRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                PlasticToolStrip strip = e.ToolStrip as PlasticToolStrip;
                bool hot = e.Item.Selected || e.Item.Pressed;
                if (strip != null && strip.SuppressHighlighting && hot)
                {
                    return;
                }
                if (strip != null && strip.ShowButtonAlways && !hot)
                {
                    Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
                    r.Width--; r.Height--;
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                    return;
                }
                base.OnRenderButtonBackground(e);
            }
        }
    }
}
