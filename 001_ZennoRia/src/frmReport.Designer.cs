namespace ZennoRia
{
    using System.Windows.Forms;
    using System.Drawing;
    using ZennoRia.Reporting;
    using ICC.Plastic;
    using ICC.Popups;
    using iccGraphite.Tree;
    using ZennoRia.Properties;
    
    
    public partial class frmReport : System.Windows.Forms.Form
    {
        
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        private SplitContainer splitMain;
        private SuperTooltip toolTipProvider;
        private ReportPreview htmlPreview;
        private ICC.Plastic.PlasticToolStrip plasticToolStrip1;
        private ToolStripButton cmdPageSetup;
        private ToolStripButton cmdShowPrintPreview;
        private ToolStripButton cmdPrint;
        private ToolStripButton cmdSave;
        private ToolStripButton cmdCopyReport;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton cmdEditTemplate;
        private ToolStripButton cmdDocumentInfo;
        private ToolStripSeparator toolStripSeparator2;
        private GraphiteTree lstReports;
        private ToolStripButton cmdSetDefaultReport;
        private ToolStripSeparator toolStripSeparator3;
        
        private readonly frmReportTemplate objTemplate;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                if (this.objTemplate != null) {
                    objTemplate.Dispose();
                }
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lstReports = new iccGraphite.Tree.GraphiteTree();
            this.htmlPreview = new ZennoRia.Reporting.ReportPreview();
            this.toolTipProvider = new ICC.Popups.SuperTooltip(this.components);
            this.plasticToolStrip1 = new ICC.Plastic.PlasticToolStrip();
            this.cmdPageSetup = new System.Windows.Forms.ToolStripButton();
            this.cmdShowPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSetDefaultReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.cmdCopyReport = new System.Windows.Forms.ToolStripButton();
            this.cmdEditTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdDocumentInfo = new System.Windows.Forms.ToolStripButton();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.plasticToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 30);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.lstReports);
            this.toolTipProvider.SetToolTipImage(this.splitMain.Panel1, null);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.htmlPreview);
            this.toolTipProvider.SetToolTipImage(this.splitMain.Panel2, null);
            this.splitMain.Size = new System.Drawing.Size(837, 561);
            this.splitMain.SplitterDistance = 200;
            this.splitMain.TabIndex = 2;
            this.toolTipProvider.SetToolTipImage(this.splitMain, null);
            // 
            // lstReports
            // 
            this.lstReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(226)))), ((int)(((byte)(234)))));
            this.lstReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstReports.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.lstReports.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lstReports.FullRowSelect = true;
            this.lstReports.HideSelection = false;
            this.lstReports.HilightBackground = System.Drawing.Color.RoyalBlue;
            this.lstReports.HilightText = System.Drawing.Color.White;
            this.lstReports.Location = new System.Drawing.Point(0, 0);
            this.lstReports.Name = "lstReports";
            this.lstReports.ShowLines = false;
            this.lstReports.ShowRootLines = false;
            this.lstReports.Size = new System.Drawing.Size(200, 561);
            this.lstReports.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.lstReports, null);
            this.lstReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lstReports_AfterSelect);
            // 
            // htmlPreview
            // 
            this.htmlPreview.BackColor = System.Drawing.Color.White;
            this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlPreview.DocumentText = "";
            this.htmlPreview.Location = new System.Drawing.Point(0, 0);
            this.htmlPreview.Name = "htmlPreview";
            this.htmlPreview.Size = new System.Drawing.Size(633, 561);
            this.htmlPreview.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.htmlPreview, null);
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // plasticToolStrip1
            // 
            this.plasticToolStrip1.AutoSize = false;
            this.plasticToolStrip1.ClickThrough = true;
            this.plasticToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.plasticToolStrip1.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.plasticToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.plasticToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdPageSetup,
            this.cmdShowPrintPreview,
            this.cmdPrint,
            this.toolStripSeparator1,
            this.cmdSetDefaultReport,
            this.toolStripSeparator3,
            this.cmdSave,
            this.cmdCopyReport,
            this.cmdEditTemplate,
            this.toolStripSeparator2,
            this.cmdDocumentInfo});
            this.plasticToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.plasticToolStrip1.Name = "plasticToolStrip1";
            this.plasticToolStrip1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.plasticToolStrip1.ShowButtonAlways = true;
            this.plasticToolStrip1.ShowItemToolTips = false;
            this.plasticToolStrip1.Size = new System.Drawing.Size(837, 30);
            this.plasticToolStrip1.SuppressHighlighting = false;
            this.plasticToolStrip1.TabIndex = 3;
            this.plasticToolStrip1.Text = "plasticToolStrip1";
            this.toolTipProvider.SetToolTip(this.plasticToolStrip1, "Default Report/nSet your favorite report to be the default report displayed with the report dialog is opened.");
            this.toolTipProvider.SetToolTipImage(this.plasticToolStrip1, null);
            // 
            // cmdPageSetup
            // 
            this.cmdPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPageSetup.Image = global::ZennoRia.Properties.Resources.FilePageSetup;
            this.cmdPageSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPageSetup.Name = "cmdPageSetup";
            this.cmdPageSetup.Size = new System.Drawing.Size(23, 22);
            this.cmdPageSetup.Text = "toolStripButton1";
            this.toolTipProvider.SetToolTip(this.cmdPageSetup, "$1061 Page Setup...");
            this.toolTipProvider.SetToolTipImage(this.cmdPageSetup, null);
            this.cmdPageSetup.Click += new System.EventHandler(this.cmdPageSetup_Click);
            // 
            // cmdShowPrintPreview
            // 
            this.cmdShowPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdShowPrintPreview.Image = global::ZennoRia.Properties.Resources.FilePreview;
            this.cmdShowPrintPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdShowPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdShowPrintPreview.Name = "cmdShowPrintPreview";
            this.cmdShowPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.cmdShowPrintPreview.Text = "toolStripButton2";
            this.toolTipProvider.SetToolTip(this.cmdShowPrintPreview, "$1062 Print Preview...");
            this.toolTipProvider.SetToolTipImage(this.cmdShowPrintPreview, null);
            this.cmdShowPrintPreview.Click += new System.EventHandler(this.cmdShowPrintPreview_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Image = global::ZennoRia.Properties.Resources.Print;
            this.cmdPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(85, 22);
            this.cmdPrint.Text = "$1063 Print";
            this.toolTipProvider.SetToolTip(this.cmdPrint, "$1259 Print Report...");
            this.toolTipProvider.SetToolTipImage(this.cmdPrint, null);
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator1, null);
            // 
            // cmdSetDefaultReport
            // 
            this.cmdSetDefaultReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSetDefaultReport.Image = global::ZennoRia.Properties.Resources.ReportFavorite;
            this.cmdSetDefaultReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSetDefaultReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSetDefaultReport.Name = "cmdSetDefaultReport";
            this.cmdSetDefaultReport.Size = new System.Drawing.Size(23, 22);
            this.cmdSetDefaultReport.Text = "toolStripButton1";
            this.toolTipProvider.SetToolTip(this.cmdSetDefaultReport, "$1369 Default Report");
            this.toolTipProvider.SetToolTipImage(this.cmdSetDefaultReport, null);
            this.cmdSetDefaultReport.Click += new System.EventHandler(this.cmdSetDefaultReport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator3, null);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.cmdSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(84, 22);
            this.cmdSave.Text = "$1064 Save";
            this.toolTipProvider.SetToolTip(this.cmdSave, "$1065 Save Report...");
            this.toolTipProvider.SetToolTipImage(this.cmdSave, null);
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCopyReport
            // 
            this.cmdCopyReport.Image = global::ZennoRia.Properties.Resources.EditCopy;
            this.cmdCopyReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdCopyReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdCopyReport.Name = "cmdCopyReport";
            this.cmdCopyReport.Size = new System.Drawing.Size(88, 22);
            this.cmdCopyReport.Text = "$1294 Copy";
            this.toolTipProvider.SetToolTip(this.cmdCopyReport, "$1295 Copy Report");
            this.toolTipProvider.SetToolTipImage(this.cmdCopyReport, null);
            this.cmdCopyReport.Click += new System.EventHandler(this.cmdCopyReport_Click);
            // 
            // cmdEditTemplate
            // 
            this.cmdEditTemplate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdEditTemplate.Image = global::ZennoRia.Properties.Resources.Report;
            this.cmdEditTemplate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdEditTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdEditTemplate.Name = "cmdEditTemplate";
            this.cmdEditTemplate.Size = new System.Drawing.Size(142, 22);
            this.cmdEditTemplate.Text = "$1066 Edit Template...";
            this.toolTipProvider.SetToolTip(this.cmdEditTemplate, "$1115 Edit Template");
            this.toolTipProvider.SetToolTipImage(this.cmdEditTemplate, null);
            this.cmdEditTemplate.Click += new System.EventHandler(this.cmdEditTemplate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator2, null);
            // 
            // cmdDocumentInfo
            // 
            this.cmdDocumentInfo.Image = global::ZennoRia.Properties.Resources.DocInfo;
            this.cmdDocumentInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDocumentInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDocumentInfo.Name = "cmdDocumentInfo";
            this.cmdDocumentInfo.Size = new System.Drawing.Size(149, 22);
            this.cmdDocumentInfo.Text = "$1075 Document Info...";
            this.toolTipProvider.SetToolTip(this.cmdDocumentInfo, "$1362 Document Info");
            this.toolTipProvider.SetToolTipImage(this.cmdDocumentInfo, null);
            this.cmdDocumentInfo.Click += new System.EventHandler(this.cmdDocumentInfo_Click);
            // 
            // frmReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(837, 591);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.plasticToolStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReport";
            this.Text = "$1114 ZennoRia Report";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.frmReport_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReport_FormClosing);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.plasticToolStrip1.ResumeLayout(false);
            this.plasticToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
