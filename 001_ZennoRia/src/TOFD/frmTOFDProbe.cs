/*
 * Extends the shared probe editor with TOFD-specific controls: a beam coverage toggle, a
 * resolution depth slider (1 to 100 mm, starting at 10) and a display-only spatial resolution
 * value. Changing the toggle or the slider triggers the base preview update. The two copy methods
 * move these extra values between the controls and a TOFDProbe after the base fields are copied.
 */
namespace ZennoRia.TOFD
{
    using ZennoRia.UT;
    using ZennoRia.UTObjects.Traditional;
    using ICC.Plastic;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmTOFDProbe : frmUTProbeBase
    {
        private IContainer components;
        private ToolButton cmdShowBeamCoverage;
        protected ValueLabel valSpatialResolution;
        protected ValueSpinSlider valResolutionDepth;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTOFDProbe));
            this.cmdShowBeamCoverage = new ToolButton();
            this.valResolutionDepth = new ValueSpinSlider();
            this.valSpatialResolution = new ValueLabel();
            this.iccMetalGroupBox2.SuspendLayout();
            this.grpWedge.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.imgLineColor).BeginInit();
            ((ISupportInitialize) this.imgFillColor).BeginInit();
            this.dock3.SuspendLayout();
            this.dock2.SuspendLayout();
            this.dock1.SuspendLayout();
            ((ISupportInitialize) this.imgBufferLevel).BeginInit();
            this.dock4.SuspendLayout();
            this.dock5.SuspendLayout();
            this.dock6.SuspendLayout();
            base.SuspendLayout();
            this.colorPropsWedge.ShowFillColor = true;
            this.colorPropsWedge.ShowLineColor = true;
            base.toolTipProvider.SetToolTipImage(this.colorPropsWedge, null);
            base.toolTipProvider.SetToolTipImage(this.valWedgeVelocity, null);
            this.colorPropsTransducer.ShowFillColor = true;
            this.colorPropsTransducer.ShowLineColor = true;
            base.toolTipProvider.SetToolTipImage(this.colorPropsTransducer, null);
            base.toolTipProvider.SetToolTipImage(this.valTotalAperture, null);
            base.toolTipProvider.SetToolTip(this.valTransDiameter, "$1333 Transducer Diameter");
            base.toolTipProvider.SetToolTipImage(this.valTransDiameter, (Bitmap) resources.GetObject("valTransDiameter.ToolTipImage"));
            base.toolTipProvider.SetToolTip(this.valTransLength, "$1335 Transducer Length");
            base.toolTipProvider.SetToolTipImage(this.valTransLength, (Bitmap) resources.GetObject("valTransLength.ToolTipImage"));
            base.toolTipProvider.SetToolTip(this.valAngle, "$1316 Wedge Angle");
            base.toolTipProvider.SetToolTipImage(this.valAngle, (Bitmap) resources.GetObject("valAngle.ToolTipImage"));
            base.toolTipProvider.SetToolTip(this.valFrontHeight, "$1329 Front Height");
            base.toolTipProvider.SetToolTipImage(this.valFrontHeight, (Bitmap) resources.GetObject("valFrontHeight.ToolTipImage"));
            base.toolTipProvider.SetToolTip(this.valLength, "$1327 Wedge Length");
            base.toolTipProvider.SetToolTipImage(this.valLength, (Bitmap) resources.GetObject("valLength.ToolTipImage"));
            base.toolTipProvider.SetToolTip(this.valBackHeight, "$1330 Back Height");
            base.toolTipProvider.SetToolTipImage(this.valBackHeight, (Bitmap) resources.GetObject("valBackHeight.ToolTipImage"));
            this.iccMetalGroupBox2.Location = new Point(3, 0x12f);
            this.groupBox1.Controls.Add(this.valSpatialResolution);
            this.groupBox1.Controls.Add(this.valResolutionDepth);
            this.groupBox1.Location = new Point(3, 0x1fc);
            this.groupBox1.Size = new Size(0x180, 0x9a);
            this.groupBox1.Controls.SetChildIndex(this.dock6, 0);
            this.groupBox1.Controls.SetChildIndex(this.valTransDBDrop, 0);
            this.groupBox1.Controls.SetChildIndex(this.dock1, 0);
            this.groupBox1.Controls.SetChildIndex(this.valNearField, 0);
            this.groupBox1.Controls.SetChildIndex(this.label3, 0);
            this.groupBox1.Controls.SetChildIndex(this.valBeamSpread, 0);
            this.groupBox1.Controls.SetChildIndex(this.valResolutionDepth, 0);
            this.groupBox1.Controls.SetChildIndex(this.valSpatialResolution, 0);
            this.valTransDBDrop.Location = new Point(-69, 0x5b);
            this.valBeamSpread.Location = new Point(0xb7, 0x5b);
            this.valNearField.Location = new Point(0xab, 0x70);
            this.slideTransparancy.Location = new Point(300, 9);
            this.label3.Location = new Point(7, 0x58);
            this.dock1.Location = new Point(2, 0x7f);
            this.dock6.Controls.Add(this.cmdShowBeamCoverage);
            this.cmdShowBeamCoverage.BackColor = Color.Transparent;
            this.cmdShowBeamCoverage.BackgroundStyle = ToolButton.ToolButtonBackground.None;
            this.cmdShowBeamCoverage.ButtonStyle = ToolButton.ToolButtonStyle.Plastic;
            this.cmdShowBeamCoverage.ButtonType = ToolButton.ToolButtonType.Toggle;
            this.cmdShowBeamCoverage.Checked = false;
            this.cmdShowBeamCoverage.CustomDraw = null;
            this.cmdShowBeamCoverage.DialogResult = DialogResult.None;
            this.cmdShowBeamCoverage.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.HiddenWithoutControl;
            this.cmdShowBeamCoverage.DropDownControl = null;
            this.cmdShowBeamCoverage.DropDownMenu = null;
            this.cmdShowBeamCoverage.Font = new Font("Tahoma", 8.25f);
            this.cmdShowBeamCoverage.Image = Properties.Resources.BeamCoverage;
            this.cmdShowBeamCoverage.Location = new Point(3, 1);
            this.cmdShowBeamCoverage.Margin = new Padding(2);
            this.cmdShowBeamCoverage.MaximumSize = new Size(200, 0x16);
            this.cmdShowBeamCoverage.MinimumSize = new Size(0x18, 0x16);
            this.cmdShowBeamCoverage.Name = "cmdShowBeamCoverage";
            this.cmdShowBeamCoverage.ShowArrow = false;
            this.cmdShowBeamCoverage.Size = new Size(0x18, 0x16);
            this.cmdShowBeamCoverage.TabIndex = 0x80;
            base.toolTipProvider.SetToolTipImage(this.cmdShowBeamCoverage, null);
            this.cmdShowBeamCoverage.Click += new EventHandler(this.BaseUpdatePreview);
            this.valResolutionDepth.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.valResolutionDepth.BackColor = Color.FromArgb(0xef, 0xef, 0xef);
            this.valResolutionDepth.CaptionWidth = 100;
            this.valResolutionDepth.FillVisible = true;
            this.valResolutionDepth.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.valResolutionDepth.Format = "0.0";
            this.valResolutionDepth.Glyph = null;
            this.valResolutionDepth.Increment = 1f;
            this.valResolutionDepth.Location = new Point(7, 0x33);
            this.valResolutionDepth.Max = 100f;
            this.valResolutionDepth.MaximumSize = new Size(500, 15);
            this.valResolutionDepth.Min = 1f;
            this.valResolutionDepth.MinimumSize = new Size(30, 15);
            this.valResolutionDepth.Name = "valResolutionDepth";
            this.valResolutionDepth.OverrideMax = false;
            this.valResolutionDepth.Size = new Size(370, 15);
            this.valResolutionDepth.TabIndex = 0x81;
            this.valResolutionDepth.Text = "Resolution Depth";
            base.toolTipProvider.SetToolTipImage(this.valResolutionDepth, null);
            this.valResolutionDepth.UnitLabel = "mm";
            this.valResolutionDepth.UnitMode = UnitModes.Distance;
            this.valResolutionDepth.Value = 10f;
            this.valResolutionDepth.Changed += new EventHandler(this.BaseUpdatePreview);
            this.valResolutionDepth.Validate += new CancelEventHandler(this.valResolutionDepth_Validate);
            this.valSpatialResolution.BackColor = Color.FromArgb(0xef, 0xef, 0xef);
            this.valSpatialResolution.EditBox = false;
            this.valSpatialResolution.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.valSpatialResolution.Format = "0.0";
            this.valSpatialResolution.Location = new Point(90, 0x47);
            this.valSpatialResolution.Max = 1E+13f;
            this.valSpatialResolution.MaximumSize = new Size(0x3e8, 15);
            this.valSpatialResolution.Min = -1000000000f;
            this.valSpatialResolution.MinimumSize = new Size(100, 15);
            this.valSpatialResolution.Name = "valSpatialResolution";
            this.valSpatialResolution.OverrideMax = false;
            this.valSpatialResolution.ShowButtons = false;
            this.valSpatialResolution.Size = new Size(0x11e, 15);
            this.valSpatialResolution.SpinWidth = 60;
            this.valSpatialResolution.Style = ICC.Graphite.SpinLabel.Styles.Sliders;
            this.valSpatialResolution.TabIndex = 130;
            this.valSpatialResolution.Text = "Spatial Resolution";
            base.toolTipProvider.SetToolTipImage(this.valSpatialResolution, null);
            this.valSpatialResolution.UnitLabel = "mm";
            this.valSpatialResolution.UnitMode = UnitModes.Distance;
            this.valSpatialResolution.UnitWidth = 0x2d;
            this.valSpatialResolution.Value = 0f;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Silver;
            base.ClientSize = new Size(840, 0x299);
            base.Name = "frmTOFDProbe";
            this.Text = "TOFD Probe Configuration";
            base.toolTipProvider.SetToolTipImage(this, null);
            base.Controls.SetChildIndex(this.groupBox1, 0);
            base.Controls.SetChildIndex(this.iccMetalGroupBox2, 0);
            base.Controls.SetChildIndex(this.slideTransparancy, 0);
            base.Controls.SetChildIndex(this.grpWedge, 0);
            base.Controls.SetChildIndex(this.Preview, 0);
            this.iccMetalGroupBox2.ResumeLayout(false);
            this.iccMetalGroupBox2.PerformLayout();
            this.grpWedge.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.imgLineColor).EndInit();
            ((ISupportInitialize) this.imgFillColor).EndInit();
            this.dock3.ResumeLayout(false);
            this.dock3.PerformLayout();
            this.dock2.ResumeLayout(false);
            this.dock2.PerformLayout();
            this.dock1.ResumeLayout(false);
            ((ISupportInitialize) this.imgBufferLevel).EndInit();
            this.dock4.ResumeLayout(false);
            this.dock5.ResumeLayout(false);
            this.dock6.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public override void CopyProbeToSliders(UTProbe Probe)
        {
            base.CopyProbeToSliders(Probe);
            // Probe must be a TOFDProbe; any other UTProbe makes this cast throw.
            TOFDProbe probe = (TOFDProbe) Probe;
            this.cmdShowBeamCoverage.Checked = probe.ShowCoverage;
            this.valResolutionDepth.Value = probe.SpatialResolutionDepth;
        }

        public override void CopySlidersToProbe(UTProbe Probe)
        {
            base.CopySlidersToProbe(Probe);
            TOFDProbe probe = (TOFDProbe) Probe;
            probe.ShowCoverage = this.cmdShowBeamCoverage.Checked;
            probe.SpatialResolutionDepth = this.valResolutionDepth.Value;
        }

        public frmTOFDProbe()
        {
            this.InitializeComponent();
        }

        private void BaseUpdatePreview(object sender, EventArgs e)
        {
            base.UpdatePreview(sender, e);
        }

        public override void UpdateParameterBound()
        {
            base.UpdateParameterBound();
            // Spatial resolution only flows from the probe to the label; CopySlidersToProbe never
            // writes it back, which keeps the label display-only.
            this.valSpatialResolution.Value = ((TOFDProbe) base.Probe).SpatialResolution;
        }

        private void valResolutionDepth_Validate(object sender, CancelEventArgs e)
        {
        }
    }
}
