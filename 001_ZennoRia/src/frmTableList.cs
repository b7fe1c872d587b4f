/*
 * A dialog that lists the rows of records, filtered by the filter builder's WHERE text and ordered
 * by Sort. Records must be assigned before InitList or LoadList, since both read its columns.
 * After the dialog closes with OK, through the Import button or a double-click, GetSelection
 * returns the single selected row as column header mapped to cell text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ZennoRia
{
	public partial class frmTableList : Form
	{
		internal DataTable records;
		/// <summary>
		/// With "_" as the starting value, the first filter change reloads the list unless the
		/// filter text is exactly "_".
		/// </summary>
		private string _strWhere = "_";
		internal string Sort;
		
		public frmTableList()
		{
			InitializeComponent();
		}
		
		public void InitList()
		{
			lstTable.Columns.Clear();
			
			foreach (DataColumn dc in records.Columns)
				lstTable.Columns.Add(dc.ColumnName, dc.ColumnName);
		}
		
		public void LoadList()
		{
			lstTable.Items.Clear();
			// Stored before filtering so filterBuilder_Changed can skip reloading when the text
			// has not changed.
			_strWhere = filterBuilder.Where;
			// Any error, such as a malformed filter or sort expression, is swallowed and leaves
			// the list only partly filled.
			try
			{
				ListViewItem liTable;

				DataView dvO = new DataView(records);
				dvO.Sort = Sort;
				
				// An empty WHERE leaves the view unfiltered, so every row is shown.
				if (_strWhere.Length > 0)
					dvO.RowFilter = _strWhere;
				
				foreach (DataRowView dr in dvO)
				{
					liTable = new ListViewItem(dr[0].ToString());
					for (int ic = 1; ic < records.Columns.Count; ic++)
						liTable.SubItems.Add(dr[ic].ToString());
					lstTable.Items.Add(liTable);
				}
			}
			catch { }
		}
		
		public void AutosizeColumns()
		{
			// A temporary row holding each header text plus "W" makes content-based sizing also
			// fit the headers; the row is removed once sizing is done.
			ListViewItem liHeader = new ListViewItem(lstTable.Columns[0].Text + "W");
			for (int ic = 1; ic < lstTable.Columns.Count; ic++)
				liHeader.SubItems.Add(lstTable.Columns[ic].Text + "W");
			
			lstTable.Items.Add(liHeader);
			lstTable.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			lstTable.Items.Remove(liHeader);
			
			int width = 0;
			foreach (ColumnHeader ch in lstTable.Columns)
				width += ch.Width;
			
			// Form width is the total column width, plus 24, plus the border (Width minus
			// ClientSize.Width).
			this.Width = width + 24 + (this.Width - this.ClientSize.Width);
			
		}

		public System.Collections.Generic.Dictionary<string, string> GetSelection()
		{
			// Returns null unless exactly one row is selected.
			if (lstTable.SelectedItems.Count != 1)
				return null;

			System.Collections.Generic.Dictionary<string, string> retVal = new System.Collections.Generic.Dictionary<string, string>();
			ListViewItem lvi = lstTable.SelectedItems[0];
			for (int i = 0; i < lstTable.Columns.Count; i++)
				retVal.Add(lstTable.Columns[i].Text, lvi.SubItems[i].Text);

			return retVal;
		}
		
		void cmdImport_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Hide();
		}
		
		void lstTable_DoubleClick(object sender, EventArgs e)
		{
			cmdImport_Click(sender, e);
		}

        void filterBuilder_Changed(object sender)
        {
            if (_strWhere != filterBuilder.Where)
                LoadList();
        }

		void lstTable_ColumnClick(object sender, ColumnClickEventArgs e)
		{
		}
		
	}
}
