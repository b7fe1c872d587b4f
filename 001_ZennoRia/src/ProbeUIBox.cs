/*
 * A WinForms tool panel that edits one probe's placement and drawing options, built as a base
 * class whose virtual members do nothing until a derived probe panel overrides them. The controls
 * themselves hold the state: the public properties read and write them directly, and CopyUIToProbe
 * and CopyProbeToUI move the same values to and from a Probe object. Toggle clicks and slider
 * changes raise the Update event, and finishing a slider edit records an undo snapshot. The More
 * menu raises DeleteProbe or CloneProbe for the owner, starts a rename, or picks a file before
 * calling the virtual SaveProbeSet or LoadProbeSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ICC.Plastic;
using ICC.Popups;

using ZennoRia.UTObjects;
using ESGraphics3;
using ZennoRia.Properties;

namespace ZennoRia
{
	public class ProbeUIBox : ToolGroup, IVRML
	{
		#region Fields
		/// <summary>
		/// Starts in side view; assigning through the ViewMode property reapplies the control
		/// visibility rules in UpdateViewMode.
		/// </summary>
		protected ViewModes _ViewMode = ViewModes.Side;

		/// <summary>
		/// Must be assigned before BuildXMLNode or ParseXMLNode run, since both call straight
		/// through this field.
		/// </summary>
		public Probe Probe = null;

		/// <summary>
		/// Owns the context menu and the tooltip component, is passed to localization, and is
		/// disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected ToolButton cmdProbeVisible;
		protected ToolButton cmdTransducerPartNumber;
		protected ToolButton cmdProbeMore;
		protected ToolButton cmdWedgePartNumber;
		protected ToolButton cmdProbeLabel;
		protected ToolButton cmdDimPosition;
		protected ToolButton cmdDimWedge;
		protected ToolButton cmdProperties;
		protected ValueSpinSlider valFrontPosition;
		protected SuperTooltip toolTips;
		protected ValueSpinSlider valTopPosition;
		protected ValueSpinSlider valFrontY;
		protected iccPopups.InfoTip.InfoTip infoTip;
		protected ValueSpinSlider valAngleOffset;
		protected ToolStripMenuItem cmdProbeClone;
		protected ToolStripMenuItem cmdDeleteProbe;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem cmdProbeRename;
		protected OpenFileDialog dlgImport;
		protected SaveFileDialog dlgExport;
		protected ContextMenuStrip menuMoreOptions;
		private ToolStripSeparator toolStripSeparator2;
		public ToolStripMenuItem mnuProbeImport;
		public ToolStripMenuItem mnuProbeExport;
		#endregion
		#region Constructors
		public ProbeUIBox() : base()
		{
			InitializeComponent();

			try
			{
				// Localization failures are swallowed so the panel is still built; Load repeats
				// this call.
				Program.srvLocal.LocalizeComponents(components);
			}
			catch
			{
			}

			// In trial mode the configuration button, the More menu and the position slider start
			// disabled.
			cmdProperties.Enabled = !Program.TrialMode;
			cmdProbeMore.Enabled = !Program.TrialMode;
			valFrontPosition.Enabled = !Program.TrialMode;
		}
		#endregion
		#region Public Members
		public virtual string BuildVRML()
		{
			// The base panel contributes nothing to the VRML output.
			return "";
		}
		#region Events
		public event EventHandler Layout;
		/// <summary>
		/// Raised with null event args whenever a displayed value changes, so listeners can redraw.
		/// </summary>
		public event EventHandler Update;
		public event EventHandler DeleteProbe;
		public event EventHandler CloneProbe;
		#endregion
		#endregion
		#region Probe UI Interface
		public virtual ProbeUIBox Clone()
		{
			// Override to make a copy of the current probe
			return null;
		}
		public virtual ESGraphics3.esgLine TransducerBaseLine()
		{
			// Override, calculate the line at the bottom of the wedge
			// taking into account the wedge angle etc
			return null;
		}
		public virtual void RenderSideView(esgLayer Layer)
		{
			// Override to draw probe graphics onto the given layer
			// using side view coordinates
		}
		public virtual void RenderTopView(esgLayer Layer)
		{
			// Override to draw probe graphics onto the given layer
			// using the top view coordinates
		}
		public virtual void AddBeamsetsToDrawing(esgLayer Layer)
		{
			// Add the beamsets associated with the probe to the drawing
		}
		public virtual void CloseParameterForms()
		{
			// Override so that the probe manager or the main form 
			// can close any parameter dialogs for the probe
		}

		#endregion
		#region Protected Members
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// An empty Change falls back to "Parameter Change"; with Text "Probe 1" and Change "Move"
		/// the snapshot label is "Probe 1 Move".
		/// </summary>
		protected void ParameterChangeComplete(string Change)
		{
			// Called when a values has been entered or changed 
			// on the ui that requires the beamsets to be recalculated
			// for eaxmple when the probe or element setup has changed
			if (Change.Length == 0)
			{
				Change = "Parameter Change";
			}

			Program.UndoSnapshot($"{Text} {Change}");
		}
		/// <summary>
		/// Wired to every toggle button's Click and every slider's Changed, so each live adjustment
		/// notifies listeners before the edit is finished.
		/// </summary>
		protected virtual void ParameterUpdate(object sender, EventArgs e)
		{
			// Raised when a value the changes the probe graphics
			// on the ui that requires the beamsets to be recalculated
			RaiseUpdate();
		}
		protected void RaiseUpdate()
		{
			// Exceptions thrown by Update handlers are swallowed so a failing redraw does not
			// break the control's own event.
			try
			{
				if (Update != null)
				{
					Update(this, null);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// The panel does not remove itself; the owner handling DeleteProbe does.
		/// </summary>
		private void cmdDeleteProbe_Click(object sender, EventArgs e)
		{
			if (DeleteProbe != null)
			{
				DeleteProbe(this, null);
			}
		}
		private void cmdCloneProbe_Click(object sender, EventArgs e)
		{
			if (CloneProbe != null)
			{
				CloneProbe(this, null);
			}
		}
		public virtual void UpdateAllParameterBounds()
		{
		}
		protected virtual void DrawingViewModeChanged()
		{
		}
		public virtual void UpdateParameterDialog()
		{
		}
		public virtual void UpdateToolbar()
		{
		}
		/// <summary>
		/// Copies positions and display flags only; the angle offset, elevation and name stay as
		/// they are on this panel.
		/// </summary>
		public void CopyProbeParameters(ProbeUIBox FromProbe)
		{
			FrontPosition = FromProbe.FrontPosition;
			SidePosition = FromProbe.SidePosition;

			ShowDimPosition = FromProbe.ShowDimPosition;
			ShowDimsWedge = FromProbe.ShowDimsWedge;
			ShowProbeLabel = FromProbe.ShowProbeLabel;
			ShowTransducerPartNumber = FromProbe.ShowTransducerPartNumber;
			ShowWedgePartNumber = FromProbe.ShowWedgePartNumber;
			DisplayOnDrawing = FromProbe.DisplayOnDrawing;
		}
		#endregion
		#region Private Members


		protected void RaiseLayout()
		{
			if (Layout != null)
			{
				Layout(this, null);
			}
		}

		/// <summary>
		/// The top-view slider maps to Probe.SidePosition, and the panel's Text becomes the probe
		/// name.
		/// </summary>
		protected void CopyUIToProbe(Probe Probe)
		{
			Probe.Name = Text;
			Probe.ShowDimPosition = cmdDimPosition.Checked;
			Probe.ShowDimsWedge = cmdDimWedge.Checked;
			Probe.ShowWedgePartNumber = cmdWedgePartNumber.Checked;
			Probe.ShowTransducerPartNumber = cmdTransducerPartNumber.Checked;
			Probe.ShowProbeLabel = cmdProbeLabel.Checked;
			Probe.DisplayOnDrawing = cmdProbeVisible.Checked;
			Probe.OffsetAngle = valAngleOffset.Value;
			Probe.FrontPosition = valFrontPosition.Value;
			Probe.SidePosition = valTopPosition.Value;
			Probe.FrontY = valFrontY.Value;
		}
		/// <summary>
		/// Inverse of CopyUIToProbe with the same mapping; virtual so derived panels can load their
		/// extra fields too.
		/// </summary>
		protected virtual void CopyProbeToUI(Probe Probe)
		{
			Text = Probe.Name;
			cmdDimPosition.Checked = Probe.ShowDimPosition;
			cmdDimWedge.Checked = Probe.ShowDimsWedge ;
			cmdWedgePartNumber.Checked = Probe.ShowWedgePartNumber;
			cmdTransducerPartNumber.Checked = Probe.ShowTransducerPartNumber;
			cmdProbeLabel.Checked = Probe.ShowProbeLabel;
			cmdProbeVisible.Checked = Probe.DisplayOnDrawing;
			valAngleOffset.Value = Probe.OffsetAngle;
			valFrontPosition.Value = Probe.FrontPosition;
			valTopPosition.Value = Probe.SidePosition;
			valFrontY.Value = Probe.FrontY;
		}
		/// <summary>
		/// On top of the constructor's trial-mode settings, Delete is also disabled here; the view
		/// mode is applied last, once the controls exist.
		/// </summary>
		private void ProbeUIBox_Load(object sender, EventArgs e)
		{
			try
			{
				Program.srvLocal.LocalizeComponents(components);
			}
			catch
			{
			}

			if (Program.TrialMode)
			{
				cmdDeleteProbe.Enabled = false;
				cmdProbeMore.Enabled = false;
				cmdProperties.Enabled = false;
			}

			UpdateViewMode();
		}
		/// <summary>
		/// Shared by all four sliders, so every finished edit is recorded under the label "Move".
		/// </summary>
		private void EditComplete(object sender, EventArgs e)
		{
			ParameterChangeComplete("Move");
		}
		protected virtual void infoTip_PopupOpening(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Pins the 16x16 info tip to the bottom-right corner, one pixel above the bottom; at
		/// 278x123 it lands at Left 262, Top 106.
		/// </summary>
		private void ProbeUIBox_Resize(object sender, EventArgs e)
		{
			infoTip.Left = Width - infoTip.Width;
			infoTip.Top = Height - infoTip.Height - 1;
		}

		public virtual XmlElement BuildXMLNode(XmlDocument doc)
		{
			return Probe.BuildXMLNode(doc);
		}

		public virtual void ParseXMLNode(XmlElement node)
		{
			Probe.ParseXMLNode(node);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Despite the name, this enables or disables the whole More button, including Delete,
		/// Rename, Import and Export.
		/// </summary>
		public bool CloneEnabled
		{
			get
			{
				return cmdProbeMore.Enabled;
			}
			set
			{
				cmdProbeMore.Enabled = value;
			}
		}
		/// <summary>
		/// Reading or writing goes straight to the slider, so setting it fires the same change
		/// handling as a user edit would.
		/// </summary>
		public float FrontPosition
		{
			get
			{
				return valFrontPosition.Value;
			}
			set
			{
				valFrontPosition.Value = value;
			}
		}
		/// <summary>
		/// Backed by the top-view slider, which is only visible when not in side view.
		/// </summary>
		public float SidePosition
		{
			get
			{
				return valTopPosition.Value;
			}
			set
			{
				valTopPosition.Value = value;
			}
		}
		public bool ShowDimsWedge
		{
			get
			{
				return cmdDimWedge.Checked;
			}
			set
			{
				cmdDimWedge.Checked = value;
			}
		}
		public bool ShowDimPosition
		{
			get
			{

				return cmdDimPosition.Checked;
			}
			set
			{
				cmdDimPosition.Checked = value;

			}
		}
		public bool ShowProbeLabel
		{
			get
			{
				return cmdProbeLabel.Checked;
			}
			set
			{
				cmdProbeLabel.Checked = value;
			}

		}
		public bool ShowWedgePartNumber
		{
			get
			{
				return cmdWedgePartNumber.Checked;
			}
			set
			{
				cmdWedgePartNumber.Checked = value;
			}
		}
		public bool ShowTransducerPartNumber
		{
			get
			{
				return cmdTransducerPartNumber.Checked;
			}
			set
			{
				cmdTransducerPartNumber.Checked = value;
			}
		}
		public bool DisplayOnDrawing
		{
			get
			{
				return cmdProbeVisible.Checked;
			}
			set
			{
				cmdProbeVisible.Checked = value;
			}
		}

		public ViewModes ViewMode
		{
			get
			{
				return _ViewMode;
			}
			set
			{
				_ViewMode = value;
				UpdateViewMode();
			}
		}

		/// <summary>
		/// The elevation and top-position sliders share the same location, so only one is shown at
		/// a time. Side view shows elevation and top view shows top position. Rotation is enabled
		/// only in side view on non-plate pieces, and elevation is disabled for plate pieces.
		/// Errors, such as no piece being set yet, are swallowed.
		/// </summary>
		protected virtual void UpdateViewMode()
		{
			try
			{
				bool SideView = _ViewMode == ViewModes.Side;
				bool PlateMode = Program.Piece.PieceMode == PieceTypeEnum.Plate;

				valFrontY.Visible = SideView;

				valTopPosition.Visible = !SideView;

				valAngleOffset.Enabled = SideView && !PlateMode;
				valFrontY.Enabled = !PlateMode;
			}
			catch
			{
			}
		}

		#endregion

		#region Probe Menu
		private void cmdProbeRename_Click(object sender, EventArgs e)
		{
			StartRename();
		}
		#endregion
		#region Import/Export Probe Set Members
		/// <summary>
		/// Base does nothing; derived panels write their probe set to the chosen file.
		/// </summary>
		public virtual void SaveProbeSet(string FileName)
		{
		}
		public virtual void LoadProbeSet(string FileName)
		{
		}
		private void mnuProbeExport_Click(object sender, EventArgs e)
		{
			// Starts in the last probe set folder, falling back to the last opened folder and then
			// the data path.
			dlgExport.InitialDirectory = iccLibrary.iccRegistry.AppSetting.Load("ProbeSetDir", iccLibrary.iccRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath));
			if (dlgExport.ShowDialog() == DialogResult.OK)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(dlgExport.FileName);
				// Remembers the chosen folder before saving, so the next import or export opens
				// there. Cancelling the dialog changes nothing.
				iccLibrary.iccRegistry.AppSetting.Save("ProbeSetDir", fi.DirectoryName);
				SaveProbeSet(dlgExport.FileName);
			}
		}
		private void mnuProbeImport_Click(object sender, EventArgs e)
		{
			dlgImport.InitialDirectory = iccLibrary.iccRegistry.AppSetting.Load("ProbeSetDir", iccLibrary.iccRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath));

			if (dlgImport.ShowDialog() == DialogResult.OK)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(dlgImport.FileName);
				// The folder is stored before LoadProbeSet runs, so it is kept even if loading
				// fails.
				iccLibrary.iccRegistry.AppSetting.Save("ProbeSetDir", fi.DirectoryName);
				LoadProbeSet(dlgImport.FileName);
			}
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Designer layout. Slider ranges are rotation -90 to 90 degrees, front position -200 to
		/// 200 mm starting at -30, elevation -50 to 50 mm and top position -200 to 200 mm.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbeUIBox));
			this.cmdProbeVisible = new ToolButton();
			this.cmdTransducerPartNumber = new ToolButton();
			this.cmdProbeMore = new ToolButton();
			this.menuMoreOptions = new ContextMenuStrip(this.components);
			this.cmdProbeClone = new ToolStripMenuItem();
			this.cmdDeleteProbe = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.cmdProbeRename = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.mnuProbeImport = new ToolStripMenuItem();
			this.mnuProbeExport = new ToolStripMenuItem();
			this.cmdWedgePartNumber = new ToolButton();
			this.cmdProbeLabel = new ToolButton();
			this.cmdDimPosition = new ToolButton();
			this.cmdDimWedge = new ToolButton();
			this.cmdProperties = new ToolButton();
			this.toolTips = new SuperTooltip(this.components);
			this.infoTip = new iccPopups.InfoTip.InfoTip();
			this.valAngleOffset = new ValueSpinSlider();
			this.valFrontPosition = new ValueSpinSlider();
			this.valFrontY = new ValueSpinSlider();
			this.valTopPosition = new ValueSpinSlider();
			this.dlgImport = new OpenFileDialog();
			this.dlgExport = new SaveFileDialog();
			this.menuMoreOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdProbeVisible
			// 
			this.cmdProbeVisible.AutoSize = true;
			this.cmdProbeVisible.BackColor = Color.Gainsboro;
			this.cmdProbeVisible.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdProbeVisible.ButtonStyle = ToolButton.ToolButtonStyle.Left;
			this.cmdProbeVisible.ButtonType = ToolButton.ToolButtonType.Toggle;
			this.cmdProbeVisible.Checked = true;
			this.cmdProbeVisible.CustomDraw = null;
			this.cmdProbeVisible.DialogResult = DialogResult.None;
			this.cmdProbeVisible.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdProbeVisible.DropDownControl = null;
			this.cmdProbeVisible.DropDownMenu = null;
			this.cmdProbeVisible.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdProbeVisible.Image = Resources.ProbeVisible;
			this.cmdProbeVisible.Location = new Point(67, 3);
			this.cmdProbeVisible.Margin = new Padding(2);
			this.cmdProbeVisible.MaximumSize = new Size(200, 21);
			this.cmdProbeVisible.MinimumSize = new Size(25, 22);
			this.cmdProbeVisible.Name = "cmdProbeVisible";
			this.cmdProbeVisible.ShowArrow = false;
			this.cmdProbeVisible.Size = new Size(25, 22);
			this.cmdProbeVisible.TabIndex = 37;
			this.toolTips.SetToolTip(this.cmdProbeVisible, "$1028 Display Probe");
			this.toolTips.SetToolTipImage(this.cmdProbeVisible, null);
			this.cmdProbeVisible.Click += new EventHandler(this.ParameterUpdate);
			// 
			// cmdTransducerPartNumber
			// 
			this.cmdTransducerPartNumber.AutoSize = true;
			this.cmdTransducerPartNumber.BackColor = Color.Gainsboro;
			this.cmdTransducerPartNumber.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdTransducerPartNumber.ButtonStyle = ToolButton.ToolButtonStyle.Right;
			this.cmdTransducerPartNumber.ButtonType = ToolButton.ToolButtonType.Toggle;
			this.cmdTransducerPartNumber.Checked = false;
			this.cmdTransducerPartNumber.CustomDraw = null;
			this.cmdTransducerPartNumber.DialogResult = DialogResult.None;
			this.cmdTransducerPartNumber.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdTransducerPartNumber.DropDownControl = null;
			this.cmdTransducerPartNumber.DropDownMenu = null;
			this.cmdTransducerPartNumber.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdTransducerPartNumber.Image = Resources.TrasnducerPartNumber;
			this.cmdTransducerPartNumber.Location = new Point(142, 3);
			this.cmdTransducerPartNumber.Margin = new Padding(2);
			this.cmdTransducerPartNumber.MaximumSize = new Size(200, 21);
			this.cmdTransducerPartNumber.MinimumSize = new Size(25, 22);
			this.cmdTransducerPartNumber.Name = "cmdTransducerPartNumber";
			this.cmdTransducerPartNumber.ShowArrow = false;
			this.cmdTransducerPartNumber.Size = new Size(25, 22);
			this.cmdTransducerPartNumber.TabIndex = 36;
			this.toolTips.SetToolTip(this.cmdTransducerPartNumber, "$1034 Display the transducer part number on the drawing");
			this.toolTips.SetToolTipImage(this.cmdTransducerPartNumber, null);
			this.cmdTransducerPartNumber.Click += new EventHandler(this.ParameterUpdate);
			// 
			// cmdProbeMore
			// 
			this.cmdProbeMore.AutoSize = true;
			this.cmdProbeMore.BackColor = Color.Gainsboro;
			this.cmdProbeMore.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdProbeMore.ButtonStyle = ToolButton.ToolButtonStyle.Right;
			this.cmdProbeMore.ButtonType = ToolButton.ToolButtonType.Normal;
			this.cmdProbeMore.Checked = false;
			this.cmdProbeMore.CustomDraw = null;
			this.cmdProbeMore.DialogResult = DialogResult.None;
			this.cmdProbeMore.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdProbeMore.DropDownControl = null;
			this.cmdProbeMore.DropDownMenu = this.menuMoreOptions;
			this.cmdProbeMore.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdProbeMore.Image = ((Bitmap)(resources.GetObject("cmdProbeMore.Image")));
			this.cmdProbeMore.Location = new Point(28, 3);
			this.cmdProbeMore.Margin = new Padding(2);
			this.cmdProbeMore.MaximumSize = new Size(200, 21);
			this.cmdProbeMore.MinimumSize = new Size(33, 22);
			this.cmdProbeMore.Name = "cmdProbeMore";
			this.cmdProbeMore.ShowArrow = true;
			this.cmdProbeMore.Size = new Size(33, 22);
			this.cmdProbeMore.TabIndex = 34;
			this.toolTips.SetToolTipImage(this.cmdProbeMore, null);
			// 
			// menuMoreOptions
			// 
			this.menuMoreOptions.Items.AddRange(new ToolStripItem[] {
				this.cmdProbeClone,
				this.cmdDeleteProbe,
				this.toolStripSeparator1,
				this.cmdProbeRename,
				this.toolStripSeparator2,
				this.mnuProbeImport,
				this.mnuProbeExport});
			this.menuMoreOptions.Name = "menuMoreOptions";
			this.menuMoreOptions.Size = new Size(120, 126);
			this.toolTips.SetToolTipImage(this.menuMoreOptions, null);
			// 
			// cmdProbeClone
			// 
			this.cmdProbeClone.Image = Resources.CloneProbe;
			this.cmdProbeClone.Name = "cmdProbeClone";
			this.cmdProbeClone.Size = new Size(119, 22);
			this.cmdProbeClone.Text = "Clone";
			this.toolTips.SetToolTip(this.cmdProbeClone, "$1035 Clone Probe");
			this.toolTips.SetToolTipImage(this.cmdProbeClone, null);
			this.cmdProbeClone.Click += new EventHandler(this.cmdCloneProbe_Click);
			// 
			// cmdDeleteProbe
			// 
			this.cmdDeleteProbe.Image = Resources.ProbeDelete;
			this.cmdDeleteProbe.Name = "cmdDeleteProbe";
			this.cmdDeleteProbe.Size = new Size(119, 22);
			this.cmdDeleteProbe.Text = "Delete";
			this.toolTips.SetToolTip(this.cmdDeleteProbe, "$1036 Delete probe from drawing");
			this.toolTips.SetToolTipImage(this.cmdDeleteProbe, null);
			this.cmdDeleteProbe.Click += new EventHandler(this.cmdDeleteProbe_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(116, 6);
			this.toolTips.SetToolTipImage(this.toolStripSeparator1, null);
			// 
			// cmdProbeRename
			// 
			this.cmdProbeRename.Image = Resources.Rename;
			this.cmdProbeRename.Name = "cmdProbeRename";
			this.cmdProbeRename.Size = new Size(119, 22);
			this.cmdProbeRename.Text = "Rename";
			this.toolTips.SetToolTipImage(this.cmdProbeRename, null);
			this.cmdProbeRename.Click += new EventHandler(this.cmdProbeRename_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(116, 6);
			this.toolTips.SetToolTipImage(this.toolStripSeparator2, null);
			// 
			// mnuProbeImport
			// 
			this.mnuProbeImport.Image = Resources.FileOpen;
			this.mnuProbeImport.Name = "mnuProbeImport";
			this.mnuProbeImport.Size = new Size(119, 22);
			this.mnuProbeImport.Text = "Import...";
			this.toolTips.SetToolTipImage(this.mnuProbeImport, null);
			this.mnuProbeImport.Click += new EventHandler(this.mnuProbeImport_Click);
			// 
			// mnuProbeExport
			// 
			this.mnuProbeExport.Image = Resources.FileSave;
			this.mnuProbeExport.Name = "mnuProbeExport";
			this.mnuProbeExport.Size = new Size(119, 22);
			this.mnuProbeExport.Text = "Export...";
			this.toolTips.SetToolTipImage(this.mnuProbeExport, null);
			this.mnuProbeExport.Click += new EventHandler(this.mnuProbeExport_Click);
			// 
			// cmdWedgePartNumber
			// 
			this.cmdWedgePartNumber.AutoSize = true;
			this.cmdWedgePartNumber.BackColor = Color.Gainsboro;
			this.cmdWedgePartNumber.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdWedgePartNumber.ButtonStyle = ToolButton.ToolButtonStyle.Middle;
			this.cmdWedgePartNumber.ButtonType = ToolButton.ToolButtonType.Toggle;
			this.cmdWedgePartNumber.Checked = false;
			this.cmdWedgePartNumber.CustomDraw = null;
			this.cmdWedgePartNumber.DialogResult = DialogResult.None;
			this.cmdWedgePartNumber.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdWedgePartNumber.DropDownControl = null;
			this.cmdWedgePartNumber.DropDownMenu = null;
			this.cmdWedgePartNumber.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdWedgePartNumber.Image = Resources.ProbePartNumber;
			this.cmdWedgePartNumber.Location = new Point(117, 3);
			this.cmdWedgePartNumber.Margin = new Padding(2);
			this.cmdWedgePartNumber.MaximumSize = new Size(200, 21);
			this.cmdWedgePartNumber.MinimumSize = new Size(25, 22);
			this.cmdWedgePartNumber.Name = "cmdWedgePartNumber";
			this.cmdWedgePartNumber.ShowArrow = false;
			this.cmdWedgePartNumber.Size = new Size(25, 22);
			this.cmdWedgePartNumber.TabIndex = 35;
			this.toolTips.SetToolTip(this.cmdWedgePartNumber, "$1033 Display the wedge part number on the drawing");
			this.toolTips.SetToolTipImage(this.cmdWedgePartNumber, null);
			this.cmdWedgePartNumber.Click += new EventHandler(this.ParameterUpdate);
			// 
			// cmdProbeLabel
			// 
			this.cmdProbeLabel.AutoSize = true;
			this.cmdProbeLabel.BackColor = Color.Gainsboro;
			this.cmdProbeLabel.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdProbeLabel.ButtonStyle = ToolButton.ToolButtonStyle.Middle;
			this.cmdProbeLabel.ButtonType = ToolButton.ToolButtonType.Toggle;
			this.cmdProbeLabel.Checked = true;
			this.cmdProbeLabel.CustomDraw = null;
			this.cmdProbeLabel.DialogResult = DialogResult.None;
			this.cmdProbeLabel.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdProbeLabel.DropDownControl = null;
			this.cmdProbeLabel.DropDownMenu = null;
			this.cmdProbeLabel.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdProbeLabel.Image = ((Bitmap)(resources.GetObject("cmdProbeLabel.Image")));
			this.cmdProbeLabel.Location = new Point(92, 3);
			this.cmdProbeLabel.Margin = new Padding(2);
			this.cmdProbeLabel.MaximumSize = new Size(200, 21);
			this.cmdProbeLabel.MinimumSize = new Size(25, 22);
			this.cmdProbeLabel.Name = "cmdProbeLabel";
			this.cmdProbeLabel.ShowArrow = false;
			this.cmdProbeLabel.Size = new Size(25, 22);
			this.cmdProbeLabel.TabIndex = 32;
			this.toolTips.SetToolTip(this.cmdProbeLabel, "$1032 Display the probe name on the drawing");
			this.toolTips.SetToolTipImage(this.cmdProbeLabel, null);
			this.cmdProbeLabel.Click += new EventHandler(this.ParameterUpdate);
			// 
			// cmdDimPosition
			// 
			this.cmdDimPosition.AutoSize = true;
			this.cmdDimPosition.BackColor = Color.Gainsboro;
			this.cmdDimPosition.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdDimPosition.ButtonStyle = ToolButton.ToolButtonStyle.Right;
			this.cmdDimPosition.ButtonType = ToolButton.ToolButtonType.Toggle;
			this.cmdDimPosition.Checked = true;
			this.cmdDimPosition.CustomDraw = null;
			this.cmdDimPosition.DialogResult = DialogResult.None;
			this.cmdDimPosition.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdDimPosition.DropDownControl = null;
			this.cmdDimPosition.DropDownMenu = null;
			this.cmdDimPosition.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdDimPosition.Image = ((Bitmap)(resources.GetObject("cmdDimPosition.Image")));
			this.cmdDimPosition.Location = new Point(198, 3);
			this.cmdDimPosition.Margin = new Padding(2);
			this.cmdDimPosition.MaximumSize = new Size(200, 21);
			this.cmdDimPosition.MinimumSize = new Size(25, 22);
			this.cmdDimPosition.Name = "cmdDimPosition";
			this.cmdDimPosition.ShowArrow = false;
			this.cmdDimPosition.Size = new Size(25, 22);
			this.cmdDimPosition.TabIndex = 31;
			this.toolTips.SetToolTip(this.cmdDimPosition, "$1031 Display wedge position dimension");
			this.toolTips.SetToolTipImage(this.cmdDimPosition, null);
			this.cmdDimPosition.Click += new EventHandler(this.ParameterUpdate);
			// 
			// cmdDimWedge
			// 
			this.cmdDimWedge.AutoSize = true;
			this.cmdDimWedge.BackColor = Color.Gainsboro;
			this.cmdDimWedge.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdDimWedge.ButtonStyle = ToolButton.ToolButtonStyle.Left;
			this.cmdDimWedge.ButtonType = ToolButton.ToolButtonType.Toggle;
			this.cmdDimWedge.Checked = false;
			this.cmdDimWedge.CustomDraw = null;
			this.cmdDimWedge.DialogResult = DialogResult.None;
			this.cmdDimWedge.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdDimWedge.DropDownControl = null;
			this.cmdDimWedge.DropDownMenu = null;
			this.cmdDimWedge.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdDimWedge.Image = ((Bitmap)(resources.GetObject("cmdDimWedge.Image")));
			this.cmdDimWedge.Location = new Point(173, 3);
			this.cmdDimWedge.Margin = new Padding(2);
			this.cmdDimWedge.MaximumSize = new Size(200, 21);
			this.cmdDimWedge.MinimumSize = new Size(25, 22);
			this.cmdDimWedge.Name = "cmdDimWedge";
			this.cmdDimWedge.ShowArrow = false;
			this.cmdDimWedge.Size = new Size(25, 22);
			this.cmdDimWedge.TabIndex = 30;
			this.toolTips.SetToolTip(this.cmdDimWedge, "$1030 Display wedge dimensions");
			this.toolTips.SetToolTipImage(this.cmdDimWedge, null);
			this.cmdDimWedge.Click += new EventHandler(this.ParameterUpdate);
			// 
			// cmdProperties
			// 
			this.cmdProperties.AutoSize = true;
			this.cmdProperties.BackColor = Color.Gainsboro;
			this.cmdProperties.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			this.cmdProperties.ButtonStyle = ToolButton.ToolButtonStyle.Left;
			this.cmdProperties.ButtonType = ToolButton.ToolButtonType.Normal;
			this.cmdProperties.Checked = false;
			this.cmdProperties.CustomDraw = null;
			this.cmdProperties.DialogResult = DialogResult.None;
			this.cmdProperties.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
			this.cmdProperties.DropDownControl = null;
			this.cmdProperties.DropDownMenu = null;
			this.cmdProperties.Font = new Font("Arial Unicode MS", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdProperties.Image = ((Bitmap)(resources.GetObject("cmdProperties.Image")));
			this.cmdProperties.Location = new Point(3, 3);
			this.cmdProperties.Margin = new Padding(2);
			this.cmdProperties.MaximumSize = new Size(200, 21);
			this.cmdProperties.MinimumSize = new Size(25, 22);
			this.cmdProperties.Name = "cmdProperties";
			this.cmdProperties.ShowArrow = false;
			this.cmdProperties.Size = new Size(25, 22);
			this.cmdProperties.TabIndex = 28;
			this.toolTips.SetToolTip(this.cmdProperties, "$1119 Probe configuration");
			this.toolTips.SetToolTipImage(this.cmdProperties, null);
			// 
			// toolTips
			// 
			this.toolTips.InitialDelay = 1000;
			this.toolTips.ShowDelay = 10000;
			// 
			// infoTip
			// 
			this.infoTip.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.infoTip.BackColor = Color.Transparent;
			this.infoTip.InfoHTML = "<h2>Info Tip</h2>";
			this.infoTip.InfoSize = new Size(250, 100);
			this.infoTip.Location = new Point(257, 106);
			this.infoTip.MaximumSize = new Size(16, 16);
			this.infoTip.MinimumSize = new Size(16, 16);
			this.infoTip.Name = "infoTip";
			this.infoTip.Size = new Size(16, 16);
			this.infoTip.TabIndex = 44;
			this.toolTips.SetToolTipImage(this.infoTip, null);
			this.infoTip.PopupOpening += new EventHandler(this.infoTip_PopupOpening);
			// 
			// valAngleOffset
			// 
			this.valAngleOffset.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.valAngleOffset.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.valAngleOffset.BackColor = Color.Transparent;
			this.valAngleOffset.CaptionWidth = 100;
			this.valAngleOffset.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.valAngleOffset.Format = "0.0";
			this.valAngleOffset.Glyph = Resources.ProbeAngle;
			this.valAngleOffset.Increment = 1F;
			this.valAngleOffset.Location = new Point(3, 89);
			this.valAngleOffset.Max = 90F;
			this.valAngleOffset.MaximumSize = new Size(500, 15);
			this.valAngleOffset.Min = -90F;
			this.valAngleOffset.MinimumSize = new Size(30, 15);
			this.valAngleOffset.Name = "valAngleOffset";
			this.valAngleOffset.OverrideMax = true;
			this.valAngleOffset.Size = new Size(296, 15);
			this.valAngleOffset.TabIndex = 45;
			this.toolTips.SetToolTip(this.valAngleOffset, "$1346 Probe Rotation");
			this.toolTips.SetToolTipImage(this.valAngleOffset, null);
			this.valAngleOffset.UnitLabel = "°";
			this.valAngleOffset.UnitMode = UnitModes.Custom;
			this.valAngleOffset.Value = 0F;
			this.valAngleOffset.EditComplete += new EventHandler(this.EditComplete);
			this.valAngleOffset.Changed += new EventHandler(this.ParameterUpdate);
			// 
			// valFrontPosition
			// 
			this.valFrontPosition.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.valFrontPosition.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.valFrontPosition.BackColor = Color.Transparent;
			this.valFrontPosition.CaptionWidth = 100;
			this.valFrontPosition.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.valFrontPosition.Format = "0.0";
			this.valFrontPosition.Glyph = Resources.ProbePosition;
			this.valFrontPosition.Increment = 1F;
			this.valFrontPosition.Location = new Point(3, 53);
			this.valFrontPosition.Max = 200F;
			this.valFrontPosition.MaximumSize = new Size(500, 15);
			this.valFrontPosition.Min = -200F;
			this.valFrontPosition.MinimumSize = new Size(30, 15);
			this.valFrontPosition.Name = "valFrontPosition";
			this.valFrontPosition.OverrideMax = true;
			this.valFrontPosition.Size = new Size(296, 15);
			this.valFrontPosition.TabIndex = 38;
			this.toolTips.SetToolTip(this.valFrontPosition, "$1037 Probe position");
			this.toolTips.SetToolTipImage(this.valFrontPosition, null);
			this.valFrontPosition.UnitLabel = "mm";
			this.valFrontPosition.UnitMode = UnitModes.Custom;
			this.valFrontPosition.Value = -30F;
			this.valFrontPosition.EditComplete += new EventHandler(this.EditComplete);
			this.valFrontPosition.Changed += new EventHandler(this.ParameterUpdate);
			// 
			// valFrontY
			// 
			this.valFrontY.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.valFrontY.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.valFrontY.BackColor = Color.Transparent;
			this.valFrontY.CaptionWidth = 100;
			this.valFrontY.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.valFrontY.Format = "0.0";
			this.valFrontY.Glyph = Resources.ProbePositionElevation;
			this.valFrontY.Increment = 1F;
			this.valFrontY.Location = new Point(3, 71);
			this.valFrontY.Max = 50F;
			this.valFrontY.MaximumSize = new Size(500, 15);
			this.valFrontY.Min = -50F;
			this.valFrontY.MinimumSize = new Size(30, 15);
			this.valFrontY.Name = "valFrontY";
			this.valFrontY.OverrideMax = true;
			this.valFrontY.Size = new Size(296, 15);
			this.valFrontY.TabIndex = 42;
			this.toolTips.SetToolTip(this.valFrontY, "$1345 Probe Elevation");
			this.toolTips.SetToolTipImage(this.valFrontY, null);
			this.valFrontY.UnitLabel = "mm";
			this.valFrontY.UnitMode = UnitModes.Custom;
			this.valFrontY.Value = 0F;
			this.valFrontY.EditComplete += new EventHandler(this.EditComplete);
			this.valFrontY.Changed += new EventHandler(this.ParameterUpdate);
			// 
			// valTopPosition
			// 
			this.valTopPosition.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.valTopPosition.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.valTopPosition.BackColor = Color.Transparent;
			this.valTopPosition.CaptionWidth = 100;
			this.valTopPosition.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.valTopPosition.Format = "0.0";
			this.valTopPosition.Glyph = Resources.ProbeTopPosition;
			this.valTopPosition.Increment = 1F;
			this.valTopPosition.Location = new Point(3, 71);
			this.valTopPosition.Max = 200F;
			this.valTopPosition.MaximumSize = new Size(500, 15);
			this.valTopPosition.Min = -200F;
			this.valTopPosition.MinimumSize = new Size(30, 15);
			this.valTopPosition.Name = "valTopPosition";
			this.valTopPosition.OverrideMax = false;
			this.valTopPosition.Size = new Size(296, 15);
			this.valTopPosition.TabIndex = 40;
			this.toolTips.SetToolTip(this.valTopPosition, "$1194 Top View Probe position");
			this.toolTips.SetToolTipImage(this.valTopPosition, null);
			this.valTopPosition.UnitLabel = "mm";
			this.valTopPosition.UnitMode = UnitModes.Custom;
			this.valTopPosition.Value = 0F;
			this.valTopPosition.EditComplete += new EventHandler(this.EditComplete);
			this.valTopPosition.Changed += new EventHandler(this.ParameterUpdate);
			// 
			// dlgImport
			// 
			this.dlgImport.DefaultExt = "*.btps";
			this.dlgImport.Filter = "ZennoRia Probe Set|*.ebps";
			// 
			// dlgExport
			// 
			this.dlgExport.DefaultExt = "*.btps";
			this.dlgExport.Filter = "ZennoRia Probe Set|*.ebps";
			// 
			// ProbeUIBox
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.valAngleOffset);
			this.Controls.Add(this.infoTip);
			this.Controls.Add(this.valFrontPosition);
			this.Controls.Add(this.cmdProbeVisible);
			this.Controls.Add(this.cmdTransducerPartNumber);
			this.Controls.Add(this.cmdProbeMore);
			this.Controls.Add(this.cmdWedgePartNumber);
			this.Controls.Add(this.cmdProbeLabel);
			this.Controls.Add(this.cmdDimPosition);
			this.Controls.Add(this.cmdDimWedge);
			this.Controls.Add(this.cmdProperties);
			this.Controls.Add(this.valFrontY);
			this.Controls.Add(this.valTopPosition);
			this.MaximumSize = new Size(2333, 230);
			this.MinimumSize = new Size(29, 95);
			this.Name = "ProbeUIBox";
			this.Size = new Size(278, 123);
			this.toolTips.SetToolTipImage(this, null);
			this.Load += new EventHandler(this.ProbeUIBox_Load);
			this.Resize += new EventHandler(this.ProbeUIBox_Resize);
			this.Controls.SetChildIndex(this.valTopPosition, 0);
			this.Controls.SetChildIndex(this.valFrontY, 0);
			this.Controls.SetChildIndex(this.cmdProperties, 0);
			this.Controls.SetChildIndex(this.cmdDimWedge, 0);
			this.Controls.SetChildIndex(this.cmdDimPosition, 0);
			this.Controls.SetChildIndex(this.cmdProbeLabel, 0);
			this.Controls.SetChildIndex(this.cmdWedgePartNumber, 0);
			this.Controls.SetChildIndex(this.cmdProbeMore, 0);
			this.Controls.SetChildIndex(this.cmdTransducerPartNumber, 0);
			this.Controls.SetChildIndex(this.cmdProbeVisible, 0);
			this.Controls.SetChildIndex(this.valFrontPosition, 0);
			this.Controls.SetChildIndex(this.infoTip, 0);
			this.Controls.SetChildIndex(this.valAngleOffset, 0);
			this.menuMoreOptions.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
