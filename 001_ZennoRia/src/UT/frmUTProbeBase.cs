/*
 * A probe editor whose controls mirror one UTProbe's wedge, transducer and beam display settings,
 * with a rendered preview of the probe. CopyObjectsToSliders fills the controls from Probe with
 * mblnFilling set, so their change handlers stay quiet. After that, any control change runs
 * UpdatePreview, which copies every control back into Probe, refreshes the near-field, spread and
 * aperture read-outs, redraws the preview and raises Update. Transducer and dB-drop changes also
 * raise ParameterBoundsChanged, and the wedge and transducer colour strips raise ColorChanged.
 * Probe must be assigned before the form is filled or loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESGraphics3;
using ZennoRia.UTObjects.Traditional;

namespace ZennoRia.UT
{
	/// <summary>
	/// Configuration form shared by conventional UT and TOFD probes: wedge, transducer and beam
	/// settings with a preview. frmUTProbe and frmTOFDProbe add their own controls to dock6 and
	/// groupBox1. The probe boxes keep one instance, so a user's close only hides it.
	/// </summary>
	public class frmUTProbeBase : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Disposing components also releases the tooltip provider, which is created inside that
		/// container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds three group boxes on the left at tops 33, 303 and 508, each with docked header
		/// and colour strips and sliders placed from 52 down in steps of 21, and docks the preview
		/// to the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTipProvider = new ICC.Popups.SuperTooltip(this.components);
			this.grpWedge = new ICC.Graphite.GroupBox();
			this.dock3 = new ICC.Plastic.Dock();
			this.lblWedgePartNumber = new RenameLabel();
			this.dock5 = new ICC.Plastic.Dock();
			this.colorPropsWedge = new ColorProps();
			this.valAngle = new ValueSpinSlider();
			this.valFrontHeight = new ValueSpinSlider();
			this.valBackHeight = new ValueSpinSlider();
			this.valLength = new ValueSpinSlider();
			this.valExitPoint = new ValueSpinSlider();
			this.valWidth = new ValueSpinSlider();
			this.valWedgeVelocity = new ValueSpinSlider();
			this.valInset = new ValueSpinSlider();
			this.iccMetalGroupBox2 = new ICC.Graphite.GroupBox();
			this.dock2 = new ICC.Plastic.Dock();
			this.lblTransducerPartNumber = new RenameLabel();
			this.cboShape = new System.Windows.Forms.ComboBox();
			this.dock4 = new ICC.Plastic.Dock();
			this.colorPropsTransducer = new ColorProps();
			this.valTransDiameter = new ValueSpinSlider();
			this.valTransLength = new ValueSpinSlider();
			this.valTransWidth = new ValueSpinSlider();
			this.valTransHeight = new ValueSpinSlider();
			this.valTransFrequency = new ValueSpinSlider();
			this.valTotalAperture = new ValueLabel();
			this.groupBox1 = new ICC.Graphite.GroupBox();
			this.dock6 = new ICC.Plastic.Dock();
			this.label3 = new System.Windows.Forms.Label();
			this.valTransDBDrop = new ValueSpinSlider();
			this.valBeamSpread = new ValueLabel();
			this.valNearField = new ValueLabel();
			this.dock1 = new ICC.Plastic.Dock();
			this.imgLineColor = new System.Windows.Forms.PictureBox();
			this.ColorBeamLine = new ICC.Style.StyleColor();
			this.imgFillColor = new System.Windows.Forms.PictureBox();
			this.ColorBeamFill = new ICC.Style.StyleColor();
			this.imgBufferLevel = new System.Windows.Forms.PictureBox();
			this.slideTransparancy = new ICC.Graphite.Slider();
			this.Preview = new ESGraphics3.RenderBox();
			this.grpWedge.SuspendLayout();
			this.dock3.SuspendLayout();
			this.dock5.SuspendLayout();
			this.iccMetalGroupBox2.SuspendLayout();
			this.dock2.SuspendLayout();
			this.dock4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.dock1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgLineColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgFillColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgBufferLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// grpWedge
			// 
			this.grpWedge.BackColor = System.Drawing.Color.Transparent;
			this.grpWedge.ClientColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.grpWedge.Controls.Add(this.valInset);
			this.grpWedge.Controls.Add(this.valWedgeVelocity);
			this.grpWedge.Controls.Add(this.valWidth);
			this.grpWedge.Controls.Add(this.valExitPoint);
			this.grpWedge.Controls.Add(this.valLength);
			this.grpWedge.Controls.Add(this.valBackHeight);
			this.grpWedge.Controls.Add(this.valFrontHeight);
			this.grpWedge.Controls.Add(this.valAngle);
			this.grpWedge.Controls.Add(this.dock5);
			this.grpWedge.Controls.Add(this.dock3);
			this.grpWedge.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grpWedge.Location = new System.Drawing.Point(3, 33);
			this.grpWedge.Name = "grpWedge";
			this.grpWedge.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.grpWedge.Size = new System.Drawing.Size(384, 266);
			this.grpWedge.Style = ICC.Graphite.GroupBoxStyles.Standard;
			this.grpWedge.Text = "$1106 Wedge";
			// 
			// dock3
			// 
			this.dock3.ColorFrom = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dock3.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock3.Controls.Add(this.lblWedgePartNumber);
			this.dock3.Dock = System.Windows.Forms.DockStyle.Top;
			this.dock3.Name = "dock3";
			this.dock3.Plastic = false;
			this.dock3.ShowSeperator = false;
			this.dock3.Size = new System.Drawing.Size(380, 25);
			// 
			// lblWedgePartNumber
			// 
			this.lblWedgePartNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblWedgePartNumber.Location = new System.Drawing.Point(87, 4);
			this.lblWedgePartNumber.Name = "lblWedgePartNumber";
			this.lblWedgePartNumber.Size = new System.Drawing.Size(290, 18);
			this.lblWedgePartNumber.Text = "Part Number";
			this.lblWedgePartNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.toolTipProvider.SetToolTip(this.lblWedgePartNumber, "$1258 Double-click to edit Wedge Part Number");
			this.lblWedgePartNumber.CaptionChanged += new System.EventHandler(this.UpdatePreview);
			// 
			// dock5
			// 
			this.dock5.ColorFrom = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dock5.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock5.Controls.Add(this.colorPropsWedge);
			this.dock5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock5.Name = "dock5";
			this.dock5.Plastic = false;
			this.dock5.ShowSeperator = false;
			this.dock5.Size = new System.Drawing.Size(380, 25);
			// 
			// colorPropsWedge
			// 
			this.colorPropsWedge.BackColor = System.Drawing.Color.Transparent;
			this.colorPropsWedge.BeamStyle = BeamRenderStyle.SolidBeam;
			this.colorPropsWedge.Location = new System.Drawing.Point(7, 4);
			this.colorPropsWedge.Name = "colorPropsWedge";
			this.colorPropsWedge.ShowBufferLevel = false;
			this.colorPropsWedge.ShowLineToColor = false;
			this.colorPropsWedge.ShowTextColor = false;
			this.colorPropsWedge.Size = new System.Drawing.Size(170, 20);
			this.colorPropsWedge.Changed += new System.EventHandler(this.colorProps_Changed);
			// 
			// wedge sliders
			// 
			InitSlider(this.valAngle, "valAngle", "$1069 Angle", 52, 0F, 80F, "degrees", UnitModes.Angle, this.UpdatePreview);
			InitSlider(this.valFrontHeight, "valFrontHeight", "Front Height", 73, 1F, 80F, "mm", UnitModes.Distance, this.UpdatePreview);
			InitSlider(this.valBackHeight, "valBackHeight", "Back Height", 94, 1F, 80F, "mm", UnitModes.Distance, this.UpdatePreview);
			InitSlider(this.valLength, "valLength", "$1067 Wedge Length", 115, 5F, 120F, "mm", UnitModes.Distance, this.UpdatePreview);
			InitSlider(this.valExitPoint, "valExitPoint", "Exit Point", 136, 0F, 120F, "mm", UnitModes.Distance, this.UpdatePreview);
			InitSlider(this.valWidth, "valWidth", "$1185 Width", 157, 5F, 60F, "mm", UnitModes.Distance, this.UpdatePreview);
			InitSlider(this.valWedgeVelocity, "valWedgeVelocity", "$1125 Velocity", 178, 0.5F, 15F, "mm/µs", UnitModes.Velocity, this.UpdatePreview);
			InitSlider(this.valInset, "valInset", "Inset", 199, 0F, 40F, "mm", UnitModes.Distance, this.UpdatePreview);
			this.toolTipProvider.SetToolTip(this.valExitPoint, "Wedge Exit Point");
			this.toolTipProvider.SetToolTip(this.valWidth, "$1318 Wedge Width");
			this.toolTipProvider.SetToolTip(this.valInset, "$1317 Wedge Inset");
			// 
			// iccMetalGroupBox2
			// 
			this.iccMetalGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.iccMetalGroupBox2.ClientColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.iccMetalGroupBox2.Controls.Add(this.valTotalAperture);
			this.iccMetalGroupBox2.Controls.Add(this.valTransFrequency);
			this.iccMetalGroupBox2.Controls.Add(this.valTransHeight);
			this.iccMetalGroupBox2.Controls.Add(this.valTransWidth);
			this.iccMetalGroupBox2.Controls.Add(this.valTransLength);
			this.iccMetalGroupBox2.Controls.Add(this.valTransDiameter);
			this.iccMetalGroupBox2.Controls.Add(this.dock4);
			this.iccMetalGroupBox2.Controls.Add(this.dock2);
			this.iccMetalGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.iccMetalGroupBox2.Location = new System.Drawing.Point(3, 303);
			this.iccMetalGroupBox2.Name = "iccMetalGroupBox2";
			this.iccMetalGroupBox2.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.iccMetalGroupBox2.Size = new System.Drawing.Size(384, 202);
			this.iccMetalGroupBox2.Style = ICC.Graphite.GroupBoxStyles.Standard;
			this.iccMetalGroupBox2.Text = "$1107 Transducer";
			// 
			// dock2
			// 
			this.dock2.ColorFrom = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dock2.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock2.Controls.Add(this.cboShape);
			this.dock2.Controls.Add(this.lblTransducerPartNumber);
			this.dock2.Dock = System.Windows.Forms.DockStyle.Top;
			this.dock2.Name = "dock2";
			this.dock2.Plastic = false;
			this.dock2.ShowSeperator = false;
			this.dock2.Size = new System.Drawing.Size(380, 25);
			// 
			// cboShape
			// 
			this.cboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboShape.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cboShape.Items.AddRange(new object[] { "Round", "Square" });
			this.cboShape.Location = new System.Drawing.Point(5, 2);
			this.cboShape.Name = "cboShape";
			this.cboShape.Size = new System.Drawing.Size(80, 21);
			this.toolTipProvider.SetToolTip(this.cboShape, "Crystal Shape");
			this.cboShape.SelectedIndexChanged += new System.EventHandler(this.UpdatePreviewAndBounds);
			// 
			// lblTransducerPartNumber
			// 
			this.lblTransducerPartNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblTransducerPartNumber.Location = new System.Drawing.Point(87, 4);
			this.lblTransducerPartNumber.Name = "lblTransducerPartNumber";
			this.lblTransducerPartNumber.Size = new System.Drawing.Size(290, 18);
			this.lblTransducerPartNumber.Text = "Part Number";
			this.lblTransducerPartNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblTransducerPartNumber.CaptionChanged += new System.EventHandler(this.UpdatePreview);
			// 
			// dock4
			// 
			this.dock4.ColorFrom = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dock4.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock4.Controls.Add(this.colorPropsTransducer);
			this.dock4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock4.Name = "dock4";
			this.dock4.Plastic = false;
			this.dock4.ShowSeperator = false;
			this.dock4.Size = new System.Drawing.Size(380, 25);
			// 
			// colorPropsTransducer
			// 
			this.colorPropsTransducer.BackColor = System.Drawing.Color.Transparent;
			this.colorPropsTransducer.BeamStyle = BeamRenderStyle.SolidBeam;
			this.colorPropsTransducer.Location = new System.Drawing.Point(7, 4);
			this.colorPropsTransducer.Name = "colorPropsTransducer";
			this.colorPropsTransducer.ShowBufferLevel = false;
			this.colorPropsTransducer.ShowLineToColor = false;
			this.colorPropsTransducer.ShowTextColor = false;
			this.colorPropsTransducer.Size = new System.Drawing.Size(170, 20);
			this.colorPropsTransducer.Changed += new System.EventHandler(this.colorProps_Changed);
			// 
			// transducer sliders
			// 
			InitSlider(this.valTransDiameter, "valTransDiameter", "Diameter", 52, 1F, 50F, "mm", UnitModes.Distance, this.UpdatePreviewAndBounds);
			InitSlider(this.valTransLength, "valTransLength", "Length", 73, 1F, 50F, "mm", UnitModes.Distance, this.UpdatePreviewAndBounds);
			InitSlider(this.valTransWidth, "valTransWidth", "$1185 Width", 94, 1F, 50F, "mm", UnitModes.Distance, this.UpdatePreviewAndBounds);
			InitSlider(this.valTransHeight, "valTransHeight", "$1068 Height", 115, 1F, 50F, "mm", UnitModes.Distance, this.UpdatePreview);
			InitSlider(this.valTransFrequency, "valTransFrequency", "Frequency", 136, 0.5F, 25F, "MHz", UnitModes.Custom, this.UpdatePreviewAndBounds);
			// 
			// valTotalAperture
			// 
			InitReadout(this.valTotalAperture, "valTotalAperture", "Aperture", new System.Drawing.Point(60, 157), 317, "mm", UnitModes.Distance);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.ClientColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.groupBox1.Controls.Add(this.valNearField);
			this.groupBox1.Controls.Add(this.valBeamSpread);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.valTransDBDrop);
			this.groupBox1.Controls.Add(this.dock1);
			this.groupBox1.Controls.Add(this.dock6);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox1.Location = new System.Drawing.Point(3, 508);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.groupBox1.Size = new System.Drawing.Size(384, 116);
			this.groupBox1.Style = ICC.Graphite.GroupBoxStyles.Standard;
			this.groupBox1.Text = "Beam";
			// 
			// dock6
			// 
			this.dock6.ColorFrom = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dock6.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock6.Dock = System.Windows.Forms.DockStyle.Top;
			this.dock6.Name = "dock6";
			this.dock6.Plastic = false;
			this.dock6.ShowSeperator = false;
			this.dock6.Size = new System.Drawing.Size(380, 25);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label3.Location = new System.Drawing.Point(4, 49);
			this.label3.Name = "label3";
			this.label3.Text = "dB Drop";
			// 
			// valTransDBDrop
			// 
			InitSlider(this.valTransDBDrop, "valTransDBDrop", "dB Drop", 52, -20F, -1F, "dB", UnitModes.Custom, this.UpdatePreviewAndBounds);
			this.valTransDBDrop.Location = new System.Drawing.Point(-72, 52);
			this.valTransDBDrop.Size = new System.Drawing.Size(246, 15);
			this.valTransDBDrop.Format = "0";
			// 
			// valBeamSpread
			// 
			InitReadout(this.valBeamSpread, "valBeamSpread", "Spread", new System.Drawing.Point(180, 52), 200, "degrees", UnitModes.Angle);
			// 
			// valNearField
			// 
			InitReadout(this.valNearField, "valNearField", "Near Field", new System.Drawing.Point(168, 73), 212, "mm", UnitModes.Distance);
			// 
			// dock1
			// 
			this.dock1.ColorFrom = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dock1.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock1.Controls.Add(this.imgBufferLevel);
			this.dock1.Controls.Add(this.ColorBeamFill);
			this.dock1.Controls.Add(this.imgFillColor);
			this.dock1.Controls.Add(this.ColorBeamLine);
			this.dock1.Controls.Add(this.imgLineColor);
			this.dock1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock1.Name = "dock1";
			this.dock1.Plastic = false;
			this.dock1.ShowSeperator = false;
			this.dock1.Size = new System.Drawing.Size(380, 25);
			// 
			// imgLineColor, ColorBeamLine, imgFillColor, ColorBeamFill, imgBufferLevel
			// 
			this.imgLineColor.Image = global::ZennoRia.Properties.Resources.BeamSpread;
			this.imgLineColor.Location = new System.Drawing.Point(7, 4);
			this.imgLineColor.Name = "imgLineColor";
			this.imgLineColor.Size = new System.Drawing.Size(16, 16);
			this.ColorBeamLine.Location = new System.Drawing.Point(25, 5);
			this.ColorBeamLine.Name = "ColorBeamLine";
			this.ColorBeamLine.ShowAlpha = false;
			this.ColorBeamLine.ShowNone = false;
			this.ColorBeamLine.Size = new System.Drawing.Size(50, 15);
			this.toolTipProvider.SetToolTip(this.ColorBeamLine, "Beam Line Color");
			this.ColorBeamLine.Changed += new System.EventHandler(this.UpdatePreview);
			this.imgFillColor.Image = global::ZennoRia.Properties.Resources.BeamCoverage;
			this.imgFillColor.Location = new System.Drawing.Point(85, 4);
			this.imgFillColor.Name = "imgFillColor";
			this.imgFillColor.Size = new System.Drawing.Size(16, 16);
			this.ColorBeamFill.Location = new System.Drawing.Point(103, 5);
			this.ColorBeamFill.Name = "ColorBeamFill";
			this.ColorBeamFill.ShowAlpha = false;
			this.ColorBeamFill.ShowNone = false;
			this.ColorBeamFill.Size = new System.Drawing.Size(50, 15);
			this.toolTipProvider.SetToolTip(this.ColorBeamFill, "Beam Fill Color");
			this.ColorBeamFill.Changed += new System.EventHandler(this.UpdatePreview);
			this.imgBufferLevel.Location = new System.Drawing.Point(163, 4);
			this.imgBufferLevel.Name = "imgBufferLevel";
			this.imgBufferLevel.Size = new System.Drawing.Size(16, 16);
			// 
			// slideTransparancy
			// 
			this.slideTransparancy.Location = new System.Drawing.Point(220, 9);
			this.slideTransparancy.Max = 255F;
			this.slideTransparancy.Min = 0F;
			this.slideTransparancy.Name = "slideTransparancy";
			this.slideTransparancy.Size = new System.Drawing.Size(84, 16);
			this.slideTransparancy.Value = 100F;
			this.toolTipProvider.SetToolTip(this.slideTransparancy, "Beam Fill Transparency");
			this.slideTransparancy.Change += new System.EventHandler(this.UpdatePreview);
			// 
			// Preview
			// 
			this.Preview.ActiveTool = ESGraphics3.esgTools.Pivot;
			this.Preview.AllowCopyPaste = false;
			this.Preview.BackColor = System.Drawing.Color.White;
			this.Preview.Dock = System.Windows.Forms.DockStyle.Right;
			this.Preview.DrawBorder = false;
			this.Preview.EditRedlineMenu = false;
			this.Preview.GeometryInspectorVisible = false;
			this.Preview.MouseWheelMode = ESGraphics3.RenderBox.MouseZoomModes.Zoom;
			this.Preview.Name = "Preview";
			this.Preview.ScaleMode = ESGraphics3.ScaleUnits.Millimeter;
			this.Preview.Size = new System.Drawing.Size(445, 627);
			this.Preview.FormatDimension += new ESGraphics3.RenderBox.FormatDimensionArgs(this.render_FormatDimension);
			// 
			// frmUTProbeBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(840, 627);
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.slideTransparancy);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.iccMetalGroupBox2);
			this.Controls.Add(this.grpWedge);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUTProbeBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "$1109 Probe Configuration";
			this.Load += new System.EventHandler(this.frmUTProbeBase_Load);
			this.Activated += new System.EventHandler(this.UpdatePreview);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUTProbeBase_FormClosing);
			this.grpWedge.ResumeLayout(false);
			this.dock3.ResumeLayout(false);
			this.dock5.ResumeLayout(false);
			this.iccMetalGroupBox2.ResumeLayout(false);
			this.dock2.ResumeLayout(false);
			this.dock4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.dock1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgLineColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgFillColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgBufferLevel)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Every slider shows one decimal and steps by 1 whatever its unit. The Changed handler
		/// passed in decides whether a move also raises ParameterBoundsChanged
		/// (UpdatePreviewAndBounds) or only redraws (UpdatePreview).
		/// </summary>
		private void InitSlider(ValueSpinSlider Slider, string Name, string Caption, int Top, float Min, float Max, string Units, UnitModes UnitMode, EventHandler Changed)
		{
			Slider.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			Slider.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			Slider.CaptionWidth = 100;
			Slider.FillVisible = true;
			Slider.Font = new System.Drawing.Font("Tahoma", 8.25F);
			Slider.Format = "0.0";
			Slider.Increment = 1F;
			Slider.Location = new System.Drawing.Point(7, Top);
			Slider.Min = Min;
			Slider.Max = Max;
			Slider.MaximumSize = new System.Drawing.Size(500, 15);
			Slider.MinimumSize = new System.Drawing.Size(30, 15);
			Slider.Name = Name;
			Slider.OverrideMax = false;
			Slider.Size = new System.Drawing.Size(370, 15);
			Slider.Text = Caption;
			Slider.UnitLabel = Units;
			Slider.UnitMode = UnitMode;
			Slider.Changed += Changed;
		}

		/// <summary>
		/// Read-outs are display only, with no edit box or spin buttons, and get a very wide Min
		/// and Max so computed values fall inside the range.
		/// </summary>
		private void InitReadout(ValueLabel Readout, string Name, string Caption, System.Drawing.Point Location, int Width, string Units, UnitModes UnitMode)
		{
			Readout.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			Readout.EditBox = false;
			Readout.Font = new System.Drawing.Font("Tahoma", 8.25F);
			Readout.Format = "0.0";
			Readout.Location = Location;
			Readout.Max = 1E+13F;
			Readout.Min = -1E+09F;
			Readout.Name = Name;
			Readout.OverrideMax = false;
			Readout.ShowButtons = false;
			Readout.Size = new System.Drawing.Size(Width, 15);
			Readout.SpinWidth = 60;
			Readout.Style = ICC.Graphite.SpinLabel.Styles.Standard;
			Readout.Text = Caption;
			Readout.UnitLabel = Units;
			Readout.UnitMode = UnitMode;
			Readout.UnitWidth = 45;
		}
		#endregion

		#region Controls
		/// <summary>
		/// Container for components such as the tooltip provider; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected ICC.Popups.SuperTooltip toolTipProvider;
		protected ICC.Graphite.GroupBox grpWedge;
		protected ICC.Plastic.Dock dock3;
		private RenameLabel lblWedgePartNumber;
		protected ICC.Plastic.Dock dock5;
		protected ColorProps colorPropsWedge;
		protected ValueSpinSlider valAngle;
		protected ValueSpinSlider valFrontHeight;
		protected ValueSpinSlider valBackHeight;
		protected ValueSpinSlider valLength;
		protected ValueSpinSlider valExitPoint;
		protected ValueSpinSlider valWidth;
		protected ValueSpinSlider valWedgeVelocity;
		protected ValueSpinSlider valInset;
		protected ICC.Graphite.GroupBox iccMetalGroupBox2;
		protected ICC.Plastic.Dock dock2;
		private RenameLabel lblTransducerPartNumber;
		/// <summary>
		/// The item order must match UTTransducerType, since the copy methods cast between the enum
		/// and the selected index.
		/// </summary>
		private System.Windows.Forms.ComboBox cboShape;
		protected ICC.Plastic.Dock dock4;
		protected ColorProps colorPropsTransducer;
		protected ValueSpinSlider valTransDiameter;
		protected ValueSpinSlider valTransLength;
		protected ValueSpinSlider valTransWidth;
		protected ValueSpinSlider valTransHeight;
		protected ValueSpinSlider valTransFrequency;
		protected ValueLabel valTotalAperture;
		protected ICC.Graphite.GroupBox groupBox1;
		protected ICC.Plastic.Dock dock6;
		protected System.Windows.Forms.Label label3;
		protected ValueSpinSlider valTransDBDrop;
		protected ValueLabel valBeamSpread;
		protected ValueLabel valNearField;
		protected ICC.Plastic.Dock dock1;
		protected System.Windows.Forms.PictureBox imgLineColor;
		private ICC.Style.StyleColor ColorBeamLine;
		protected System.Windows.Forms.PictureBox imgFillColor;
		private ICC.Style.StyleColor ColorBeamFill;
		protected System.Windows.Forms.PictureBox imgBufferLevel;
		/// <summary>
		/// Ranges from 0 to 255 and is copied into Probe.BeamFillAlpha as a whole number.
		/// </summary>
		protected ICC.Graphite.Slider slideTransparancy;
		protected ESGraphics3.RenderBox Preview;
		#endregion

		/// <summary>
		/// Must be assigned before the form is filled or shown; the probe box shares it with the
		/// form rather than handing over a copy.
		/// </summary>
		public UTProbe Probe;

		/// <summary>
		/// True while CopyObjectsToSliders fills the controls, so their change events do not copy
		/// half-filled values back into the probe or raise Update.
		/// </summary>
		private bool mblnFilling;

		#region Public Events
		/// <summary>
		/// Raised after every preview rebuild.
		/// </summary>
		public new event System.EventHandler Update;
		/// <summary>
		/// Raised after a transducer or beam value that changes the read-outs.
		/// </summary>
		public event System.EventHandler ParameterBoundsChanged;
		/// <summary>
		/// Raised only by the wedge and transducer colour strips; the beam line and fill colours
		/// raise only Update through UpdatePreview.
		/// </summary>
		public event System.EventHandler ColorChanged;
		#endregion

		public frmUTProbeBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Pushes the probe's values into the controls without raising Update.
		/// </summary>
		public void CopyObjectsToSliders()
		{
			mblnFilling = true;
			try
			{
				CopyProbeToSliders(Probe);
			}
			finally
			{
				// The finally block clears the flag even if a copy throws, so later edits still
				// reach the probe.
				mblnFilling = false;
			}
			// The read-outs are refreshed once at the end, because UpdatePreview skipped them
			// while the flag was set.
			UpdateParameterBound();
		}

		public virtual void CopyProbeToSliders(UTProbe Probe)
		{
			UTWedge Wedge = Probe.Wedge;
			valAngle.Value = Wedge.Angle;
			valFrontHeight.Value = Wedge.FrontHeight;
			valBackHeight.Value = Wedge.BackHeight;
			valLength.Value = Wedge.Length;
			valExitPoint.Value = Wedge.ExitPoint;
			valWidth.Value = Wedge.Width;
			valWedgeVelocity.Value = Wedge.Velocity;
			valInset.Value = Wedge.TransducerInset;
			colorPropsWedge.LineColor = Wedge.LineColor;
			colorPropsWedge.FillColor = Wedge.FillColor;
			lblWedgePartNumber.Text = Wedge.PartNumber;

			UTTransducer Transducer = Probe.Transducer;
			cboShape.SelectedIndex = (int)Transducer.ShapeType;
			valTransDiameter.Value = Transducer.Diameter;
			valTransLength.Value = Transducer.Length;
			valTransWidth.Value = Transducer.Width;
			valTransHeight.Value = Transducer.Height;
			valTransFrequency.Value = Transducer.Frequency;
			valTransDBDrop.Value = Transducer.DBDrop;
			colorPropsTransducer.LineColor = Transducer.LineColor;
			colorPropsTransducer.FillColor = Transducer.FillColor;
			lblTransducerPartNumber.Text = Transducer.PartNumber;

			ColorBeamLine.Color = Probe.BeamLineColor;
			ColorBeamFill.Color = Probe.BeamFillColor;
			slideTransparancy.Value = Probe.BeamFillAlpha;
		}

		/// <summary>
		/// Writes every control into the probe's wedge, transducer and beam settings.
		/// </summary>
		public virtual void CopySlidersToProbe(UTProbe Probe)
		{
			UTWedge Wedge = Probe.Wedge;
			Wedge.Angle = valAngle.Value;
			Wedge.FrontHeight = valFrontHeight.Value;
			Wedge.BackHeight = valBackHeight.Value;
			Wedge.Length = valLength.Value;
			Wedge.ExitPoint = valExitPoint.Value;
			Wedge.Width = valWidth.Value;
			Wedge.Velocity = valWedgeVelocity.Value;
			Wedge.TransducerInset = valInset.Value;
			Wedge.LineColor = colorPropsWedge.LineColor;
			Wedge.FillColor = colorPropsWedge.FillColor;
			Wedge.PartNumber = lblWedgePartNumber.Text;

			UTTransducer Transducer = Probe.Transducer;
			// Math.Max turns an empty selection (-1) into index 0, so the cast never sees a
			// negative value.
			Transducer.ShapeType = (UTTransducerType)Math.Max(0, cboShape.SelectedIndex);
			Transducer.Diameter = valTransDiameter.Value;
			Transducer.Length = valTransLength.Value;
			Transducer.Width = valTransWidth.Value;
			Transducer.Height = valTransHeight.Value;
			Transducer.Frequency = valTransFrequency.Value;
			Transducer.DBDrop = valTransDBDrop.Value;
			// KFactor is looked up from the dB drop rounded to a whole number; for example, -6.4
			// dB reads the entry for -6. It is recomputed on every copy rather than edited
			// directly.
			Transducer.KFactor = Program.srvTableLookup.GetKFactor((int)Math.Round(Transducer.DBDrop));
			Transducer.LineColor = colorPropsTransducer.LineColor;
			Transducer.FillColor = colorPropsTransducer.FillColor;
			Transducer.PartNumber = lblTransducerPartNumber.Text;

			Probe.BeamLineColor = ColorBeamLine.Color;
			Probe.BeamFillColor = ColorBeamFill.Color;
			// The float slider value is truncated; for example, 100.7 becomes 100.
			Probe.BeamFillAlpha = (int)slideTransparancy.Value;
		}

		/// <summary>
		/// Refreshes the read-outs: near field, beam spread in the piece and crystal aperture.
		/// </summary>
		public virtual void UpdateParameterBound()
		{
			// An exception here, including one from a null Probe, stops the refresh and leaves the
			// remaining read-outs at their previous values.
			try
			{
				valNearField.Value = (float)Probe.NearField;
				valBeamSpread.Value = Probe.BeamSpreadPiece;
				// A round crystal reports its diameter as the aperture, and any other shape
				// reports its length.
				valTotalAperture.Value = Probe.Transducer.ShapeType == UTTransducerType.Round ? Probe.Transducer.Diameter : Probe.Transducer.Length;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The controls are the source of truth: they are copied into the probe before the preview
		/// is rebuilt and Update is raised.
		/// </summary>
		protected void UpdatePreview(object sender, EventArgs e)
		{
			// Skipped while filling, so each control set during CopyObjectsToSliders does not
			// write a half-filled state back into the probe, and skipped before Probe is assigned.
			if (mblnFilling || Probe == null)
				return;
			try
			{
				CopySlidersToProbe(Probe);
				UpdateParameterBound();

				// The preview is rebuilt from scratch on one new layer and refitted to it each
				// time.
				Preview.Layers.Clear();
				esgLayer layer = new esgLayer();
				Probe.RenderPreview(layer);
				Preview.Layers.Add(layer);
				Preview.Fit();
				// A failing listener does not stop the redraw.
				try
				{
					if (this.Update != null)
					{
						this.Update(this, e);
					}
				}
				catch
				{
				}
			}
			catch
			{
			}
		}

		private void UpdatePreviewAndBounds(object sender, EventArgs e)
		{
			UpdatePreview(sender, e);
			// The fill check is repeated here because UpdatePreview's early return does not stop
			// this method from going on to raise the event.
			if (!mblnFilling && ParameterBoundsChanged != null)
			{
				ParameterBoundsChanged(this, null);
			}
		}

		private void colorProps_Changed(object sender, EventArgs e)
		{
			if (mblnFilling)
				return;
			UpdatePreview(sender, e);
			if (ColorChanged != null)
			{
				ColorChanged(this, null);
			}
		}

		private string render_FormatDimension(object sender, float Measurement)
		{
			// Formats the preview's dimension labels with the program's measurement formatting.
			return Common.FormatMeasurement(Measurement);
		}

		private void frmUTProbeBase_Load(object sender, EventArgs e)
		{
			try
			{
				// Localization and scale-unit failures are swallowed, so the form still loads and
				// draws its preview.
				Program.srvLocal.LocalizeControls(this, this.toolTipProvider);
				Program.srvLocal.LocalizeComponents(this.components);
				Preview.ScaleMode = Program.Options.DrawingScaleUnits();
			}
			catch
			{
			}
			UpdatePreview(null, null);
		}

		/// <summary>
		/// A user's close only hides the form, so the probe box can show it again, and takes one
		/// undo snapshot of the edits.
		/// </summary>
		private void frmUTProbeBase_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Cancelling keeps this instance alive for the probe box to show again; other
				// close reasons let the form close without an undo snapshot.
				e.Cancel = true;
				this.Hide();
				Program.UndoSnapshot(string.Format("Edits to Probe \"{0}\" Parameters", this.Probe.Name));
				// The owner is focused only when one was set; a form shown without an owner just
				// hides.
				if (this.Owner != null)
				{
					this.Owner.Focus();
				}
			}
		}
	}
}
