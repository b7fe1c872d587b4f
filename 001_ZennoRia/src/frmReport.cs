/*
 * Lists the report template files (*.btr) from the template folder in a tree, renders the selected
 * one as an HTML preview, and passes page setup, printing, saving and copying to that preview
 * control. Choosing a node loads its XML file and builds the report from it. The template editor
 * window raises Preview, which renders its in-memory document, and UpdateList, which rebuilds the
 * list and keeps the current selection. The default report name is kept in the application
 * settings and shown in bold.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using iccLibrary;
using ZennoRia.Reporting;
using ZennoRia.Properties;

namespace ZennoRia
{
	public partial class frmReport : System.Windows.Forms.Form
	{
        #region Constructor

		public frmReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            try
            { 
                // One editor window is created per report form and reused for every edit; if this
                // block throws, the exception is swallowed and objTemplate may stay unassigned,
                // which Preview checks for.
                objTemplate = new frmReportTemplate();
                objTemplate.Preview += new EventHandler(Preview);
                objTemplate.UpdateList += new EventHandler(UpdateList);
            }
            catch
            { }

		}

        #endregion

        #region Methods

        private void InitList()
        {
            lstReports.BeginUpdate();
            try
            {
                // Clearing drops the selection and any bold font, so callers reapply the default
                // highlight and selection afterwards.
                lstReports.Nodes.Clear();
                TreeNode tNode;

                string[] strFiles = Directory.GetFiles(Program.ReportTemplatePath(), "*.btr");
                foreach (string fileName in strFiles)
                {
                    // The node text is what default-name matching compares against, while Tag
                    // keeps the full path that SelectedFileName returns.
                    tNode = lstReports.Nodes.Add(iccFileSpec.ExtractName(fileName));
                    tNode.Tag = fileName;
                }
                
				
				System.Windows.Forms.Application.DoEvents();


            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
            // EndUpdate sits outside the try so the tree is released for redrawing even after an
            // error message.
            lstReports.EndUpdate();
        }

        #endregion

        public void RenderReport()
        {
            XmlDocument doc = new XmlDocument();

            // Reached from AfterSelect, and from the document info dialog only when a node is
            // selected.
            string strFileName = this.SelectedFileName();
			
			System.Windows.Forms.Application.DoEvents();

            doc.Load(strFileName);
            htmlPreview.BuildReport(doc);
        }
  

        private void frmReport_Load(object sender, System.EventArgs e)
        {
            iccRegistry.FormSetting.Load(this);

            Program.srvLocal.LocalizeControls(this, toolTipProvider);
            Program.srvLocal.LocalizeComponents(components);

            //
            // populate list of available reports...
            //
            this.InitList();
            this.SelectDefaultReport();

            //
            // disable everything in 'Trial Mode'
            //
            if (Program.TrialMode)
            {
                // In trial mode the preview can still be viewed, but printing, saving and copying
                // are unavailable.
                cmdPrint.Enabled = false;
                cmdSave.Enabled = false;
                cmdCopyReport.Enabled = false;
            }
        }
        private void SelectDefaultReport()
        {
            SelectDefaultReport(true);
        }
        private void HilightDefaultReport()
        {
            SelectDefaultReport(false);
        }
        private void SelectDefaultReport(bool Select)
        {
            // Falls back to "Scan Plan" when nothing is stored; the comparison below ignores case,
            // so a stored "scan plan" still matches a node titled "Scan Plan".
            string defaultReport = iccRegistry.AppSetting.Load("DefaultReport", "Scan Plan");
            
            foreach (TreeNode aNode in lstReports.Nodes)
            {
                if (string.Compare(aNode.Text, iccFileSpec.ExtractName(defaultReport), true) == 0)
                {
                    aNode.NodeFont = new System.Drawing.Font(lstReports.Font.Name, lstReports.Font.Size, System.Drawing.FontStyle.Bold);
                    if(Select)
                    {
                        lstReports.SelectedNode = aNode;
                    }
                    // Only the first matching node is bolded; with Select false the current
                    // selection is left untouched.
                    break;
                }
            }        
        }

        private void frmReport_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            iccRegistry.FormSetting.Save(this);
        }

        private void cmdEditTemplate_Click(object sender, System.EventArgs e)
        {
            string strFileName = this.SelectedFileName();
            if (strFileName.Length > 0)
            {
                objTemplate.OpenTemplate(strFileName);
            }
            else
            {
                objTemplate.NewDocument();
            }
            try
            {
                objTemplate.Show(this);
            }
            catch
            { }
        }

        private void cmdPageSetup_Click(object sender, System.EventArgs e)
        {
            htmlPreview.ShowPageSetupDialog();
        }

        private void cmdShowPrintPreview_Click(object sender, System.EventArgs e)
        {
            htmlPreview.ShowPrintPreviewDialog();
        }

        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            htmlPreview.ShowSaveAsDialog();
        }

        private void cmdPrint_Click(object sender, System.EventArgs e)
        {
            htmlPreview.ShowPrintDialog();
        }

        private void cmdCopyReport_Click(object sender, System.EventArgs e)
        {
            htmlPreview.CopyReportToClipboard();
        }

        private void Preview(object sender, System.EventArgs e)
        {
            if (objTemplate != null)
            {
                htmlPreview.BuildReport(objTemplate.docTemplate);
            }
        }

        private void UpdateList(object sender, System.EventArgs e)
        {
            // The selected text is captured first because InitList clears every node and with it
            // the selection.
            string backupNode = lstReports.SelectedNode != null ? lstReports.SelectedNode.Text : "";

            this.InitList();
            this.HilightDefaultReport();

            foreach (System.Windows.Forms.TreeNode node in lstReports.Nodes)
            {
                // Matching here is case-sensitive; if the file was removed or renamed nothing is
                // reselected, and a successful match raises AfterSelect, which re-renders.
                if (node.Text == backupNode)
                {
                    lstReports.SelectedNode = node;
                    break;
                }
            }
        }

        private string SelectedFileName()
        {

            string strFileName = "";
            try
            {
                // With no node selected the cast fails and the exception is caught, so an empty
                // string comes back; cmdEditTemplate then starts a new document.
                strFileName = (string)(lstReports.SelectedNode.Tag);
            }
            catch
            { }

            return strFileName;
        }

		private void cmdDocumentInfo_Click(object sender, System.EventArgs e)
		{
			frmWorkspaceInfo objInfo = new frmWorkspaceInfo();
			objInfo.DrawingInfo = Program.DrawingInfo;
			objInfo.ShowDialog(this);
			
			// The report is rebuilt only when the dialog reports a change, since the rendered
			// output depends on the drawing information it edits.
			if(objInfo.Changed && lstReports.SelectedNode != null)
			{
				RenderReport();
			}

			this.BringToFront();
			this.Focus();
		}

		private void lstReports_AfterSelect(object sender, TreeViewEventArgs e)
		{
			RenderReport();
		}

        private void cmdSetDefaultReport_Click(object sender, EventArgs e)
        {
            if (lstReports.SelectedNode == null)
            {
                return;
            }
            iccRegistry.AppSetting.Save("DefaultReport", lstReports.SelectedNode.Text);
            // The list is rebuilt so the previous default loses its bold font before the new
            // default is bolded and selected.
            InitList();
            SelectDefaultReport();
        }
   }
}
