/*
 * Shows a print preview of whatever PrintDocument the caller assigns through the Document
 * property, which passes straight through to the embedded PrintPreviewControl. A toolbar prints
 * that document, opens a page setup dialog for it, and sets the zoom, either to auto-fit or to a
 * fixed percentage from a drop-down menu. Close only hides the form, so the form and its document
 * stay in place for another Show.
 */
namespace ZennoRia.Misc_Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public class frmPrintPreview : Form
    {
        private IContainer components;
        private PrintPreviewControl printPreview;
        private ToolStrip toolStrip1;
        private ToolStripButton cmdPrint;
        private ToolStripButton cmdPageSetup;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton cmdClose;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip menuZoom;
        private ToolStripMenuItem mnuZoomAuto;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripSplitButton toolStripSplitButton1;

        public frmPrintPreview()
        {
            this.InitializeComponent();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            base.Hide();
        }

        private void cmdPageSetup_Click(object sender, EventArgs e)
        {
            // The dialog edits the document's own page settings, so the preview is invalidated
            // afterwards to re-render with them; the dialog result is not checked.
            PageSetupDialog dialog = new PageSetupDialog();
            dialog.Document = this.printPreview.Document;
            dialog.ShowDialog(this);
            this.printPreview.InvalidatePreview();
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // Requires Document to have been set before the button is used.
            this.printPreview.Document.Print();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmPrintPreview_Load(object sender, EventArgs e)
        {
            // The window icon is built from a bitmap resource through its icon handle.
            base.Icon = Icon.FromHandle(Properties.Resources.FilePreview.GetHicon());
            this.printPreview.Dock = DockStyle.Fill;
        }

        private System.Drawing.Icon MakeIcon(System.Drawing.Image img)
        {
            // Draws the image at the origin of a 16 by 16 bitmap, so any part of a larger image
            // beyond that is cut off.
            Bitmap image = new Bitmap(0x10, 0x10);
            Graphics graphics = Graphics.FromImage(image);
            graphics.DrawImage(img, 0, 0);
            graphics.Flush();
            return Icon.FromHandle(image.GetHicon());
        }

        public System.Drawing.Printing.PrintDocument Document
        {
            get
            {
                return this.printPreview.Document;
            }
            set
            {
                this.printPreview.Document = value;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.printPreview = new System.Windows.Forms.PrintPreviewControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdPageSetup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdClose = new System.Windows.Forms.ToolStripButton();
            this.menuZoom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuZoomAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStrip1.SuspendLayout();
            this.menuZoom.SuspendLayout();
            base.SuspendLayout();
            this.printPreview.Location = new System.Drawing.Point(0x42, 0x6d);
            this.printPreview.Name = "printPreview";
            this.printPreview.Size = new System.Drawing.Size(290, 230);
            this.printPreview.TabIndex = 0;
            this.printPreview.StartPageChanged += new System.EventHandler(this.printPreview_StartPageChanged);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cmdPrint, this.cmdPageSetup, this.toolStripSeparator1, this.toolStripSplitButton1, this.toolStripSeparator2, this.cmdClose });
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(0x25f, 0x19);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.cmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPrint.Image = (System.Drawing.Image)Properties.Resources.Print;
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(0x17, 0x16);
            this.cmdPrint.Text = "Print";
            this.cmdPrint.ToolTipText = "Print...";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            this.cmdPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPageSetup.Image = (System.Drawing.Image)Properties.Resources.FilePageSetup;
            this.cmdPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPageSetup.Name = "cmdPageSetup";
            this.cmdPageSetup.Size = new System.Drawing.Size(0x17, 0x16);
            this.cmdPageSetup.Text = "Page Setup...";
            this.cmdPageSetup.Click += new System.EventHandler(this.cmdPageSetup_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 0x19);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 0x19);
            this.cmdClose.Image = (System.Drawing.Image)Properties.Resources.FileExit;
            this.cmdClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(0x39, 0x16);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            this.menuZoom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuZoomAuto, this.toolStripMenuItem2, this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripMenuItem5, this.toolStripMenuItem6, this.toolStripMenuItem7, this.toolStripMenuItem8, this.toolStripMenuItem9 });
            this.menuZoom.Name = "menuZoom";
            this.menuZoom.OwnerItem = this.toolStripSplitButton1;
            this.menuZoom.Size = new System.Drawing.Size(0x99, 0xe0);
            this.mnuZoomAuto.Name = "mnuZoomAuto";
            this.mnuZoomAuto.Size = new System.Drawing.Size(0x98, 0x16);
            this.mnuZoomAuto.Text = "Auto";
            this.mnuZoomAuto.Click += new System.EventHandler(this.mnuZoomAuto_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem2.Text = "500%";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem3.Text = "200%";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem4.Text = "150%";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem5.Text = "100%";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem6.Text = "75%";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem7.Text = "50%";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem8.Text = "25%";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(0x98, 0x16);
            this.toolStripMenuItem9.Text = "10%";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.ZoomFactor);
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDown = this.menuZoom;
            this.toolStripSplitButton1.Image = (System.Drawing.Image)Properties.Resources.Zoom;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(0x20, 0x16);
            this.toolStripSplitButton1.Text = "toolStripSplitButton1";
            this.toolStripSplitButton1.Click += new System.EventHandler(this.mnuZoomAuto_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.ClientSize = new System.Drawing.Size(0x25f, 0x1a9);
            base.Controls.Add(this.printPreview);
            base.Controls.Add(this.toolStrip1);
            base.MinimizeBox = false;
            base.Name = "frmPrintPreview";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Preview";
            base.Load += new System.EventHandler(this.frmPrintPreview_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuZoom.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Both the split button's own click and the Auto menu item come here.
        /// </summary>
        private void mnuZoomAuto_Click(object sender, EventArgs e)
        {
            this.printPreview.AutoZoom = true;
        }

        private void printPreview_StartPageChanged(object sender, EventArgs e)
        {
            base.Focus();
        }

        private void ZoomFactor(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Shared by every percentage item: for example "150%" loses its trailing sign, parses
            // to 150 and gives a zoom of 1.5.
            if (item.Text.EndsWith("%"))
            {
                this.printPreview.Zoom = (float.Parse(item.Text.Substring(0, item.Text.Length - 1)) / 100f);
            }
        }
    }
}
