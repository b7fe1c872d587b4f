// Stand-in for the maker's iccGraphite.Tree.GraphiteTree (styled tree view), which can't be had:
// a TreeView that, when owner-drawn, paints each node's text itself and the selected node in
// HilightBackground / HilightText.
using System.Drawing;
using System.Windows.Forms;

namespace iccGraphite.Tree
{
    public class GraphiteTree : TreeView
    {
        public Color HilightBackground { get; set; } = SystemColors.Highlight;
        public Color HilightText { get; set; } = SystemColors.HighlightText;

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            if (DrawMode == TreeViewDrawMode.Normal || e.Bounds.IsEmpty) return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Rectangle row = new Rectangle(e.Node.Bounds.X, e.Bounds.Y, e.Bounds.Right - e.Node.Bounds.X, e.Bounds.Height);
            using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, e.Bounds);
            if (selected)
                using (var b = new SolidBrush(HilightBackground)) e.Graphics.FillRectangle(b, row);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, row, selected ? HilightText : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
        }
    }
}
