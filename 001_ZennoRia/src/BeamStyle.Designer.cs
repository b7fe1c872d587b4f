namespace ZennoRia
{
    partial class BeamStyle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.menuBeamStyle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdBeamSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdBeamGradient = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdBeamCoverage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdBeamColorList = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdStyle = new ICC.Plastic.ToolButton();
            this.ColorParameters = new ZennoRia.ColorProps();
            this.menuBeamStyle.SuspendLayout();
            this.SuspendLayout();
            // menuBeamStyle
            this.menuBeamStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdBeamSolid,
            this.cmdBeamGradient,
            this.cmdBeamCoverage,
            this.cmdBeamColorList});
            this.menuBeamStyle.Name = "menuBeamStyle";
            this.menuBeamStyle.Size = new System.Drawing.Size(191, 92);
            // cmdBeamSolid
            this.cmdBeamSolid.Image = global::ZennoRia.Properties.Resources.beamRenderSolid;
            this.cmdBeamSolid.Name = "cmdBeamSolid";
            this.cmdBeamSolid.Size = new System.Drawing.Size(190, 22);
            this.cmdBeamSolid.Text = "$1126 Solid Beams";
            this.cmdBeamSolid.Click += new System.EventHandler(this.cmdBeamSolid_Click);
            // cmdBeamGradient
            this.cmdBeamGradient.Image = global::ZennoRia.Properties.Resources.beamRenderGradient;
            this.cmdBeamGradient.Name = "cmdBeamGradient";
            this.cmdBeamGradient.Size = new System.Drawing.Size(190, 22);
            this.cmdBeamGradient.Text = "$1127 Gradient Beams";
            this.cmdBeamGradient.Visible = false;
            this.cmdBeamGradient.Click += new System.EventHandler(this.cmdBeamGradient_Click);
            // cmdBeamCoverage
            this.cmdBeamCoverage.Image = global::ZennoRia.Properties.Resources.beamRenderCoverage;
            this.cmdBeamCoverage.Name = "cmdBeamCoverage";
            this.cmdBeamCoverage.Size = new System.Drawing.Size(190, 22);
            this.cmdBeamCoverage.Text = "$1128 Coverage";
            this.cmdBeamCoverage.Visible = false;
            this.cmdBeamCoverage.Click += new System.EventHandler(this.cmdBeamCoverage_Click);
            // cmdBeamColorList
            this.cmdBeamColorList.Image = global::ZennoRia.Properties.Resources.beamLinear;
            this.cmdBeamColorList.Name = "cmdBeamColorList";
            this.cmdBeamColorList.Size = new System.Drawing.Size(190, 22);
            this.cmdBeamColorList.Text = "$1174 Color List";
            this.cmdBeamColorList.Click += new System.EventHandler(this.cmdBeamColorList_Click);
            // cmdStyle
            this.cmdStyle.BackColor = System.Drawing.Color.Transparent;
            this.cmdStyle.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Gradient;
            this.cmdStyle.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.ImageTextArrow;
            this.cmdStyle.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Momentary;
            this.cmdStyle.Checked = false;
            this.cmdStyle.ContextMenuStrip = this.menuBeamStyle;
            this.cmdStyle.CustomDraw = null;
            this.cmdStyle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdStyle.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Manual;
            this.cmdStyle.DropDownControl = null;
            this.cmdStyle.DropDownMenu = null;
            this.cmdStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdStyle.Image = global::ZennoRia.Properties.Resources.beamLinear;
            this.cmdStyle.Location = new System.Drawing.Point(2, 2);
            this.cmdStyle.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdStyle.MinimumSize = new System.Drawing.Size(102, 23);
            this.cmdStyle.Name = "cmdStyle";
            this.cmdStyle.ShowArrow = true;
            this.cmdStyle.Size = new System.Drawing.Size(118, 23);
            this.cmdStyle.TabIndex = 2;
            this.cmdStyle.Text = "Solid Beams";
            this.cmdStyle.Click += new System.EventHandler(this.cmdStyle_Click);
            // ColorParameters
            this.ColorParameters.BackColor = System.Drawing.Color.Transparent;
            this.ColorParameters.BeamStyle = ZennoRia.BeamRenderStyle.SolidBeam;
            this.ColorParameters.BufferLevel = 0;
            this.ColorParameters.FillColor = System.Drawing.Color.Blue;
            this.ColorParameters.LineColor = System.Drawing.Color.Navy;
            this.ColorParameters.LineToColor = System.Drawing.Color.Navy;
            this.ColorParameters.Location = new System.Drawing.Point(126, 5);
            this.ColorParameters.Name = "ColorParameters";
            this.ColorParameters.ShowBufferLevel = true;
            this.ColorParameters.ShowFillColor = true;
            this.ColorParameters.ShowLineColor = true;
            this.ColorParameters.ShowLineToColor = true;
            this.ColorParameters.ShowTextColor = false;
            this.ColorParameters.Size = new System.Drawing.Size(300, 16);
            this.ColorParameters.TabIndex = 5;
            this.ColorParameters.TextColor = System.Drawing.Color.Navy;
            this.ColorParameters.Changed += new System.EventHandler(this.ColorParameters_Changed);
            // BeamStyle
            this.Controls.Add(this.ColorParameters);
            this.Controls.Add(this.cmdStyle);
            this.Name = "BeamStyle";
            this.Size = new System.Drawing.Size(1242, 28);
            this.menuBeamStyle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip menuBeamStyle;
        private System.Windows.Forms.ToolStripMenuItem cmdBeamSolid;
        private System.Windows.Forms.ToolStripMenuItem cmdBeamGradient;
        private System.Windows.Forms.ToolStripMenuItem cmdBeamCoverage;
        private ICC.Plastic.ToolButton cmdStyle;
        private ColorProps ColorParameters;
        private System.Windows.Forms.ToolStripMenuItem cmdBeamColorList;


    }
}
