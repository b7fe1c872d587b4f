/*
 * Holds the settings for a modal record picker: caption, source table, sort order, filter fields
 * and default criteria, plus the chosen record once the dialog closes. ShowTable builds a
 * frmTableList, fills its filter builder when filter fields exist, loads rows through
 * LoadListFromDB and then shows the dialog. LoadListFromDB gets its rows from GetTable, which
 * reads the named table out of Catalog.xml beside the executable. Callers set TableName and add
 * filters before calling ShowTable, and read Selection after it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using iccDBUI.FilterBuilder;
using ZennoRia.Controls;

namespace ZennoRia.Controls
{
	public class TableList : System.ComponentModel.Component
	{
        private System.ComponentModel.IContainer components;
        public string Caption = "";
        public List<FilterField> FilterFields = new List<FilterField>();
        public List<string> DefaultFields = new List<string>();
        /// <summary>
        /// Null until ShowTable has run once; after that it is replaced on every call, whichever
        /// way the dialog was closed.
        /// </summary>
        public Dictionary<string, string> Selection;
        public string TableName, Sort;
		public TableList()
		{
			InitializeComponent();
		}
        public TableList(IContainer container)
        {
            // Registering with the container lets the container dispose this component along with
            // itself.
            container.Add(this);
            InitializeComponent();
        }

        //-----------------------------------------------------------------------
        // call AddFilterField to add filter criteria to a form
        // call AddCriteria to set default filter criteria
        //-----------------------------------------------------------------------
        public void ClearFilterList()
        {
            // Clears both lists together, so default criteria must be added again after new filter
            // fields.
            FilterFields.Clear();
            DefaultFields.Clear();
        }
        public FilterField AddFilterField(String Name, FieldTypes Type)
        {
            FilterField filter = new FilterField(Name, Type);
            FilterFields.Add(filter);
            return filter;
        }
        public void AddCriteria(String Name)
        {
            DefaultFields.Add(Name);
        }

        /// <summary>
        /// The catalog file is read again on every call; an unknown table name gives null from the
        /// Tables indexer, and ReadXml throws if the file cannot be read.
        /// </summary>
        public DataTable GetTable(string LoadTableName)
        {
            // Get the file
            string SelectFile = iccLibrary.iccFileSpec.ExtractPath(Application.ExecutablePath) + "Catalog.xml";

            DataSet CatalogDS = new DataSet("Catalog");
            CatalogDS.ReadXml(SelectFile);

            // Load table from file
            DataTable CatalogTable = CatalogDS.Tables[LoadTableName];
            
            return CatalogTable;
        }
        
        //-----------------------------------------------------------------------
        // call to show dialog and select a record
        //-----------------------------------------------------------------------
        public DialogResult ShowTable()
        {
            DialogResult Result;
            using (frmTableList TableListForm = new frmTableList())
            {
                TableListForm.Text = Caption;

                // Default criteria are added only when filter fields exist; with none, the filter
                // panel is collapsed and DefaultFields is ignored.
                if (FilterFields.Count > 0)
                {
                    TableListForm.splitMain.Panel1Collapsed = false;
                    foreach (FilterField field in FilterFields)
                    {
                        TableListForm.filterBuilder.Fields.AddField(field.Name, field.Type);
                    }
                    foreach (string str in DefaultFields)
                    {
                        TableListForm.filterBuilder.AddCriteria(str);
                    }
                }
                else
                {
                    TableListForm.splitMain.Panel1Collapsed = true;
                }

                LoadListFromDB(TableListForm);
                TableListForm.ShowDialog();
                Result = TableListForm.DialogResult;
                // Read inside the using block, before the form is disposed.
                Selection = TableListForm.GetSelection();
            }
            return Result;
        }

        private void LoadListFromDB(frmTableList objForm)
        {
            // Sort and records are assigned to the form before InitList, LoadList and
            // AutosizeColumns run on it.
            DataTable CatalogTable = GetTable(TableName);
            // setup Table form
            objForm.Sort = Sort;
            objForm.records = CatalogTable;
            objForm.InitList();
            objForm.LoadList();
            objForm.AutosizeColumns();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
