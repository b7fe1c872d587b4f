/*
 * A Windows Forms dialog that edits the wedge and transducer of the PAProbe held in the public
 * Probe field, and can draw a preview of it. Slider and colour changes run UpdateDrawing, which
 * copies every control into Probe, refreshes the read-only derived values (aperture, wedge length,
 * element gap), rebuilds the Preview layer and raises Update. File open and database import go the
 * other way: they write into Probe first, then CopyObjectsToSliders pushes the values back into
 * the controls. Probe is assigned from outside and dereferenced by nearly every handler. Closing
 * the form by the user only hides it, so its state survives until it is shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Data;

namespace ZennoRia.PA
{
	public class frmPAProbe : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Disposing the components container also releases everything created with it, including
		/// the tooltip provider, both context menus and ImportTableList, before the base form is
		/// torn down.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Wedge sliders are wired to UpdateDrawing or small wrappers around it. Transducer sliders
		/// go through UpdateDrawingAndBounds, which also raises ParameterBoundsChanged. Captions
		/// starting with a dollar-number are set as they stand here and later passed to
		/// Program.srvLocal.LocalizeControls in frmWedge_Load. Preview starts hidden and is sized
		/// in Load.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
			this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
			this.theHelpProvider = new System.Windows.Forms.HelpProvider();
			this.contextVelocity = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.grpWedge = new ICC.Graphite.GroupBox();
			this.dock1 = new ICC.Plastic.Dock();
			this.colorPropsWedge = new ColorProps();
			this.dock3 = new ICC.Plastic.Dock();
			this.toolButton1 = new ICC.Plastic.ToolButton();
			this.cmdWedgeOpen = new ICC.Plastic.ToolButton();
			this.cmdWedgeImport = new ICC.Plastic.ToolButton();
			this.cmdWedgeSave = new ICC.Plastic.ToolButton();
			this.valWidth = new ValueSpinSlider();
			this.lblWedgePartNumber = new RenameLabel();
			this.valLength = new ValueLabel();
			this.valWedgeVelocity = new ValueSpinSlider();
			this.valAngle = new ValueSpinSlider();
			this.valInset = new ValueSpinSlider();
			this.valZ = new ValueSpinSlider();
			this.valXT = new ValueSpinSlider();
			this.valX = new ValueSpinSlider();
			this.valHeight = new ValueSpinSlider();
			this.iccMetalGroupBox2 = new ICC.Graphite.GroupBox();
			this.dock4 = new ICC.Plastic.Dock();
			this.colorPropsTransducer = new ColorProps();
			this.dock2 = new ICC.Plastic.Dock();
			this.cmdTransducerOpen = new ICC.Plastic.ToolButton();
			this.cmdTransducerImport = new ICC.Plastic.ToolButton();
			this.cmdTransducerSave = new ICC.Plastic.ToolButton();
			this.valTransElementGap = new ValueLabel();
			this.valTransElementLength = new ValueSpinSlider();
			this.valTransElementWidth = new ValueSpinSlider();
			this.valTransFrequence = new ValueSpinSlider();
			this.lblTransducerPartNumber = new RenameLabel();
			this.valTotalAperture = new ValueLabel();
			this.valTransducerElementPitch = new ValueSpinSlider();
			this.valTransducerTotalElements = new ValueSpinSlider();
			this.toolTipProvider = new ICC.Popups.SuperTooltip(this.components);
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.plasticToolStrip1 = new ICC.Plastic.PlasticToolStrip();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdShowPreview = new System.Windows.Forms.ToolStripButton();
			this.cmdHelp = new System.Windows.Forms.ToolStripButton();
			this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Preview = new ESGraphics3.RenderBox();
			this.ImportTableList = new ZennoRia.Controls.TableList(this.components);
			this.grpWedge.SuspendLayout();
			this.dock1.SuspendLayout();
			this.dock3.SuspendLayout();
			this.iccMetalGroupBox2.SuspendLayout();
			this.dock4.SuspendLayout();
			this.dock2.SuspendLayout();
			this.plasticToolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dlgFileSave
			// 
			this.dlgFileSave.DefaultExt = "ebw";
			this.dlgFileSave.Filter = "PA Probe file (*.ebw)|*.ebw";
			// 
			// dlgFileOpen
			// 
			this.dlgFileOpen.Filter = "PA Probe file (*.ebw)|*.ebw";
			// 
			// theHelpProvider
			// 
			this.theHelpProvider.HelpNamespace = "ZennoRia.chm";
			// 
			// contextVelocity
			// 
			this.contextVelocity.Name = "contextVelocity";
			this.contextVelocity.Size = new System.Drawing.Size(61, 4);
			this.toolTipProvider.SetToolTipImage(this.contextVelocity, null);
			// 
			// grpWedge
			// 
			this.grpWedge.BackColor = System.Drawing.Color.Transparent;
			this.grpWedge.ClientColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.grpWedge.Controls.Add(this.dock1);
			this.grpWedge.Controls.Add(this.dock3);
			this.grpWedge.Controls.Add(this.valWidth);
			this.grpWedge.Controls.Add(this.lblWedgePartNumber);
			this.grpWedge.Controls.Add(this.valLength);
			this.grpWedge.Controls.Add(this.valWedgeVelocity);
			this.grpWedge.Controls.Add(this.valAngle);
			this.grpWedge.Controls.Add(this.valInset);
			this.grpWedge.Controls.Add(this.valZ);
			this.grpWedge.Controls.Add(this.valXT);
			this.grpWedge.Controls.Add(this.valX);
			this.grpWedge.Controls.Add(this.valHeight);
			this.grpWedge.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpWedge.Location = new System.Drawing.Point(3, 33);
			this.grpWedge.Name = "grpWedge";
			this.grpWedge.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.grpWedge.Size = new System.Drawing.Size(384, 262);
			this.grpWedge.Style = ICC.Graphite.GroupBoxStyles.Standard;
			this.grpWedge.TabIndex = 55;
			this.grpWedge.Text = "$1106 Wedge";
			this.toolTipProvider.SetToolTipImage(this.grpWedge, null);
			// 
			// dock1
			// 
			this.dock1.ColorFrom = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.dock1.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock1.Controls.Add(this.colorPropsWedge);
			this.dock1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock1.Location = new System.Drawing.Point(2, 235);
			this.dock1.Name = "dock1";
			this.dock1.Plastic = false;
			this.dock1.ShowSeperator = false;
			this.dock1.Size = new System.Drawing.Size(380, 25);
			this.dock1.TabIndex = 136;
			this.toolTipProvider.SetToolTipImage(this.dock1, null);
			// 
			// colorPropsWedge
			// 
			this.colorPropsWedge.BackColor = System.Drawing.Color.Transparent;
			this.colorPropsWedge.BeamStyle = BeamRenderStyle.SolidBeam;
			this.colorPropsWedge.BufferLevel = 0;
			this.colorPropsWedge.FillColor = System.Drawing.Color.Blue;
			this.colorPropsWedge.LineColor = System.Drawing.Color.Navy;
			this.colorPropsWedge.LineToColor = System.Drawing.Color.Navy;
			this.colorPropsWedge.Location = new System.Drawing.Point(7, 4);
			this.colorPropsWedge.MinimumSize = new System.Drawing.Size(0, 16);
			this.colorPropsWedge.Name = "colorPropsWedge";
			this.colorPropsWedge.ShowBufferLevel = false;
			this.colorPropsWedge.ShowFillColor = true;
			this.colorPropsWedge.ShowLineColor = true;
			this.colorPropsWedge.ShowLineToColor = false;
			this.colorPropsWedge.ShowTextColor = false;
			this.colorPropsWedge.Size = new System.Drawing.Size(170, 20);
			this.colorPropsWedge.TabIndex = 106;
			this.colorPropsWedge.TextColor = System.Drawing.Color.Navy;
			this.toolTipProvider.SetToolTipImage(this.colorPropsWedge, null);
			this.colorPropsWedge.Changed += new System.EventHandler(this.colorPropsWedge_Changed);
			// 
			// dock3
			// 
			this.dock3.ColorFrom = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.dock3.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock3.Controls.Add(this.toolButton1);
			this.dock3.Controls.Add(this.cmdWedgeOpen);
			this.dock3.Controls.Add(this.cmdWedgeImport);
			this.dock3.Controls.Add(this.cmdWedgeSave);
			this.dock3.Dock = System.Windows.Forms.DockStyle.Top;
			this.dock3.Location = new System.Drawing.Point(2, 20);
			this.dock3.Name = "dock3";
			this.dock3.Plastic = false;
			this.dock3.ShowSeperator = false;
			this.dock3.Size = new System.Drawing.Size(380, 25);
			this.dock3.TabIndex = 135;
			this.toolTipProvider.SetToolTipImage(this.dock3, null);
			// 
			// toolButton1
			// 
			this.toolButton1.BackColor = System.Drawing.Color.Transparent;
			this.toolButton1.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.toolButton1.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.AutoSize;
			this.toolButton1.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Normal;
			this.toolButton1.Checked = false;
			this.toolButton1.CustomDraw = null;
			this.toolButton1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.toolButton1.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.toolButton1.DropDownControl = null;
			this.toolButton1.DropDownMenu = this.contextVelocity;
			this.toolButton1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.toolButton1.Image = global::ZennoRia.Properties.Resources.Velocity;
			this.toolButton1.Location = new System.Drawing.Point(346, 1);
			this.toolButton1.Margin = new System.Windows.Forms.Padding(2);
			this.toolButton1.MaximumSize = new System.Drawing.Size(200, 22);
			this.toolButton1.MinimumSize = new System.Drawing.Size(33, 22);
			this.toolButton1.Name = "toolButton1";
			this.toolButton1.ShowArrow = true;
			this.toolButton1.Size = new System.Drawing.Size(33, 22);
			this.toolButton1.TabIndex = 130;
			this.toolTipProvider.SetToolTip(this.toolButton1, "Wedge Material");
			this.toolTipProvider.SetToolTipImage(this.toolButton1, null);
			// 
			// cmdWedgeOpen
			// 
			this.cmdWedgeOpen.AutoSize = true;
			this.cmdWedgeOpen.BackColor = System.Drawing.Color.Transparent;
			this.cmdWedgeOpen.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.cmdWedgeOpen.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Image;
			this.cmdWedgeOpen.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.PushButton;
			this.cmdWedgeOpen.Checked = false;
			this.cmdWedgeOpen.CustomDraw = null;
			this.cmdWedgeOpen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdWedgeOpen.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.cmdWedgeOpen.DropDownControl = null;
			this.cmdWedgeOpen.DropDownMenu = null;
			this.cmdWedgeOpen.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdWedgeOpen.Image = global::ZennoRia.Properties.Resources.WedgeOpen;
			this.cmdWedgeOpen.Location = new System.Drawing.Point(3, 1);
			this.cmdWedgeOpen.Margin = new System.Windows.Forms.Padding(2);
			this.cmdWedgeOpen.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdWedgeOpen.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdWedgeOpen.Name = "cmdWedgeOpen";
			this.cmdWedgeOpen.ShowArrow = false;
			this.cmdWedgeOpen.Size = new System.Drawing.Size(25, 22);
			this.cmdWedgeOpen.TabIndex = 129;
			this.toolTipProvider.SetToolTip(this.cmdWedgeOpen, "$1347 Open Wedge");
			this.toolTipProvider.SetToolTipImage(this.cmdWedgeOpen, null);
			this.cmdWedgeOpen.Click += new System.EventHandler(this.cmdWedgeOpen_Click);
			// 
			// cmdWedgeImport
			// 
			this.cmdWedgeImport.BackColor = System.Drawing.Color.Transparent;
			this.cmdWedgeImport.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.cmdWedgeImport.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Text;
			this.cmdWedgeImport.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.PushButton;
			this.cmdWedgeImport.Checked = false;
			this.cmdWedgeImport.CustomDraw = null;
			this.cmdWedgeImport.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdWedgeImport.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.cmdWedgeImport.DropDownControl = null;
			this.cmdWedgeImport.DropDownMenu = null;
			this.cmdWedgeImport.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdWedgeImport.Image = global::ZennoRia.Properties.Resources.ImportWedge;
			this.cmdWedgeImport.Location = new System.Drawing.Point(53, 1);
			this.cmdWedgeImport.Margin = new System.Windows.Forms.Padding(2);
			this.cmdWedgeImport.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdWedgeImport.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdWedgeImport.Name = "cmdWedgeImport";
			this.cmdWedgeImport.ShowArrow = false;
			this.cmdWedgeImport.Size = new System.Drawing.Size(24, 22);
			this.cmdWedgeImport.TabIndex = 128;
			this.toolTipProvider.SetToolTip(this.cmdWedgeImport, "$1349 Import Wedge");
			this.toolTipProvider.SetToolTipImage(this.cmdWedgeImport, null);
			this.cmdWedgeImport.Click += new System.EventHandler(this.cmdImportWedge_Click);
			// 
			// cmdWedgeSave
			// 
			this.cmdWedgeSave.AutoSize = true;
			this.cmdWedgeSave.BackColor = System.Drawing.Color.Transparent;
			this.cmdWedgeSave.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.cmdWedgeSave.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Vector;
			this.cmdWedgeSave.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.PushButton;
			this.cmdWedgeSave.Checked = false;
			this.cmdWedgeSave.CustomDraw = null;
			this.cmdWedgeSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdWedgeSave.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.cmdWedgeSave.DropDownControl = null;
			this.cmdWedgeSave.DropDownMenu = null;
			this.cmdWedgeSave.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdWedgeSave.Image = global::ZennoRia.Properties.Resources.WedgeSave;
			this.cmdWedgeSave.Location = new System.Drawing.Point(28, 1);
			this.cmdWedgeSave.Margin = new System.Windows.Forms.Padding(2);
			this.cmdWedgeSave.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdWedgeSave.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdWedgeSave.Name = "cmdWedgeSave";
			this.cmdWedgeSave.ShowArrow = false;
			this.cmdWedgeSave.Size = new System.Drawing.Size(25, 22);
			this.cmdWedgeSave.TabIndex = 127;
			this.toolTipProvider.SetToolTip(this.cmdWedgeSave, "$1348 Save Wedge");
			this.toolTipProvider.SetToolTipImage(this.cmdWedgeSave, null);
			this.cmdWedgeSave.Click += new System.EventHandler(this.cmdWedgeSave_Click);
			// 
			// valWidth
			// 
			this.valWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valWidth.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valWidth.CaptionWidth = 100;
			this.valWidth.FillVisible = true;
			this.valWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valWidth.Format = "0.0";
			this.valWidth.Glyph = null;
			this.valWidth.Increment = 1F;
			this.valWidth.Location = new System.Drawing.Point(7, 178);
			this.valWidth.Max = 60F;
			this.valWidth.MaximumSize = new System.Drawing.Size(500, 15);
			this.valWidth.Min = 5F;
			this.valWidth.MinimumSize = new System.Drawing.Size(30, 15);
			this.valWidth.Name = "valWidth";
			this.valWidth.OverrideMax = false;
			this.valWidth.Size = new System.Drawing.Size(370, 15);
			this.valWidth.TabIndex = 107;
			this.valWidth.Text = "$1185 Width";
			this.toolTipProvider.SetToolTip(this.valWidth, "$1318 Wedge Width");
			this.toolTipProvider.SetToolTipImage(this.valWidth, global::ZennoRia.Properties.Resources.TipWedgeDimWidth);
			this.valWidth.UnitLabel = "mm";
			this.valWidth.UnitMode = UnitModes.Distance;
			this.valWidth.Value = 10F;
			this.valWidth.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// lblWedgePartNumber
			// 
			this.lblWedgePartNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblWedgePartNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWedgePartNumber.Location = new System.Drawing.Point(87, 4);
			this.lblWedgePartNumber.Name = "lblWedgePartNumber";
			this.lblWedgePartNumber.Size = new System.Drawing.Size(290, 18);
			this.lblWedgePartNumber.TabIndex = 91;
			this.lblWedgePartNumber.Text = "Part Number";
			this.lblWedgePartNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.toolTipProvider.SetToolTip(this.lblWedgePartNumber, "$1258 Double-click to edit Wedge Part Number");
			this.toolTipProvider.SetToolTipImage(this.lblWedgePartNumber, null);
			this.lblWedgePartNumber.CaptionChanged += new System.EventHandler(this.UpdateDrawing);
			this.lblWedgePartNumber.Click += new System.EventHandler(this.lblWedgePartNumber_Click);
			// 
			// valLength
			// 
			this.valLength.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valLength.EditBox = false;
			this.valLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valLength.Format = "0.0";
			this.valLength.Location = new System.Drawing.Point(60, 220);
			this.valLength.Max = 1E+13F;
			this.valLength.MaximumSize = new System.Drawing.Size(1000, 15);
			this.valLength.Min = -1E+09F;
			this.valLength.MinimumSize = new System.Drawing.Size(100, 15);
			this.valLength.Name = "valLength";
			this.valLength.OverrideMax = false;
			this.valLength.ShowButtons = false;
			this.valLength.Size = new System.Drawing.Size(317, 15);
			this.valLength.SpinWidth = 60;
			this.valLength.Style = ICC.Graphite.SpinLabel.Styles.Standard;
			this.valLength.TabIndex = 88;
			this.valLength.Text = "$1067 Wedge Length";
			this.toolTipProvider.SetToolTip(this.valLength, "$1319 Wedge Length");
			this.toolTipProvider.SetToolTipImage(this.valLength, global::ZennoRia.Properties.Resources.TipWedgeDimLength);
			this.valLength.UnitLabel = "mm";
			this.valLength.UnitMode = UnitModes.Distance;
			this.valLength.UnitWidth = 45;
			this.valLength.Value = 1F;
			// 
			// valWedgeVelocity
			// 
			this.valWedgeVelocity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valWedgeVelocity.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valWedgeVelocity.CaptionWidth = 100;
			this.valWedgeVelocity.ContextMenuStrip = this.contextVelocity;
			this.valWedgeVelocity.FillVisible = true;
			this.valWedgeVelocity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valWedgeVelocity.Format = "0.0";
			this.valWedgeVelocity.Glyph = null;
			this.valWedgeVelocity.Increment = 1F;
			this.valWedgeVelocity.Location = new System.Drawing.Point(7, 52);
			this.valWedgeVelocity.Max = 15F;
			this.valWedgeVelocity.MaximumSize = new System.Drawing.Size(1000, 15);
			this.valWedgeVelocity.Min = 0F;
			this.valWedgeVelocity.MinimumSize = new System.Drawing.Size(30, 15);
			this.valWedgeVelocity.Name = "valWedgeVelocity";
			this.valWedgeVelocity.OverrideMax = false;
			this.valWedgeVelocity.Size = new System.Drawing.Size(370, 15);
			this.valWedgeVelocity.TabIndex = 82;
			this.valWedgeVelocity.Text = "$1125 Velocity";
			this.toolTipProvider.SetToolTipImage(this.valWedgeVelocity, null);
			this.valWedgeVelocity.UnitLabel = "mm/µs";
			this.valWedgeVelocity.UnitMode = UnitModes.Velocity;
			this.valWedgeVelocity.Value = 2.4F;
			this.valWedgeVelocity.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// valAngle
			// 
			this.valAngle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valAngle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valAngle.CaptionWidth = 100;
			this.valAngle.FillVisible = true;
			this.valAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valAngle.Format = "0.0";
			this.valAngle.Glyph = null;
			this.valAngle.Increment = 1F;
			this.valAngle.Location = new System.Drawing.Point(7, 199);
			this.valAngle.Max = 90F;
			this.valAngle.MaximumSize = new System.Drawing.Size(500, 15);
			this.valAngle.Min = 0F;
			this.valAngle.MinimumSize = new System.Drawing.Size(30, 15);
			this.valAngle.Name = "valAngle";
			this.valAngle.OverrideMax = false;
			this.valAngle.Size = new System.Drawing.Size(370, 15);
			this.valAngle.TabIndex = 74;
			this.valAngle.Text = "$1069 Angle";
			this.toolTipProvider.SetToolTip(this.valAngle, "$1316 Wedge Angle");
			this.toolTipProvider.SetToolTipImage(this.valAngle, global::ZennoRia.Properties.Resources.TipWedgeDimAngle);
			this.valAngle.UnitLabel = "degrees";
			this.valAngle.UnitMode = UnitModes.Angle;
			this.valAngle.Value = 36F;
			this.valAngle.Changed += new System.EventHandler(this.valAngle_Changed);
			this.valAngle.Validate += new System.ComponentModel.CancelEventHandler(this.valAngle_Validate);
			// 
			// valInset
			// 
			this.valInset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valInset.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valInset.CaptionWidth = 100;
			this.valInset.FillVisible = true;
			this.valInset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valInset.Format = "0.00";
			this.valInset.Glyph = null;
			this.valInset.Increment = 1F;
			this.valInset.Location = new System.Drawing.Point(7, 136);
			this.valInset.Max = 100F;
			this.valInset.MaximumSize = new System.Drawing.Size(500, 15);
			this.valInset.Min = 0F;
			this.valInset.MinimumSize = new System.Drawing.Size(30, 15);
			this.valInset.Name = "valInset";
			this.valInset.OverrideMax = false;
			this.valInset.Size = new System.Drawing.Size(370, 15);
			this.valInset.TabIndex = 70;
			this.valInset.Text = "Inset";
			this.toolTipProvider.SetToolTip(this.valInset, "$1317 Wedge Inset");
			this.toolTipProvider.SetToolTipImage(this.valInset, global::ZennoRia.Properties.Resources.TipWedgeDimInset);
			this.valInset.UnitLabel = "mm";
			this.valInset.UnitMode = UnitModes.Distance;
			this.valInset.Value = 11F;
			this.valInset.Changed += new System.EventHandler(this.valInset_Changed);
			this.valInset.Validate += new System.ComponentModel.CancelEventHandler(this.valZ_Validate);
			// 
			// valZ
			// 
			this.valZ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valZ.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valZ.CaptionWidth = 100;
			this.valZ.FillVisible = true;
			this.valZ.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valZ.Format = "0.00";
			this.valZ.Glyph = null;
			this.valZ.Increment = 1F;
			this.valZ.Location = new System.Drawing.Point(7, 115);
			this.valZ.Max = 100F;
			this.valZ.MaximumSize = new System.Drawing.Size(500, 15);
			this.valZ.Min = 0F;
			this.valZ.MinimumSize = new System.Drawing.Size(30, 15);
			this.valZ.Name = "valZ";
			this.valZ.OverrideMax = false;
			this.valZ.Size = new System.Drawing.Size(370, 15);
			this.valZ.TabIndex = 70;
			this.valZ.Text = "Z";
			this.toolTipProvider.SetToolTip(this.valZ, "$1314 Wedge Z");
			this.toolTipProvider.SetToolTipImage(this.valZ, global::ZennoRia.Properties.Resources.TipWedgeDimZ);
			this.valZ.UnitLabel = "mm";
			this.valZ.UnitMode = UnitModes.Distance;
			this.valZ.Value = 11F;
			this.valZ.Changed += new System.EventHandler(this.valZ_Changed);
			this.valZ.Validate += new System.ComponentModel.CancelEventHandler(this.valZ_Validate);
			// 
			// valXT
			// 
			this.valXT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valXT.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valXT.CaptionWidth = 100;
			this.valXT.FillVisible = true;
			this.valXT.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valXT.Format = "0.0";
			this.valXT.Glyph = null;
			this.valXT.Increment = 1F;
			this.valXT.Location = new System.Drawing.Point(7, 94);
			this.valXT.Max = 20F;
			this.valXT.MaximumSize = new System.Drawing.Size(500, 15);
			this.valXT.Min = 0F;
			this.valXT.MinimumSize = new System.Drawing.Size(30, 15);
			this.valXT.Name = "valXT";
			this.valXT.OverrideMax = false;
			this.valXT.Size = new System.Drawing.Size(370, 15);
			this.valXT.TabIndex = 69;
			this.valXT.Text = "Xt";
			this.toolTipProvider.SetToolTip(this.valXT, "$1313 Wedge Xt");
			this.toolTipProvider.SetToolTipImage(this.valXT, global::ZennoRia.Properties.Resources.TipWedgeDimXt);
			this.valXT.UnitLabel = "mm";
			this.valXT.UnitMode = UnitModes.Distance;
			this.valXT.Value = 10F;
			this.valXT.Changed += new System.EventHandler(this.valXT_Changed);
			this.valXT.Validate += new System.ComponentModel.CancelEventHandler(this.valXT_Validate);
			// 
			// valX
			// 
			this.valX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valX.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valX.CaptionWidth = 100;
			this.valX.FillVisible = true;
			this.valX.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valX.Format = "0.0";
			this.valX.Glyph = null;
			this.valX.Increment = 1F;
			this.valX.Location = new System.Drawing.Point(7, 73);
			this.valX.Max = 120F;
			this.valX.MaximumSize = new System.Drawing.Size(500, 15);
			this.valX.Min = 0F;
			this.valX.MinimumSize = new System.Drawing.Size(30, 15);
			this.valX.Name = "valX";
			this.valX.OverrideMax = false;
			this.valX.Size = new System.Drawing.Size(370, 15);
			this.valX.TabIndex = 68;
			this.valX.Text = "X";
			this.toolTipProvider.SetToolTip(this.valX, "$1312 Wedge X");
			this.toolTipProvider.SetToolTipImage(this.valX, global::ZennoRia.Properties.Resources.TipWedgeDimX);
			this.valX.UnitLabel = "mm";
			this.valX.UnitMode = UnitModes.Distance;
			this.valX.Value = 58.6F;
			this.valX.Changed += new System.EventHandler(this.valX_Changed);
			this.valX.Validate += new System.ComponentModel.CancelEventHandler(this.valX_Validate);
			// 
			// valHeight
			// 
			this.valHeight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valHeight.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valHeight.CaptionWidth = 100;
			this.valHeight.FillVisible = true;
			this.valHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valHeight.Format = "0.0";
			this.valHeight.Glyph = null;
			this.valHeight.Increment = 1F;
			this.valHeight.Location = new System.Drawing.Point(7, 157);
			this.valHeight.Max = 60F;
			this.valHeight.MaximumSize = new System.Drawing.Size(500, 15);
			this.valHeight.Min = 5F;
			this.valHeight.MinimumSize = new System.Drawing.Size(30, 15);
			this.valHeight.Name = "valHeight";
			this.valHeight.OverrideMax = true;
			this.valHeight.Size = new System.Drawing.Size(370, 15);
			this.valHeight.TabIndex = 72;
			this.valHeight.Text = "$1068 Height";
			this.toolTipProvider.SetToolTip(this.valHeight, "$1315 Wedge Height");
			this.toolTipProvider.SetToolTipImage(this.valHeight, global::ZennoRia.Properties.Resources.TipWedgeDimHeight);
			this.valHeight.UnitLabel = "mm";
			this.valHeight.UnitMode = UnitModes.Distance;
			this.valHeight.Value = 43F;
			this.valHeight.Changed += new System.EventHandler(this.valHeight_Changed);
			this.valHeight.Validate += new System.ComponentModel.CancelEventHandler(this.valHeight_Validate);
			// 
			// iccMetalGroupBox2
			// 
			this.iccMetalGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.iccMetalGroupBox2.ClientColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.iccMetalGroupBox2.Controls.Add(this.dock4);
			this.iccMetalGroupBox2.Controls.Add(this.dock2);
			this.iccMetalGroupBox2.Controls.Add(this.valTransElementGap);
			this.iccMetalGroupBox2.Controls.Add(this.valTransElementLength);
			this.iccMetalGroupBox2.Controls.Add(this.valTransElementWidth);
			this.iccMetalGroupBox2.Controls.Add(this.valTransFrequence);
			this.iccMetalGroupBox2.Controls.Add(this.lblTransducerPartNumber);
			this.iccMetalGroupBox2.Controls.Add(this.valTotalAperture);
			this.iccMetalGroupBox2.Controls.Add(this.valTransducerElementPitch);
			this.iccMetalGroupBox2.Controls.Add(this.valTransducerTotalElements);
			this.iccMetalGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.iccMetalGroupBox2.Location = new System.Drawing.Point(3, 298);
			this.iccMetalGroupBox2.Name = "iccMetalGroupBox2";
			this.iccMetalGroupBox2.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.iccMetalGroupBox2.Size = new System.Drawing.Size(384, 222);
			this.iccMetalGroupBox2.Style = ICC.Graphite.GroupBoxStyles.Standard;
			this.iccMetalGroupBox2.TabIndex = 56;
			this.iccMetalGroupBox2.Text = "$1107 Transducer";
			this.toolTipProvider.SetToolTipImage(this.iccMetalGroupBox2, null);
			// 
			// dock4
			// 
			this.dock4.ColorFrom = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.dock4.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock4.Controls.Add(this.colorPropsTransducer);
			this.dock4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock4.Location = new System.Drawing.Point(2, 195);
			this.dock4.Name = "dock4";
			this.dock4.Plastic = false;
			this.dock4.ShowSeperator = false;
			this.dock4.Size = new System.Drawing.Size(380, 25);
			this.dock4.TabIndex = 137;
			this.toolTipProvider.SetToolTipImage(this.dock4, null);
			// 
			// colorPropsTransducer
			// 
			this.colorPropsTransducer.BackColor = System.Drawing.Color.Transparent;
			this.colorPropsTransducer.BeamStyle = BeamRenderStyle.SolidBeam;
			this.colorPropsTransducer.BufferLevel = 0;
			this.colorPropsTransducer.FillColor = System.Drawing.Color.Blue;
			this.colorPropsTransducer.LineColor = System.Drawing.Color.DarkGreen;
			this.colorPropsTransducer.LineToColor = System.Drawing.Color.Navy;
			this.colorPropsTransducer.Location = new System.Drawing.Point(7, 4);
			this.colorPropsTransducer.MinimumSize = new System.Drawing.Size(0, 16);
			this.colorPropsTransducer.Name = "colorPropsTransducer";
			this.colorPropsTransducer.ShowBufferLevel = false;
			this.colorPropsTransducer.ShowFillColor = true;
			this.colorPropsTransducer.ShowLineColor = true;
			this.colorPropsTransducer.ShowLineToColor = false;
			this.colorPropsTransducer.ShowTextColor = false;
			this.colorPropsTransducer.Size = new System.Drawing.Size(170, 20);
			this.colorPropsTransducer.TabIndex = 107;
			this.colorPropsTransducer.TextColor = System.Drawing.Color.Navy;
			this.toolTipProvider.SetToolTipImage(this.colorPropsTransducer, null);
			this.colorPropsTransducer.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// dock2
			// 
			this.dock2.ColorFrom = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.dock2.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock2.Controls.Add(this.cmdTransducerOpen);
			this.dock2.Controls.Add(this.cmdTransducerImport);
			this.dock2.Controls.Add(this.cmdTransducerSave);
			this.dock2.Dock = System.Windows.Forms.DockStyle.Top;
			this.dock2.Location = new System.Drawing.Point(2, 20);
			this.dock2.Name = "dock2";
			this.dock2.Plastic = false;
			this.dock2.ShowSeperator = false;
			this.dock2.Size = new System.Drawing.Size(380, 25);
			this.dock2.TabIndex = 134;
			this.toolTipProvider.SetToolTipImage(this.dock2, null);
			// 
			// cmdTransducerOpen
			// 
			this.cmdTransducerOpen.AutoSize = true;
			this.cmdTransducerOpen.BackColor = System.Drawing.Color.Transparent;
			this.cmdTransducerOpen.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.cmdTransducerOpen.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Image;
			this.cmdTransducerOpen.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.PushButton;
			this.cmdTransducerOpen.Checked = false;
			this.cmdTransducerOpen.CustomDraw = null;
			this.cmdTransducerOpen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdTransducerOpen.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.cmdTransducerOpen.DropDownControl = null;
			this.cmdTransducerOpen.DropDownMenu = null;
			this.cmdTransducerOpen.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdTransducerOpen.Image = global::ZennoRia.Properties.Resources.TransducerOpen;
			this.cmdTransducerOpen.Location = new System.Drawing.Point(3, 1);
			this.cmdTransducerOpen.Margin = new System.Windows.Forms.Padding(2);
			this.cmdTransducerOpen.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdTransducerOpen.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdTransducerOpen.Name = "cmdTransducerOpen";
			this.cmdTransducerOpen.ShowArrow = false;
			this.cmdTransducerOpen.Size = new System.Drawing.Size(25, 22);
			this.cmdTransducerOpen.TabIndex = 132;
			this.toolTipProvider.SetToolTip(this.cmdTransducerOpen, "$1350 Open Transducer");
			this.toolTipProvider.SetToolTipImage(this.cmdTransducerOpen, null);
			this.cmdTransducerOpen.Click += new System.EventHandler(this.cmdTransducerOpen_Click);
			// 
			// cmdTransducerImport
			// 
			this.cmdTransducerImport.BackColor = System.Drawing.Color.Transparent;
			this.cmdTransducerImport.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.cmdTransducerImport.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Text;
			this.cmdTransducerImport.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.PushButton;
			this.cmdTransducerImport.Checked = false;
			this.cmdTransducerImport.CustomDraw = null;
			this.cmdTransducerImport.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdTransducerImport.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.cmdTransducerImport.DropDownControl = null;
			this.cmdTransducerImport.DropDownMenu = null;
			this.cmdTransducerImport.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdTransducerImport.Image = global::ZennoRia.Properties.Resources.ImportTransducer;
			this.cmdTransducerImport.Location = new System.Drawing.Point(53, 1);
			this.cmdTransducerImport.Margin = new System.Windows.Forms.Padding(2);
			this.cmdTransducerImport.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdTransducerImport.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdTransducerImport.Name = "cmdTransducerImport";
			this.cmdTransducerImport.ShowArrow = false;
			this.cmdTransducerImport.Size = new System.Drawing.Size(24, 22);
			this.cmdTransducerImport.TabIndex = 131;
			this.toolTipProvider.SetToolTip(this.cmdTransducerImport, "$1352 Import Transducer");
			this.toolTipProvider.SetToolTipImage(this.cmdTransducerImport, null);
			this.cmdTransducerImport.Click += new System.EventHandler(this.cmdImportTransducer_Click);
			// 
			// cmdTransducerSave
			// 
			this.cmdTransducerSave.AutoSize = true;
			this.cmdTransducerSave.BackColor = System.Drawing.Color.Transparent;
			this.cmdTransducerSave.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.Image;
			this.cmdTransducerSave.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Vector;
			this.cmdTransducerSave.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.PushButton;
			this.cmdTransducerSave.Checked = false;
			this.cmdTransducerSave.CustomDraw = null;
			this.cmdTransducerSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdTransducerSave.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.Vertical;
			this.cmdTransducerSave.DropDownControl = null;
			this.cmdTransducerSave.DropDownMenu = null;
			this.cmdTransducerSave.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdTransducerSave.Image = global::ZennoRia.Properties.Resources.TransducerSave;
			this.cmdTransducerSave.Location = new System.Drawing.Point(28, 1);
			this.cmdTransducerSave.Margin = new System.Windows.Forms.Padding(2);
			this.cmdTransducerSave.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdTransducerSave.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdTransducerSave.Name = "cmdTransducerSave";
			this.cmdTransducerSave.ShowArrow = false;
			this.cmdTransducerSave.Size = new System.Drawing.Size(25, 22);
			this.cmdTransducerSave.TabIndex = 130;
			this.toolTipProvider.SetToolTip(this.cmdTransducerSave, "$1351 Save Transducer");
			this.toolTipProvider.SetToolTipImage(this.cmdTransducerSave, null);
			this.cmdTransducerSave.Click += new System.EventHandler(this.cmdTransducerSave_Click);
			// 
			// valTransElementGap
			// 
			this.valTransElementGap.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTransElementGap.EditBox = false;
			this.valTransElementGap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTransElementGap.Format = "0.00";
			this.valTransElementGap.Location = new System.Drawing.Point(77, 159);
			this.valTransElementGap.Max = 1E+13F;
			this.valTransElementGap.MaximumSize = new System.Drawing.Size(1000, 15);
			this.valTransElementGap.Min = -1E+09F;
			this.valTransElementGap.MinimumSize = new System.Drawing.Size(100, 15);
			this.valTransElementGap.Name = "valTransElementGap";
			this.valTransElementGap.OverrideMax = false;
			this.valTransElementGap.ShowButtons = false;
			this.valTransElementGap.Size = new System.Drawing.Size(300, 15);
			this.valTransElementGap.SpinWidth = 60;
			this.valTransElementGap.Style = ICC.Graphite.SpinLabel.Styles.Standard;
			this.valTransElementGap.TabIndex = 118;
			this.valTransElementGap.Text = "$1310 Element Gap";
			this.toolTipProvider.SetToolTip(this.valTransElementGap, "$1323 Element Gap");
			this.toolTipProvider.SetToolTipImage(this.valTransElementGap, global::ZennoRia.Properties.Resources.TipTransGap);
			this.valTransElementGap.UnitLabel = "mm";
			this.valTransElementGap.UnitMode = UnitModes.Distance;
			this.valTransElementGap.UnitWidth = 45;
			this.valTransElementGap.Value = 0F;
			// 
			// valTransElementLength
			// 
			this.valTransElementLength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valTransElementLength.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTransElementLength.CaptionWidth = 100;
			this.valTransElementLength.FillVisible = true;
			this.valTransElementLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTransElementLength.Format = "0.00";
			this.valTransElementLength.Glyph = null;
			this.valTransElementLength.Increment = 1F;
			this.valTransElementLength.Location = new System.Drawing.Point(7, 138);
			this.valTransElementLength.Max = 40F;
			this.valTransElementLength.MaximumSize = new System.Drawing.Size(500, 15);
			this.valTransElementLength.Min = 0F;
			this.valTransElementLength.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransElementLength.Name = "valTransElementLength";
			this.valTransElementLength.OverrideMax = false;
			this.valTransElementLength.Size = new System.Drawing.Size(370, 15);
			this.valTransElementLength.TabIndex = 117;
			this.valTransElementLength.Text = "$1311 Passive Width";
			this.toolTipProvider.SetToolTip(this.valTransElementLength, "$1322 Passive Width");
			this.toolTipProvider.SetToolTipImage(this.valTransElementLength, global::ZennoRia.Properties.Resources.TipTransPassiveWidth);
			this.valTransElementLength.UnitLabel = "mm";
			this.valTransElementLength.UnitMode = UnitModes.Distance;
			this.valTransElementLength.Value = 0.6F;
			this.valTransElementLength.Changed += new System.EventHandler(this.UpdateDrawingAndBounds);
			// 
			// valTransElementWidth
			// 
			this.valTransElementWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valTransElementWidth.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTransElementWidth.CaptionWidth = 100;
			this.valTransElementWidth.FillVisible = true;
			this.valTransElementWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTransElementWidth.Format = "0.00";
			this.valTransElementWidth.Glyph = null;
			this.valTransElementWidth.Increment = 1F;
			this.valTransElementWidth.Location = new System.Drawing.Point(7, 117);
			this.valTransElementWidth.Max = 3F;
			this.valTransElementWidth.MaximumSize = new System.Drawing.Size(500, 15);
			this.valTransElementWidth.Min = 0F;
			this.valTransElementWidth.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransElementWidth.Name = "valTransElementWidth";
			this.valTransElementWidth.OverrideMax = false;
			this.valTransElementWidth.Size = new System.Drawing.Size(370, 15);
			this.valTransElementWidth.TabIndex = 117;
			this.valTransElementWidth.Text = "$1309 Element Width";
			this.toolTipProvider.SetToolTip(this.valTransElementWidth, "$1321 Element Width");
			this.toolTipProvider.SetToolTipImage(this.valTransElementWidth, global::ZennoRia.Properties.Resources.TipTransWidth);
			this.valTransElementWidth.UnitLabel = "mm";
			this.valTransElementWidth.UnitMode = UnitModes.Distance;
			this.valTransElementWidth.Value = 0.6F;
			this.valTransElementWidth.Changed += new System.EventHandler(this.UpdateDrawingAndBounds);
			// 
			// valTransFrequence
			// 
			this.valTransFrequence.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valTransFrequence.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTransFrequence.CaptionWidth = 100;
			this.valTransFrequence.FillVisible = true;
			this.valTransFrequence.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTransFrequence.Format = "0.00";
			this.valTransFrequence.Glyph = null;
			this.valTransFrequence.Increment = 1F;
			this.valTransFrequence.Location = new System.Drawing.Point(7, 54);
			this.valTransFrequence.Max = 20F;
			this.valTransFrequence.MaximumSize = new System.Drawing.Size(500, 15);
			this.valTransFrequence.Min = 1F;
			this.valTransFrequence.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransFrequence.Name = "valTransFrequence";
			this.valTransFrequence.OverrideMax = false;
			this.valTransFrequence.Size = new System.Drawing.Size(370, 15);
			this.valTransFrequence.TabIndex = 116;
			this.valTransFrequence.Text = "$1186 Frequency";
			this.toolTipProvider.SetToolTip(this.valTransFrequence, "$1326 Frequency");
			this.toolTipProvider.SetToolTipImage(this.valTransFrequence, global::ZennoRia.Properties.Resources.TipTransFrequency);
			this.valTransFrequence.UnitLabel = "MHz";
			this.valTransFrequence.UnitMode = UnitModes.Frequency;
			this.valTransFrequence.Value = 5F;
			this.valTransFrequence.Changed += new System.EventHandler(this.UpdateDrawingAndBounds);
			// 
			// lblTransducerPartNumber
			// 
			this.lblTransducerPartNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblTransducerPartNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTransducerPartNumber.Location = new System.Drawing.Point(86, 4);
			this.lblTransducerPartNumber.Name = "lblTransducerPartNumber";
			this.lblTransducerPartNumber.Size = new System.Drawing.Size(292, 18);
			this.lblTransducerPartNumber.TabIndex = 92;
			this.lblTransducerPartNumber.Text = "Part Number";
			this.lblTransducerPartNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.toolTipProvider.SetToolTip(this.lblTransducerPartNumber, "$1257 Double-click to edit Transducer Part Number");
			this.toolTipProvider.SetToolTipImage(this.lblTransducerPartNumber, null);
			this.lblTransducerPartNumber.CaptionChanged += new System.EventHandler(this.UpdateDrawing);
			// 
			// valTotalAperture
			// 
			this.valTotalAperture.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTotalAperture.EditBox = false;
			this.valTotalAperture.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTotalAperture.Format = "0.00";
			this.valTotalAperture.Location = new System.Drawing.Point(77, 180);
			this.valTotalAperture.Max = 1E+13F;
			this.valTotalAperture.MaximumSize = new System.Drawing.Size(1000, 15);
			this.valTotalAperture.Min = -1E+09F;
			this.valTotalAperture.MinimumSize = new System.Drawing.Size(100, 15);
			this.valTotalAperture.Name = "valTotalAperture";
			this.valTotalAperture.OverrideMax = false;
			this.valTotalAperture.ShowButtons = false;
			this.valTotalAperture.Size = new System.Drawing.Size(300, 15);
			this.valTotalAperture.SpinWidth = 60;
			this.valTotalAperture.Style = ICC.Graphite.SpinLabel.Styles.Standard;
			this.valTotalAperture.TabIndex = 89;
			this.valTotalAperture.Text = "$1108 Total Aperture";
			this.toolTipProvider.SetToolTip(this.valTotalAperture, "$1324 Total Aperature");
			this.toolTipProvider.SetToolTipImage(this.valTotalAperture, global::ZennoRia.Properties.Resources.TipTransTotalAperature);
			this.valTotalAperture.UnitLabel = "mm";
			this.valTotalAperture.UnitMode = UnitModes.Distance;
			this.valTotalAperture.UnitWidth = 45;
			this.valTotalAperture.Value = 0F;
			// 
			// valTransducerElementPitch
			// 
			this.valTransducerElementPitch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valTransducerElementPitch.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTransducerElementPitch.CaptionWidth = 100;
			this.valTransducerElementPitch.FillVisible = true;
			this.valTransducerElementPitch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTransducerElementPitch.Format = "0.00";
			this.valTransducerElementPitch.Glyph = null;
			this.valTransducerElementPitch.Increment = 1F;
			this.valTransducerElementPitch.Location = new System.Drawing.Point(7, 96);
			this.valTransducerElementPitch.Max = 3F;
			this.valTransducerElementPitch.MaximumSize = new System.Drawing.Size(500, 15);
			this.valTransducerElementPitch.Min = 0F;
			this.valTransducerElementPitch.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerElementPitch.Name = "valTransducerElementPitch";
			this.valTransducerElementPitch.OverrideMax = false;
			this.valTransducerElementPitch.Size = new System.Drawing.Size(370, 15);
			this.valTransducerElementPitch.TabIndex = 64;
			this.valTransducerElementPitch.Text = "$1071 Element Pitch";
			this.toolTipProvider.SetToolTip(this.valTransducerElementPitch, "$1320 Element Pitch");
			this.toolTipProvider.SetToolTipImage(this.valTransducerElementPitch, global::ZennoRia.Properties.Resources.TipTransPitch);
			this.valTransducerElementPitch.UnitLabel = "mm";
			this.valTransducerElementPitch.UnitMode = UnitModes.Distance;
			this.valTransducerElementPitch.Value = 0.6F;
			this.valTransducerElementPitch.Changed += new System.EventHandler(this.valTransducerElementPitch_Changed);
			// 
			// valTransducerTotalElements
			// 
			this.valTransducerTotalElements.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valTransducerTotalElements.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(239)), ((byte)(239)));
			this.valTransducerTotalElements.CaptionWidth = 100;
			this.valTransducerTotalElements.FillVisible = true;
			this.valTransducerTotalElements.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valTransducerTotalElements.Format = "0.0";
			this.valTransducerTotalElements.Glyph = null;
			this.valTransducerTotalElements.Increment = 1F;
			this.valTransducerTotalElements.Location = new System.Drawing.Point(7, 75);
			this.valTransducerTotalElements.Max = 256F;
			this.valTransducerTotalElements.MaximumSize = new System.Drawing.Size(500, 15);
			this.valTransducerTotalElements.Min = 1F;
			this.valTransducerTotalElements.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerTotalElements.Name = "valTransducerTotalElements";
			this.valTransducerTotalElements.OverrideMax = false;
			this.valTransducerTotalElements.Size = new System.Drawing.Size(370, 15);
			this.valTransducerTotalElements.TabIndex = 61;
			this.valTransducerTotalElements.Text = "$1070 Total Elements";
			this.toolTipProvider.SetToolTip(this.valTransducerTotalElements, "$1325 Total Elements");
			this.toolTipProvider.SetToolTipImage(this.valTransducerTotalElements, null);
			this.valTransducerTotalElements.UnitLabel = "";
			this.valTransducerTotalElements.UnitMode = UnitModes.Custom;
			this.valTransducerTotalElements.Value = 64F;
			this.valTransducerTotalElements.Changed += new System.EventHandler(this.valTransducerTotalElements_Changed);
			// 
			// toolTipProvider
			// 
			this.toolTipProvider.InitialDelay = 1000;
			this.toolTipProvider.ShowDelay = 10000;
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.Image = global::ZennoRia.Properties.Resources.ProbeSave;
			this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(84, 22);
			this.toolStripButton2.Text = "$1097 Save";
			this.toolTipProvider.SetToolTip(this.toolStripButton2, "$1142 Save Probe Configuration");
			this.toolTipProvider.SetToolTipImage(this.toolStripButton2, null);
			this.toolStripButton2.Click += new System.EventHandler(this.cmdSaveProbe_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = global::ZennoRia.Properties.Resources.ProbeOpen;
			this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(89, 22);
			this.toolStripButton1.Text = "$1098 Open";
			this.toolTipProvider.SetToolTip(this.toolStripButton1, "$1141 Open Probe Configuration");
			this.toolTipProvider.SetToolTipImage(this.toolStripButton1, null);
			this.toolStripButton1.Click += new System.EventHandler(this.cmdOpenProbe_Click);
			// 
			// plasticToolStrip1
			// 
			this.plasticToolStrip1.AutoSize = false;
			this.plasticToolStrip1.ClickThrough = true;
			this.plasticToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.plasticToolStrip1.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.plasticToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.plasticToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.cmdShowPreview,
            this.cmdHelp});
			this.plasticToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.plasticToolStrip1.Name = "plasticToolStrip1";
			this.plasticToolStrip1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.plasticToolStrip1.ShowButtonAlways = true;
			this.plasticToolStrip1.ShowItemToolTips = false;
			this.plasticToolStrip1.Size = new System.Drawing.Size(798, 30);
			this.plasticToolStrip1.SuppressHighlighting = false;
			this.plasticToolStrip1.TabIndex = 58;
			this.plasticToolStrip1.Text = "plasticToolStrip1";
			this.toolTipProvider.SetToolTipImage(this.plasticToolStrip1, null);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			this.toolTipProvider.SetToolTipImage(this.toolStripSeparator1, null);
			// 
			// cmdShowPreview
			// 
			this.cmdShowPreview.Image = global::ZennoRia.Properties.Resources.FilePreview;
			this.cmdShowPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdShowPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdShowPreview.Name = "cmdShowPreview";
			this.cmdShowPreview.Size = new System.Drawing.Size(100, 22);
			this.cmdShowPreview.Text = "Show Preview";
			this.toolTipProvider.SetToolTip(this.cmdShowPreview, "$1353 Show Preview");
			this.toolTipProvider.SetToolTipImage(this.cmdShowPreview, null);
			this.cmdShowPreview.Click += new System.EventHandler(this.cmdShowPreview_Click);
			// 
			// cmdHelp
			// 
			this.cmdHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmdHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdHelp.Image = global::ZennoRia.Properties.Resources.Help;
			this.cmdHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(23, 22);
			this.cmdHelp.Text = "toolStripButton6";
			this.toolTipProvider.SetToolTipImage(this.cmdHelp, null);
			// 
			// Menu
			// 
			this.Menu.Name = "contextMenuStrip1";
			this.Menu.Size = new System.Drawing.Size(61, 4);
			this.Menu.Text = "Wedge";
			this.toolTipProvider.SetToolTipImage(this.Menu, null);
			// 
			// Preview
			// 
			this.Preview.ActiveTool = ESGraphics3.esgTools.Pivot;
			this.Preview.AllowCopyPaste = false;
			this.Preview.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.Preview.BackColor = System.Drawing.Color.White;
			this.Preview.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.Preview.Dock = System.Windows.Forms.DockStyle.Right;
			this.Preview.DrawBorder = false;
			this.Preview.EditRedlineMenu = true;
			this.Preview.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Preview.GeometryInspectorVisible = false;
			this.Preview.Location = new System.Drawing.Point(393, 30);
			this.Preview.Margin = new System.Windows.Forms.Padding(2);
			this.Preview.MouseWheelMode = ESGraphics3.RenderBox.MouseZoomModes.Zoom;
			this.Preview.Name = "Preview";
			this.Preview.ScaleMode = ESGraphics3.ScaleUnits.Millimeter;
			this.Preview.SelectionBox = false;
			this.Preview.ShowAlignmentMarker = false;
			this.Preview.ShowAnnotations = true;
			this.Preview.ShowBitmaps = true;
			this.Preview.ShowCrossHair = false;
			this.Preview.ShowGrid = false;
			this.Preview.ShowGridAxis = true;
			this.Preview.ShowRulers = false;
			this.Preview.ShowToolbar = false;
			this.Preview.Size = new System.Drawing.Size(405, 494);
			this.Preview.TabIndex = 43;
			this.toolTipProvider.SetToolTipImage(this.Preview, null);
			this.Preview.Visible = false;
			this.Preview.FormatDimension += new ESGraphics3.RenderBox.FormatDimensionArgs(this.render_FormatDimension);
			// 
			// frmPAProbe
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(798, 524);
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.plasticToolStrip1);
			this.Controls.Add(this.grpWedge);
			this.Controls.Add(this.iccMetalGroupBox2);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.theHelpProvider.SetHelpKeyword(this, "Probe.htm");
			this.theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPAProbe";
			this.theHelpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "$1109 Probe Configuration";
			this.toolTipProvider.SetToolTipImage(this, null);
			this.Load += new System.EventHandler(this.frmWedge_Load);
			this.Activated += new System.EventHandler(this.UpdateDrawing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWedge_FormClosing);
			this.grpWedge.ResumeLayout(false);
			this.dock1.ResumeLayout(false);
			this.dock3.ResumeLayout(false);
			this.dock3.PerformLayout();
			this.iccMetalGroupBox2.ResumeLayout(false);
			this.dock4.ResumeLayout(false);
			this.dock2.ResumeLayout(false);
			this.dock2.PerformLayout();
			this.plasticToolStrip1.ResumeLayout(false);
			this.plasticToolStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Probe is not set here; the owner must assign it before the form raises events that touch
		/// it.
		/// </summary>
		public frmPAProbe() {
			InitializeComponent();
		}

		#region Private Variables
		private ESGraphics3.RenderBox Preview;
		private System.ComponentModel.IContainer components;
		private ICC.Graphite.GroupBox grpWedge;
		private ICC.Graphite.GroupBox iccMetalGroupBox2;
		private ValueSpinSlider valTransducerElementPitch;
		private ValueSpinSlider valTransducerTotalElements;
		private ValueSpinSlider valAngle;
		private ValueSpinSlider valHeight;
		private ValueSpinSlider valZ;
		private ValueSpinSlider valXT;
		private ValueSpinSlider valX;
		private ValueLabel valTotalAperture;
		private ValueSpinSlider valWedgeVelocity;
		private ValueLabel valLength;
		private System.Windows.Forms.SaveFileDialog dlgFileSave;
		private System.Windows.Forms.OpenFileDialog dlgFileOpen;
		private System.Windows.Forms.HelpProvider theHelpProvider;
		private RenameLabel lblWedgePartNumber;
		private RenameLabel lblTransducerPartNumber;
		private ICC.Popups.SuperTooltip toolTipProvider;
		private ZennoRia.Controls.TableList ImportTableList;
		private System.Windows.Forms.ContextMenuStrip contextVelocity;
		private ValueSpinSlider valWidth;
		private ICC.Plastic.PlasticToolStrip plasticToolStrip1;
		protected System.Windows.Forms.ToolStripButton cmdHelp;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ContextMenuStrip Menu;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		protected ValueSpinSlider valTransFrequence;
		private ValueLabel valTransElementGap;
		private ValueSpinSlider valTransElementWidth;
		private ValueSpinSlider valTransElementLength;
		private ValueSpinSlider valInset;
		private ICC.Plastic.Dock dock3;
		private ICC.Plastic.ToolButton toolButton1;
		private ICC.Plastic.ToolButton cmdWedgeOpen;
		protected ColorProps colorPropsWedge;
		private ICC.Plastic.ToolButton cmdWedgeImport;
		private ICC.Plastic.ToolButton cmdWedgeSave;
		private ICC.Plastic.Dock dock2;
		private ICC.Plastic.ToolButton cmdTransducerOpen;
		protected ColorProps colorPropsTransducer;
		private ICC.Plastic.ToolButton cmdTransducerImport;
		private ICC.Plastic.ToolButton cmdTransducerSave;
		private System.Windows.Forms.ToolStripButton cmdShowPreview;
		private ICC.Plastic.Dock dock1;
		private ICC.Plastic.Dock dock4;
		#endregion

		/// <summary>
		/// The model the controls mirror. Each UpdateDrawing overwrites its wedge and transducer
		/// fields from the controls.
		/// </summary>
		public PAProbe Probe;

		#region Public Events
		/// <summary>
		/// Raised after any transducer value that affects geometry bounds changes, once the redraw
		/// has run.
		/// </summary>
		public event System.EventHandler ParameterBoundsChanged;
		/// <summary>
		/// Declared with new, so it hides Control.Update for callers using this type. It is raised
		/// after every redraw that gets through without an exception.
		/// </summary>
		public new event System.EventHandler Update;
		/// <summary>
		/// Raised when the wedge colours change and after a wedge or whole-probe file is opened;
		/// transducer colour changes do not raise it.
		/// </summary>
		public event System.EventHandler ColorChanged;
		#endregion

		/// <summary>
		/// Caps Z at the current height before redrawing, e.g. a height of 43 lets Z go no higher
		/// than 43. It runs on load and on every height change.
		/// </summary>
		private void ValidateValues() {
			valZ.Max = valHeight.Value;
			UpdateDrawing(null, null);
		}

		/// <summary>
		/// Returns true unconditionally, so every Validate handler below leaves e.Cancel false.
		/// </summary>
		bool IsWedgeValid() {
			return true;
		}

		/// <summary>
		/// ImportTableList is shared with the transducer import, so its filters and criteria are
		/// cleared and rebuilt on each click. A selection marked Linked also pulls the transducer
		/// with the same PartNo. Any exception, such as a missing column or a Linked value
		/// bool.Parse rejects, is swallowed, and whatever was already imported stays in Probe
		/// without a redraw.
		/// </summary>
		private void cmdImportWedge_Click(object sender, System.EventArgs e) {
			ImportTableList.ClearFilterList();
			ImportTableList.AddFilterField("PartNo", iccDBUI.FilterBuilder.FieldTypes.Text);
			ImportTableList.AddFilterField("Angle", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddFilterField("Height", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddFilterField("Length", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddFilterField("Velocity", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddFilterField("Manufacturer", iccDBUI.FilterBuilder.FieldTypes.Text);
			ImportTableList.AddCriteria("Manufacturer");
			ImportTableList.AddCriteria("PartNo");
			ImportTableList.Caption = "Import Wedge";
			ImportTableList.TableName = "PAWedges";
			ImportTableList.Sort = "Manufacturer DESC, PartNo";
			if(ImportTableList.ShowTable() == System.Windows.Forms.DialogResult.OK) {
				System.Collections.Generic.Dictionary<string, string> selection = ImportTableList.Selection;
				if(selection != null) {
					try {
						ImportWedge(selection["PartNo"]);
						if(bool.Parse(selection["Linked"])) {
							ImportTransducer(selection["PartNo"]);
						}
						CopyObjectsToSliders();
						UpdateDrawing(null, null);
					} catch(Exception) {
					}
				}
			}
		}

		/// <summary>
		/// The order differs from the wedge import: the sliders are refreshed right after the
		/// transducer, and a linked wedge is copied to its sliders on its own.
		/// MakeBeamsetFitTransducer and the redraw run whenever the dialog returns OK, even if the
		/// selection was null or the import threw.
		/// </summary>
		private void cmdImportTransducer_Click(object sender, System.EventArgs e) {
			ImportTableList.ClearFilterList();
			ImportTableList.AddFilterField("PartNo", iccDBUI.FilterBuilder.FieldTypes.Text);
			ImportTableList.AddFilterField("TotalElements", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddFilterField("ElementPitch", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddFilterField("Manufacturer", iccDBUI.FilterBuilder.FieldTypes.Text);
			ImportTableList.AddFilterField("Frequency", iccDBUI.FilterBuilder.FieldTypes.Number);
			ImportTableList.AddCriteria("Manufacturer");
			ImportTableList.AddCriteria("PartNo");
			ImportTableList.Caption = "Import Transducer";
			ImportTableList.TableName = "PATransducers";
			ImportTableList.Sort = "Manufacturer DESC, PartNo";
			if(ImportTableList.ShowTable() == System.Windows.Forms.DialogResult.OK) {
				System.Collections.Generic.Dictionary<string, string> selection = ImportTableList.Selection;
				if(selection != null) {
					try {
						ImportTransducer(selection["PartNo"]);
						CopyObjectsToSliders();
						if(bool.Parse(selection["Linked"])) {
							ImportWedge(selection["PartNo"]);
							CopyWedgeToSliders(Probe.Wedge);
						}
					} catch {
					}
				}
				Probe.MakeBeamsetFitTransducer();
				UpdateDrawing(null, null);
			}
		}

		#region " Import Wedge"
		/// <summary>
		/// Doubling single quotes keeps the RowFilter literal well formed, e.g. A'1 becomes
		/// PartNo='A''1'; a null PartNo filters on an empty string. Only the first matching row is
		/// used, and with no match Probe.Wedge is left unchanged.
		/// </summary>
		private void ImportWedge(string PartNo) {
			DataTable table = ImportTableList.GetTable("PAWedges");
			using (DataView view = new DataView(table)) {
				view.RowFilter = string.Format("PartNo='{0}'", (PartNo ?? "").Replace("'", "''"));
				DebugHelper.Debug(view);
				if (view.Count>0) {
					DataRowView row = view[0];
					Probe.Wedge.PartNumber = PartNo;
					// float.Parse uses the current culture, so stored decimals must match the
					// machine's separator or a FormatException reaches the caller's catch.
					Probe.Wedge.X = float.Parse(row["X"].ToString());
					Probe.Wedge.Xt = float.Parse(row["Xt"].ToString());
					Probe.Wedge.Z = float.Parse(row["Z"].ToString());
					Probe.Wedge.Angle = float.Parse(row["Angle"].ToString());
					Probe.Wedge.Height= float.Parse(row["Height"].ToString());
					// The table value is divided by 1000, so a stored 2330 becomes 2.33, which
					// falls within the 0–15 mm/µs range of valWedgeVelocity.
					Probe.Wedge.Velocity= float.Parse(row["Velocity"].ToString()) / 1000f;
					Probe.Wedge.TransducerInset= float.Parse(row["Inset"].ToString());
					Probe.Wedge.Width= float.Parse(row["W"].ToString());
					// A height of exactly -1 in the table is replaced by ProjectHeight rather than
					// kept.
					if (Probe.Wedge.Height == -1) {
						Probe.Wedge.ProjectHeight();
					}
				}
			}
		}

		/// <summary>
		/// Only part number, element count, pitch and frequency come from the table. Element width
		/// and passive width keep their previous values, and the sliders are refreshed at once.
		/// </summary>
		private void ImportTransducer(string PartNo) {

			DataTable table = ImportTableList.GetTable("PATransducers");
			using (DataView view = new DataView(table)) {
				view.RowFilter = string.Format("PartNo='{0}'", (PartNo ?? "").Replace("'", "''"));
				if (view.Count > 0) {
					DataRowView row = view[0];
					Probe.Transducer.PartNumber = PartNo;
					Probe.Transducer.TotalElements = int.Parse(row["TotalElements"].ToString());
					Probe.Transducer.ElementPitch = float.Parse(row["ElementPitch"].ToString());
					Probe.Transducer.Frequency = float.Parse(row["Frequency"].ToString());
					CopyTransducerToSliders(Probe.Transducer);
				}
			}
		}
		#endregion

		#region " Color Events"
		/// <summary>
		/// Colour changes are announced to listeners first, then redrawn; CopySlidersToWedge
		/// carries the new colours into Probe.
		/// </summary>
		private void colorPropsWedge_Changed(object sender, System.EventArgs e) {
			if(ColorChanged != null) {
				ColorChanged(this,null);
			}
			UpdateDrawing(sender,e);
		}

		/// <summary>
		/// The open and save dialogs are shared by wedge, transducer and probe files, so the
		/// extension and filter are reset on every click. DoEvents lets the updated controls
		/// process pending messages before the redraw reads them back.
		/// </summary>
		private void cmdTransducerOpen_Click(object sender, System.EventArgs e) {
			dlgFileOpen.FileName = "";
			dlgFileOpen.DefaultExt = "ebt";
			dlgFileOpen.Filter = "Transducer file (*.ebt)|*.ebt";
			if(dlgFileOpen.ShowDialog() == DialogResult.OK) {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(dlgFileOpen.FileName);
				System.Xml.XmlElement node = iccLibrary.iccXML.FindNode(doc.FirstChild, "Transducer");
				Probe.Transducer.ParseXMLNode(node);
				CopyObjectsToSliders();
				System.Windows.Forms.Application.DoEvents();
				UpdateDrawing(sender, e);
			}
		}

		/// <summary>
		/// The controls are copied into Probe first so the file holds what is on screen. The node
		/// from BuildXMLNode is wrapped in a Transducer root, which is the name the open handler
		/// searches for.
		/// </summary>
		private void cmdTransducerSave_Click(object sender, System.EventArgs e) {
			dlgFileSave.FileName = "";
			dlgFileSave.DefaultExt = "ebt";
			dlgFileSave.Filter = "Transducer file (*.ebt)|*.ebt";
			if(dlgFileSave.ShowDialog() == DialogResult.OK) {
				CopySlidersToObjects();
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlElement root = doc.CreateElement("Transducer");
				root.AppendChild(Probe.Transducer.BuildXMLNode(doc));
				doc.AppendChild(root);
				doc.Save(dlgFileSave.FileName);
			}
		}

		/// <summary>
		/// The wedge counterpart of the transducer open. It also raises ColorChanged, because the
		/// file can carry wedge colours.
		/// </summary>
		private void cmdWedgeOpen_Click(object sender, System.EventArgs e) {
			dlgFileOpen.FileName = "";
			dlgFileOpen.DefaultExt = "ebw";
			dlgFileOpen.Filter = "Wedge file (*.ebw)|*.ebw";
			if(dlgFileOpen.ShowDialog() == DialogResult.OK) {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(dlgFileOpen.FileName);
				System.Xml.XmlElement node = iccLibrary.iccXML.FindNode(doc.FirstChild, "Wedge");
				Probe.Wedge.ParseXMLNode(node);
				if(ColorChanged != null) {
					ColorChanged(this, null);
				}
				CopyObjectsToSliders();
				System.Windows.Forms.Application.DoEvents();
				UpdateDrawing(sender, e);
			}
		}

		private void cmdWedgeSave_Click(object sender, System.EventArgs e) {
			dlgFileSave.FileName = "";
			dlgFileSave.DefaultExt = "ebw";
			dlgFileSave.Filter = "Wedge file (*.ebw)|*.ebw";
			if(dlgFileSave.ShowDialog() == DialogResult.OK) {
				CopySlidersToObjects();
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlElement root = doc.CreateElement("Wedge");
				root.AppendChild(Probe.Wedge.BuildXMLNode(doc));
				doc.AppendChild(root);
				doc.Save(dlgFileSave.FileName);
			}
		}
		/// <summary>
		/// Dimension labels in Preview are formatted through Common.FormatMeasurement, so they
		/// follow the application's measurement format instead of raw floats.
		/// </summary>
		private string render_FormatDimension(object sender, float Measurement) {
			return Common.FormatMeasurement(Measurement);
		}
		#endregion

		private void lblWedgePartNumber_Click(object sender, System.EventArgs e) {
		
		}

		private void slideTransparancy_Change(object sender, System.EventArgs e) {
			this.Refresh();
		}

		private void valAngle_Validate(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !IsWedgeValid();
		}

		private void valZ_Validate(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !IsWedgeValid();
		}

		private void valX_Validate(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !IsWedgeValid();
		}

		private void valXT_Validate(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !IsWedgeValid();
		}

		private void valHeight_Validate(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !IsWedgeValid();
		}

		private void valX_Changed(object sender, System.EventArgs e) {
			UpdateDrawing(null,null);
		}

		private void valXT_Changed(object sender, System.EventArgs e) {
			UpdateDrawing(null,null);
		}

		private void valY_Changed(object sender, System.EventArgs e) {
			UpdateDrawing(null,null);
		}

		private void valZ_Changed(object sender, System.EventArgs e) {
			UpdateDrawing(null,null);
		}

		private void valAngle_Changed(object sender, System.EventArgs e) {
			UpdateDrawing(null,null);
		}

		/// <summary>
		/// A failure in localisation, options or the velocity menu is swallowed, but the preview
		/// width and dialog size below still run. With the designer sizes, 798 − 387 − 4 gives a
		/// 407-pixel preview to the right of the wedge group.
		/// </summary>
		private void frmWedge_Load(object sender, System.EventArgs e) {
			try {
				Program.srvLocal.LocalizeControls(this, this.toolTipProvider);
				Program.srvLocal.LocalizeComponents(this.components);

				Preview.ScaleMode = Program.Options.DrawingScaleUnits();
				Preview.MouseWheelMode = ESGraphics3.RenderBox.MouseZoomModes.None;

				dlgFileOpen.InitialDirectory = Program.DataPath;
				dlgFileSave.InitialDirectory = Program.DataPath;

				this.ValidateValues();
				this.InitVelocityMenu(contextVelocity);
			} catch {
			}
			Preview.Width = ClientSize.Width - grpWedge.Right - 4;
			UpdateDialogState();
		}
		/// <summary>
		/// Each child of the WEDGE element in the Material resource becomes a menu item captioned
		/// by its _Name attribute. Its Tag holds the LongVelocity attribute as a string. The same
		/// menu serves as toolButton1's drop-down and as valWedgeVelocity's right-click menu.
		/// </summary>
		public void InitVelocityMenu(ContextMenuStrip ContextMenu) {
			ToolStripItem item;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(ZennoRia.Properties.Resources.Material);
			System.Xml.XmlNode node;
			System.Xml.XmlNode root = doc.FirstChild;
			System.Xml.XmlNode mats = root.SelectSingleNode("WEDGE");
			foreach (System.Xml.XmlNode node_loopVariable in mats) {
				node = node_loopVariable;
				item = ContextMenu.Items.Add(iccLibrary.iccXML.GetAttribute(node, "_Name"));
				item.Tag = iccLibrary.iccXML.GetAttribute(node, "LongVelocity");
				item.Click += new System.EventHandler(this.VelocityItemClick);
			}
		}

		/// <summary>
		/// The tag string is parsed straight into the slider with no unit scaling. An unparsable
		/// tag throws out of the click handler.
		/// </summary>
		void VelocityItemClick(object sender, EventArgs e) {
			ToolStripItem item = (ToolStripItem)sender;
			valWedgeVelocity.Value = float.Parse(item.Tag.ToString());
			UpdateDrawing(sender, e);
		}

		/// <summary>
		/// The height sets the ceiling for Z, so the cap is recomputed before the redraw.
		/// </summary>
		private void valHeight_Changed(object sender, System.EventArgs e) {
			ValidateValues();
		}

		/// <summary>
		/// An undo snapshot is taken on every close. A user close is cancelled and the form hidden
		/// so it can be reopened with its state; other reasons, such as application exit, let it
		/// close. Owner must be set, since it receives focus.
		/// </summary>
		private void frmWedge_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			Program.UndoSnapshot(string.Format("Edits to Probe \"{0}\" Parameters",this.Probe.Name));
			if(e.CloseReason == CloseReason.UserClosing) {
				this.Hide();
				e.Cancel = true;
				this.Owner.Focus();
			}
		}

		/// <summary>
		/// The cast truncates, so a slider value of 64.7 gives 64 elements.
		/// </summary>
		private void valTransducerTotalElements_Changed(object sender, System.EventArgs e) {
			Probe.Transducer.TotalElements = (int)valTransducerTotalElements.Value;
			UpdateDrawingAndBounds(sender, e);
		}

		/// <summary>
		/// A probe file nests both the wedge and transducer nodes under one Probe root, so either
		/// part can be found by name on open.
		/// </summary>
		private void cmdSaveProbe_Click(object sender, System.EventArgs e) {
			dlgFileSave.FileName = "";
			dlgFileSave.DefaultExt = "ebwt";
			dlgFileSave.Filter = "Probe file (*.ebwt)|*.ebwt";
			if(dlgFileSave.ShowDialog() == DialogResult.OK) {
				CopySlidersToObjects();
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlElement root = doc.CreateElement("Probe");
				root.AppendChild(Probe.Wedge.BuildXMLNode(doc));
				root.AppendChild(Probe.Transducer.BuildXMLNode(doc));
				doc.AppendChild(root);
				doc.Save(dlgFileSave.FileName);
			}
		}

		/// <summary>
		/// Both parts are replaced from the one file before the controls and the drawing are
		/// refreshed.
		/// </summary>
		private void cmdOpenProbe_Click(object sender, System.EventArgs e) {
			dlgFileOpen.FileName = "";
			dlgFileOpen.DefaultExt = "ebwt";
			dlgFileOpen.Filter = "Probe file (*.ebwt)|*.ebwt";
			if(dlgFileOpen.ShowDialog() == DialogResult.OK) {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(dlgFileOpen.FileName);
				System.Xml.XmlElement node = iccLibrary.iccXML.FindNode(doc.FirstChild, "Wedge");
				Probe.Wedge.ParseXMLNode(node);
				node = iccLibrary.iccXML.FindNode(doc.FirstChild, "Transducer");
				Probe.Transducer.ParseXMLNode(node);
				if(ColorChanged != null) {
					ColorChanged(this, null);
				}
				CopyObjectsToSliders();
				System.Windows.Forms.Application.DoEvents();
				UpdateDrawing(sender, e);
			}
		}

		/// <summary>
		/// The two copy pairs are the only bridge between the controls and Probe; saves and every
		/// redraw rely on this direction.
		/// </summary>
		public void CopySlidersToObjects() {
			CopySlidersToWedge(Probe.Wedge);
			CopySlidersToTransducer(Probe.Transducer);
		}

		public void CopyObjectsToSliders() {
			CopyWedgeToSliders(Probe.Wedge);
			CopyTransducerToSliders(Probe.Transducer);
		}

		public void CopySlidersToWedge(PAWedge Wedge) {
			Wedge.X = valX.Value;
			Wedge.Xt = valXT.Value;
			Wedge.Z = valZ.Value;
			Wedge.Height = valHeight.Value;
			Wedge.Width = valWidth.Value;
			Wedge.Angle = valAngle.Value;
			Wedge.Velocity = valWedgeVelocity.Value;
			Wedge.FillColor = colorPropsWedge.FillColor;
			Wedge.LineColor = colorPropsWedge.LineColor;
			Wedge.TransducerInset = valInset.Value;
			Wedge.PartNumber = lblWedgePartNumber.Text;
		}

		public void CopyWedgeToSliders(PAWedge Wedge) {
			valX.Value = Wedge.X;
			valXT.Value = Wedge.Xt;
			valZ.Value = Wedge.Z;
			valHeight.Value = Wedge.Height;
			valWidth.Value = Wedge.Width;
			valAngle.Value = Wedge.Angle;
			valWedgeVelocity.Value = Wedge.Velocity;
			valInset.Value = Wedge.TransducerInset;
			colorPropsWedge.LineColor = Wedge.LineColor;
			colorPropsWedge.FillColor = Wedge.FillColor;
			lblWedgePartNumber.Text = Wedge.PartNumber;
		}

		public void CopySlidersToTransducer(PATransducer Transducer) {
			Transducer.TotalElements = (int)valTransducerTotalElements.Value;
			Transducer.ElementPitch = valTransducerElementPitch.Value;
			Transducer.LineColor = colorPropsTransducer.LineColor;
			Transducer.FillColor = colorPropsTransducer.FillColor;
			Transducer.PartNumber = lblTransducerPartNumber.Text;
			Transducer.Frequency = valTransFrequence.Value;
			Transducer.ElementWidth = valTransElementWidth.Value;
			Transducer.ElementPassiveWidth = valTransElementLength.Value;
		}

		/// <summary>
		/// The element width maximum is set to the pitch last, matching
		/// valTransducerElementPitch_Changed, so width stays bounded by pitch after a load.
		/// </summary>
		public void CopyTransducerToSliders(PATransducer Transducer) {
			valTransducerTotalElements.Value = Transducer.TotalElements;
			valTransducerElementPitch.Value = Transducer.ElementPitch;
			colorPropsTransducer.LineColor = Transducer.LineColor;
			colorPropsTransducer.FillColor = Transducer.FillColor;
			lblTransducerPartNumber.Text = Transducer.PartNumber;
			valTransFrequence.Value = Transducer.Frequency;
			valTransElementWidth.Value = Transducer.ElementWidth;
			valTransElementLength.Value = Transducer.ElementPassiveWidth;
			valTransElementWidth.Max = Transducer.ElementPitch;
		}


		/// <summary>
		/// The outer catch drops any error, which skips the remaining drawing and the Update event.
		/// The inner try keeps a failing subscriber from stopping the redraw's caller.
		/// </summary>
		private void UpdateDrawing(object sender, EventArgs e) {
				try {
					this.CopySlidersToObjects();
					// These read-only labels show values Probe derives from the sliders just
					// copied in, so they must come after CopySlidersToObjects.
					valTotalAperture.Value = Probe.Transducer.TotalAperture;
					valLength.Value = Probe.Wedge.Length;
					valTransElementGap.Value = Probe.Transducer.ElementGap;

					// The preview is rebuilt from scratch on each call, and Fit rescales it to the
					// new content.
					Preview.Layers.Clear();
					ESGraphics3.esgLayer layer = new ESGraphics3.esgLayer();
					Probe.Wedge.RenderSideView(layer, true);
					PAWedge.WedgeLabelEnum dims = 0;
					dims |= PAWedge.WedgeLabelEnum.Labels;
					dims |= PAWedge.WedgeLabelEnum.Measurents;
					if(dims != 0) {
						Probe.Wedge.AddWedgeDimensionsToLayer(layer, dims);
					}
					Probe.Transducer.AddTransducerBaseLineToLayer(layer);
					layer.Clear();
					Probe.RenderPreview(layer);
					Preview.Layers.Add(layer);
					Preview.Fit();
					try {
						if(this.Update != null) {
							this.Update(this, e);
						}
					} catch {
					}
				} catch {
				}
		}

		private void valInset_Changed(object sender, System.EventArgs e) {
			UpdateDrawing(null,null);
		}
		
		/// <summary>
		/// Element width may not exceed pitch: with a pitch of 0.5 the width slider tops out at
		/// 0.5.
		/// </summary>
		private void valTransducerElementPitch_Changed(object sender, System.EventArgs e) {
			valTransElementWidth.Max = valTransducerElementPitch.Value;
			UpdateDrawingAndBounds(sender, e);
		}

		/// <summary>
		/// Listeners get ParameterBoundsChanged only after Probe has been updated by the redraw.
		/// </summary>
		private void UpdateDrawingAndBounds(object sender, EventArgs e) {
			UpdateDrawing(sender, e);
			if(ParameterBoundsChanged != null) {
				ParameterBoundsChanged(this, null);
			}
		}

		private void cmdShowPreview_Click(object sender, System.EventArgs e) {
			cmdShowPreview.Checked = !cmdShowPreview.Checked;
			UpdateDialogState();
		}

		/// <summary>
		/// The form is resized so the client area fits the wedge group with equal margins, plus the
		/// preview when shown. With the designer layout that is 384 + 3 × 2 = 390 pixels, or 390
		/// plus the preview width. The frame width is kept by subtracting ClientSize from Width.
		/// </summary>
		private void UpdateDialogState() {
			bool showPreview = cmdShowPreview.Checked;
			Preview.Visible = showPreview;
			int w = grpWedge.Width + grpWedge.Left * 2;
			if (showPreview) {
				w += Preview.Width;
				UpdateDrawing(null, null);
			}
			this.Width = this.Width - this.ClientSize.Width + w;
		}
	}
}
