/*
 * Panel that paints a one-pixel dark gray border around itself, with double buffering turned on to
 * reduce flicker while it is repainted.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZennoRia
{
    public partial class GradientPanel : Panel
    {
        public GradientPanel()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        private void GradientPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // DrawRectangle covers width+1 pixels, so subtracting one keeps the right and bottom
            // edges inside the control.
            Rectangle r = new Rectangle(0, 0, Width-1, Height-1);
            g.DrawRectangle(Pens.DarkGray, r);
        }
    }
}
