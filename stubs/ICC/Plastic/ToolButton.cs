// Stand-in for the maker's ICC.Plastic.ToolButton (flat tool button control), which can't be had.
// Draws an image, text and an optional drop arrow; a Toggle button flips Checked on click, a button
// with ShowArrow and a DropDownMenu opens that menu below itself, a DialogResult closes its form.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ICC.Plastic
{
    public class ToolButton : Control
    {
        // The callers use several names for the same look; names sharing a value are aliases.
        public enum ToolButtonBackground { None, Normal, Transparent, Light, Dark, Gradient, Image, Pressed, Team, ToolBackground }
        public enum ToolButtonDropStyle { Default, Normal = Default, Standard = Default, None, Plain, AlwaysShow, HiddenWithoutControl, Manual, RaiseOnMouseOver, Vertical }
        public enum ToolButtonStyle
        {
            Default, Normal = Default, Plastic = Default, Raised, Flat, Vector, AutoSize, All, Both, WithText, ImageTextArrow,
            Image, ImageOnly = Image, Text, TextOnly = Text, DropDown, DropDownButton = DropDown, SplitButton, OneClick, RunOnce,
            RadioButton, Left, Middle, Right
        }
        public enum ToolButtonType { Normal, Button = Normal, NormalButton = Normal, Standard = Normal, Push, PushButton = Push, Momentary, Toggle, CheckButton = Toggle }

        const int ArrowWidth = 12;
        bool mblnChecked, mblnHot, mblnPressed, mblnShowArrow;
        Image mimgImage;

        public ToolButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            DialogResult = DialogResult.None;
        }

        public ToolButtonBackground BackgroundStyle { get; set; }
        public ToolButtonStyle ButtonStyle { get; set; }
        public ToolButtonType ButtonType { get; set; }
        public ToolButtonDropStyle DropArrowBehaviour { get; set; }
        public Bitmap CustomDraw { get; set; }
        public Control DropDownControl { get; set; }
        public ContextMenuStrip DropDownMenu { get; set; }
        public DialogResult DialogResult { get; set; }

        [DefaultValue(false)]
        public bool Checked
        {
            get { return mblnChecked; }
            set { mblnChecked = value; Invalidate(); }
        }

        public Image Image
        {
            get { return mimgImage; }
            set { mimgImage = value; AdjustSize(); Invalidate(); }
        }

        public bool ShowArrow
        {
            get { return mblnShowArrow; }
            set { mblnShowArrow = value; AdjustSize(); Invalidate(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; AdjustSize(); Invalidate(); }
        }

        /// <summary>Drops the hot/pressed look (called after the button opened a popup).</summary>
        public new void Leave()
        {
            mblnHot = mblnPressed = false;
            Invalidate();
        }

        void AdjustSize()
        {
            if (AutoSize) Size = GetPreferredSize(Size.Empty);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int w = 6, h = 22;
            if (mimgImage != null) { w += mimgImage.Width + 2; h = System.Math.Max(h, mimgImage.Height + 6); }
            if (!string.IsNullOrEmpty(Text)) w += TextRenderer.MeasureText(Text, Font).Width + 2;
            if (mblnShowArrow) w += ArrowWidth;
            return new Size(System.Math.Max(w, MinimumSize.Width), System.Math.Max(h, MinimumSize.Height));
        }

        protected override void OnClick(System.EventArgs e)
        {
            if (ButtonType == ToolButtonType.Toggle) Checked = !Checked;
            base.OnClick(e);
            if (mblnShowArrow && DropDownMenu != null) DropDownMenu.Show(this, new Point(0, Height));
            if (DialogResult != DialogResult.None && FindForm() != null) FindForm().DialogResult = DialogResult;
        }

        protected override void OnMouseEnter(System.EventArgs e) { mblnHot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { mblnHot = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) { mblnPressed = true; Invalidate(); } base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { mblnPressed = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnEnabledChanged(System.EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }
        protected override void OnFontChanged(System.EventArgs e) { AdjustSize(); base.OnFontChanged(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (mblnPressed || mblnChecked || mblnHot)
            {
                Color back = mblnPressed ? Color.FromArgb(255, 171, 63) : mblnChecked ? Color.FromArgb(255, 213, 140) : Color.FromArgb(255, 231, 162);
                using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
                g.DrawRectangle(SystemPens.ControlDark, r);
            }
            int x = 3;
            if (mimgImage != null)
            {
                int y = (Height - mimgImage.Height) / 2;
                if (Enabled) g.DrawImage(mimgImage, x, y, mimgImage.Width, mimgImage.Height);
                else ControlPaint.DrawImageDisabled(g, mimgImage, x, y, BackColor);
                x += mimgImage.Width + 2;
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle tr = new Rectangle(x, 0, Width - x - (mblnShowArrow ? ArrowWidth : 0), Height);
                TextRenderer.DrawText(g, Text, Font, tr, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            if (mblnShowArrow)
            {
                int ax = Width - ArrowWidth + 2, ay = Height / 2 - 1;
                g.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray,
                    new[] { new Point(ax, ay), new Point(ax + 7, ay), new Point(ax + 3, ay + 4) });
            }
            base.OnPaint(e);
        }
    }
}
