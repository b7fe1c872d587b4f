namespace talreRen
{
    using Properties;

    partial class frmMetadataTables
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeMetadata;
        private System.Windows.Forms.PropertyGrid Properties;
        private System.Windows.Forms.ToolStripButton cmdSyncTable;
        private System.Windows.Forms.ImageList imgTree;
        private System.Windows.Forms.ToolStripButton cmdAddTableToPCache;
        private SYTAREX.Plastic.PlasticToolStrip toolbarFilter;
        private System.Windows.Forms.ToolStripTextBox txtFilter;
        private System.Windows.Forms.ToolStripButton cmdFilterClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton cmdFieldMoveUp;
        private System.Windows.Forms.ToolStripButton cmdFieldMoveDown;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMetadataTables));
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.cmdSyncTable = new System.Windows.Forms.ToolStripButton();
            this.cmdAddTableToPCache = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdFieldMoveUp = new System.Windows.Forms.ToolStripButton();
            this.cmdFieldMoveDown = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeMetadata = new System.Windows.Forms.TreeView();
            this.imgTree = new System.Windows.Forms.ImageList(this.components);
            this.toolbarFilter = new SYTAREX.Plastic.PlasticToolStrip();
            this.txtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.cmdFilterClear = new System.Windows.Forms.ToolStripButton();
            this.Properties = new System.Windows.Forms.PropertyGrid();
            this.toolbar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolbarFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSyncTable,
            this.cmdAddTableToPCache,
            this.toolStripSeparator1,
            this.cmdFieldMoveUp,
            this.cmdFieldMoveDown});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(830, 25);
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "toolStrip1";
            // 
            // cmdSyncTable
            // 
            this.cmdSyncTable.Image = global::talreRen.Properties.Resources.MDSyncTable;
            this.cmdSyncTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSyncTable.Name = "cmdSyncTable";
            this.cmdSyncTable.Size = new System.Drawing.Size(84, 22);
            this.cmdSyncTable.Text = "Sync Table";
            this.cmdSyncTable.Click += new System.EventHandler(this.cmdSyncTable_Click);
            // 
            // cmdAddTableToPCache
            // 
            this.cmdAddTableToPCache.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddTableToPCache.Image")));
            this.cmdAddTableToPCache.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddTableToPCache.Name = "cmdAddTableToPCache";
            this.cmdAddTableToPCache.Size = new System.Drawing.Size(106, 22);
            this.cmdAddTableToPCache.Text = "Add to PCache";
            this.cmdAddTableToPCache.Click += new System.EventHandler(this.cmdAddTableToPCache_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdFieldMoveUp
            // 
            this.cmdFieldMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdFieldMoveUp.Enabled = false;
            this.cmdFieldMoveUp.Image = global::talreRen.Properties.Resources.MoveUp;
            this.cmdFieldMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFieldMoveUp.Name = "cmdFieldMoveUp";
            this.cmdFieldMoveUp.Size = new System.Drawing.Size(23, 22);
            this.cmdFieldMoveUp.Text = "toolStripButton1";
            this.cmdFieldMoveUp.Click += new System.EventHandler(this.cmdFieldMoveUp_Click);
            // 
            // cmdFieldMoveDown
            // 
            this.cmdFieldMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdFieldMoveDown.Enabled = false;
            this.cmdFieldMoveDown.Image = global::talreRen.Properties.Resources.MoveDown;
            this.cmdFieldMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFieldMoveDown.Name = "cmdFieldMoveDown";
            this.cmdFieldMoveDown.Size = new System.Drawing.Size(23, 22);
            this.cmdFieldMoveDown.Text = "toolStripButton2";
            this.cmdFieldMoveDown.Click += new System.EventHandler(this.cmdFieldMoveDown_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeMetadata);
            this.splitContainer1.Panel1.Controls.Add(this.toolbarFilter);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Properties);
            this.splitContainer1.Size = new System.Drawing.Size(830, 595);
            this.splitContainer1.SplitterDistance = 224;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.Resize += new System.EventHandler(this.splitContainer1_Resize);
            // 
            // treeMetadata
            // 
            this.treeMetadata.AllowDrop = true;
            this.treeMetadata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMetadata.ImageIndex = 0;
            this.treeMetadata.ImageList = this.imgTree;
            this.treeMetadata.Location = new System.Drawing.Point(0, 30);
            this.treeMetadata.Name = "treeMetadata";
            this.treeMetadata.SelectedImageIndex = 0;
            this.treeMetadata.ShowRootLines = false;
            this.treeMetadata.Size = new System.Drawing.Size(224, 565);
            this.treeMetadata.TabIndex = 0;
            this.treeMetadata.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeMetadata_BeforeExpand);
            this.treeMetadata.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeMetadata_DragDrop);
            this.treeMetadata.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMetadata_AfterSelect);
            this.treeMetadata.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeMetadata_MouseDown);
            this.treeMetadata.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMetadata_NodeMouseClick);
            this.treeMetadata.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeMetadata_BeforeSelect);
            this.treeMetadata.DragOver += new System.Windows.Forms.DragEventHandler(this.treeMetadata_DragOver);
            // 
            // imgTree
            // 
            this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
            this.imgTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTree.Images.SetKeyName(0, IMG_TABLE);
            this.imgTree.Images.SetKeyName(1, IMG_FIELD);
            this.imgTree.Images.SetKeyName(2, "database");
            this.imgTree.Images.SetKeyName(3, "folder");
            this.imgTree.Images.SetKeyName(4, IMG_VIEW);
            this.imgTree.Images.SetKeyName(5, IMG_KEY);
            // 
            // toolbarFilter
            // 
            this.toolbarFilter.AutoSize = false;
            this.toolbarFilter.BackColor = System.Drawing.Color.Transparent;
            this.toolbarFilter.ClickThrough = true;
            this.toolbarFilter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolbarFilter.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbarFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbarFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtFilter,
            this.cmdFilterClear});
            this.toolbarFilter.Location = new System.Drawing.Point(0, 0);
            this.toolbarFilter.Name = "toolbarFilter";
            this.toolbarFilter.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbarFilter.ShowButtonAlways = false;
            this.toolbarFilter.Size = new System.Drawing.Size(224, 30);
            this.toolbarFilter.SuppressHighlighting = false;
            this.toolbarFilter.TabIndex = 1;
            this.toolbarFilter.Text = "plasticToolStrip1";
            // 
            // txtFilter
            // 
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.txtFilter.Size = new System.Drawing.Size(150, 25);
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // cmdFilterClear
            // 
            this.cmdFilterClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdFilterClear.Image = global::talreRen.Properties.Resources.FilterClear;
            this.cmdFilterClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdFilterClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFilterClear.Name = "cmdFilterClear";
            this.cmdFilterClear.Size = new System.Drawing.Size(23, 22);
            this.cmdFilterClear.Text = "toolStripButton1";
            this.cmdFilterClear.ToolTipText = "Clear Filter";
            this.cmdFilterClear.Click += new System.EventHandler(this.cmdFilterClear_Click);
            // 
            // Properties
            // 
            this.Properties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Properties.Location = new System.Drawing.Point(0, 0);
            this.Properties.Name = "Properties";
            this.Properties.Size = new System.Drawing.Size(602, 595);
            this.Properties.TabIndex = 0;
            this.Properties.ToolbarVisible = false;
            // 
            // frmMetadataTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 620);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolbar);
            this.Name = "frmMetadataTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "_Metadata Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMetadataTables_FormClosing);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolbarFilter.ResumeLayout(false);
            this.toolbarFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
