/*
 * Holds the main window's workspace and turns it into XML, undo snapshots, drawings and VRML.
 * BuildWorkspace is the single source of the workspace XML: saving writes it to a file, and
 * StartUndo and UndoSnapshot push its OuterXml into Program.srvUndo. Undo and redo therefore
 * restore by loading a whole document again through LoadWorkspace. LoadWorkspace replaces the
 * shared Program.Piece, Program.DrawingInfo and Program.intProbeNum before it rebuilds the probe
 * boxes, and sets mblnLoading so their events neither redraw nor snapshot during the load. Events
 * from the boxes come back into Probe_Update, Probe_Delete and Probe_Clone, which redraw through
 * RenderDrawing; RenderDrawing picks the side or top view from mViewMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using ESGraphics3;
using ICC.Popups;
using iccLibrary;
using ZennoRia.Controls.DropDown;
using ZennoRia.Controls.DropDown.PieceType;
using ZennoRia.Misc_Forms;
using ZennoRia.PA;
using ZennoRia.UTObjects.Defect;

namespace ZennoRia
{
	/// <summary>
	/// The main window: the probe boxes on the left, the drawing of the piece and the probes on
	/// the right, and the workspace (.ebwk) commands. A workspace file holds one Workspace element
	/// with the WorkspaceInformation, the Piece and one Probe element per probe box.
	/// </summary>
	public class frmMain : Form
	{
		/// <summary>
		/// Unsaved-change flag. UndoSnapshot and Probe_Update set it, and WorkspaceSave and
		/// StartUndo clear it. It adds the asterisk to the caption and decides whether
		/// ConfirmDiscard asks.
		/// </summary>
		public bool _blnChanged = false;
		/// <summary>
		/// Path of the open workspace. Empty means it has never been saved, which makes
		/// SaveWorkspace show its dialog and the caption read Untitled.
		/// </summary>
		public string mstrFileName = "";
		/// <summary>
		/// Boxes in the order they were added, which is also their order in saved XML and in
		/// drawing. AddProbeBox, Probe_Delete and LoadWorkspace keep it in step with
		/// pnlProbes.Controls.
		/// </summary>
		public List<ProbeUIBox> mcolProbes = new List<ProbeUIBox>();
		/// <summary>
		/// There is no update server, so the timer is only started and stopped.
		/// </summary>
		public Timer timerAutoUpdateCheck;

		private System.ComponentModel.IContainer components;
		private MenuStrip menuMain;
		private ToolStripMenuItem cmdUndo;
		private ToolStripMenuItem cmdRedo;
		private Panel pnlTools;
		private Button cmdAddProbe;
		private PieceTypePicker pieceTypePicker;
		private RadioButton optSideView;
		private RadioButton optTopView;
		private FlowLayoutPanel pnlProbes;
		private RenderBox renderBox;

		/// <summary>
		/// The view RenderDrawing draws; each box is given it when added or loaded, and when the
		/// view or the piece type changes.
		/// </summary>
		private ViewModes mViewMode = ViewModes.Side;
		// Set while a workspace is loaded, so the boxes' updates neither redraw nor snapshot.
		private bool mblnLoading = false;

		public frmMain()
		{
			InitializeComponent();
		}

		#region Workspace
		/// <summary>
		/// LoadWorkspace(null) leaves a default piece and no probes. The name is cleared before
		/// StartUndo, so the caption StartUndo sets reads Untitled.
		/// </summary>
		public void WorkspaceNew()
		{
			LoadWorkspace(null);
			mstrFileName = "";
			StartUndo("New Workspace");
		}

		public void WorkspaceOpen(string FileName)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs or entities named in the file are not fetched while
			// it loads.
			doc.XmlResolver = null;
			// A file that is not well-formed XML throws here, before the workspace, the file name
			// or the remembered settings change; cmdFileOpen_Click shows that message.
			doc.Load(FileName);
			LoadWorkspace(doc);
			mstrFileName = FileName;
			RememberFile(FileName);
			StartUndo("Open Workspace");
		}

		public void WorkspaceSave(string FileName)
		{
			// Saving clears the changed flag but leaves the undo history as it is.
			BuildWorkspace().Save(FileName);
			mstrFileName = FileName;
			_blnChanged = false;
			RememberFile(FileName);
			UpdateCaption();
		}

		public XmlDocument BuildWorkspace()
		{
			// Element order is WorkspaceInformation, Piece, then one element per box in mcolProbes
			// order. LoadWorkspace finds the first two by name and reads the probes in document
			// order, so the order of the boxes survives a round trip.
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Workspace");
			doc.AppendChild(root);
			root.AppendChild(Program.DrawingInfo.BuildXMLNode(doc));
			root.AppendChild(Program.Piece.BuildXMLNode(doc));
			foreach (ProbeUIBox Box in mcolProbes)
			{
				root.AppendChild(Box.BuildXMLNode(doc));
			}
			return doc;
		}

		/// <summary>
		/// Replaces the piece, the document details and every probe box with those of the given
		/// workspace; null gives an empty workspace.
		/// </summary>
		private void LoadWorkspace(XmlDocument doc)
		{
			// The flag is cleared in finally, so a parse error cannot leave the form ignoring
			// every later update and snapshot.
			mblnLoading = true;
			try
			{
				// The boxes' parameter forms are closed while the boxes still exist, before they
				// are disposed.
				CloseParameterForms();
				foreach (ProbeUIBox Box in mcolProbes)
				{
					Box.Dispose();
				}
				mcolProbes.Clear();
				pnlProbes.Controls.Clear();
				// Numbering restarts at 1 and goes up once per loaded probe. After three probes
				// are loaded, the next new box is named Probe 4.
				Program.intProbeNum = 1;

				// Fresh objects replace the shared ones before parsing, so values the file lacks
				// take the new objects' defaults and not the previous workspace's values.
				Program.DrawingInfo = new WorkspaceInformation();
				Program.Piece = new Piece();
				if (doc != null)
				{
					XmlElement root = doc.DocumentElement;
					Program.DrawingInfo.ParseXMLNode(iccXML.FindNode(root, "WorkspaceInformation"));
					Program.Piece.ParseXMLNode(iccXML.FindNode(root, "Piece"));
					foreach (XmlNode node in root.ChildNodes)
					{
						if (node.Name != "Probe") continue;
						ProbeUIBox Box = null;
						switch (((XmlElement)node).GetAttribute("Type"))
						{
							case "PA": Box = new PAProbeUIBox(); break;
							case "UT": Box = new UTProbeUIBox(); break;
							case "TOFD": Box = new TOFDProbeUIBox(); break;
						}
						// An unknown or missing Type attribute skips the element without using up
						// a probe number.
						if (Box == null) continue;
						// The box is added first, with its events hooked and its view mode set,
						// and then parses its XML. mblnLoading stops any Update events this raises
						// from redrawing.
						AddProbeBox(Box);
						Box.ParseXMLNode((XmlElement)node);
						Program.intProbeNum++;
					}
				}
				pieceTypePicker.PieceType = Program.Piece.PieceMode;
				foreach (ProbeUIBox Box in mcolProbes)
				{
					Box.ViewMode = mViewMode;
				}
			}
			finally
			{
				mblnLoading = false;
			}
			// Drawing and fitting run once for the whole load, after the flag is cleared.
			RenderDrawing();
			renderBox.Fit();
			UpdateCaption();
		}

		private void StartUndo(string Caption)
		{
			// History is cleared down to one base snapshot of the current workspace. Undo needs a
			// count above 1, so right after this call there is nothing to undo.
			Program.srvUndo.Clear();
			Program.srvUndo.Undoing = false;
			Program.srvUndo.Snapshot(Caption, BuildWorkspace().OuterXml);
			_blnChanged = false;
			UpdateCaption();
		}

		/// <summary>
		/// Saves the settings Program.cs and the probe boxes read for the next start and dialogs.
		/// </summary>
		private void RememberFile(string FileName)
		{
			iccRegistry.AppSetting.Save("LastOpenWorkspace", FileName);
			iccRegistry.AppSetting.Save("LastOpenFolder", new FileInfo(FileName).DirectoryName);
		}

		public void UndoSnapshot(string Caption)
		{
			// Ignored during LoadWorkspace. Each snapshot holds the whole workspace XML.
			if (mblnLoading) return;
			Program.srvUndo.Snapshot(Caption, BuildWorkspace().OuterXml);
			_blnChanged = true;
			UpdateCaption();
		}

		/// <summary>
		/// UndoManager swallows the first snapshot after an undo or redo, so the restore takes
		/// exactly one.
		/// </summary>
		private void RestoreState(string Xml)
		{
			// An empty string leaves the workspace unchanged.
			if (Xml.Length == 0) return;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Xml);
			// LoadWorkspace does not touch mstrFileName, so the restored workspace keeps its file
			// name in the caption.
			LoadWorkspace(doc);
			UndoSnapshot("Restore");
		}

		public void Undo()
		{
			// The count includes the base snapshot from StartUndo, so that snapshot alone gives
			// nothing to undo.
			if (Program.srvUndo.UndoCount > 1)
				RestoreState(Program.srvUndo.Undo(1));
		}

		public void Redo()
		{
			if (Program.srvUndo.RedoCount > 1)
				RestoreState(Program.srvUndo.Redo(1));
		}

		/// <summary>
		/// The piece and the shown probes as one VRML97 scene.
		/// </summary>
		public string BuildVRML()
		{
			StringBuilder strVRML = new StringBuilder();
			// The header comes first. The piece and then each box with DisplayOnDrawing append
			// their own text, so probes hidden from the drawing are also left out of the export.
			strVRML.AppendLine("#VRML V2.0 utf8");
			strVRML.Append(Program.Piece.BuildVRML());
			foreach (ProbeUIBox Box in mcolProbes)
			{
				if (Box.DisplayOnDrawing)
					strVRML.Append(Box.BuildVRML());
			}
			return strVRML.ToString();
		}
		#endregion

		#region Probes
		public void AddProbeBox(ProbeUIBox Box)
		{
			// The box's four events are wired to this form before it joins both the list and the
			// panel. Callers that need a name, a redraw or a snapshot do that themselves.
			Box.Update += new EventHandler(this.Probe_Update);
			Box.Layout += new EventHandler(this.Probe_Layout);
			Box.DeleteProbe += new EventHandler(this.Probe_Delete);
			Box.CloneProbe += new EventHandler(this.Probe_Clone);
			Box.ViewMode = mViewMode;
			mcolProbes.Add(Box);
			pnlProbes.Controls.Add(Box);
		}

		public void CloseParameterForms()
		{
			foreach (ProbeUIBox Box in mcolProbes)
			{
				Box.CloseParameterForms();
			}
		}

		private void cmdAddProbe_Click(object sender, EventArgs e)
		{
			ProbePicker Picker = new ProbePicker();
			Picker.AddProbe += new EventHandler(this.ProbePicker_AddProbe);
			Popup popup = new Popup(Picker);
			popup.Closed += new ToolStripDropDownClosedEventHandler(this.Popup_Closed);
			// The picker opens as a popup anchored to the button; a chosen probe comes back
			// through ProbePicker_AddProbe.
			popup.Show(cmdAddProbe);
		}

		/// <summary>
		/// Focus comes back to the window, so its shortcut keys do not reach the closed popup.
		/// </summary>
		private void Popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			renderBox.Focus();
		}

		/// <summary>
		/// The picker hands the new box over as sender; it takes the undo snapshot itself.
		/// </summary>
		private void ProbePicker_AddProbe(object sender, EventArgs e)
		{
			ProbeUIBox Box = (ProbeUIBox)sender;
			// The name takes the current number and then increments it, so with intProbeNum at 2
			// the box is Probe 2 and the next is Probe 3.
			Box.Text = "Probe " + Program.intProbeNum++;
			AddProbeBox(Box);
			RenderDrawing();
		}

		private void Probe_Update(object sender, EventArgs e)
		{
			// Marks the workspace changed and redraws, but takes no undo snapshot here.
			if (mblnLoading) return;
			_blnChanged = true;
			UpdateCaption();
			RenderDrawing();
		}

		private void Probe_Layout(object sender, EventArgs e)
		{
			// Re-runs the flow panel's layout, so the boxes restack after one of them changes.
			pnlProbes.PerformLayout();
		}

		private void Probe_Delete(object sender, EventArgs e)
		{
			ProbeUIBox Box = (ProbeUIBox)sender;
			// Forms are closed before the box leaves the list and panel and is disposed. The
			// redraw runs before the snapshot, and neither includes the box.
			Box.CloseParameterForms();
			mcolProbes.Remove(Box);
			pnlProbes.Controls.Remove(Box);
			Box.Dispose();
			RenderDrawing();
			Program.UndoSnapshot("Delete Probe");
		}

		private void Probe_Clone(object sender, EventArgs e)
		{
			ProbeUIBox Box = ((ProbeUIBox)sender).Clone();
			// A null clone does nothing: no number is used and no snapshot is taken.
			if (Box == null) return;
			Box.Text = "Probe " + Program.intProbeNum++;
			AddProbeBox(Box);
			RenderDrawing();
			Program.UndoSnapshot("Clone Probe");
		}

		private void pieceTypePicker_Changed(object sender, EventArgs e)
		{
			// The piece type and weld scale change first, so each box computes its toolbar and
			// parameter bounds against the new piece. Setting ViewMode again then lets each box
			// refresh for the current view before the redraw and the fit.
			Program.Piece.PieceMode = pieceTypePicker.PieceType;
			Program.Piece.ScaleWeld();
			foreach (ProbeUIBox Box in mcolProbes)
			{
				Box.UpdateToolbar();
				Box.UpdateAllParameterBounds();
				Box.ViewMode = mViewMode;
			}
			RenderDrawing();
			renderBox.Fit();
			Program.UndoSnapshot("Piece Type");
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Side view: the piece, then each shown probe with its beams. The ray tracer gets the
		/// piece's reflective walls and the transducer faces before any beam is projected. The
		/// piece is drawn last into the bottom layer, its plate (PieceWidth, also the exported
		/// plate) reaching at least Length each side and under every placed transducer.
		/// </summary>
		public void RenderSideView(RenderBox Box)
		{
			esgLayer Layer = PrepareRender(Box);
			// Starts from Length and widens to the farthest end of a transducer face. For example,
			// Length 100 with a face running from X = -140 to -120 gives PieceWidth 140.
			Program.Piece.PieceWidth = Program.Piece.Length;
			foreach (ProbeUIBox Probe in mcolProbes)
			{
				if (Probe.DisplayOnDrawing)
				{
					Probe.RenderSideView(Layer);
					Probe.AddBeamsetsToDrawing(Layer);
					esgLine Face = Probe.TransducerBaseLine();
					if (Face != null)
						Program.Piece.PieceWidth = (float)Math.Max(Program.Piece.PieceWidth, Math.Max(Math.Abs(Face.Start.X), Math.Abs(Face.End.X)));
				}
			}
			Box.Layers.Insert(0, new esgLayer());
			Program.Piece.RenderSideView(Box.Layers[0]);
			Box.Invalidate();
		}

		public void RenderTopView(RenderBox Box)
		{
			esgLayer Layer = PrepareRender(Box);
			// Here the piece goes into the same layer ahead of the probes, and PieceWidth stays as
			// the last side view left it.
			Program.Piece.RenderTopView(Layer);
			foreach (ProbeUIBox Probe in mcolProbes)
			{
				if (Probe.DisplayOnDrawing)
					Probe.RenderTopView(Layer);
			}
			Box.Invalidate();
		}

		private esgLayer PrepareRender(RenderBox Box)
		{
			// Clears the old layers and redlines, then returns one fresh layer for the probes.
			Box.Layers.Clear();
			Box.Redlines = new esgLayer();
			esgLayer Layer = new esgLayer();
			Box.Layers.Add(Layer);

			Program.Piece.UpdateReflectiveGeometries();
			Program.srvRayTrace._layerScene = Program.ReflectiveGeometries;
			Program.colTransducerFaces.Clear();
			// Faces come from every box that has a base line, including boxes not shown on the
			// drawing.
			foreach (ProbeUIBox Probe in mcolProbes)
			{
				esgLine Face = Probe.TransducerBaseLine();
				if (Face != null)
					Program.colTransducerFaces.Add(Face);
			}
			return Layer;
		}

		public void RenderDrawing()
		{
			if (mViewMode == ViewModes.Side)
				RenderSideView(renderBox);
			else
				RenderTopView(renderBox);
		}

		public string renderBox_FormatDimension(object sender, float Measurement)
		{
			// Both kinds of dimension use the same measurement format.
			return Common.FormatMeasurement(Measurement);
		}

		public string renderBox_FormatPolyDimension(object sender, float Measurement)
		{
			return Common.FormatMeasurement(Measurement);
		}

		private void optView_CheckedChanged(object sender, EventArgs e)
		{
			// Only Top is wired to this handler. Checking Side unchecks Top in the same panel,
			// which raises this handler too.
			mViewMode = optTopView.Checked ? ViewModes.Top : ViewModes.Side;
			foreach (ProbeUIBox Box in mcolProbes)
			{
				Box.ViewMode = mViewMode;
			}
			RenderDrawing();
			renderBox.Fit();
		}

		private void PrintDrawing(object sender, PrintPageEventArgs e)
		{
			Bitmap bmp = new Bitmap(renderBox.Width, renderBox.Height);
			renderBox.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
			Rectangle rc = e.MarginBounds;
			// Fits the window's current picture inside the margins and keeps its aspect ratio. An
			// 800 x 600 box on 650 x 900 margins gives Scale = min(0.8125, 1.5) = 0.8125 and is
			// drawn at 650 x 487.5.
			float Scale = Math.Min((float)rc.Width / bmp.Width, (float)rc.Height / bmp.Height);
			e.Graphics.DrawImage(bmp, rc.Left, rc.Top, bmp.Width * Scale, bmp.Height * Scale);
		}
		#endregion

		#region Window state
		/// <summary>
		/// Trial mode keeps its restrictions in the probe boxes, beamsets and reports; the window
		/// only shows it in the caption.
		/// </summary>
		public void UpdateTrialState()
		{
			UpdateCaption();
		}

		private void UpdateCaption()
		{
			string strName = mstrFileName.Length == 0 ? "Untitled" : Path.GetFileName(mstrFileName);
			// For example, plate.ebwk with unsaved changes in trial mode reads "ProductName -
			// plate.ebwk* [Trial Mode]".
			Text = Application.ProductName + " - " + strName + (_blnChanged ? "*" : "") + (Program.TrialMode ? " [Trial Mode]" : "");
		}

		/// <summary>
		/// True when there are no unsaved changes, or the user saved or dropped them.
		/// </summary>
		private bool ConfirmDiscard()
		{
			if (!_blnChanged) return true;
			// Yes saves. Cancelling the save dialog of an untitled workspace returns false, the
			// same as Cancel, so the caller stops.
			DialogResult r = MessageBox.Show(this, "Save changes to the workspace?", Application.ProductName, MessageBoxButtons.YesNoCancel);
			if (r == DialogResult.Yes)
				return SaveWorkspace(mstrFileName);
			return r == DialogResult.No;
		}

		private bool SaveWorkspace(string FileName)
		{
			// An empty name asks for one, starting in the remembered folder or in
			// Program.DataPath. The method returns false only when that dialog is cancelled.
			if (FileName.Length == 0)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = "ZennoRia Workspace (*.ebwk)|*.ebwk";
				dlg.DefaultExt = "ebwk";
				dlg.InitialDirectory = iccRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath);
				if (dlg.ShowDialog(this) != DialogResult.OK) return false;
				FileName = dlg.FileName;
			}
			WorkspaceSave(FileName);
			return true;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Declining the prompt or the save dialog keeps the window open; parameter forms are
			// closed only when the close goes ahead.
			e.Cancel = !ConfirmDiscard();
			if (!e.Cancel)
				CloseParameterForms();
			base.OnFormClosing(e);
		}
		#endregion

		#region Menu
		public void cmdFileNewWorkspace_Click(object sender, EventArgs e)
		{
			if (ConfirmDiscard())
				WorkspaceNew();
		}

		private void cmdFileOpen_Click(object sender, EventArgs e)
		{
			// Asks about unsaved changes before the dialog, so cancelling there leaves the
			// workspace as it was.
			if (!ConfirmDiscard()) return;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "ZennoRia Workspace (*.ebwk)|*.ebwk";
			dlg.InitialDirectory = iccRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					WorkspaceOpen(dlg.FileName);
				}
				catch (Exception E)
				{
					MessageBox.Show(this, E.Message);
				}
			}
		}

		private void cmdFileSave_Click(object sender, EventArgs e)
		{
			SaveWorkspace(mstrFileName);
		}

		private void cmdFileSaveAs_Click(object sender, EventArgs e)
		{
			// An empty name forces the save dialog even when the workspace already has a file.
			SaveWorkspace("");
		}

		private void cmdExportVRML_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "VRML (*.wrl)|*.wrl";
			dlg.DefaultExt = "wrl";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				File.WriteAllText(dlg.FileName, BuildVRML());
		}

		private void cmdPrintPreview_Click(object sender, EventArgs e)
		{
			PrintDocument doc = new PrintDocument();
			doc.PrintPage += new PrintPageEventHandler(this.PrintDrawing);
			frmPrintPreview frm = new frmPrintPreview();
			frm.Document = doc;
			ShowHidingDialog(frm);
		}

		/// <summary>
		/// About and Print Preview end by hiding themselves; under Mono a hidden modal form leaves
		/// its owner disabled, so the form is closed when it hides.
		/// </summary>
		private void ShowHidingDialog(Form frm)
		{
			frm.VisibleChanged += delegate { if (!frm.Visible) frm.Close(); };
			frm.ShowDialog(this);
		}

		private void menuEdit_DropDownOpening(object sender, EventArgs e)
		{
			// States are worked out each time the menu opens. Undo and Redo repeat their own count
			// checks, because the shortcut keys can run them while these states are out of date.
			cmdUndo.Enabled = Program.srvUndo.UndoCount > 1;
			cmdUndo.Text = "Undo " + (cmdUndo.Enabled ? Program.srvUndo.UndoCaption : "");
			cmdRedo.Enabled = Program.srvUndo.RedoCount > 1;
			cmdRedo.Text = "Redo " + Program.srvUndo.RedoCaption;
		}

		private void cmdOptions_Click(object sender, EventArgs e)
		{
			if (Program.Options.ShowDialog(this) == DialogResult.OK)
				RenderDrawing();
		}

		private void cmdWeldEditor_Click(object sender, EventArgs e)
		{
			// The editor is modal. Afterwards each box recomputes its parameter bounds against the
			// edited weld, then the drawing is redrawn and a snapshot is taken.
			new frmWeldEditor().ShowDialog(this);
			foreach (ProbeUIBox Box in mcolProbes)
			{
				Box.UpdateAllParameterBounds();
			}
			RenderDrawing();
			Program.UndoSnapshot("Weld");
		}

		private void cmdReport_Click(object sender, EventArgs e)
		{
			// Parameter forms are closed before the report opens, and the drawing is redrawn after
			// the report closes.
			CloseParameterForms();
			new frmReport().ShowDialog(this);
			RenderDrawing();
		}

		private void cmdDefectTable_Click(object sender, EventArgs e)
		{
			new frmDefectTable().Show(this);
		}

		private void cmdAbout_Click(object sender, EventArgs e)
		{
			ShowHidingDialog(new frmAbout());
		}

		private ToolStripMenuItem AddMenuItem(ToolStripMenuItem Menu, string Text, Keys Shortcut, EventHandler Click)
		{
			// Returns the item so the Undo and Redo entries can be kept for their enabling and
			// captions.
			ToolStripMenuItem item = new ToolStripMenuItem(Text, null, Click);
			item.ShortcutKeys = Shortcut;
			Menu.DropDownItems.Add(item);
			return item;
		}
		#endregion

		/// <summary>
		/// Builds the menus and controls in code. The timer's interval of 3600000 ms is one hour.
		/// Controls are added fill first and menu last, because docking lays out the last added
		/// control first: the menu goes on top, then the tool panel, then the probe column on the
		/// left, and the drawing fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerAutoUpdateCheck = new Timer(this.components);
			this.timerAutoUpdateCheck.Interval = 3600000;
			this.menuMain = new MenuStrip();
			this.pnlTools = new Panel();
			this.cmdAddProbe = new Button();
			this.pieceTypePicker = new PieceTypePicker();
			this.optSideView = new RadioButton();
			this.optTopView = new RadioButton();
			this.pnlProbes = new FlowLayoutPanel();
			this.renderBox = new RenderBox();
			this.SuspendLayout();

			ToolStripMenuItem menuFile = new ToolStripMenuItem("&File");
			AddMenuItem(menuFile, "&New Workspace", Keys.Control | Keys.N, new EventHandler(this.cmdFileNewWorkspace_Click));
			AddMenuItem(menuFile, "&Open...", Keys.Control | Keys.O, new EventHandler(this.cmdFileOpen_Click));
			AddMenuItem(menuFile, "&Save", Keys.Control | Keys.S, new EventHandler(this.cmdFileSave_Click));
			AddMenuItem(menuFile, "Save &As...", Keys.None, new EventHandler(this.cmdFileSaveAs_Click));
			menuFile.DropDownItems.Add(new ToolStripSeparator());
			AddMenuItem(menuFile, "Export &VRML...", Keys.None, new EventHandler(this.cmdExportVRML_Click));
			AddMenuItem(menuFile, "Print Pre&view...", Keys.None, new EventHandler(this.cmdPrintPreview_Click));
			AddMenuItem(menuFile, "&Report...", Keys.Control | Keys.R, new EventHandler(this.cmdReport_Click));
			menuFile.DropDownItems.Add(new ToolStripSeparator());
			AddMenuItem(menuFile, "E&xit", Keys.None, delegate { Close(); });

			ToolStripMenuItem menuEdit = new ToolStripMenuItem("&Edit");
			menuEdit.DropDownOpening += new EventHandler(this.menuEdit_DropDownOpening);
			this.cmdUndo = AddMenuItem(menuEdit, "Undo", Keys.Control | Keys.Z, delegate { Undo(); });
			this.cmdRedo = AddMenuItem(menuEdit, "Redo", Keys.Control | Keys.Y, delegate { Redo(); });
			menuEdit.DropDownItems.Add(new ToolStripSeparator());
			AddMenuItem(menuEdit, "&Weld...", Keys.None, new EventHandler(this.cmdWeldEditor_Click));
			AddMenuItem(menuEdit, "&Defect Table...", Keys.None, new EventHandler(this.cmdDefectTable_Click));
			AddMenuItem(menuEdit, "&Options...", Keys.None, new EventHandler(this.cmdOptions_Click));

			ToolStripMenuItem menuHelp = new ToolStripMenuItem("&Help");
			AddMenuItem(menuHelp, "&About...", Keys.None, new EventHandler(this.cmdAbout_Click));
			this.menuMain.Items.AddRange(new ToolStripItem[] { menuFile, menuEdit, menuHelp });

			this.cmdAddProbe.Text = "Add Probe";
			this.cmdAddProbe.Location = new Point(4, 4);
			this.cmdAddProbe.Size = new Size(90, 24);
			this.cmdAddProbe.Click += new EventHandler(this.cmdAddProbe_Click);
			this.pieceTypePicker.Location = new Point(100, 4);
			this.pieceTypePicker.Size = new Size(40, 24);
			this.pieceTypePicker.Changed += new EventHandler(this.pieceTypePicker_Changed);
			this.optSideView.Text = "Side";
			this.optSideView.Checked = true;
			this.optSideView.Location = new Point(150, 6);
			this.optSideView.Size = new Size(60, 20);
			this.optTopView.Text = "Top";
			this.optTopView.Location = new Point(210, 6);
			this.optTopView.Size = new Size(60, 20);
			this.optTopView.CheckedChanged += new EventHandler(this.optView_CheckedChanged);
			this.pnlTools.Dock = DockStyle.Top;
			this.pnlTools.Height = 32;
			this.pnlTools.Controls.AddRange(new Control[] { this.cmdAddProbe, this.pieceTypePicker, this.optSideView, this.optTopView });

			this.pnlProbes.Dock = DockStyle.Left;
			this.pnlProbes.Width = 340;
			this.pnlProbes.FlowDirection = FlowDirection.TopDown;
			this.pnlProbes.WrapContents = false;
			this.pnlProbes.AutoScroll = true;

			this.renderBox.Dock = DockStyle.Fill;
			this.renderBox.FormatDimension += new RenderBox.FormatDimensionArgs(this.renderBox_FormatDimension);
			this.renderBox.FormatPolyDimension += new RenderBox.FormatPolyDimensionArgs(this.renderBox_FormatPolyDimension);

			this.ClientSize = new Size(1024, 700);
			this.Controls.Add(this.renderBox);
			this.Controls.Add(this.pnlProbes);
			this.Controls.Add(this.pnlTools);
			this.Controls.Add(this.menuMain);
			this.MainMenuStrip = this.menuMain;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Application.ProductName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
