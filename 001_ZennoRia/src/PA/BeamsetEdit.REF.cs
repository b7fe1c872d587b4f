/*
 * Edits one reference beamset in a tool window through sliders, toggle buttons, a beam toolbar and
 * a line-color picker. Almost every control change ends in UpdateDrawing, which writes every
 * control value back into the shared Beamset, shows the resulting alpha angle, raises ColorChanged
 * and Update for listeners and redraws the element-usage preview. CopyBeamsetToSliders runs the
 * other way when the owner reloads the object. Start element and refracted angle are validated
 * against a temporary beamset built from the same piece and probe. A user close only hides the
 * window, after an undo snapshot.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZennoRia.Controls;

namespace ZennoRia.PA
{
	public class frmBSReference : System.Windows.Forms.Form,ZennoRia.IBeamForm
	{	public PABeamsetReference Beamset;

		/// <summary>
		/// Raised after each successful copy of control values into Beamset.
		/// </summary>
		public event System.EventHandler Update;
		public event System.EventHandler ColorChanged;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HelpProvider theHelpProvider;
		private ValueLabel valAlphaAngle;
		private ValueSpinSlider valRefractedAngle;
		private ValueSpinSlider valTransducerStartElement;
		private ICC.Popups.SuperTooltip toolTips;
		private BeamToolbar beamToolbar;
		private ICC.Plastic.ToolButton cmdShowDimVPath;
		private ICC.Plastic.ToolButton cmdShowDimSurfaceDistance;
		private ICC.Plastic.ToolButton cmdShowDimBeamExitWedge;
		private ICC.Plastic.ToolButton cmdShowDimBeamExitWeld;
		private ICC.Plastic.ToolButton cmdShowWeldRefAngle;
		private ColorProps colorRef;
		private ValueSpinSlider valFocusLength;
		private ICC.Plastic.Dock dock1;
		private ValueSpinSlider valGateLength;
		private ValueSpinSlider valGateStart;
		private ESGraphics3.RenderBox Preview;
        private ICC.Plastic.ToolButton cmdShowCatch;

		public frmBSReference()
		{	InitializeComponent();
		}

		/// <summary>
		/// Caps the start-element slider at the transducer's element count, then pushes the current
		/// values through UpdateDrawing.
		/// </summary>
		public void UpdateParameterBound()
		{	valTransducerStartElement.Max = Beamset.Probe.Transducer.TotalElements;
			UpdateDrawing(null, null);
		}

		public void UpdateBeamsetVisibility()
		{	beamToolbar.CopyBeamsetToParameters(Beamset);
		}

		public void ReloadParametersFromObjects()
		{	CopyBeamsetToSliders();
			UpdateDrawing(null, null);
		}

		/// <summary>
		/// Clearing all layers first leaves only the current element usage in the preview. Fit then
		/// rescales the view to it.
		/// </summary>
		private void UpdateElementPreview()
		{
			Preview.Layers.Clear();
			ESGraphics3.esgLayer LineLayer = new ESGraphics3.esgLayer();

			Beamset.RenderElementUsage(LineLayer);
			Preview.Layers.Add(LineLayer);
			Preview.Fit();	
		}

		/// <summary>
		/// Sliders are copied before AlphaAngle is read, so the label reflects the new inputs. Any
		/// exception is swallowed, so a failed copy or render gives no message.
		/// </summary>
		private void UpdateDrawing(object sender, System.EventArgs e)
		{	try
			{	CopySlidersToBeamset();
				valAlphaAngle.Value = Beamset.AlphaAngle;

				if (ColorChanged != null)
				{	ColorChanged(this,e);
				}

				if (Update != null)
				{	Update(this,e);
				}
				UpdateElementPreview();
			}
			catch{} 
		}

		/// <summary>
		/// Copies the control values into a fresh beamset so validity can be tested without writing
		/// to Beamset.
		/// </summary>
		private bool IsBeamsetValid()
		{	PABeamsetReference localBeamset = new PABeamsetReference(Beamset.Piece, Beamset.Probe);

			// Save Sliders to Temporary Beamset
			CopySlidersToBeamset(localBeamset); 

			return localBeamset.IsValid();
		}

		/// <summary>
		/// Snaps the value to the nearest half element. For example, 3.26 doubles to 6.52, rounds
		/// to 7 and gives 3.5. Math.Round rounds exact halves to even, so 3.25 gives 6.5, then 6,
		/// then 3.0.
		/// </summary>
		private void valTransducerStartElement_Changed(object sender, System.EventArgs e)
		{	valTransducerStartElement.Value = (float)(Math.Round(valTransducerStartElement.Value*2))/2;
			UpdateDrawing(sender,e);
		}

		private void valBeamSweep_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Focus length only applies when a focus type is chosen.
		/// </summary>
		private void beamToolbar_Changed(object sender, System.EventArgs e)
		{	valFocusLength.Enabled = !(beamToolbar.FocusType == ZennoRia.Controls.DropDown.Focus.FocusTypes.None);
			UpdateDrawing(sender,e);
		}

		/// <summary>
		/// Hooked to the Validate events of the start-element and refracted-angle sliders. Cancel
		/// is set when the candidate beamset is invalid.
		/// </summary>
		private void ValidateParameters(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !IsBeamsetValid();
		}

		/// <summary>
		/// The snapshot is taken on every close attempt, whatever the reason. A user close is
		/// cancelled and the form hidden, so the same instance can be shown again.
		/// </summary>
		private void frmBSReference_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Program.UndoSnapshot("Edits to Beamset \"" + Beamset.Label + "\" Parameters");
			
			if (e.CloseReason == CloseReason.UserClosing)
			{	e.Cancel = true;
				Hide();
				Program.MainForm.Focus();
			}
		}

		/// <summary>
		/// UpdateParameterBound already runs UpdateDrawing, so the preview is drawn twice on load.
		/// </summary>
		private void frmBSReference_Load(object sender, System.EventArgs e)
		{	Program.srvLocal.LocalizeControls(this,toolTips);
			Program.srvLocal.LocalizeComponents(this.components);
            UpdateParameterBound();
			UpdateDrawing(null,null);
		}

		/// <summary>
		/// Listeners get ColorChanged here with null arguments, and again from UpdateDrawing.
		/// </summary>
		private void beamStyle_Changed(object sender, System.EventArgs e)
		{	CopySlidersToBeamset();

			if (ColorChanged != null)
			{	ColorChanged(this,null);
			}

			UpdateDrawing(sender,e);
		}

		public void CopySlidersToBeamset()
		{ CopySlidersToBeamset(Beamset); 
		}
		public void CopyBeamsetToSliders()
		{ CopyBeamsetToSliders(Beamset); 
		}

		/// <summary>
		/// The parameter shadows the field, so this overload writes only to the object passed in.
		/// IsBeamsetValid relies on that.
		/// </summary>
		public void CopySlidersToBeamset(PABeamsetReference Beamset)
		{	Beamset.StartElement = valTransducerStartElement.Value;
			Beamset.RefractedAngle = valRefractedAngle.Value;

			beamToolbar.CopyParametersToBeamset(Beamset);

			Beamset.BeamColorStart = colorRef.LineColor;

			Beamset.ShowWeldRefAngle = cmdShowWeldRefAngle.Checked;
			Beamset.ShowVPathDistance = cmdShowDimVPath.Checked;
			Beamset.ShowSurfaceDistance = cmdShowDimSurfaceDistance.Checked;
			Beamset.ShowBeamExitWedgeDim = cmdShowDimBeamExitWedge.Checked;
			Beamset.ShowBeamExitWeldDim = cmdShowDimBeamExitWeld.Checked;


			Beamset.BeamColorStart = colorRef.LineColor;

			Beamset.FocusLength = valFocusLength.Value;
			Beamset.GateStart = valGateStart.Value;
			Beamset.GateLength = valGateLength.Value;

			Beamset.ShowCatch = cmdShowCatch.Checked;

		}
		
		public void CopyBeamsetToSliders(PABeamsetReference Beamset)
		{	valTransducerStartElement.Value = Beamset.StartElement; 
			valRefractedAngle.Value = Beamset.RefractedAngle; 
			colorRef.LineColor = Beamset.BeamColorStart; 
			beamToolbar.CopyBeamsetToParameters(Beamset);

			cmdShowWeldRefAngle.Checked = Beamset.ShowWeldRefAngle;
			cmdShowDimVPath.Checked = Beamset.ShowVPathDistance;
			cmdShowDimSurfaceDistance.Checked = Beamset.ShowSurfaceDistance;
			cmdShowDimBeamExitWedge.Checked = Beamset.ShowBeamExitWedgeDim;
			cmdShowDimBeamExitWeld.Checked = Beamset.ShowBeamExitWeldDim;

			colorRef.LineColor = Beamset.BeamColorStart;
			valFocusLength.Value = Beamset.FocusLength;
			valGateStart.Value = Beamset.GateStart;
			valGateLength.Value = Beamset.GateLength;

			cmdShowCatch.Checked = Beamset.ShowCatch;
		}

		/// <summary>
		/// Also runs beamToolbar_Changed with null arguments to set whether focus length is
		/// enabled.
		/// </summary>
		private void Preview_Load(object sender, System.EventArgs e)
		{	Preview.BackColor = Color.FromArgb(239,239,239);

			Program.srvLocal.LocalizeControls(this);
			Program.srvLocal.LocalizeComponents(this.components);

			UpdateParameterBound();
			beamToolbar_Changed(null,null);
		}

		/// <summary>
		/// Only the designer container is disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.theHelpProvider = new System.Windows.Forms.HelpProvider();
			this.dock1 = new ICC.Plastic.Dock();
			this.toolTips = new ICC.Popups.SuperTooltip(this.components);
			this.Preview = new ESGraphics3.RenderBox();
			this.valGateLength = new ValueSpinSlider();
			this.valGateStart = new ValueSpinSlider();
			this.colorRef = new ColorProps();
			this.valFocusLength = new ValueSpinSlider();
			this.beamToolbar = new BeamToolbar();
			this.cmdShowCatch = new ICC.Plastic.ToolButton();
			this.cmdShowDimVPath = new ICC.Plastic.ToolButton();
			this.cmdShowWeldRefAngle = new ICC.Plastic.ToolButton();
			this.cmdShowDimBeamExitWeld = new ICC.Plastic.ToolButton();
			this.cmdShowDimBeamExitWedge = new ICC.Plastic.ToolButton();
			this.cmdShowDimSurfaceDistance = new ICC.Plastic.ToolButton();
			this.valRefractedAngle = new ValueSpinSlider();
			this.valAlphaAngle = new ValueLabel();
			this.valTransducerStartElement = new ValueSpinSlider();
			this.dock1.SuspendLayout();
			this.beamToolbar.SuspendLayout();
			this.SuspendLayout();
			// 
			// theHelpProvider
			// 
			this.theHelpProvider.HelpNamespace = "ZennoRia.chm";
			// 
			// dock1
			// 
			this.dock1.ColorFrom = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.dock1.ColorTo = System.Drawing.Color.FromArgb(((System.Byte)(197)), ((System.Byte)(197)), ((System.Byte)(197)));
			this.dock1.Controls.Add(this.colorRef);
			this.dock1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock1.Location = new System.Drawing.Point(0, 291);
			this.dock1.Name = "dock1";
			this.dock1.Plastic = false;
			this.dock1.Size = new System.Drawing.Size(400, 27);
			this.dock1.TabIndex = 121;
			this.toolTips.SetToolTipImage(this.dock1, null);
			// 
			// toolTips
			// 
			this.toolTips.InitialDelay = 1000;
			this.toolTips.ShowDelay = 10000;
			// 
			// Preview
			// 
			this.Preview.ActiveTool = ESGraphics3.esgTools.Normal;
			this.Preview.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.Preview.BackColor = System.Drawing.Color.White;
			this.Preview.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.Preview.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Preview.DrawBorder = false;
			this.Preview.EditRedlineMenu = false;
			this.Preview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Preview.Location = new System.Drawing.Point(0, 160);
			this.Preview.Name = "Preview";
			this.Preview.ShowCrossHair = false;
			this.Preview.ShowGrid = false;
			this.Preview.ShowGridAxis = true;
			this.Preview.ShowRulers = false;
			this.Preview.ShowToolbar = false;
			this.Preview.Size = new System.Drawing.Size(400, 131);
			this.Preview.TabIndex = 125;
			this.toolTips.SetToolTipImage(this.Preview, null);
			this.Preview.Load += new System.EventHandler(this.Preview_Load);
			// 
			// valGateLength
			// 
			this.valGateLength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valGateLength.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.valGateLength.CaptionWidth = 100;
			this.valGateLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valGateLength.Format = "0.0";
			this.valGateLength.Glyph = null;
			this.valGateLength.Increment = 1F;
			this.valGateLength.Location = new System.Drawing.Point(12, 118);
			this.valGateLength.Max = 89F;
			this.valGateLength.MaximumSize = new System.Drawing.Size(500, 15);
			this.valGateLength.Min = 0F;
			this.valGateLength.MinimumSize = new System.Drawing.Size(30, 15);
			this.valGateLength.Name = "valGateLength";
			this.valGateLength.OverrideMax = true;
			this.valGateLength.Size = new System.Drawing.Size(398, 15);
			this.valGateLength.TabIndex = 124;
			this.valGateLength.Text = "Gate Length";
			this.toolTips.SetToolTipImage(this.valGateLength, null);
			this.valGateLength.UnitLabel = "mm";
			this.valGateLength.UnitMode = ZennoRia.UnitModes.Distance;
			this.valGateLength.Value = 45F;
			this.valGateLength.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// valGateStart
			// 
			this.valGateStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valGateStart.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.valGateStart.CaptionWidth = 100;
			this.valGateStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valGateStart.Format = "0.0";
			this.valGateStart.Glyph = null;
			this.valGateStart.Increment = 1F;
			this.valGateStart.Location = new System.Drawing.Point(12, 97);
			this.valGateStart.Max = 89F;
			this.valGateStart.MaximumSize = new System.Drawing.Size(500, 15);
			this.valGateStart.Min = 0F;
			this.valGateStart.MinimumSize = new System.Drawing.Size(30, 15);
			this.valGateStart.Name = "valGateStart";
			this.valGateStart.OverrideMax = true;
			this.valGateStart.Size = new System.Drawing.Size(398, 15);
			this.valGateStart.TabIndex = 123;
			this.valGateStart.Text = "Gate Start";
			this.toolTips.SetToolTipImage(this.valGateStart, null);
			this.valGateStart.UnitLabel = "mm";
			this.valGateStart.UnitMode = ZennoRia.UnitModes.Distance;
			this.valGateStart.Value = 45F;
			this.valGateStart.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// colorRef
			// 
			this.colorRef.BackColor = System.Drawing.Color.Transparent;
			this.colorRef.BeamStyle = ZennoRia.BeamRenderStyle.SolidBeam;
			this.colorRef.BufferLevel = 0;
			this.colorRef.FillColor = System.Drawing.Color.Blue;
			this.colorRef.LineColor = System.Drawing.Color.Navy;
			this.colorRef.LineToColor = System.Drawing.Color.Navy;
			this.colorRef.Location = new System.Drawing.Point(3, 6);
			this.colorRef.Name = "colorRef";
			this.colorRef.ShowBufferLevel = false;
			this.colorRef.ShowFillColor = false;
			this.colorRef.ShowLineColor = true;
			this.colorRef.ShowLineToColor = false;
			this.colorRef.ShowTextColor = false;
			this.colorRef.Size = new System.Drawing.Size(76, 18);
			this.colorRef.TabIndex = 104;
			this.colorRef.TextColor = System.Drawing.Color.Navy;
			this.toolTips.SetToolTipImage(this.colorRef, null);
			this.colorRef.Changed += new System.EventHandler(this.beamStyle_Changed);
			// 
			// valFocusLength
			// 
			this.valFocusLength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valFocusLength.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.valFocusLength.CaptionWidth = 100;
			this.valFocusLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valFocusLength.Format = "0.0";
			this.valFocusLength.Glyph = null;
			this.valFocusLength.Increment = 1F;
			this.valFocusLength.Location = new System.Drawing.Point(12, 76);
			this.valFocusLength.Max = 89F;
			this.valFocusLength.MaximumSize = new System.Drawing.Size(500, 15);
			this.valFocusLength.Min = 0F;
			this.valFocusLength.MinimumSize = new System.Drawing.Size(30, 15);
			this.valFocusLength.Name = "valFocusLength";
			this.valFocusLength.OverrideMax = true;
			this.valFocusLength.Size = new System.Drawing.Size(398, 15);
			this.valFocusLength.TabIndex = 120;
			this.valFocusLength.Text = "Focus Length";
			this.toolTips.SetToolTipImage(this.valFocusLength, null);
			this.valFocusLength.UnitLabel = "mm";
			this.valFocusLength.UnitMode = ZennoRia.UnitModes.Distance;
			this.valFocusLength.Value = 45F;
			this.valFocusLength.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// beamToolbar
			// 
			this.beamToolbar.ColorFrom = System.Drawing.Color.FromArgb(((System.Byte)(197)), ((System.Byte)(197)), ((System.Byte)(197)));
			this.beamToolbar.ColorTo = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(150)), ((System.Byte)(150)));
			this.beamToolbar.Controls.Add(this.cmdShowCatch);
			this.beamToolbar.Controls.Add(this.cmdShowDimVPath);
			this.beamToolbar.Controls.Add(this.cmdShowWeldRefAngle);
			this.beamToolbar.Controls.Add(this.cmdShowDimBeamExitWeld);
			this.beamToolbar.Controls.Add(this.cmdShowDimBeamExitWedge);
			this.beamToolbar.Controls.Add(this.cmdShowDimSurfaceDistance);
			this.beamToolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.beamToolbar.FocusType = ZennoRia.Controls.DropDown.Focus.FocusTypes.None;
			this.beamToolbar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.beamToolbar.Location = new System.Drawing.Point(0, 0);
			this.beamToolbar.Name = "beamToolbar";
			this.beamToolbar.Plastic = true;
			this.beamToolbar.ShowBeamSpread = false;
			this.beamToolbar.ShowFocus = true;
			this.theHelpProvider.SetShowHelp(this.beamToolbar, false);
			this.beamToolbar.ShowNearField = false;
			this.beamToolbar.Size = new System.Drawing.Size(400, 28);
			this.beamToolbar.TabIndex = 103;
			this.toolTips.SetToolTipImage(this.beamToolbar, null);
			this.beamToolbar.Changed += new System.EventHandler(this.beamToolbar_Changed);
			// 
			// cmdShowCatch
			// 
			this.cmdShowCatch.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowCatch.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.None;
			this.cmdShowCatch.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Both;
			this.cmdShowCatch.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
			this.cmdShowCatch.Checked = false;
			this.cmdShowCatch.CustomDraw = null;
			this.cmdShowCatch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowCatch.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.AlwaysShow;
			this.cmdShowCatch.DropDownControl = null;
			this.cmdShowCatch.DropDownMenu = null;
			this.cmdShowCatch.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdShowCatch.Image = global::ZennoRia.Properties.Resources.BeamCatch;
			this.cmdShowCatch.Location = new System.Drawing.Point(342, 3);
			this.cmdShowCatch.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowCatch.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdShowCatch.Name = "cmdShowCatch";
			this.cmdShowCatch.ShowArrow = false;
			this.cmdShowCatch.Size = new System.Drawing.Size(24, 22);
			this.toolTips.SetToolTip(this.cmdShowCatch, "Pitch Catch\r\nPitch catch visualizes the path a reflected beam would take back into" +
                    " a wedge and the elements that could best be used to recieve the signal.");
			this.toolTips.SetToolTipImage(this.cmdShowCatch, global::ZennoRia.Properties.Resources.TipPitchCatch);
			this.cmdShowCatch.TabIndex = 124;
			this.cmdShowCatch.Click += new System.EventHandler(this.UpdateDrawing);
			// 
			// cmdShowDimVPath
			// 
			this.cmdShowDimVPath.AutoSize = true;
			this.cmdShowDimVPath.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowDimVPath.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.None;
			this.cmdShowDimVPath.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.ImageOnly;
			this.cmdShowDimVPath.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
			this.cmdShowDimVPath.Checked = false;
			this.cmdShowDimVPath.CustomDraw = null;
			this.cmdShowDimVPath.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowDimVPath.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.AlwaysShow;
			this.cmdShowDimVPath.DropDownControl = null;
			this.cmdShowDimVPath.DropDownMenu = null;
			this.cmdShowDimVPath.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdShowDimVPath.Image = global::ZennoRia.Properties.Resources.DimV;
			this.cmdShowDimVPath.Location = new System.Drawing.Point(239, 3);
			this.cmdShowDimVPath.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowDimVPath.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdShowDimVPath.Name = "cmdShowDimVPath";
			this.cmdShowDimVPath.ShowArrow = false;
			this.cmdShowDimVPath.Size = new System.Drawing.Size(25, 22);
			this.toolTips.SetToolTip(this.cmdShowDimVPath, "$1025 Display vpath distance dimension");
			this.toolTips.SetToolTipImage(this.cmdShowDimVPath, global::ZennoRia.Properties.Resources.TipRefVPath);
			this.cmdShowDimVPath.TabIndex = 34;
			this.cmdShowDimVPath.Click += new System.EventHandler(this.UpdateDrawing);
			// 
			// cmdShowWeldRefAngle
			// 
			this.cmdShowWeldRefAngle.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowWeldRefAngle.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.None;
			this.cmdShowWeldRefAngle.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.ImageOnly;
			this.cmdShowWeldRefAngle.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
			this.cmdShowWeldRefAngle.Checked = false;
			this.cmdShowWeldRefAngle.CustomDraw = null;
			this.cmdShowWeldRefAngle.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowWeldRefAngle.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.AlwaysShow;
			this.cmdShowWeldRefAngle.DropDownControl = null;
			this.cmdShowWeldRefAngle.DropDownMenu = null;
			this.cmdShowWeldRefAngle.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdShowWeldRefAngle.Image = global::ZennoRia.Properties.Resources.WeldRefAngle;
			this.cmdShowWeldRefAngle.Location = new System.Drawing.Point(288, 3);
			this.cmdShowWeldRefAngle.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowWeldRefAngle.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdShowWeldRefAngle.Name = "cmdShowWeldRefAngle";
			this.cmdShowWeldRefAngle.ShowArrow = false;
			this.cmdShowWeldRefAngle.Size = new System.Drawing.Size(24, 22);
			this.toolTips.SetToolTip(this.cmdShowWeldRefAngle, "$1134 Display the angle of the beam relative to the weld angle");
			this.toolTips.SetToolTipImage(this.cmdShowWeldRefAngle, global::ZennoRia.Properties.Resources.TipRefWeldAngle);
			this.cmdShowWeldRefAngle.TabIndex = 32;
			this.cmdShowWeldRefAngle.Click += new System.EventHandler(this.UpdateDrawing);
			// 
			// cmdShowDimBeamExitWeld
			// 
			this.cmdShowDimBeamExitWeld.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowDimBeamExitWeld.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.None;
			this.cmdShowDimBeamExitWeld.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.TextOnly;
			this.cmdShowDimBeamExitWeld.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
			this.cmdShowDimBeamExitWeld.Checked = false;
			this.cmdShowDimBeamExitWeld.CustomDraw = null;
			this.cmdShowDimBeamExitWeld.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowDimBeamExitWeld.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.AlwaysShow;
			this.cmdShowDimBeamExitWeld.DropDownControl = null;
			this.cmdShowDimBeamExitWeld.DropDownMenu = null;
			this.cmdShowDimBeamExitWeld.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdShowDimBeamExitWeld.Image = global::ZennoRia.Properties.Resources.DimBeamExit;
			this.cmdShowDimBeamExitWeld.Location = new System.Drawing.Point(312, 3);
			this.cmdShowDimBeamExitWeld.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowDimBeamExitWeld.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdShowDimBeamExitWeld.Name = "cmdShowDimBeamExitWeld";
			this.cmdShowDimBeamExitWeld.ShowArrow = false;
			this.cmdShowDimBeamExitWeld.Size = new System.Drawing.Size(24, 22);
			this.toolTips.SetToolTip(this.cmdShowDimBeamExitWeld, "$1173 Displays the distance from the point where the beam exits the wedge to the " +
                    "center of the weld.");
			this.toolTips.SetToolTipImage(this.cmdShowDimBeamExitWeld, global::ZennoRia.Properties.Resources.TipRefExitWeld);
			this.cmdShowDimBeamExitWeld.TabIndex = 36;
			this.cmdShowDimBeamExitWeld.Click += new System.EventHandler(this.UpdateDrawing);
			// 
			// cmdShowDimBeamExitWedge
			// 
			this.cmdShowDimBeamExitWedge.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowDimBeamExitWedge.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.None;
			this.cmdShowDimBeamExitWedge.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.ImageOnly;
			this.cmdShowDimBeamExitWedge.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
			this.cmdShowDimBeamExitWedge.Checked = false;
			this.cmdShowDimBeamExitWedge.CustomDraw = null;
			this.cmdShowDimBeamExitWedge.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowDimBeamExitWedge.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.AlwaysShow;
			this.cmdShowDimBeamExitWedge.DropDownControl = null;
			this.cmdShowDimBeamExitWedge.DropDownMenu = null;
			this.cmdShowDimBeamExitWedge.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdShowDimBeamExitWedge.Image = global::ZennoRia.Properties.Resources.DimBeamInWedge;
			this.cmdShowDimBeamExitWedge.Location = new System.Drawing.Point(264, 3);
			this.cmdShowDimBeamExitWedge.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowDimBeamExitWedge.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdShowDimBeamExitWedge.Name = "cmdShowDimBeamExitWedge";
			this.cmdShowDimBeamExitWedge.ShowArrow = false;
			this.cmdShowDimBeamExitWedge.Size = new System.Drawing.Size(24, 22);
			this.toolTips.SetToolTip(this.cmdShowDimBeamExitWedge, "$1153 Display the distance from the front of the wedge to where the beam exits th" +
                    "e wedge.");
			this.toolTips.SetToolTipImage(this.cmdShowDimBeamExitWedge, global::ZennoRia.Properties.Resources.TipRefWedgeExit);
			this.cmdShowDimBeamExitWedge.TabIndex = 35;
			this.cmdShowDimBeamExitWedge.Click += new System.EventHandler(this.UpdateDrawing);
			// 
			// cmdShowDimSurfaceDistance
			// 
			this.cmdShowDimSurfaceDistance.AutoSize = true;
			this.cmdShowDimSurfaceDistance.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowDimSurfaceDistance.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.None;
			this.cmdShowDimSurfaceDistance.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.Default;
			this.cmdShowDimSurfaceDistance.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Toggle;
			this.cmdShowDimSurfaceDistance.Checked = false;
			this.cmdShowDimSurfaceDistance.CustomDraw = null;
			this.cmdShowDimSurfaceDistance.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowDimSurfaceDistance.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.AlwaysShow;
			this.cmdShowDimSurfaceDistance.DropDownControl = null;
			this.cmdShowDimSurfaceDistance.DropDownMenu = null;
			this.cmdShowDimSurfaceDistance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdShowDimSurfaceDistance.Image = global::ZennoRia.Properties.Resources.DimSurface;
			this.cmdShowDimSurfaceDistance.Location = new System.Drawing.Point(214, 3);
			this.cmdShowDimSurfaceDistance.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowDimSurfaceDistance.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdShowDimSurfaceDistance.Name = "cmdShowDimSurfaceDistance";
			this.cmdShowDimSurfaceDistance.ShowArrow = false;
			this.cmdShowDimSurfaceDistance.Size = new System.Drawing.Size(25, 22);
			this.toolTips.SetToolTip(this.cmdShowDimSurfaceDistance, "$1024 Display surface distance dimension");
			this.toolTips.SetToolTipImage(this.cmdShowDimSurfaceDistance, global::ZennoRia.Properties.Resources.TipRefSurfaceDistance);
			this.cmdShowDimSurfaceDistance.TabIndex = 33;
			this.cmdShowDimSurfaceDistance.Click += new System.EventHandler(this.UpdateDrawing);
			// 
			// valRefractedAngle
			// 
			this.valRefractedAngle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valRefractedAngle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.valRefractedAngle.CaptionWidth = 100;
			this.valRefractedAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valRefractedAngle.Format = "0.0";
			this.valRefractedAngle.Glyph = null;
			this.valRefractedAngle.Increment = 1F;
			this.valRefractedAngle.Location = new System.Drawing.Point(12, 55);
			this.valRefractedAngle.Max = 89F;
			this.valRefractedAngle.MaximumSize = new System.Drawing.Size(500, 15);
			this.valRefractedAngle.Min = 0F;
			this.valRefractedAngle.MinimumSize = new System.Drawing.Size(30, 15);
			this.valRefractedAngle.Name = "valRefractedAngle";
			this.valRefractedAngle.OverrideMax = false;
			this.valRefractedAngle.Size = new System.Drawing.Size(398, 15);
			this.valRefractedAngle.TabIndex = 95;
			this.valRefractedAngle.Text = "$1079 Refracted Angle";
			this.toolTips.SetToolTipImage(this.valRefractedAngle, null);
			this.valRefractedAngle.UnitLabel = "°";
			this.valRefractedAngle.UnitMode = ZennoRia.UnitModes.Angle;
			this.valRefractedAngle.Value = 60F;
			this.valRefractedAngle.Changed += new System.EventHandler(this.UpdateDrawing);
			this.valRefractedAngle.Validate += new System.ComponentModel.CancelEventHandler(this.ValidateParameters);
			// 
			// valAlphaAngle
			// 
			this.valAlphaAngle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.valAlphaAngle.EditBox = false;
			this.valAlphaAngle.Format = "0.0";
			this.valAlphaAngle.Location = new System.Drawing.Point(136, 139);
			this.valAlphaAngle.Max = 10000000000000F;
			this.valAlphaAngle.MaximumSize = new System.Drawing.Size(1000, 15);
			this.valAlphaAngle.Min = -1000000000F;
			this.valAlphaAngle.MinimumSize = new System.Drawing.Size(100, 15);
			this.valAlphaAngle.Name = "valAlphaAngle";
			this.valAlphaAngle.OverrideMax = false;
			this.valAlphaAngle.ShowButtons = false;
			this.valAlphaAngle.Size = new System.Drawing.Size(274, 15);
			this.valAlphaAngle.SpinWidth = 60;
			this.valAlphaAngle.TabIndex = 96;
			this.valAlphaAngle.Text = "$1081 Alpha Angle";
			this.toolTips.SetToolTipImage(this.valAlphaAngle, null);
			this.valAlphaAngle.UnitLabel = "°";
			this.valAlphaAngle.UnitMode = ZennoRia.UnitModes.Angle;
			this.valAlphaAngle.UnitWidth = 45;
			this.valAlphaAngle.Value = 1F;
			// 
			// valTransducerStartElement
			// 
			this.valTransducerStartElement.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.valTransducerStartElement.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.valTransducerStartElement.CaptionWidth = 100;
			this.valTransducerStartElement.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerStartElement.Format = "0.0";
			this.valTransducerStartElement.Glyph = null;
			this.valTransducerStartElement.Increment = 0.5F;
			this.valTransducerStartElement.Location = new System.Drawing.Point(12, 34);
			this.valTransducerStartElement.Max = 255F;
			this.valTransducerStartElement.MaximumSize = new System.Drawing.Size(500, 15);
			this.valTransducerStartElement.Min = 1F;
			this.valTransducerStartElement.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerStartElement.Name = "valTransducerStartElement";
			this.valTransducerStartElement.OverrideMax = false;
			this.valTransducerStartElement.Size = new System.Drawing.Size(398, 15);
			this.valTransducerStartElement.TabIndex = 92;
			this.valTransducerStartElement.Text = "$1076 Start Element";
			this.toolTips.SetToolTipImage(this.valTransducerStartElement, null);
			this.valTransducerStartElement.UnitLabel = "";
			this.valTransducerStartElement.UnitMode = ZennoRia.UnitModes.Custom;
			this.valTransducerStartElement.Value = 1F;
			this.valTransducerStartElement.Changed += new System.EventHandler(this.valTransducerStartElement_Changed);
			this.valTransducerStartElement.Validate += new System.ComponentModel.CancelEventHandler(this.ValidateParameters);
			// 
			// frmBSReference
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.ClientSize = new System.Drawing.Size(400, 318);
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.valGateLength);
			this.Controls.Add(this.valGateStart);
			this.Controls.Add(this.dock1);
			this.Controls.Add(this.valFocusLength);
			this.Controls.Add(this.beamToolbar);
			this.Controls.Add(this.valRefractedAngle);
			this.Controls.Add(this.valAlphaAngle);
			this.Controls.Add(this.valTransducerStartElement);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.theHelpProvider.SetHelpKeyword(this, "Probe.htm");
			this.theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBSReference";
			this.theHelpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "$1135 Reference Beam Configuration";
			this.toolTips.SetToolTipImage(this, null);
			this.Load += new System.EventHandler(this.frmBSReference_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBSReference_FormClosing);
			this.dock1.ResumeLayout(false);
			this.beamToolbar.ResumeLayout(false);
			this.beamToolbar.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
