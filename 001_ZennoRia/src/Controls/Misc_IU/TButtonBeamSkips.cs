/*
 * A tool button whose text holds a half-skip count. Clicking it opens a menu of items "1" to "8",
 * and picking one copies that item's text to the button and raises Changed.
 */
namespace ZennoRia.Controls.Misc_IU
{
    using ICC.Plastic;
    using System;
    using System.Windows.Forms;

    partial class TButtonBeamSkips : ToolButton
    {
        public event EventHandler Changed;

        public TButtonBeamSkips()
        {
            InitializeComponent();
        }

        private void TButtonBeamSkips_Click(object sender, EventArgs e)
        {
            // Left and Bottom are in the parent's coordinates, so the parent converts them to
            // place the menu just below the button.
            System.Drawing.Point menuPoint = Parent.PointToScreen(new System.Drawing.Point(Left, Bottom));
            menuHalfSkips.Show(menuPoint);
        }

        private void UpdateHalfSkip(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            Text = item.Text;
            if (Changed != null)
                Changed.Invoke(this, null);
        }
    }
}
