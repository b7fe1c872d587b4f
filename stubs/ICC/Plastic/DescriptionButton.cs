// Stand-in for the maker's ICC.Plastic.DescriptionButton and PictureButton (large picker buttons),
// which can't be had: buttons drawing an image, a bold caption and a description, highlighted on hover.
using System.Drawing;
using System.Windows.Forms;

namespace ICC.Plastic
{
    public class DescriptionButton : Control
    {
        public enum DescriptionButtonHilightStyle { Light, Bidirectional, ltr_color }

        string mstrCaption = "", mstrDescription = "";
        Image mimgImage;
        protected bool mblnHot;

        public DescriptionButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public string Caption { get { return mstrCaption; } set { mstrCaption = value ?? ""; Invalidate(); } }
        public string Description { get { return mstrDescription; } set { mstrDescription = value ?? ""; Invalidate(); } }
        public Image Image { get { return mimgImage; } set { mimgImage = value; Invalidate(); } }
        public DescriptionButtonHilightStyle HilightStyle { get; set; }

        protected override void OnMouseEnter(System.EventArgs e) { mblnHot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { mblnHot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (mblnHot)
            {
                using (var b = new SolidBrush(Color.FromArgb(255, 231, 162))) g.FillRectangle(b, ClientRectangle);
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
            int x = 4;
            if (mimgImage != null)
            {
                g.DrawImage(mimgImage, x, (Height - mimgImage.Height) / 2, mimgImage.Width, mimgImage.Height);
                x += mimgImage.Width + 4;
            }
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                int h = TextRenderer.MeasureText(mstrCaption, bold).Height;
                TextRenderer.DrawText(g, mstrCaption, bold, new Rectangle(x, 2, Width - x - 2, h), ForeColor, TextFormatFlags.Left);
                TextRenderer.DrawText(g, mstrDescription, Font, new Rectangle(x, 2 + h, Width - x - 2, Height - h - 4),
                    SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
            }
            base.OnPaint(e);
        }
    }

    public class PictureButton : Control
    {
        string mstrCaption = "";
        Image mimgPicture;
        bool mblnHot;

        public PictureButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public string Caption { get { return mstrCaption; } set { mstrCaption = value ?? ""; Invalidate(); } }
        public Image Picture { get { return mimgPicture; } set { mimgPicture = value; Invalidate(); } }

        protected override void OnMouseEnter(System.EventArgs e) { mblnHot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { mblnHot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (mblnHot)
            {
                using (var b = new SolidBrush(Color.FromArgb(255, 231, 162))) g.FillRectangle(b, ClientRectangle);
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
            int th = TextRenderer.MeasureText("Ag", Font).Height;
            if (mimgPicture != null)
                g.DrawImage(mimgPicture, (Width - mimgPicture.Width) / 2, System.Math.Max(2, (Height - th - mimgPicture.Height) / 2),
                    mimgPicture.Width, mimgPicture.Height);
            TextRenderer.DrawText(g, mstrCaption, Font, new Rectangle(0, Height - th - 2, Width, th), ForeColor, TextFormatFlags.HorizontalCenter);
            base.OnPaint(e);
        }
    }
}
