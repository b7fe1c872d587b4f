namespace ZennoRia.Controls.Misc_IU
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class TButtonBeamSkips
    {
        #region "Windows Form Designer generated code "

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private ContextMenuStrip menuHalfSkips;
        private ToolStripMenuItem menuHalfSkips1;

        private ToolStripMenuItem menuHalfSkips2;
        private ToolStripMenuItem menuHalfSkips3;
        private ToolStripMenuItem menuHalfSkips4;
        private ToolStripMenuItem menuHalfSkips5;
        private ToolStripMenuItem menuHalfSkips6;

        private ToolStripMenuItem menuHalfSkips7;

        private ToolStripMenuItem menuHalfSkips8;
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuHalfSkips = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuHalfSkips1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips7 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHalfSkips8 = new System.Windows.Forms.ToolStripMenuItem();

            this.menuHalfSkips.SuspendLayout();
            this.SuspendLayout();

            // menuHalfSkips
            this.menuHalfSkips.DropShadowEnabled = false;
            this.menuHalfSkips.Items.AddRange(new ToolStripItem[]
            {
                this.menuHalfSkips1,
                this.menuHalfSkips2,
                this.menuHalfSkips3,
                this.menuHalfSkips4,
                this.menuHalfSkips5,
                this.menuHalfSkips6,
                this.menuHalfSkips7,
                this.menuHalfSkips8

            });

            this.menuHalfSkips.Name = "menuHalfSkips";
            this.menuHalfSkips.RenderMode = ToolStripRenderMode.Professional;
            this.menuHalfSkips.ShowImageMargin = false;
            this.menuHalfSkips.Size = new System.Drawing.Size(68, 180);
            // 
            // menuHalfSkips1
            // 
            this.menuHalfSkips1.Name = "menuHalfSkips1";
            this.menuHalfSkips1.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips1.Text = "1";
            this.menuHalfSkips1.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips2
            // 
            this.menuHalfSkips2.Name = "menuHalfSkips2";
            this.menuHalfSkips2.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips2.Text = "2";
            this.menuHalfSkips2.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips3
            // 
            this.menuHalfSkips3.Name = "menuHalfSkips3";
            this.menuHalfSkips3.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips3.Text = "3";
            this.menuHalfSkips3.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips4
            // 
            this.menuHalfSkips4.Name = "menuHalfSkips4";
            this.menuHalfSkips4.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips4.Text = "4";
            this.menuHalfSkips4.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips5
            // 
            this.menuHalfSkips5.Name = "menuHalfSkips5";
            this.menuHalfSkips5.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips5.Text = "5";
            this.menuHalfSkips5.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips6
            // 
            this.menuHalfSkips6.Name = "menuHalfSkips6";
            this.menuHalfSkips6.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips6.Text = "6";
            this.menuHalfSkips6.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips7
            // 
            this.menuHalfSkips7.Name = "menuHalfSkips7";
            this.menuHalfSkips7.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips7.Text = "7";
            this.menuHalfSkips7.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // menuHalfSkips8
            // 
            this.menuHalfSkips8.Name = "menuHalfSkips8";
            this.menuHalfSkips8.Size = new System.Drawing.Size(67, 22);
            this.menuHalfSkips8.Text = "8";
            this.menuHalfSkips8.Click += new System.EventHandler(UpdateHalfSkip);
            // 
            // TButtonBeamSkips
            // 
            this.Image = global::ZennoRia.Properties.Resources.HalfSkip;
            this.Name = "TButtonBeamSkips";
            this.ShowArrow = true;
            this.Size = new System.Drawing.Size(42, 22);
            this.Text = "2";
            this.Click += new System.EventHandler(this.TButtonBeamSkips_Click);
            this.menuHalfSkips.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
