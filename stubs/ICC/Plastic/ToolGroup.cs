// Stand-in for the maker's ICC.Plastic.ToolGroup (captioned tool panel), which can't be had:
// a UserControl with its caption centred along the bottom edge, an options button at the bottom
// right (OptionsClicked) and in-place renaming of the caption (StartRename, CaptionChanged).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ICC.Plastic
{
    public class ToolGroup : UserControl
    {
        protected string mstrCaption = "";
        TextBox mtxtRename;

        public event EventHandler CaptionChanged;
        public event EventHandler OptionsClicked;

        public ToolGroup()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool AllowRename { get; set; }
        public bool ShowOptionButton { get; set; } = true;
        public Bitmap CustomDraw { get; set; }

        /// <summary>
        /// Unlike UserControl, which hides its Text from the designer and property grid and does
        /// not serialize it, this Text is shown and serialized. The setter keeps the caption in
        /// mstrCaption, turning null into an empty string, and passes it on to base.Text so that
        /// Control still raises TextChanged, then repaints.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return mstrCaption; }
            set { mstrCaption = value ?? ""; base.Text = mstrCaption; Invalidate(); }
        }

        int CaptionHeight { get { return Font.Height + 2; } }
        Rectangle OptionRect { get { return new Rectangle(Width - CaptionHeight - 1, Height - CaptionHeight, CaptionHeight, CaptionHeight); } }

        /// <summary>Opens an edit box over the caption; Enter or leaving it keeps the new text, Escape drops it.</summary>
        public void StartRename()
        {
            if (mtxtRename != null) return;
            mtxtRename = new TextBox { Text = mstrCaption, BorderStyle = BorderStyle.FixedSingle, Font = Font };
            mtxtRename.Bounds = new Rectangle(CaptionHeight, Height - mtxtRename.PreferredHeight, Width - 2 * CaptionHeight, mtxtRename.PreferredHeight);
            mtxtRename.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { EndRename(true); e.SuppressKeyPress = true; }
                else if (e.KeyCode == Keys.Escape) { EndRename(false); e.SuppressKeyPress = true; }
            };
            mtxtRename.Leave += (s, e) => EndRename(true);
            Controls.Add(mtxtRename);
            mtxtRename.BringToFront();
            mtxtRename.SelectAll();
            mtxtRename.Focus();
        }

        void EndRename(bool keep)
        {
            TextBox box = mtxtRename;
            if (box == null) return;
            mtxtRename = null;
            string newText = box.Text.Trim();
            Controls.Remove(box);
            box.Dispose();
            if (keep && newText.Length > 0 && newText != mstrCaption)
            {
                Text = newText;
                if (CaptionChanged != null) CaptionChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (AllowRename && e.Y >= Height - CaptionHeight && !OptionRect.Contains(e.Location)) StartRename();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ShowOptionButton && OptionRect.Contains(e.Location) && OptionsClicked != null) OptionsClicked(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            Rectangle cap = new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight);
            TextRenderer.DrawText(g, mstrCaption, Font, cap, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (ShowOptionButton)
            {
                Rectangle o = OptionRect;
                int x = o.Left + o.Width / 2 - 3, y = o.Top + o.Height / 2 - 1;
                g.FillPolygon(Brushes.Black, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            }
            base.OnPaint(e);
        }
    }
}
