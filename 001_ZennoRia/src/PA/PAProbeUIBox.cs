/*
 * Provides the editing box for one PA probe, holding the PAProbe model in Probe and a frmPAProbe
 * parameter form bound to that same object. The constructor wires the form's Update,
 * ParameterBoundsChanged and ColorChanged events back into this box, so edits in the form refresh
 * bounds, view state and painting. Each beamset lives in a BeamButton that is both listed in
 * Probe.Beamsets and hosted in BeamBox; adding, cloning, deleting or renaming a button re-lays out
 * the bar and, except for renaming, calls ParameterUpdate. Rendering first copies the mirror
 * toggle into the probe and then draws through it, while XML load rebuilds beamset buttons from
 * child elements by their BeamsetType attribute.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ESGraphics3;
using ICC.Popups;
using ZennoRia.Controls.DropDown;

namespace ZennoRia.PA
{
	public class PAProbeUIBox : ProbeUIBox {
		/// <summary>
		/// Exists only while the beamset picker is open: set in cmdBeamSetAdd_MouseDown and reset
		/// to null in PopupClosed.
		/// </summary>
		private Popup mPopup;
		private BeamsetPicker objBeamsetPicker;
		public frmPAProbe objPAProbe;
		/// <summary>
		/// Beamsets here holds BeamButton controls, not beamsets; each button's BeamsetPA carries
		/// the beamset itself.
		/// </summary>
		public PAProbe Probe;
		private IContainer components;

		private ICC.Plastic.ToolButton cmdBeamSetAdd;
		private GradientPanel BeamBox;
		protected ICC.Plastic.ToolButton cmdMirror;
		private ICC.Plastic.ToolButton cmdPin;
		private ContextMenuStrip menuPin;
		private ToolStripMenuItem mnuPinNone;
		private ToolStripMenuItem mnuPinOD;
		private ToolStripMenuItem mnuPinID;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem mnuProbeImport;
		private ToolStripMenuItem mnuProbeExport;

		public PAProbeUIBox() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Probe must exist before UpdateParameterDialog, which binds the form to it;
			// CopyProbeToUI then sets the mirror and pin controls from the new probe's values.
			this.Probe = new PAProbe();
			this.objPAProbe = new frmPAProbe();
			UpdateParameterDialog();
			this.objPAProbe.CopyObjectsToSliders();
			objPAProbe.Update += new System.EventHandler(this.ParameterUpdate);
			objPAProbe.ParameterBoundsChanged += new System.EventHandler(this.ParameterBoundsChanged);
			objPAProbe.ColorChanged += new System.EventHandler(this.ColorChanged);
			CopyProbeToUI(this.Probe);
		}

		protected override void Dispose(bool disposing) {
			// Beamset forms are hidden and buttons disposed while objPAProbe is still set, since
			// CloseParameterForms returns early once it is null; any exception from disposing the
			// form is swallowed.
			this.ClearBeamsets();
			if(disposing && (components != null)) {
				components.Dispose();
			}
			if(objPAProbe!=null) {
				objPAProbe.Close();
				try{
					objPAProbe.Dispose();
				}catch{
					//DO nothing
				}
				objPAProbe = null;
			}
			Probe.Dispose();
			base.Dispose(disposing);
		}


		public override ProbeUIBox Clone() {
			// The new box's Probe is replaced by a clone of this one, and UpdateParameterDialog
			// rebinds its form to that clone. Each beamset is then cloned from this box's buttons
			// and appended, which points it at the new probe and opens no properties forms.
			PAProbeUIBox Clone = new PAProbeUIBox();
			//first the probe
			Clone.Probe = this.Probe.Clone();
			//now update the dialog
			Clone.UpdateParameterDialog();
			//now the UI
			Clone.CopyProbeToUI(Clone.Probe);
			foreach(BeamButton myBeamset in this.Probe.Beamsets) {
				Clone.AppendBeamsetToProbe((PABeamset)myBeamset.BeamsetPA.Clone());
			}
			return Clone;
		}


		//*****************************************************************
		//pin mode
		public ProbePinModes PinMode {
			get {
				return this.Probe.PinMode;
			}
			// Stores the mode and picks the toolbar icon; any mode other than PinOD or PinID shows
			// the PinNone image. Raises no update itself; the menu handlers do that afterwards.
			set {
				this.Probe.PinMode = value;
				switch(this.Probe.PinMode) {
					case ProbePinModes.PinOD: cmdPin.Image = Properties.Resources.PinOD; break;
					case ProbePinModes.PinID: cmdPin.Image = Properties.Resources.PinID; break;
					default: cmdPin.Image = Properties.Resources.PinNone; break;
				}
			}
		}


		//***********************************************************
		// BUILD AND LOAD DATA
		//***********************************************************

		#region general routines
		protected void CopyUIToProbe(PAProbe Probe) {
			base.CopyUIToProbe(Probe);
			// The one toggle drives both the wedge's and the probe's mirror flags. Both render
			// methods call this first, so drawings follow the toolbar state.
			Probe.Wedge.Mirror = cmdMirror.Checked;
			Probe.Mirrored = cmdMirror.Checked;
		}


		protected void CopyProbeToUI(PAProbe Probe) {
			base.CopyProbeToUI(Probe);
			this.cmdMirror.Checked = Probe.Mirrored;
			// Goes through the setter so the pin icon matches; UpdateToolbar then enables the pin
			// button only for IDOD pieces.
			this.PinMode = Probe.PinMode;
			UpdateToolbar();
		}
		#endregion

		#region Build 
		public override void RenderTopView(esgLayer Layer) {
			CopyUIToProbe(this.Probe);
			Probe.RenderTopView(Layer);
		}


		public override void RenderSideView(esgLayer Layer) {
			CopyUIToProbe(this.Probe);
			Probe.RenderSideView(Layer);
		}

		public override void AddBeamsetsToDrawing(esgLayer Layer) {
			foreach(BeamButton myBeamset in this.Probe.Beamsets) {
				((PABeamset)myBeamset.BeamsetPA).RenderToLayer(Layer);
			}
		}

		public override esgLine TransducerBaseLine () {
			esgLine Trans = this.Probe.Transducer.TransducerBaseline();
			// The transducer's baseline is returned with its velocity replaced by the wedge
			// velocity.
			Trans.Velocity = this.Probe.Wedge.Velocity;
			return Trans;
		}

		public override void CloseParameterForms() {
			//hide/close the parameter forms
			//beamset parameter forms are stocare in the button
			if(this.objPAProbe == null) return;
			// Hides rather than closes, so the forms keep their state and can be shown again.
			if(this.objPAProbe.Visible) {
				this.objPAProbe.Hide();
			}
			foreach(BeamButton myButton in this.Probe.Beamsets) {
				myButton.HidePropertiesForm();
			}
		}


		public void ClearBeamsets() {
			this.CloseParameterForms();
			// Always takes index 0 until the list is empty, so removal never disturbs an
			// enumeration; it does not re-lay out the bar or raise ParameterUpdate.
			while(Probe.Beamsets.Count > 0) {
				BeamButton myBeamset = (BeamButton)Probe.Beamsets[0];
				Probe.Beamsets.Remove(myBeamset);
				myBeamset.Dispose();
			}
		}
		#endregion

		private void ColorChanged(object sender, System.EventArgs e) {
			this.Invalidate();
		}

		//*******************************************************
		//*******************************************************
		// HANDLERS
		//*******************************************************
		#region Handlers
		private void ParameterBoundsChanged(object sender, System.EventArgs e) {
			// Each beamset recomputes its own bounds before the view mode re-enables controls.
			// Called from the flip, FrontY and pin handlers and from UpdateAllParameterBounds.
			foreach (BeamButton Beamset in this.Probe.Beamsets) {
				Beamset.UpdateParameterBounds();
			}
			UpdateViewMode();
		}


		private void cmdProbeOptions_Click(object sender, System.EventArgs e) {
			// Places the form at the box's bottom-left corner in screen coordinates, raised 2 px
			// so it overlaps the box edge.
			System.Drawing.Point mScreenPoint = this.Parent.PointToScreen(new System.Drawing.Point(this.Left,this.Bottom));
			mScreenPoint.Y -=2;
			this.objPAProbe.Top = mScreenPoint.Y;
			this.objPAProbe.Left = mScreenPoint.X;
			this.objPAProbe.Owner = this.ParentForm;
			this.objPAProbe.Text = (this.Text + " Configuration");
			this.objPAProbe.Visible = true;
		}


		private void ProbeBox_CaptionChanged(object sender, System.EventArgs e) {
			this.objPAProbe.Text = (this.Text + " Configuration");
			this.ParameterUpdate(sender, e);
		}
		#endregion
		#region Serialization
		//***********************************************************
		// BUILD AND LOAD DATA
		//***********************************************************
		public override XmlElement BuildXMLNode(XmlDocument doc) {
			return Probe.BuildXMLNode(doc);
		}

		public override void ParseXMLNode(XmlElement node) {
			//read the probe info (PAProbe class)
			try {
				// Any error in the probe's own fields is swallowed so beamset children still load.
				Probe.ParseXMLNode(node);
			}
			catch {
				//DO nothing
			}
 
			//now use the array and beamset objects
			foreach(XmlElement xmlBeamset in node.ChildNodes) {
				// Element names match case-insensitively, but BeamsetType values must match
				// exactly; unknown types are skipped. Each beamset is built with Program.Piece and
				// this probe before it parses its element.
				if(String.Compare(xmlBeamset.Name,"Beamset",true) == 0) {
					//check type
					if(String.Compare(iccLibrary.iccXML.GetAttribute(xmlBeamset,"BeamsetType"),"utBeamsetLinear") == 0) {
						PABeamsetLinear myBeamset = new PABeamsetLinear(Program.Piece, Probe);
						myBeamset.ParseXMLNode(xmlBeamset);
						this.AddBeamsetToProbe((PABeamset)myBeamset,false);
					}
					else if(String.Compare(iccLibrary.iccXML.GetAttribute(xmlBeamset,"BeamsetType"),"utBeamsetSpread") == 0) {
						PABeamsetSpread myBeamset = new PABeamsetSpread(Program.Piece, Probe);
						myBeamset.ParseXMLNode(xmlBeamset);
						this.AddBeamsetToProbe((PABeamset)myBeamset,false);
					}
					else if(String.Compare(iccLibrary.iccXML.GetAttribute(xmlBeamset,"BeamsetType"),"utBeamsetSectorial") == 0) {
						PABeamsetSectorial myBeamset = new PABeamsetSectorial(Program.Piece, Probe);
						myBeamset.ParseXMLNode(xmlBeamset);
						this.AddBeamsetToProbe((PABeamset)myBeamset,false);
					}
					else if(String.Compare(iccLibrary.iccXML.GetAttribute(xmlBeamset,"BeamsetType"),"utBeamsetReference") == 0) {
						PABeamsetReference myBeamset = new PABeamsetReference(Program.Piece, Probe);
						myBeamset.ParseXMLNode(xmlBeamset);
						this.AddBeamsetToProbe((PABeamset)myBeamset,false);
					}
				}
			}
			//update the paramter dialog
			CopyProbeToUI(this.Probe);
			objPAProbe.CopyObjectsToSliders();
		}

		public void AppendBeamsetToProbe(PABeamset NewBeamsetPA) {
			// Reattaches the beamset to this probe, needed for clones made from another box, and
			// adds it without opening its form.
			NewBeamsetPA.Probe = this.Probe;
			this.AddBeamsetToProbe(NewBeamsetPA,false);
		}
		#endregion
		private void AddBeamsetToProbe(PABeamset NewBeamsetPA) {
			// Used for user-added and cloned beamsets, so their properties form may open.
			this.AddBeamsetToProbe(NewBeamsetPA,true);
		}



		//adds a new button to the probe and ties in all the handlers.
		public void AddBeamsetToProbe(PABeamset NewBeamsetPA, bool ShowProperties) {
			// Registers the button in the model list and the bar, wires its events, and disables
			// it in trial mode. With ShowProperties and the auto-open option set, all parameter
			// forms app-wide are closed before the new one opens. ParameterUpdate always runs
			// last.
			BeamButton Beamset = new BeamButton();
			//private variables and constructors
			Probe.Beamsets.Add(Beamset);
			this.BeamBox.Controls.Add(Beamset);
			Beamset.BeamsetPA = NewBeamsetPA;
			Beamset.Top = 0;
			Beamset.Image = NewBeamsetPA.Glyph; 
			// This position is overwritten by UpdateBeamsetButtons just below.
			Beamset.Location = new Point(this.BeamBox.Left,4);
			Beamset.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			Beamset.Caption = NewBeamsetPA.Label ;
			Beamset.Update +=new System.EventHandler(this.ParameterUpdate);
			Beamset.DeleteBeamset += new System.EventHandler(this.DeleteBeamset);
			Beamset.CloneBeamset += new System.EventHandler(this.CloneBeamset);
			Beamset.CaptionChanged += new System.EventHandler(this.BeamsetCaptionChanged);
			Beamset.Enabled  = !Program.TrialMode;
			this.toolTips.SetToolTip(Beamset, Program.srvLocal.GetLocalizedString("$1248 Beamset"));
			UpdateBeamsetButtons();
			//ignore clone
			if(ShowProperties==true) {
				if (Program.Options.AutoOpenNewBeamsetParameterForms) {
					Program.MainForm.CloseParameterForms();
					Beamset.ShowPropertiesForm();
				}
			}
			ParameterUpdate(null, null);
		}

		private void UpdateBeamsetButtons() {
			//make sure we have the correct width/padding
			this.SuspendLayout();

			BeamButton LastButton = null;
			// Buttons run left to right from x = 1, each overlapping the previous by 1 px: widths
			// 40 and 50 give Left 1 and 40.
			foreach(BeamButton myButton in Probe.Beamsets) {
				myButton.AutoSizeToolbutton();
				if(LastButton==null) myButton.Left = 1;
				else myButton.Left = LastButton.Left + LastButton.AutoSizeWidth - 1;
				myButton.Top = 0;
				LastButton = myButton;
			}
			//resize the control
			int myWidth = 0;
			// Box width is the last button's Right plus 32, never below 280: Right 300 gives 332,
			// and no buttons give 280.
			if(LastButton!=null) myWidth = LastButton.Right + 32;
			if(myWidth>280) this.Width = myWidth;
			else this.Width = 280;
			this.RaiseLayout();
			this.ResumeLayout();
		}

		private void DeleteBeamset(object sender, System.EventArgs e) {
			//kill the dialog
			BeamButton CurrentButton = (BeamButton)sender;
			// Caption is read before Dispose, for the undo label.
			string oldCaption = CurrentButton.BeamCaption;
			//remove from the array
			Probe.Beamsets.Remove(CurrentButton);
			//kill the button
			CurrentButton.Dispose();
			UpdateBeamsetButtons();
			//update the form/drawing
			ParameterUpdate(null, null);
			Program.UndoSnapshot(String.Format("Delete {0} Beamset",oldCaption));
		}


		private void BeamsetCaptionChanged(object sender, System.EventArgs e) {
			this.UpdateBeamsetButtons();
		}

		private void CloneBeamset(object sender, System.EventArgs e) {
			BeamButton CurrentButton = (BeamButton)sender;
			PABeamset OldBeamset = (PABeamset)CurrentButton.BeamsetPA;
			// Goes through the single-argument overload, so the copy's form may open; the undo
			// label uses the source caption.
			this.AddBeamsetToProbe((PABeamset)OldBeamset.Clone()); 
			Program.UndoSnapshot(String.Format("Clone {0} Beamset",CurrentButton.BeamCaption));
		}


		public override void UpdateAllParameterBounds() {
			ParameterBoundsChanged(null, null);
		}
		#region Parameter Box Drawing

		public void UpdateParameterDialog() {
			// Needed whenever Probe is replaced, or the form would edit a stale object.
			this.objPAProbe.Probe = this.Probe;
			objPAProbe.CopyObjectsToSliders();
		}
		#endregion


		private void ProbeBox_Paint(object sender, PaintEventArgs e) {
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.SizeF mSize = g.MeasureString("PA",Font);
			// White text 1 px right and down under black text gives a shadow effect.
			g.DrawString("PA",this.Font,System.Drawing.Brushes.White,3F,this.Height - mSize.Height);
			g.DrawString("PA",this.Font,System.Drawing.Brushes.Black,2F,this.Height - mSize.Height - 1F);
			//wedge color
			Rectangle MeasureRect = new Rectangle(6, this.Height - 13, 8, 9);
			mSize = g.MeasureString(this.mstrCaption,Font);
			// Puts the 8x9 swatch just left of the centred caption: Width 306 and caption width 60
			// give X = 153 - 30 - 8 = 115.
			MeasureRect.X = (int)(this.Width/2 - mSize.Width/2 - MeasureRect.Width);
			// White is filled first, then the wedge fill colour, then the outline in the wedge
			// line colour.
			g.FillRectangle(new System.Drawing.SolidBrush(Color.White),MeasureRect);
			g.FillRectangle(new System.Drawing.SolidBrush((System.Drawing.Color)Probe.Wedge.FillColor),MeasureRect);
			g.DrawRectangle(new System.Drawing.Pen((System.Drawing.Color)Probe.Wedge.LineColor,1f),MeasureRect);
		}

		private void ProbeBox_Load(object sender, System.EventArgs e) {
			Common.InitValueScale(this);
			//localize controls
			Program.srvLocal.LocalizeControls(this, toolTips);
			if(Program.TrialMode==true) {
				// In trial mode no beamsets can be added; existing buttons are also disabled in
				// AddBeamsetToProbe.
				this.cmdBeamSetAdd.Enabled = false;
			}
		}

		public override void UpdateToolbar() {
			this.cmdPin.Enabled = (Program.Piece.PieceMode==PieceTypeEnum.IDOD);
		}

		private void cmdFlip_Click(object sender, System.EventArgs e) {
			// Negates the front position (12 becomes -12); the mirror toggle state itself is read
			// at the next render.
			this.valFrontPosition.Value *= -1;
			ParameterBoundsChanged(sender,e);
			RaiseUpdate();
		}

		private void valFrontY_Changed(object sender, System.EventArgs e) {
			this.Probe.FrontY = this.valFrontY.Value;
			ParameterBoundsChanged(sender,e);
			RaiseUpdate();
		}

		private void mnuPinNone_Click(object sender, System.EventArgs e) {
			PinMode = ProbePinModes.PinNone;
			ParameterBoundsChanged(sender,e);
			RaiseUpdate();
		}

		private void mnuPinOD_Click(object sender, System.EventArgs e) {
			PinMode = ProbePinModes.PinOD;
			ParameterBoundsChanged(sender,e);
			RaiseUpdate();
		}

		private void mnuPinID_Click(object sender, System.EventArgs e) {
			PinMode = ProbePinModes.PinID;
			ParameterBoundsChanged(sender,e);
			RaiseUpdate();
		}


		protected override void infoTip_PopupOpening(object sender, System.EventArgs e) {
			infoTip.InfoHTML = ZennoRia.Reporting.ReportService.FillHTML(ZennoRia.Properties.Resources.InfoPA,this.Probe.Transducer);
		}

		protected override void UpdateViewMode() {
			base.UpdateViewMode();
			this.cmdPin.Enabled = (Program.Piece.PieceMode==PieceTypeEnum.IDOD);
			// Side view shows FrontY and hides the top position. Angle offset is disabled for
			// plates, for pinned IDOD pieces and in trial mode. FrontY is disabled only when the
			// piece is a plate and pinned, or in trial mode.
			bool isSide = this._ViewMode == ViewModes.Side;
			bool isPlate = Program.Piece.PieceMode == PieceTypeEnum.Plate;
			bool isPinned =  (this.PinMode != ProbePinModes.PinNone);
			valFrontY.Visible = isSide;
			valTopPosition.Visible = !isSide;
			if(isPlate) {
				valAngleOffset.Enabled = false;
			}
			else if (Program.Piece.PieceMode == PieceTypeEnum.IDOD) {
				valAngleOffset.Enabled = !isPinned && !Program.TrialMode;
			}
			else {
				valAngleOffset.Enabled = !Program.TrialMode;
			}
			valFrontY.Enabled = (!isPlate || !isPinned) && !Program.TrialMode;
		}

		private void cmdBeamSetAdd_MouseDown(object sender, MouseEventArgs e) {
			// A new picker and popup are created on each press; the picker passes the new beamset
			// as the sender of AddBeamset.
			this.objBeamsetPicker = new BeamsetPicker();
			this.objBeamsetPicker.AddBeamset += new System.EventHandler(AddBeamset);
			this.mPopup = new Popup(objBeamsetPicker);
			this.mPopup.Closed += new ToolStripDropDownClosedEventHandler(PopupClosed);
			this.mPopup.Show(cmdBeamSetAdd);
			cmdBeamSetAdd.Leave();
		}


		private void PopupClosed(object sender, System.EventArgs e) {
			this.objBeamsetPicker = null;
			this.mPopup = null;
		}


		private void AddBeamset(object sender, EventArgs e) {
			// Closing raises PopupClosed, which clears mPopup and the picker; piece and probe are
			// set before the beamset is added.
			mPopup.Close();
			PABeamset NewBeamset = (PABeamset)sender;
			NewBeamset.Piece = Program.Piece;
			NewBeamset.Probe = this.Probe;
			this.AddBeamsetToProbe(NewBeamset);
		}


		public override string BuildVRML() {
			return Probe.BuildVRML();
		}

		public override void SaveProbeSet(string FileName) {
			XmlDocument XMLDoc = new XmlDocument();
			// The probe's node becomes the document root.
			XMLDoc.AppendChild(this.BuildXMLNode(XMLDoc));
			XMLDoc.Save(FileName);
		}


		public override void LoadProbeSet(string FileName) {
			XmlDocument XMLDoc = new XmlDocument();
			// With no resolver, no external DTDs or entities are fetched while loading.
			XMLDoc.XmlResolver = null;
			XMLDoc.Load(FileName);
			XmlElement Node = (XmlElement)XMLDoc.SelectSingleNode("Probe");
			// Only a root element named Probe with Type "PA" is parsed; any other file is ignored
			// without error.
			if(Node != null && Node.GetAttribute("Type") == "PA") {
				this.ParseXMLNode(Node);
			}
		}

		/// <summary>
		/// Builds the child controls and wires the click, menu, load, caption and paint handlers.
		/// Each SetChildIndex(…, 0) moves a control to the front, so the last one, cmdPin, ends up
		/// frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PAProbeUIBox));
			this.cmdBeamSetAdd = new ICC.Plastic.ToolButton();
			this.BeamBox = new ZennoRia.GradientPanel();
			this.cmdMirror = new ICC.Plastic.ToolButton();
			this.cmdPin = new ICC.Plastic.ToolButton();
			this.menuPin = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuPinNone = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPinOD = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPinID = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuProbeImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProbeExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPin.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTips
			// 
			this.toolTips.SetToolTip(this.cmdProbeVisible, "$1028 Display Probe");
			this.toolTips.SetToolTipImage(this.cmdProbeVisible, null);
			this.toolTips.SetToolTip(this.cmdTransducerPartNumber, "$1034 Display the transducer part number on the drawing");
			this.toolTips.SetToolTipImage(this.cmdTransducerPartNumber, null);
			this.toolTips.SetToolTipImage(this.cmdProbeMore, null);
			this.toolTips.SetToolTip(this.cmdWedgePartNumber, "$1033 Display the wedge part number on the drawing");
			this.toolTips.SetToolTipImage(this.cmdWedgePartNumber, null);
			this.toolTips.SetToolTip(this.cmdProbeLabel, "$1032 Display the probe name on the drawing");
			this.toolTips.SetToolTipImage(this.cmdProbeLabel, null);
			this.toolTips.SetToolTip(this.cmdDimPosition, "$1031 Display wedge position dimension");
			this.toolTips.SetToolTipImage(this.cmdDimPosition, null);
			this.toolTips.SetToolTip(this.cmdDimWedge, "$1030 Display wedge dimensions");
			this.toolTips.SetToolTipImage(this.cmdDimWedge, null);
			this.toolTips.SetToolTip(this.cmdProperties, "$1119 Probe configuration");
			this.toolTips.SetToolTipImage(this.cmdProperties, null);
			this.cmdProperties.Click += new System.EventHandler(this.cmdProbeOptions_Click);
			// 
			// valFrontPosition
			// 
			this.valFrontPosition.Size = new System.Drawing.Size(322, 15);
			this.toolTips.SetToolTip(this.valFrontPosition, "$1037 Probe position");
			this.toolTips.SetToolTipImage(this.valFrontPosition, null);
			this.valFrontPosition.UnitMode = UnitModes.Distance;
			// 
			// valTopPosition
			// 
			this.valTopPosition.Size = new System.Drawing.Size(322, 15);
			this.valTopPosition.UnitMode = UnitModes.Distance;
			// 
			// valFrontY
			// 
			this.valFrontY.Size = new System.Drawing.Size(322, 15);
			this.valFrontY.UnitMode = UnitModes.Distance;
			// 
			// infoTip
			// 
			this.infoTip.InfoSize = new System.Drawing.Size(200, 100);
			this.infoTip.Location = new System.Drawing.Point(290, 106);
			//
			// valAngleOffset
			// 
			this.valAngleOffset.Size = new System.Drawing.Size(322, 15);
			// 
			// cmdBeamSetAdd
			// 
			this.cmdBeamSetAdd.AutoSize = true;
			this.cmdBeamSetAdd.BackColor = System.Drawing.Color.Transparent;
			this.cmdBeamSetAdd.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.ToolBackground;
			this.cmdBeamSetAdd.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.OneClick;
			this.cmdBeamSetAdd.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Button;
			this.cmdBeamSetAdd.Checked = false;
			this.cmdBeamSetAdd.CustomDraw = null;
			this.cmdBeamSetAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdBeamSetAdd.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.RaiseOnMouseOver;
			this.cmdBeamSetAdd.DropDownControl = null;
			this.cmdBeamSetAdd.DropDownMenu = null;
			this.cmdBeamSetAdd.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdBeamSetAdd.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdBeamSetAdd.Image")));
			this.cmdBeamSetAdd.Location = new System.Drawing.Point(4, 28);
			this.cmdBeamSetAdd.Margin = new System.Windows.Forms.Padding(2);
			this.cmdBeamSetAdd.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdBeamSetAdd.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdBeamSetAdd.Name = "cmdBeamSetAdd";
			this.cmdBeamSetAdd.ShowArrow = false;
			this.cmdBeamSetAdd.Size = new System.Drawing.Size(25, 22);
			this.cmdBeamSetAdd.TabIndex = 19;
			this.toolTips.SetToolTip(this.cmdBeamSetAdd, "$1038 Add new beamset to probe");
			this.toolTips.SetToolTipImage(this.cmdBeamSetAdd, null);
			this.cmdBeamSetAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdBeamSetAdd_MouseDown);
			// 
			// BeamBox
			// 
			this.BeamBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.BeamBox.BackgroundImage = ZennoRia.Properties.Resources.BeamsetBarBG;
			this.BeamBox.Location = new System.Drawing.Point(27, 28);
			this.BeamBox.Name = "BeamBox";
			this.BeamBox.Size = new System.Drawing.Size(275, 22);
			this.BeamBox.TabIndex = 22;
			this.toolTips.SetToolTipImage(this.BeamBox, null);
			// 
			// cmdMirror
			// 
			this.cmdMirror.AutoSize = true;
			this.cmdMirror.BackColor = System.Drawing.Color.Transparent;
			this.cmdMirror.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.ToolBackground;
			this.cmdMirror.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.OneClick;
			this.cmdMirror.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.CheckButton;
			this.cmdMirror.Checked = false;
			this.cmdMirror.CustomDraw = null;
			this.cmdMirror.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdMirror.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.RaiseOnMouseOver;
			this.cmdMirror.DropDownControl = null;
			this.cmdMirror.DropDownMenu = null;
			this.cmdMirror.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdMirror.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdMirror.Image")));
			this.cmdMirror.Location = new System.Drawing.Point(229, 3);
			this.cmdMirror.Margin = new System.Windows.Forms.Padding(2);
			this.cmdMirror.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdMirror.MinimumSize = new System.Drawing.Size(25, 22);
			this.cmdMirror.Name = "cmdMirror";
			this.cmdMirror.ShowArrow = false;
			this.cmdMirror.Size = new System.Drawing.Size(25, 22);
			this.cmdMirror.TabIndex = 41;
			this.toolTips.SetToolTip(this.cmdMirror, "$1029 Flip the probe horizontally");
			this.toolTips.SetToolTipImage(this.cmdMirror, null);
			this.cmdMirror.Click += new System.EventHandler(this.cmdFlip_Click);
			// 
			// cmdPin
			// 
			this.cmdPin.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdPin.BackgroundStyle = ICC.Plastic.ToolButton.ToolButtonBackground.ToolBackground;
			this.cmdPin.ButtonStyle = ICC.Plastic.ToolButton.ToolButtonStyle.RunOnce;
			this.cmdPin.ButtonType = ICC.Plastic.ToolButton.ToolButtonType.Button;
			this.cmdPin.Checked = false;
			this.cmdPin.CustomDraw = null;
			this.cmdPin.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdPin.DropArrowBehaviour = ICC.Plastic.ToolButton.ToolButtonDropStyle.RaiseOnMouseOver;
			this.cmdPin.DropDownControl = null;
			this.cmdPin.DropDownMenu = this.menuPin;
			this.cmdPin.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdPin.Image = ZennoRia.Properties.Resources.PinOD;
			this.cmdPin.Location = new System.Drawing.Point(254, 3);
			this.cmdPin.Margin = new System.Windows.Forms.Padding(2);
			this.cmdPin.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdPin.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdPin.Name = "cmdPin";
			this.cmdPin.ShowArrow = true;
			this.cmdPin.Size = new System.Drawing.Size(32, 22);
			this.cmdPin.TabIndex = 45;
			this.toolTips.SetToolTip(this.cmdPin, "$1304 Pin");
			this.toolTips.SetToolTipImage(this.cmdPin, null);
			// 
			// menuPin
			// 
			this.menuPin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPinNone,
            this.mnuPinOD,
            this.mnuPinID});
			this.menuPin.Name = "menuPin";
			this.menuPin.Size = new System.Drawing.Size(126, 70);
			this.toolTips.SetToolTipImage(this.menuPin, null);
			// 
			// mnuPinNone
			// 
			this.mnuPinNone.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.PinNone));
			this.mnuPinNone.Name = "mnuPinNone";
			this.mnuPinNone.Size = new System.Drawing.Size(125, 22);
			this.mnuPinNone.Text = "No Pin";
			this.toolTips.SetToolTipImage(this.mnuPinNone, null);
			this.mnuPinNone.Click += new System.EventHandler(this.mnuPinNone_Click);
			// 
			// mnuPinOD
			// 
			this.mnuPinOD.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.PinOD));
			this.mnuPinOD.Name = "mnuPinOD";
			this.mnuPinOD.Size = new System.Drawing.Size(125, 22);
			this.mnuPinOD.Text = "Pin to OD";
			this.toolTips.SetToolTipImage(this.mnuPinOD, null);
			this.mnuPinOD.Click += new System.EventHandler(this.mnuPinOD_Click);
			// 
			// mnuPinID
			// 
			this.mnuPinID.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.PinID));
			this.mnuPinID.Name = "mnuPinID";
			this.mnuPinID.Size = new System.Drawing.Size(125, 22);
			this.mnuPinID.Text = "Pin to ID";
			this.toolTips.SetToolTipImage(this.mnuPinID, null);
			this.mnuPinID.Click += new System.EventHandler(this.mnuPinID_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			this.toolTips.SetToolTipImage(this.toolStripSeparator2, null);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			this.toolTips.SetToolTipImage(this.toolStripSeparator1, null);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.FileOpen));
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem1.Text = "Import...";
			this.toolTips.SetToolTipImage(this.toolStripMenuItem1, null);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.FileSave));
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem2.Text = "Export...";
			this.toolTips.SetToolTipImage(this.toolStripMenuItem2, null);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
			this.toolTips.SetToolTipImage(this.toolStripSeparator3, null);
			// 
			// mnuProbeImport
			// 
			this.mnuProbeImport.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.FileOpen));
			this.mnuProbeImport.Name = "mnuProbeImport";
			this.mnuProbeImport.Size = new System.Drawing.Size(152, 22);
			this.mnuProbeImport.Text = "Import...";
			this.toolTips.SetToolTipImage(this.mnuProbeImport, null);
			// 
			// mnuProbeExport
			// 
			this.mnuProbeExport.Image = ((System.Drawing.Image)(ZennoRia.Properties.Resources.FileSave));
			this.mnuProbeExport.Name = "mnuProbeExport";
			this.mnuProbeExport.Size = new System.Drawing.Size(152, 22);
			this.mnuProbeExport.Text = "Export...";
			this.toolTips.SetToolTipImage(this.mnuProbeExport, null);
			// 
			// PAProbeUIBox
			// 
			this.AllowRename = true;
			this.Controls.Add(this.cmdPin);
			this.Controls.Add(this.cmdMirror);
			this.Controls.Add(this.cmdBeamSetAdd);
			this.Controls.Add(this.BeamBox);
			this.CustomDraw = ((System.Drawing.Bitmap)(resources.GetObject("$this.CustomDraw")));
			this.MaximumSize = new System.Drawing.Size(2333, 195);
			this.MinimumSize = new System.Drawing.Size(306, 123);
			this.Name = "PAProbeUIBox";
			this.Size = new System.Drawing.Size(306, 123);
			this.Text = "Probe";
			this.toolTips.SetToolTipImage(this, null);
			this.Load += new System.EventHandler(this.ProbeBox_Load);
			this.CaptionChanged += new System.EventHandler(this.ProbeBox_CaptionChanged);
			this.OptionsClicked += new System.EventHandler(this.cmdProbeOptions_Click);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProbeBox_Paint);
			this.Controls.SetChildIndex(this.valFrontY, 0);
			this.Controls.SetChildIndex(this.valAngleOffset, 0);
			this.Controls.SetChildIndex(this.infoTip, 0);
			this.Controls.SetChildIndex(this.valTopPosition, 0);
			this.Controls.SetChildIndex(this.cmdProperties, 0);
			this.Controls.SetChildIndex(this.cmdProbeMore, 0);
			this.Controls.SetChildIndex(this.cmdProbeVisible, 0);
			this.Controls.SetChildIndex(this.cmdDimWedge, 0);
			this.Controls.SetChildIndex(this.cmdDimPosition, 0);
			this.Controls.SetChildIndex(this.cmdProbeLabel, 0);
			this.Controls.SetChildIndex(this.cmdWedgePartNumber, 0);
			this.Controls.SetChildIndex(this.cmdTransducerPartNumber, 0);
			this.Controls.SetChildIndex(this.valFrontPosition, 0);
			this.Controls.SetChildIndex(this.BeamBox, 0);
			this.Controls.SetChildIndex(this.cmdBeamSetAdd, 0);
			this.Controls.SetChildIndex(this.cmdMirror, 0);
			this.Controls.SetChildIndex(this.cmdPin, 0);
			this.menuPin.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
