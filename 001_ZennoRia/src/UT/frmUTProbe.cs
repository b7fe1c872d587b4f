/*
 * Extends the base probe editor with a skips drop-down, a velocity-mode picker and near-field and
 * beam-spread toggles on dock6. Each control refreshes the preview when clicked or changed, and
 * the two Copy overrides move their values between the controls and a UTProbe after the base class
 * handles its own fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZennoRia;
using ZennoRia.UT;
using ZennoRia.UTObjects.Traditional;
using ZennoRia.Controls.Misc_IU;
  
 namespace ZennoRia.UT
    {
   
    public class frmUTProbe : frmUTProbeBase
    {
        private System.ComponentModel.IContainer components = null;
        private ICC.Plastic.ToolButton cmdShowNearField;
        private ICC.Plastic.ToolButton cmdShowBeamSpread;
        private ZennoRia.Controls.Misc_IU.TButtonBeamSkips cmdHalfSkips;
        private ZennoRia.Controls.Misc_IU.VelocityMode velocity;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the inherited containers before the new controls are added to
        /// dock6 and resumed at the end, so positions are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUTProbe));
            this.cmdShowNearField = new ICC.Plastic.ToolButton();
            this.cmdShowBeamSpread = new ICC.Plastic.ToolButton();
            this.cmdHalfSkips = new ZennoRia.Controls.Misc_IU.TButtonBeamSkips();
            this.velocity = new ZennoRia.Controls.Misc_IU.VelocityMode();
            this.iccMetalGroupBox2.SuspendLayout();
            this.grpWedge.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLineColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFillColor)).BeginInit();
            this.dock3.SuspendLayout();
            this.dock2.SuspendLayout();
            this.dock1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBufferLevel)).BeginInit();
            this.dock4.SuspendLayout();
            this.dock5.SuspendLayout();
            this.dock6.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorPropsWedge
            // 
            this.colorPropsWedge.ShowFillColor = true;
            this.colorPropsWedge.ShowLineColor = true;
            this.toolTipProvider.SetToolTipImage(this.colorPropsWedge, null);
            this.toolTipProvider.SetToolTipImage(this.valWedgeVelocity, null);
            // 
            // colorPropsTransducer
            // 
            this.colorPropsTransducer.ShowFillColor = true;
            this.colorPropsTransducer.ShowLineColor = true;
            this.toolTipProvider.SetToolTipImage(this.colorPropsTransducer, null);
            this.toolTipProvider.SetToolTipImage(this.valTotalAperture, null);
            this.toolTipProvider.SetToolTip(this.valTransDiameter, "$1333 Transducer Diameter");
            this.toolTipProvider.SetToolTipImage(this.valTransDiameter, ((System.Drawing.Bitmap)(resources.GetObject("valTransDiameter.ToolTipImage"))));
            this.toolTipProvider.SetToolTip(this.valTransLength, "$1335 Transducer Length");
            this.toolTipProvider.SetToolTipImage(this.valTransLength, ((System.Drawing.Bitmap)(resources.GetObject("valTransLength.ToolTipImage"))));
            this.toolTipProvider.SetToolTip(this.valAngle, "$1316 Wedge Angle");
            this.toolTipProvider.SetToolTipImage(this.valAngle, ((System.Drawing.Bitmap)(resources.GetObject("valAngle.ToolTipImage"))));
            this.toolTipProvider.SetToolTip(this.valFrontHeight, "$1329 Front Height");
            this.toolTipProvider.SetToolTipImage(this.valFrontHeight, ((System.Drawing.Bitmap)(resources.GetObject("valFrontHeight.ToolTipImage"))));
            this.toolTipProvider.SetToolTip(this.valLength, "$1327 Wedge Length");
            this.toolTipProvider.SetToolTipImage(this.valLength, ((System.Drawing.Bitmap)(resources.GetObject("valLength.ToolTipImage"))));
            this.toolTipProvider.SetToolTip(this.valBackHeight, "$1330 Back Height");
            this.toolTipProvider.SetToolTipImage(this.valBackHeight, ((System.Drawing.Bitmap)(resources.GetObject("valBackHeight.ToolTipImage"))));
            // 
            // iccMetalGroupBox2
            // 
            this.iccMetalGroupBox2.Location = new System.Drawing.Point(3, 303);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(3, 508);
            this.groupBox1.Size = new System.Drawing.Size(384, 116);
            // 
            // valTransDBDrop
            // 
            this.valTransDBDrop.Location = new System.Drawing.Point(-72, 52);
            // 
            // valBeamSpread
            // 
            this.valBeamSpread.Location = new System.Drawing.Point(180, 52);
            // 
            // valNearField
            // 
            this.valNearField.Location = new System.Drawing.Point(168, 73);
            // 
            // slideTransparancy
            // 
            this.slideTransparancy.Location = new System.Drawing.Point(300, 9);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 49);
            // 
            // dock1
            // 
            this.dock1.Location = new System.Drawing.Point(2, 89);
            // 
            // dock6
            // 
            this.dock6.Controls.Add(this.velocity);
            this.dock6.Controls.Add(this.cmdHalfSkips);
            this.dock6.Controls.Add(this.cmdShowNearField);
            this.dock6.Controls.Add(this.cmdShowBeamSpread);
            // 
            // cmdShowNearField
            // 
            this.cmdShowNearField.AutoSize = true;
            this.cmdShowNearField.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowNearField.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Transparent;
            this.cmdShowNearField.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Normal;
            this.cmdShowNearField.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdShowNearField.Checked = false;
            this.cmdShowNearField.CustomDraw = null;
            this.cmdShowNearField.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowNearField.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.cmdShowNearField.DropDownControl = null;
            this.cmdShowNearField.DropDownMenu = null;
            this.cmdShowNearField.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdShowNearField.Image = global::ZennoRia.Properties.Resources.NearField;
            this.cmdShowNearField.Location = new System.Drawing.Point(103, 1);
            this.cmdShowNearField.Margin = new System.Windows.Forms.Padding(2);
            this.cmdShowNearField.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowNearField.MinimumSize = new System.Drawing.Size(25, 22);
            this.cmdShowNearField.Name = "cmdShowNearField";
            this.cmdShowNearField.ShowArrow = false;
            this.cmdShowNearField.Size = new System.Drawing.Size(25, 22);
            this.cmdShowNearField.TabIndex = 129;
            this.toolTipProvider.SetToolTipImage(this.cmdShowNearField, null);
            this.cmdShowNearField.Click += new System.EventHandler(this.BaseUpdatePreview);
            // 
            // cmdShowBeamSpread
            // 
            this.cmdShowBeamSpread.BackColor = System.Drawing.Color.Transparent;
            this.cmdShowBeamSpread.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Transparent;
            this.cmdShowBeamSpread.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.All;
            this.cmdShowBeamSpread.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdShowBeamSpread.Checked = false;
            this.cmdShowBeamSpread.CustomDraw = null;
            this.cmdShowBeamSpread.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdShowBeamSpread.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.cmdShowBeamSpread.DropDownControl = null;
            this.cmdShowBeamSpread.DropDownMenu = null;
            this.cmdShowBeamSpread.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdShowBeamSpread.Image = global::ZennoRia.Properties.Resources.BeamSpread;
            this.cmdShowBeamSpread.Location = new System.Drawing.Point(128, 1);
            this.cmdShowBeamSpread.Margin = new System.Windows.Forms.Padding(2);
            this.cmdShowBeamSpread.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdShowBeamSpread.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdShowBeamSpread.Name = "cmdShowBeamSpread";
            this.cmdShowBeamSpread.ShowArrow = false;
            this.cmdShowBeamSpread.Size = new System.Drawing.Size(24, 22);
            this.cmdShowBeamSpread.TabIndex = 131;
            this.toolTipProvider.SetToolTipImage(this.cmdShowBeamSpread, null);
            this.cmdShowBeamSpread.Click += new System.EventHandler(this.BaseUpdatePreview);
            // 
            // cmdHalfSkips
            // 
            this.cmdHalfSkips.BackColor = System.Drawing.Color.Transparent;
            this.cmdHalfSkips.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Transparent;
            this.cmdHalfSkips.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.DropDown;
            this.cmdHalfSkips.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Standard;
            this.cmdHalfSkips.Checked = false;
            this.cmdHalfSkips.CustomDraw = null;
            this.cmdHalfSkips.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdHalfSkips.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Standard;
            this.cmdHalfSkips.DropDownControl = null;
            this.cmdHalfSkips.DropDownMenu = null;
            this.cmdHalfSkips.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdHalfSkips.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdHalfSkips.Image")));
            this.cmdHalfSkips.Location = new System.Drawing.Point(3, 1);
            this.cmdHalfSkips.Margin = new System.Windows.Forms.Padding(2);
            this.cmdHalfSkips.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdHalfSkips.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdHalfSkips.Name = "cmdHalfSkips";
            this.cmdHalfSkips.ShowArrow = true;
            this.cmdHalfSkips.Size = new System.Drawing.Size(42, 22);
            this.cmdHalfSkips.TabIndex = 127;
            this.cmdHalfSkips.Text = "2";
            this.toolTipProvider.SetToolTipImage(this.cmdHalfSkips, null);
            this.cmdHalfSkips.Changed += new System.EventHandler(this.BaseUpdatePreview);
            // 
            // velocity
            // 
            this.velocity.Location = new System.Drawing.Point(50, 1);
            this.velocity.MaximumSize = new System.Drawing.Size(48, 22);
            this.velocity.MinimumSize = new System.Drawing.Size(48, 22);
            this.velocity.Name = "velocity";
            this.velocity.Size = new System.Drawing.Size(48, 22);
            this.velocity.TabIndex = 132;
            this.toolTipProvider.SetToolTipImage(this.velocity, null);
            this.velocity.Value = PieceVelocityMode.Shear;
            this.velocity.Changed += new System.EventHandler(this.BaseUpdatePreview);
            // 
            // frmUTProbe
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(840, 627);
            this.Name = "frmUTProbe";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.iccMetalGroupBox2, 0);
            this.Controls.SetChildIndex(this.slideTransparancy, 0);
            this.Controls.SetChildIndex(this.grpWedge, 0);
            this.Controls.SetChildIndex(this.Preview, 0);
            this.iccMetalGroupBox2.ResumeLayout(false);
            this.iccMetalGroupBox2.PerformLayout();
            this.grpWedge.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFillColor)).EndInit();
            this.dock3.ResumeLayout(false);
            this.dock3.PerformLayout();
            this.dock2.ResumeLayout(false);
            this.dock2.PerformLayout();
            this.dock1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBufferLevel)).EndInit();
            this.dock4.ResumeLayout(false);
            this.dock5.ResumeLayout(false);
            this.dock6.ResumeLayout(false);
            this.dock6.PerformLayout();
            this.ResumeLayout(false);

        }

        public frmUTProbe()
          : base()
        {
            this.InitializeComponent();
        }

        public override void CopySlidersToProbe(UTProbe Probe)
        {
            base.CopySlidersToProbe(Probe);

            // int.Parse throws if the button text is not an integer; the text starts as "2", and
            // CopyProbeToSliders writes Probe.Skips into it.
            Probe.Skips = int.Parse(cmdHalfSkips.Text);

            
            Probe.ShowNearField = cmdShowNearField.Checked;
            Probe.ShowBeamSpread = cmdShowBeamSpread.Checked;
            Probe.VelocityMode = velocity.Value;
        }

        public override void CopyProbeToSliders(UTProbe Probe)
        {
            base.CopyProbeToSliders(Probe);

            cmdHalfSkips.Text = Probe.Skips.ToString();


            cmdShowNearField.Checked = Probe.ShowNearField;
            cmdShowBeamSpread.Checked = Probe.ShowBeamSpread;
            velocity.Value = Probe.VelocityMode;
        }

        //Method to merge the event wiring onto separate controls.
        private void BaseUpdatePreview(object sender, EventArgs e)
        {
            UpdatePreview(sender, e);
        }
    }
} // namespace ZennoRia.UT
