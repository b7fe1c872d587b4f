/*
 * A label whose caption the user can edit in place: double-clicking lays a borderless child text
 * box over the label, matching its size, font, text and horizontal alignment, and selects the
 * text. Enter copies the box text into the label and raises CaptionChanged, while Escape or
 * leaving the box hides it with the label text unchanged. InitializeComponent creates and wires
 * the box, so the constructor must run it before any double-click is handled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoRia
{
    public class RenameLabel : Label
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtEditBox;

        public RenameLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with null event args after Enter commits an edit, even when the text did not
        /// change.
        /// </summary>
        public event EventHandler CaptionChanged;

        /// <summary>
        /// The box is resynced on every double-click, so a label resized after construction still
        /// gets a box that covers it.
        /// </summary>
        private void RenameLabel_DoubleClick(object sender, EventArgs e)
        {
            this.txtEditBox.TextAlign = this.TextToHorizontalAlignment(this.TextAlign);
            this.txtEditBox.Width = this.Width;
            this.txtEditBox.Height = this.Height;
            this.txtEditBox.Font = this.Font;
            this.txtEditBox.Text = this.Text;
            this.txtEditBox.Top = 0;
            this.txtEditBox.Visible = true;
            this.txtEditBox.SelectAll();
            this.txtEditBox.Focus();

        }

        /// <summary>
        /// Only the column counts: MiddleRight gives Right, TopCenter gives Center, and every
        /// left-column value falls through to Left.
        /// </summary>
        private HorizontalAlignment TextToHorizontalAlignment(System.Drawing.ContentAlignment Align)
        {
            if (System.Drawing.ContentAlignment.TopCenter == Align || System.Drawing.ContentAlignment.MiddleCenter == Align
                || System.Drawing.ContentAlignment.BottomCenter == Align)
            {
                return HorizontalAlignment.Center;
            }

            if (System.Drawing.ContentAlignment.TopRight == Align || System.Drawing.ContentAlignment.MiddleRight == Align
                || System.Drawing.ContentAlignment.BottomRight == Align)
            {
                return HorizontalAlignment.Right;
            }

            return HorizontalAlignment.Left;
        }

        private void txtEditBox_Leave(object sender, EventArgs e)
        {
            this.txtEditBox.Visible = false;
        }

        private void txtEditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The label text is set before the event fires so that handlers read the new
                // caption.
                this.Text = this.txtEditBox.Text;
                if (this.CaptionChanged != null)
                {
                    this.CaptionChanged(this, null);
                }

                this.txtEditBox.Visible = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.txtEditBox.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtEditBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // txtEditBox
            //
            this.txtEditBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtEditBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtEditBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditBox.Location = new System.Drawing.Point(0, 0);
            this.txtEditBox.Name = "txtEditBox";
            this.txtEditBox.Size = new System.Drawing.Size(10, 13);
            this.txtEditBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEditBox.Visible = false;
            this.txtEditBox.Leave += new System.EventHandler(this.txtEditBox_Leave);
            this.txtEditBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditBox_KeyDown);
            //
            // RenameLabel
            //
            this.Controls.Add(this.txtEditBox);
            this.Size = new System.Drawing.Size(150, 25);
            this.DoubleClick += new System.EventHandler(this.RenameLabel_DoubleClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
