/*
 * Draws a text label over a background built from three slices of the Keyword bitmap, and widens
 * itself to fit its text whenever Text is set. One Render routine serves both on-screen painting
 * and GetCursor, which turns the label's current look into a mouse cursor. The constructor
 * switches on user painting and double buffering so that Render alone draws the control.
 */
namespace ZennoRia.Reporting
{
    using ZennoRia.Properties;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ReportFieldItem : UserControl
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Margin = new Padding(1, 1, 4, 1);
            base.MaximumSize = new Size(0x91d, 0x11);
            base.MinimumSize = new Size(0x13, 0x11);
            base.Name = "ReportFieldItem";
            base.Size = new Size(0xaf, 0x11);
            base.Paint += new PaintEventHandler(this.KeywordItem_Paint);
            base.ResumeLayout(false);
        }

        public ReportFieldItem()
        {
            this.InitializeComponent();
            // These styles route all drawing through the Paint handler with buffering.
            // ResizeRedraw makes width changes from DoAutoSize repaint the caps.
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.ContainerControl, true);
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Width is recalculated after every text change, so the caps and the stretched
                // middle follow the new text length.
                base.Text = value;
                this.DoAutoSize();
            }
        }

        private void DoAutoSize()
        {
            using (Graphics graphics = base.CreateGraphics())
            {
                // Adds 12 pixels to the measured text width for caps and padding, then truncates
                // to whole pixels; text measuring 60.4 gives width 72. MinimumSize and MaximumSize
                // still bound the result.
                base.Width = (int) (graphics.MeasureString(this.Text, this.Font).Width + 12f);
            }
        }

        public Cursor GetCursor()
        {
            // The bitmap takes the control's current size, so the cursor matches the width set by
            // the last Text change.
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                this.Render(graphics);
                return new Cursor(bitmap.GetHicon());
            }
        }

        private void KeywordItem_Paint(object sender, PaintEventArgs e)
        {
            this.Render(e.Graphics);
        }

        /// <summary>
        /// The left cap copies source columns 0–7, and the right cap copies columns 16–23 into the
        /// last 8 pixels. Source columns 8–9 are stretched across the Width-16 pixels between them;
        /// at width 72 the middle spans x 8 to 63.
        /// </summary>
        private void Render(Graphics g)
        {
            g.DrawImage(Resources.Keyword, 0, 0, new Rectangle(0, 0, 8, 0x10), GraphicsUnit.Pixel);
            g.DrawImage(Resources.Keyword, base.Width - 8, 0, new Rectangle(0x10, 0, 8, 0x10), GraphicsUnit.Pixel);
            g.DrawImage(Resources.Keyword, new Rectangle(8, 0, base.Width - 0x10, 0x10), new Rectangle(8, 0, 2, 0x10), GraphicsUnit.Pixel);
            g.DrawString(base.Text, this.Font, Brushes.Black, 4f, 0f);
        }
    }
}
