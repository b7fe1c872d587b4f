using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ZennoRia.PA
{
    public partial class BeamButton
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                if (frmProperies != null)
                {
                    frmProperies.Close();
                    frmProperies.Dispose();
                    frmProperies = null;
                }
                BeamsetPA = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            this.cmdBeamsetProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdBeamsetVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdCloneBeamset = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdDeleteBeamset = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdRename = new System.Windows.Forms.ToolStripMenuItem();
            this.txtEditLabel = new System.Windows.Forms.TextBox();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdBeamsetProperties,
            this.cmdBeamsetVisible,
            this.toolStripSeparator1,
            this.cmdCloneBeamset,
            this.cmdDeleteBeamset,
            this.cmdRename});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(240, 120);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // cmdBeamsetProperties
            // 
            this.cmdBeamsetProperties.Image = global::ZennoRia.Properties.Resources.BeamProperties;
            this.cmdBeamsetProperties.Name = "cmdBeamsetProperties";
            this.cmdBeamsetProperties.Size = new System.Drawing.Size(239, 22);
            this.cmdBeamsetProperties.Text = "$1244 Configure Beamset...";
            this.cmdBeamsetProperties.Click += new System.EventHandler(this.cmdBeamsetProperties_Click);
            // 
            // cmdBeamsetVisible
            // 
            this.cmdBeamsetVisible.Image = global::ZennoRia.Properties.Resources.BeamsetVisible;
            this.cmdBeamsetVisible.Name = "cmdBeamsetVisible";
            this.cmdBeamsetVisible.Size = new System.Drawing.Size(239, 22);
            this.cmdBeamsetVisible.Text = "$1245 Beamset Visible";
            this.cmdBeamsetVisible.Click += new System.EventHandler(this.cmdBeamsetVisible_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(236, 6);
            // 
            // cmdCloneBeamset
            // 
            this.cmdCloneBeamset.Image = global::ZennoRia.Properties.Resources.CloneBeamset;
            this.cmdCloneBeamset.Name = "cmdCloneBeamset";
            this.cmdCloneBeamset.Size = new System.Drawing.Size(239, 22);
            this.cmdCloneBeamset.Text = "$1246 Clone Beamset";
            this.cmdCloneBeamset.Click += new System.EventHandler(this.cmdCloneBeamset_Click);
            // 
            // cmdDeleteBeamset
            // 
            this.cmdDeleteBeamset.Image = global::ZennoRia.Properties.Resources.BeamSetDelete;
            this.cmdDeleteBeamset.Name = "cmdDeleteBeamset";
            this.cmdDeleteBeamset.Size = new System.Drawing.Size(239, 22);
            this.cmdDeleteBeamset.Text = "$1247 Delete Beamset";
            this.cmdDeleteBeamset.Click += new System.EventHandler(this.cmdDeleteBeamset_Click);
            // 
            // cmdRename
            // 
            this.cmdRename.Image = global::ZennoRia.Properties.Resources.Rename;
            this.cmdRename.Name = "cmdRename";
            this.cmdRename.Size = new System.Drawing.Size(239, 22);
            this.cmdRename.Text = "Rename";
            this.cmdRename.Click += new System.EventHandler(this.cmdRename_Click);
            // 
            // txtEditLabel
            // 
            this.txtEditLabel.BackColor = System.Drawing.Color.LightGray;
            this.txtEditLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditLabel.Location = new System.Drawing.Point(30, 4);
            this.txtEditLabel.Name = "txtEditLabel";
            this.txtEditLabel.Size = new System.Drawing.Size(50, 14);
            this.txtEditLabel.TabIndex = 1;
            this.txtEditLabel.Visible = false;
            this.txtEditLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditLabel_KeyDown);
            this.txtEditLabel.Leave += new System.EventHandler(this.txtEditLabel_Leave);
            // 
            // BeamButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.txtEditLabel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(800, 23);
            this.MinimumSize = new System.Drawing.Size(20, 23);
            this.Name = "BeamButton";
            this.Size = new System.Drawing.Size(106, 23);
            this.AutoSizeChanged += new System.EventHandler(this.BeamButton_AutoSizeChanged);
            this.Load += new System.EventHandler(this.BeamButton_Load);
            this.DoubleClick += new System.EventHandler(this.cmdBeamsetProperties_Click);
            this.MouseLeave += new System.EventHandler(this.BeamButton_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BeamButton_Paint);
            this.Click += new System.EventHandler(this.BeamButton_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BeamButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BeamButton_MouseUp);
            this.MouseEnter += new System.EventHandler(this.BeamButton_MouseEnter);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem cmdDeleteBeamset;
        private System.Windows.Forms.ToolStripMenuItem cmdCloneBeamset;
        private System.Windows.Forms.ToolStripMenuItem cmdBeamsetVisible;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmdBeamsetProperties;
        private System.Windows.Forms.ToolStripMenuItem cmdRename;
        private System.Windows.Forms.TextBox txtEditLabel;
    }
}
