/*
 * Grid editors for metadata tables: a base form lists the tables its subclass names, loads the
 * chosen one into a DataGridView and writes edits back through the cache's engine. The three
 * subclasses differ only in which tables they offer and, for parameters, in what happens after
 * saving. Init must be called after construction: it stores the cache, fills the table list and,
 * by selecting the first entry, fires SelectedIndexChanged, which loads that table. The toolbar
 * buttons call AddRow, DeleteRow, Save, Undo and LoadTable, which all work on the one DataTable
 * held in _Table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using talreRen.Properties;

namespace talreRen
{
    /// <summary>
    /// Grid editor of the rows of one table, chosen from TableNames, written back through the
    /// engine's UpdateDataTable. A UUID key is filled in for new rows and not shown.
    /// </summary>
    public class frmMetadataGridEditor : Form
    {
        protected MetadataCache _MetadataCache;
        protected DataTable _Table;
        protected ToolStrip toolbar = new ToolStrip();
        protected ToolStripComboBox cboTable = new ToolStripComboBox();
        protected DataGridView grid = new DataGridView();

        public frmMetadataGridEditor()
        {
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            cboTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTable.SelectedIndexChanged += (s, e) => LoadTable();
            toolbar.Items.Add(cboTable);
            toolbar.Items.Add(new ToolStripButton("Add", Resources.RecordAdd, (s, e) => AddRow()));
            toolbar.Items.Add(new ToolStripButton("Delete", Resources.RecordDelete, (s, e) => DeleteRow()));
            toolbar.Items.Add(new ToolStripButton("Save", Resources.FileSave, (s, e) => Save()));
            toolbar.Items.Add(new ToolStripButton("Undo", Resources.Edit_Undo, (s, e) => Undo()));
            toolbar.Items.Add(new ToolStripButton("Refresh", Resources.Refresh, (s, e) => LoadTable()));
            Controls.Add(grid);
            Controls.Add(toolbar);
        }

        public void Init(MetadataCache MetadataCache)
        {
            // The cache is stored before TableNames is called, because frmMetadataRefTables reads
            // its list from the engine.
            _MetadataCache = MetadataCache;
            cboTable.Items.AddRange(TableNames());
            // The chooser is shown only when there is a choice, so a single-table editor such as
            // the parameters editor hides it.
            cboTable.Visible = cboTable.Items.Count > 1;
            // With no table names nothing is selected, so no table is loaded.
            if (cboTable.Items.Count > 0)
            {
                cboTable.SelectedIndex = 0;
            }
        }

        protected virtual string[] TableNames()
        {
            return new string[0];
        }

        public string TableName
        {
            // With a DropDownList combo the text is the selected item, or empty when nothing is
            // selected.
            get { return cboTable.Text; }
            set { cboTable.SelectedItem = value; }
        }

        public DataTable Table
        {
            get { return _Table; }
        }

        public void LoadTable()
        {
            // KeyInfo gives the table its primary key, which UpdateDataRow needs.
            _Table = _MetadataCache.Engine.ExecuteTableReader("select * from " + TableName, TableName);
            grid.DataSource = _Table;
            if (grid.Columns.Contains("UUID"))
            {
                grid.Columns["UUID"].Visible = false;
            }
        }

        public DataRowView AddRow()
        {
            // The new row stays in edit until Save, so its key columns can be typed in first.
            DataRowView row = _Table.DefaultView.AddNew();
            if (_Table.Columns.Contains("UUID"))
            {
                row["UUID"] = SimpleDataEngine.NewUUID();
            }
            return row;
        }

        void DeleteRow()
        {
            // CurrentRow is null when the grid has no rows; a deleted row reaches the database
            // only on Save.
            if (grid.CurrentRow != null)
            {
                ((DataRowView)grid.CurrentRow.DataBoundItem).Delete();
            }
        }

        void Undo()
        {
            grid.CancelEdit();
            // The view is copied into a list first, because cancelling the edit of an added row
            // removes that row from the view while the loop runs.
            foreach (DataRowView row in new ArrayList(_Table.DefaultView))
            {
                row.CancelEdit();
            }
            // RejectChanges then restores modified and deleted rows to their last accepted values
            // and drops rows added since the last load or save.
            _Table.RejectChanges();
        }

        public virtual void Save()
        {
            // Edits still pending in the grid, and in rows left open by AddRow, are ended first so
            // that UpdateDataTable sees them as changes.
            grid.EndEdit();
            foreach (DataRowView row in new ArrayList(_Table.DefaultView))
            {
                row.EndEdit();
            }
            _MetadataCache.Engine.UpdateDataTable(_Table);
            // AcceptChanges marks every row unchanged after the write, so a second Save sends
            // nothing and Undo has nothing to revert.
            _Table.AcceptChanges();
        }
    }

    /// <summary>
    /// Editor of the Name/Value rows of _MDParameters (MetadataCache.OpenParamterEditor).
    /// </summary>
    public class frmMetadataParameters : frmMetadataGridEditor
    {
        public frmMetadataParameters()
        {
            Text = "Parameters";
        }

        protected override string[] TableNames()
        {
            return new string[] { "_MDParameters" };
        }

        public override void Save()
        {
            base.Save();
            // GetParameterValue reads the cache once it exists.
            if (_MetadataCache.Engine.PCache != null)
            {
                _MetadataCache.Engine.PCache.RefreshTable("_MDParameters");
            }
        }
    }

    /// <summary>
    /// Editor of the metadata configuration tables (MetadataCache.OpenConfigEditor).
    /// </summary>
    public class frmMetadataConfigTables : frmMetadataGridEditor
    {
        public frmMetadataConfigTables()
        {
            Text = "Metadata Configuration";
        }

        protected override string[] TableNames()
        {
            // Three names, so the table chooser stays visible.
            return new string[] { "_MDTables", "_MDFields", "_MDPCache" };
        }
    }

    /// <summary>
    /// Editor of the reference tables (REF_...) held in the cache (MetadataCache.OpenRefTableEditor,
    /// which refreshes the cache afterwards).
    /// </summary>
    public class frmMetadataRefTables : frmMetadataGridEditor
    {
        public frmMetadataRefTables()
        {
            Text = "Reference Tables";
        }

        protected override string[] TableNames()
        {
            List<string> names = new List<string>();
            foreach (DataRow row in _MetadataCache.Engine.OpenQuery("select TableName from _MDPCache order by TableName").Rows)
            {
                // Only names that begin with REF_ in any letter case are kept, so ref_Colour
                // passes and _MDParameters does not; the query's order by keeps them sorted.
                if (row[0].ToString().StartsWith("REF_", StringComparison.OrdinalIgnoreCase))
                {
                    names.Add(row[0].ToString());
                }
            }
            return names.ToArray();
        }
    }
}
