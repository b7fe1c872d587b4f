/*
 * Edits a report template held as an XmlDocument whose root has one child element per section
 * name, each holding that section's HTML as text. Choosing a section loads its text into the
 * editor and fills the field palette from sample objects for that section. Leaving the editor,
 * previewing, saving and hiding all write the editor text back through StoreSection first.
 * SaveTemplate writes the document to disk and raises UpdateList.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZennoRia.PA;
using ZennoRia.TOFD;
using ZennoRia.UT;
using ZennoRia.UTObjects.Traditional;

namespace ZennoRia.Reporting
{
	/// <summary>
	/// Report template editor: edits the HTML of each section of a template (.btr) and saves it
	/// into Program.ReportTemplatePath(). Fields are dragged from the ReportFieldList palette into a
	/// section. The form hides rather than closes, so frmReport reuses one instance.
	/// </summary>
	public class frmReportTemplate : Form
	{
		/// <summary>
		/// The sections ReportPreview.BuildReport reads, in report order.
		/// </summary>
		static readonly string[] Sections = { "Styles", "Header", "Piece", "PieceIDOD", "PieceCustom", "PAProbe", "PAWedge", "PATransducer",
			"BeamsetLinear", "BeamsetSectorial", "BeamsetReference", "BeamsetSpread", "TOFDProbe", "UTProbe", "UTWedge", "UTTransducer", "Footer" };

		/// <summary>
		/// OpenTemplate and NewDocument replace this object rather than clearing it, so anyone
		/// holding an earlier reference keeps the old document.
		/// </summary>
		public XmlDocument docTemplate = new XmlDocument();
		public event EventHandler Preview;
		public event EventHandler UpdateList;

		/// <summary>
		/// Empty means the template has not been opened from or saved to a file yet, which makes
		/// Save ask for a name.
		/// </summary>
		private string mstrFileName = "";
		private ListBox lstSections = new ListBox();
		private TextBox txtSection = new TextBox();
		private ReportFieldList lstFields = new ReportFieldList();
		private ToolStrip toolbar = new ToolStrip();

		public frmReportTemplate()
		{
			Text = "Report Template";
			Width = 760;
			Height = 560;
			lstSections.Dock = DockStyle.Left;
			lstSections.Width = 140;
			lstSections.Items.AddRange(Sections);
			lstSections.SelectedIndexChanged += new EventHandler(lstSections_SelectedIndexChanged);
			txtSection.Dock = DockStyle.Fill;
			txtSection.Multiline = true;
			txtSection.ScrollBars = ScrollBars.Both;
			txtSection.AcceptsReturn = true;
			txtSection.AllowDrop = true;
			// Every drag is accepted as a copy here; the drop handler then ignores data that holds
			// no string.
			txtSection.DragEnter += delegate(object sender, DragEventArgs e) { e.Effect = DragDropEffects.Copy; };
			txtSection.DragDrop += new DragEventHandler(txtSection_DragDrop);
			// Writes the text into whichever section is selected when focus leaves the editor.
			txtSection.Leave += delegate { StoreSection(); };
			lstFields.Dock = DockStyle.Bottom;
			lstFields.Height = 150;
			toolbar.Items.Add("New", null, delegate { NewDocument(); });
			toolbar.Items.Add("Save", null, delegate { Save(false); });
			toolbar.Items.Add("Save As", null, delegate { Save(true); });
			toolbar.Items.Add("Preview", null, delegate { StoreSection(); if (Preview != null) Preview(this, EventArgs.Empty); });
			// Docking is laid out from the last added control inward, so the toolbar, field list
			// and section list take their edges first and the text box fills what is left.
			Controls.Add(txtSection);
			Controls.Add(lstSections);
			Controls.Add(lstFields);
			Controls.Add(toolbar);
			// Starting with a new document means docTemplate always has a root element before any
			// section is stored.
			NewDocument();
		}

		public void OpenTemplate(string FileName)
		{
			docTemplate = new XmlDocument();
			docTemplate.Load(FileName);
			mstrFileName = FileName;
			Text = "Report Template - " + Path.GetFileNameWithoutExtension(FileName);
			// Clearing the selection first makes setting index 1 (Header) raise
			// SelectedIndexChanged even when Header was already selected, so the editor reloads
			// from the new document.
			lstSections.SelectedIndex = -1;
			lstSections.SelectedIndex = 1;
		}

		public void NewDocument()
		{
			docTemplate = new XmlDocument();
			// Only the root is created; a section element is added under it the first time that
			// section is stored.
			docTemplate.AppendChild(docTemplate.CreateElement("ReportTemplate"));
			mstrFileName = "";
			Text = "Report Template - New";
			lstSections.SelectedIndex = -1;
			lstSections.SelectedIndex = 1;
		}

		private string SelectedSection
		{
			get { return (string)lstSections.SelectedItem; }
		}

		/// <summary>
		/// Writes the text box back into the selected section, as CDATA since BuildReport reads
		/// section HTML through InnerText.
		/// </summary>
		private void StoreSection()
		{
			// With no section selected there is no element to write the text into.
			if (SelectedSection == null)
				return;
			XmlElement root = docTemplate.DocumentElement;
			// The section name is used as the XPath, so this finds the root's child element of
			// that name.
			XmlNode section = root.SelectSingleNode(SelectedSection);
			if (section == null)
				section = root.AppendChild(docTemplate.CreateElement(SelectedSection));
			// RemoveAll drops the old content and any attributes so the section holds only the new
			// CDATA.
			section.RemoveAll();
			section.AppendChild(docTemplate.CreateCDataSection(txtSection.Text));
		}

		private void lstSections_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SelectedSection == null)
				return;
			XmlNode section = docTemplate.DocumentElement.SelectSingleNode(SelectedSection);
			// A section missing from the document shows as an empty editor.
			txtSection.Text = section == null ? "" : section.InnerText;
			// The first argument is true for the Piece sections and every section ending in Probe,
			// such as PieceIDOD or TOFDProbe, and false for the rest.
			lstFields.LoadObjectFields(SelectedSection.EndsWith("Probe") || SelectedSection.StartsWith("Piece"), SectionObjects(SelectedSection));
		}

		/// <summary>
		/// The objects whose members BuildReport fills into a section.
		/// </summary>
		private static object[] SectionObjects(string Section)
		{
			// Header and Footer use the live drawing info and piece; beamset sections pair the
			// live piece with a new probe, the other known sections get new default objects, and
			// any other name, such as Styles, gets none.
			switch (Section)
			{
				case "Header":
				case "Footer": return new object[] { Program.DrawingInfo, Program.Piece };
				case "Piece":
				case "PieceIDOD":
				case "PieceCustom": return new object[] { Program.Piece };
				case "PAProbe": return new object[] { new PAProbe() };
				case "PAWedge": return new object[] { new PAWedge() };
				case "PATransducer": return new object[] { new PATransducer(new PAWedge()) };
				case "BeamsetLinear": return new object[] { new PABeamsetLinear(Program.Piece, new PAProbe()) };
				case "BeamsetSectorial": return new object[] { new PABeamsetSectorial(Program.Piece, new PAProbe()) };
				case "BeamsetReference": return new object[] { new PABeamsetReference(Program.Piece, new PAProbe()) };
				case "BeamsetSpread": return new object[] { new PABeamsetSpread(Program.Piece, new PAProbe()) };
				case "TOFDProbe": return new object[] { new TOFDProbe() };
				case "UTProbe": return new object[] { new UTProbe() };
				case "UTWedge": return new object[] { new UTWedge() };
				case "UTTransducer": return new object[] { new UTTransducer() };
			}
			return new object[0];
		}

		private void txtSection_DragDrop(object sender, DragEventArgs e)
		{
			string field = (string)e.Data.GetData(typeof(string));
			if (field != null)
				txtSection.SelectedText = field;
		}

		private void Save(bool AskName)
		{
			StoreSection();
			// Until the first save there is no file name, so Save acts like Save As; cancelling
			// the dialog saves nothing and keeps the old name.
			if (AskName || mstrFileName.Length == 0)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.InitialDirectory = Program.ReportTemplatePath();
				dlg.Filter = "Report Templates (*.btr)|*.btr";
				dlg.DefaultExt = "btr";
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				mstrFileName = dlg.FileName;
			}
			SaveTemplate(mstrFileName);
		}

		/// <summary>
		/// Saves the template and has the report window list it again.
		/// </summary>
		public void SaveTemplate(string FileName)
		{
			StoreSection();
			docTemplate.Save(FileName);
			mstrFileName = FileName;
			if (UpdateList != null)
				UpdateList(this, EventArgs.Empty);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a user's close becomes a hide; any other close reason lets the form close.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				StoreSection();
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
