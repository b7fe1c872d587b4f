namespace ZennoRia
{
	partial class frmTableList
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ListView lstTable;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.ColumnHeader colX;
		private System.Windows.Forms.ColumnHeader colXt;
		private System.Windows.Forms.ColumnHeader colZ;
		private System.Windows.Forms.ColumnHeader colHeight;
		private System.Windows.Forms.ColumnHeader colAngle;
		private System.Windows.Forms.ColumnHeader colLength;
		private System.Windows.Forms.BindingSource dbc;
        public iccDBUI.FilterBuilder.FilterBuilder filterBuilder;
        internal System.Windows.Forms.SplitContainer splitMain;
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
			this.lstTable = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colX = new System.Windows.Forms.ColumnHeader();
			this.colXt = new System.Windows.Forms.ColumnHeader();
			this.colZ = new System.Windows.Forms.ColumnHeader();
			this.colAngle = new System.Windows.Forms.ColumnHeader();
			this.colLength = new System.Windows.Forms.ColumnHeader();
			this.colHeight = new System.Windows.Forms.ColumnHeader();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.dbc = new System.Windows.Forms.BindingSource(this.components);
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.filterBuilder = new iccDBUI.FilterBuilder.FilterBuilder();
			((System.ComponentModel.ISupportInitialize)(this.dbc)).BeginInit();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			this.SuspendLayout();
			//
			//lstTable
			//
			this.lstTable.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lstTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colX,
			this.colXt,
			this.colZ,
			this.colAngle,
			this.colLength,
			this.colHeight});
			this.lstTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstTable.FullRowSelect = true;
			this.lstTable.GridLines = true;
			this.lstTable.HideSelection = false;
			this.lstTable.Location = new System.Drawing.Point(0, 0);
			this.lstTable.Name = "lstTable";
			this.lstTable.Size = new System.Drawing.Size(686, 249);
			this.lstTable.TabIndex = 0;
			this.lstTable.UseCompatibleStateImageBehavior = false;
			this.lstTable.View = System.Windows.Forms.View.Details;
			this.lstTable.DoubleClick += new System.EventHandler(this.lstTable_DoubleClick);
			this.lstTable.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstTable_ColumnClick);
			//
			//colName
			//
			this.colName.Text = "Wedge _Name";
			this.colName.Width = 94;
			//
			//colX
			//
			this.colX.Text = "X";
			//
			//colXt
			//
			this.colXt.Text = "Xt";
			//
			//colZ
			//
			this.colZ.Text = "Z";
			//
			//colAngle
			//
			this.colAngle.Text = "Angle";
			//
			//colLength
			//
			this.colLength.Text = "Length";
			//
			//colHeight
			//
			this.colHeight.Text = "Height";
			//
			//cmdCancel
			//
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(597, 377);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			//
			//cmdImport
			//
			this.cmdImport.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdImport.Location = new System.Drawing.Point(516, 377);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(75, 23);
			this.cmdImport.TabIndex = 2;
			this.cmdImport.Text = "Import";
			this.cmdImport.UseVisualStyleBackColor = true;
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);

			//
			//splitMain
			//
			this.splitMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitMain.Location = new System.Drawing.Point(0, 0);
			this.splitMain.Name = "splitMain";
			this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			//
			//splitMain.Panel1
			//
			this.splitMain.Panel1.Controls.Add(this.filterBuilder);
			//
			//splitMain.Panel2
			//
			this.splitMain.Panel2.Controls.Add(this.lstTable);
			this.splitMain.Size = new System.Drawing.Size(686, 368);
			this.splitMain.SplitterDistance = 115;
			this.splitMain.TabIndex = 4;
			//
			//filterBuilder
			//
			this.filterBuilder.BackColor = System.Drawing.Color.Silver;
			this.filterBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filterBuilder.Location = new System.Drawing.Point(0, 0);
			this.filterBuilder.Name = "filterBuilder";
			this.filterBuilder.ShowHeader = true;
			this.filterBuilder.Size = new System.Drawing.Size(686, 115);
			this.filterBuilder.TabIndex = 3;
			this.filterBuilder.XML = "<FilterBuilderCriteria />";
			this.filterBuilder.Changed += new iccDBUI.SimpleEventHandler(this.filterBuilder_Changed);
			//
			//frmTableList
			//
			this.AcceptButton = this.cmdImport;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(684, 409);
			this.ControlBox = false;
			this.Controls.Add(this.splitMain);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(this.cmdCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTableList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Wedge";
			((System.ComponentModel.ISupportInitialize)(this.dbc)).EndInit();
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel2.ResumeLayout(false);
			this.splitMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
