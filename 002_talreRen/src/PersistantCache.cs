/*
 * Keeps copies of chosen database tables in a DataSet saved to an XML file, so reads of those
 * tables can be answered from memory. The list of cached tables and their Modified times comes
 * from the _MDPCache table. On start, InitPCache either loads the file and refreshes only the
 * tables that are new or have changed in the database, or, with no file, fetches every listed
 * table; both paths then write the file. Select answers from the cached copy when it holds the
 * table and otherwise queries the database directly, and SelectList builds on Select.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using sytarexLibrary;
using System.Data.SqlClient;

namespace talreRen
{
    /// <summary>
	/// A cache of database tables that is persisted to an XML file.
	/// </summary>
	public class PersistantCache : IDisposable
	{
        string _PCacheFileName;
        public SimpleDataEngine _Engine;
        DataSet _dsPCache = new DataSet("PCache");

        public PersistantCache(SimpleDataEngine Engine,string FileName)
        {
            InitPCache(Engine, FileName);
        }

        #region Constructor, Initializer, Destructor
        /// <summary>
		/// Releases the cached data.
		/// </summary>
        public void Dispose()
        {
            _dsPCache.Dispose();
            _Engine = null;
        }

        /// <summary>
		/// Init the Cache -> Load it from the file or populate the tables.
		/// </summary>
		public void InitPCache(SimpleDataEngine Engine, string FileName)
        {
            DBCommon.DiagLog("\nInitPCache");
            _Engine = Engine;
            _PCacheFileName = FileName;

            // The saved DataSet, written with its schema, is read first so that Refresh can
            // compare the stored Modified times against the database.
            if (System.IO.File.Exists(FileName))
            {
                _dsPCache.ReadXml(FileName);
                Refresh();
            }
            else
            {
                Create();
            }

            DBCommon.DiagLog("   Complete.\n");
        }
        #endregion

        /// <summary>
        /// Select - Select Commands
        /// </summary>
        public DataView Select(string TableName)
        {
            return Select(TableName, "", "");
        }
        public DataView Select(string TableName, string Where)
        {
            return Select(TableName, Where, "");
        }
        public DataView Select(string TableName, string Where, string OrderBy)
        {
            StringBuilder SB;

            // Tables not in the cache are read with a SQL query built from the Where and OrderBy
            // text, so there these arguments must be SQL. For cached tables the same text goes to
            // RowFilter and Sort and must use DataView expression syntax. Neither may be null,
            // since their Length is read.
            if (!_dsPCache.Tables.Contains(TableName))
            {
                SB = new StringBuilder("select * from " + TableName);
                if(Where.Length>0)
                    SB.Append(" where " + Where);
                if (OrderBy.Length > 0)
                    SB.Append(" order by " + OrderBy);

                SqlCommand sc = new SqlCommand(SB.ToString(), _Engine.Connection);
                SqlDataReader dr = sc.ExecuteReader(CommandBehavior.Default);

                DataTable dt = new DataTable(TableName);
                dt.Load(dr);

                return new DataView(dt);
            }
            else
            {
                // Each call returns a new DataView over the cached table, so the filter and sort
                // set here apply only to this view.
                DataView dv = new DataView(_dsPCache.Tables[TableName]);
                if (Where.Length > 0)
                    dv.RowFilter = Where;
                if (OrderBy.Length > 0)
                    dv.Sort = OrderBy;
                return dv;
            }
        }

        public string[] SelectList(string TableName)
        {
            return SelectList(TableName, "", "", "");
        }
        public string[] SelectList(string TableName, string Where)
        {
            return SelectList(TableName, "", Where, "");
        }
        public string[] SelectList(string TableName, string FieldName, string Where)
        {
            return SelectList(TableName, FieldName, Where, "");
        }
        /// <summary>
        /// With FieldName empty, the first column of each row is used; for example,
        /// SelectList("Colors") returns that column of every Colors row as text, with DBNull giving
        /// an empty string.
        /// </summary>
        public string[] SelectList(string TableName, string FieldName, string Where, string OrderBy)
        {
            DataView dv = Select(TableName, Where, OrderBy);
            List<string> SL = new List<string>();

            foreach (DataRowView dr in dv)
            {
                if (FieldName.Length == 0)
                    SL.Add(dr[0].ToString());
                else
                    SL.Add(dr[FieldName].ToString());
            }
            return SL.ToArray();
        }

        /// <summary>
        /// Static Install and Add/Remove Commands
        /// </summary>
        public static void InstallPCache(SimpleDataEngine Engine)
        {
        }

        /// <summary>
        /// Runs the stored procedure PCacheAddTable with the table name; the in-memory DataSet is
        /// not changed by this call.
        /// </summary>
        public static void AddTableToPCache(SimpleDataEngine Engine,string TableName)
        {
            SqlCommand cmd = new SqlCommand("PCacheAddTable",Engine.Connection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@TableName", TableName);
            cmd.ExecuteNonQuery();
        }
        public void AddTableToPCache(string TableName)
        {
            AddTableToPCache(this._Engine, TableName);
        }

        public static void RemoveTableFromPCache(SimpleDataEngine Engine, string TableName)
        {
            SqlCommand cmd = new SqlCommand("PCacheRemoveTable", Engine.Connection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@TableName", TableName);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
		/// Init _dsPCache Dataset
		/// </summary>
        void Create()
        {
            SqlCommand cmd = new SqlCommand("select * from _MDPCache", _Engine.Connection);
            SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.Default);
            DataTable dtPCache = new DataTable("_MDPCache");
            dtPCache.Load(dr);

            _dsPCache.Tables.Add(dtPCache);
            RefreshAllTables();
        }

        public void Refresh()
        {
            SqlCommand cmd = new SqlCommand("select * from _MDPCache", _Engine.Connection);
            SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.Default);
            DataTable dtPCache = new DataTable("_MDPCache");
            dtPCache.Load(dr);

            DataTable dtFileCache = _dsPCache.Tables["_MDPCache"];
            DataRow[] rows;

            // A listed table is fetched again when the file's list lacks it, or when the database
            // Modified time is later than the saved one. For example, database 10:05 against file
            // 10:00 refreshes the table and copies 10:05 into the file's row. A table the file's
            // list lacks is refreshed but not added to that list.
            foreach (DataRow drCache in dtPCache.Rows)
            {
                rows = dtFileCache.Select(string.Format("TableName='{0}'", drCache["TableName"]));
                if (rows.Length == 0)
                {
                    RefreshTable(drCache["TableName"].ToString());
                }
                else
                {

                    // Both Modified values are cast directly to DateTime, so they must be non-null
                    // dates.
                    if ((DateTime)drCache["Modified"] > (DateTime)rows[0]["Modified"])
                    {
                        RefreshTable(drCache["TableName"].ToString());
                        rows[0]["Modified"] = drCache["Modified"];
                    }
                }
            }
            WritePCache();
        }


        void RefreshAllTables()
        {
            DataTable dt = _dsPCache.Tables["_MDPCache"];
            foreach (DataRow dr in dt.Rows)
            {
                RefreshTable(dr["TableName"].ToString());
            }
            WritePCache();
        }

        void WritePCache()
        {
            _dsPCache.WriteXml(_PCacheFileName, XmlWriteMode.WriteSchema);
            DBCommon.DiagLog("   : Save to " + _PCacheFileName);
        }
        /// <summary>
        /// Replaces any cached copy by dropping the old DataTable and adding an empty one of the
        /// same name, then loads every row of the database table into it. The file is not written
        /// here; Refresh and RefreshAllTables write it once after all tables are done.
        /// </summary>
        internal void RefreshTable(string TableName)
        {
            DBCommon.DiagLog("   : Refresh " + TableName);
            if (_dsPCache.Tables.Contains(TableName))
                _dsPCache.Tables.Remove(TableName);

            DataTable dt = new DataTable(TableName);
            _dsPCache.Tables.Add(dt);

            SqlCommand cmd;
            SqlDataReader dr;

            cmd = new SqlCommand("select * from " + TableName, _Engine.Connection);
            dr = cmd.ExecuteReader(CommandBehavior.Default);

            dt.Rows.Clear();
            dt.Load(dr);
        }
    }
}
