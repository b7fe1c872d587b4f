/*
 * Wraps SQL Server access for a Windows Forms program around one stored connection string: Connect
 * records and tests it, and nearly every later call opens a fresh SqlConnection through the
 * Connection property and closes it when the work ends. The one exception is when a SqlTransaction
 * is passed in, in which case the transaction's connection is used and left open for the caller.
 * Ad hoc SQL goes through BuildCommand, which binds @names to arguments by position. Row writes go
 * through UpdateDataRow and InsertDataRow, which build INSERT, UPDATE or DELETE text from a
 * DataRow's state. The user name, the granted roles, the role list and the table schemas are
 * cached per instance, and Connect must run first because every other path reads the string it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;

namespace talreRen
{
    public class SimpleDataEngine : System.ComponentModel.Component
    {

        /// <summary>
        /// Set only by a successful Connect; a failed Connect returns before touching it, so
        /// Connected keeps whatever it held before.
        /// </summary>
        private bool _blnConnected;
        /// <summary>
        /// Lazily filled by RolesGranted and reset to null by Connect so roles are re-read for the
        /// new login.
        /// </summary>
        private List<string> _colRoles;
        /// <summary>
        /// Lazily filled by AllRoles; an empty array counts as not loaded, so an empty role table
        /// is queried again on every read.
        /// </summary>
        private string[] _astrAllRoles;

        /// Set the connection for this object. This establishes 
        /// a connection to the database.
        ///
        public bool Connect(string ConnectionString)
        {
            // The string is stored first so later calls can open their own connections even if the
            // test open below fails.
            this._strConnect = ConnectionString;
            if (_Connection != null)
            {
                _Connection.Dispose();
            }
            // Clearing these caches makes UserName and the role properties recompute for the new
            // connection string; the schema cache in DataStructureCache is not cleared.
            _strUserName = "";
            _colRoles = null;
            _astrAllRoles = null;

            _Connection = new SqlConnection(ConnectionString);

            try
            {
                _Connection.Open();
            }
            catch (Exception e)
            {
                // The dialog's OK/Cancel result is ignored; either button leads to a false return.
                MessageBox.Show(e.Message, "Connection Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
                return false;
            }

            // _Connection is used only here, to prove the string works; the other methods never
            // read it and open their own connections instead.
            _blnConnected = _Connection.State == System.Data.ConnectionState.Open;
            return _blnConnected;

        }

        /// Return a new SqlConnection with the connection string
        /// that was given to Connect.
        ///
        public SqlConnection Connection
        {
            get
            {
                // Each get opens a brand new connection, and the caller owns it and must close it,
                // either directly, through CommandBehavior.CloseConnection, or with a using block.
                SqlConnection conn = new SqlConnection(_strConnect);
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {
                    return conn;
                }
                else
                {
                    return null;
                }

            }
            
        }

        /// <summary>
        /// Disposed and replaced on every Connect.
        /// </summary>
        public SqlConnection _Connection;

        /// Read-only. Returns true if the connection is open. Open
        /// the connection by calling Connect.
        ///
        public bool Connected
        {
            get { return _blnConnected;}
        }
        public SqlTransaction BeginTransaction()
        {
            // The transaction owns this fresh connection; pass the transaction to the overloads
            // that take one so they run on Transaction.Connection instead of opening another.
            SqlConnection Connection = this.Connection;
            return Connection.BeginTransaction();
        }
        public string UserName
        {
            get
            {
                // An empty cache means not yet resolved; Connect resets it to empty.
                if (_strUserName.Length == 0)
                {
                    // get name from connection string
                    try
                    {
                        if (_strConnect.Length > 0)
                        {
                            // Parses "key=value" pairs, e.g. "Server=s;User ID=bob;Password=p"
                            // splits to three pairs and the "User ID" pair, matched
                            // case-insensitively, yields "bob".
                            string[] astr1 = _strConnect.Split(';');
                            for (int i = 0; i < astr1.Length; i++)
                            {
                                string[] astr2 = astr1[i].Split('=');
                                if (string.Compare(astr2[0].Trim(), "User ID", true) == 0)
                                {
                                    // A "User ID" segment with no '=' makes astr2[1] throw; the
                                    // empty catch below swallows that and falls through to the
                                    // Windows name.
                                    _strUserName = astr2[1].Trim();
                                    return _strUserName;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }


                    // initial auth via windows integrated security, get user name from Windows.
                    _strUserName = System.Environment.UserName;
                    // With integrated security there is no "User ID" pair, so the Windows login
                    // name is used when it is not empty.
                    if (_strUserName.Length > 0)
                    {
                        return _strUserName;
                    }

                    // Okay, get the user name from SQL server directly...
                    DataTable dt = this.OpenQuery("select suser_sname()", CommandBehavior.SingleRow);
                    // Last resort: asks the server for the login; "DOMAIN\bob" is cut after the
                    // last backslash to "bob".
                    _strUserName = dt.Rows[0][0].ToString();
                    if (_strUserName.Contains("\\"))
                    {
                        _strUserName = _strUserName.Substring(_strUserName.LastIndexOf("\\") + 1);
                    }
                }
                return _strUserName;


            }
        }
        public List<string> RolesGranted
        {
            get
            {
                // Roles are read once per connection string and cached; a role granted later is
                // not seen until Connect is called again or a new instance is made.
                if (this._colRoles == null)
                {
                    this._colRoles = new List<string>();
                    // sp_helpuser lists the database user's role memberships; the name passed is
                    // the resolved UserName, not necessarily the database user name.
                    SqlCommand cmd = new SqlCommand("sp_helpuser",this.Connection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@name_in_db",this.UserName);
                    // CloseConnection ties the connection from this.Connection to the reader, so
                    // dr.Close below also closes it.
                    SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    while (dr.Read())
                    {
                        _colRoles.Add(dr["RoleName"].ToString());
                    }
                    dr.Close();
                }
                return _colRoles;
            }
        }
        public string[] AllRoles
        {
            get
            {
                // Reads the first column of every row of REF_ESCDB_Roles; ExecuteReader opens its
                // own connection with CloseConnection, so closing the reader releases it.
                if (_astrAllRoles == null || _astrAllRoles.Length == 0)
                {
                    List<string> colRoles = new List<string>();
                    SqlDataReader dr = ExecuteReader("select * from REF_ESCDB_Roles");
                    while (dr.Read())
                    {
                        colRoles.Add(dr[0].ToString());
                    }
                    dr.Close();
                    _astrAllRoles = colRoles.ToArray();
                }
                return _astrAllRoles;
            }

        }
        /// <summary>
        /// Role names are compared case-insensitively, so "ESCDB_Admin" matches "escdb_admin".
        /// </summary>
        public bool IsRoleGranted(string RoleName)
        {
            if (this._colRoles == null)
            {
                // Reading RolesGranted fills _colRoles itself; the assignment stores the same list
                // again.
                this._colRoles = this.RolesGranted;
            }
            foreach (string rn in this._colRoles)
            {
                if (string.Compare(rn, RoleName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs sp_addrolemember on its own connection; the using block disposes that connection
        /// once the call returns or throws. The cached roles are not refreshed, so IsRoleGranted
        /// does not see a grant made here until Connect runs again.
        /// </summary>
        public void GrantRole(string UserName, string RoleName)
        {
            SqlCommand cmd = new SqlCommand("sp_addrolemember", this.Connection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@rolename ",RoleName);
            cmd.Parameters.AddWithValue("@membername ", UserName);
            using (cmd.Connection)
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// True only when the current user holds the escdb_admin role, read from the cached
        /// RolesGranted list.
        /// </summary>
        public bool UserIsAdmin
        {
            get { return this.IsRoleGranted("escdb_admin"); }
        }
        /// <summary>
        /// Return a DataTable stucture for a table using the
        /// SchemaOnly option via a SQL Statement. The table
        /// structures are cached. The data structures can
        /// be used as a base for update tables.
        /// </summary>
        /// <param name="TableName">Name of the table</param>
        /// <returns></returns>
        public DataTable TableSchema(string TableName)
        {

            DataTable dt = null;
            // The cache is keyed by table name, so a second request for the same name returns the
            // same DataTable instance; rows made from it by NewDataRow belong to that shared
            // table.
            if (DataStructureCache.Tables.Contains(TableName))
            {
                dt = DataStructureCache.Tables[TableName];
            }
            else
            {
                SqlCommand cmd = new SqlCommand(string.Format("select * from {0}", TableName), Connection);
                try
                {

                    // SchemaOnly returns columns and types but no rows, so Load yields an empty
                    // table with the right structure.
                    SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.CloseConnection);
                    dt = new DataTable(TableName);
                    dt.Load(dr);
                    // A column named UUID becomes the primary key, which UpdateDataRow later needs
                    // for its WHERE clause on updates and deletes.
                    if (dt.Columns.Contains("UUID"))
                    {
                        dt.Constraints.Add("PrimaryKey", dt.Columns["UUID"], true);
                    }
                    // Reached only when every step succeeded; if the reader fails, dt stays null
                    // and null is returned, and nothing is cached, so the next call queries again.
                    DataStructureCache.Tables.Add(dt);
                }
                catch (Exception)
                {
                }

            }
            return dt;
        }

        public DataTable OpenQuery(string SQL, CommandBehavior behavoir, string TableName)
        {
            // An empty name is replaced by the table named after " from " in the SQL, e.g. "select
            // * from Orders where Id=1" gives "Orders".
            if (TableName.Length == 0)
            {
                TableName = ExtractTableName(SQL);
            }

            SqlCommand cmd = new SqlCommand(SQL, Connection);
            // CloseConnection is always added, so the connection opened for this query closes once
            // Load has read everything.
            SqlDataReader dr = cmd.ExecuteReader(behavoir | CommandBehavior.CloseConnection);
            DataTable dt = new DataTable(TableName);
            dt.Load(dr);
            return dt;
        }

        /// <summary>
        /// Runs the caller's command as given; unlike the other overloads it adds no
        /// CloseConnection and names no table, so the caller manages the command's connection.
        /// </summary>
        public DataTable OpenQuery(SqlCommand Cmd)
        {
            SqlDataReader dr = Cmd.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(dr);
            return dt;
        }
        public DataTable OpenQuery(string SQL, CommandBehavior behavoir)
        {
            return OpenQuery(SQL, behavoir, "");
        }
        /// <summary>
        /// Finds the first " from " (case-insensitive, spaces required) and takes the next word.
        /// For "select * from Orders where Id=1", i is 8, the substring from 14 is "Orders where
        /// Id=1", and the cut at the first space gives "Orders". With no " from " match, as in
        /// "select suser_sname()", the result is an empty string.
        /// </summary>
        private string ExtractTableName(string SQL)
        {
            int i = SQL.IndexOf(" from ", StringComparison.OrdinalIgnoreCase);
            // i must be above 1, so a match at position 0 or 1 is treated as no table name.
            if (i > 1)
            {
                string TableName = SQL.Substring(i + 6).Trim();
                i = TableName.IndexOf(' ');
                if (i > -1)
                {
                    TableName = TableName.Substring(0, i);
                }
                return TableName;
            }
            return "";
        }
        public DataTable OpenQuery(string SQL)
        {
            return OpenQuery(SQL, CommandBehavior.Default);
        }
        public DataTable OpenQuery(string SQL, string TableName)
        {
            return OpenQuery(SQL, CommandBehavior.Default, TableName);
        }

        public void Execute(string SQL)
        {
            // The using block disposes the command's own connection after the statement runs,
            // whether it succeeds or throws.
            SqlCommand cmd = new SqlCommand(SQL, Connection);
            using (cmd.Connection)
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Produces "U" plus the local date as yyyyMMdd plus a 32-character uppercase GUID without
        /// dashes, for 41 characters in all; ids made on the same day share the first 9 characters.
        /// </summary>
        public static string NewUUID()
        {
            return string.Format("U{0}{1}", DateTime.Now.ToString("yyyyMMdd")
                , System.Guid.NewGuid().ToString().ToUpper().Replace("-", ""));
        }
        public DataRow OpenRecord(string TableName, string UUID)
        {
            // KeyInfo makes the loaded table carry the primary key, so the returned row can go
            // straight back through UpdateDataRow; the UUID argument is bound to @UUID by
            // BuildCommand.
            DataTable dt = OpenTable(CommandBehavior.KeyInfo,"select * from " + TableName + " where UUID=@UUID", UUID);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return dt.Rows[0];
        }
        public DataRow OpenRecord(string TableName, string UUID, string[] Columns)
        {
            if (UUID == null)
            {
                throw new Exception("No UUID specified.");
            }
            // UUID is always selected first so the returned row keeps its key; an empty Columns
            // array gives "select UUID from ...".
            StringBuilder SB = new StringBuilder("UUID");
            foreach (string ColName in Columns)
            {
                SB.AppendFormat(", {0}", ColName);
            }
            DataTable dt = OpenTable(CommandBehavior.KeyInfo,string.Format("select {0} from " + TableName + " where UUID=@UUID", SB), UUID);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return dt.Rows[0];
        }
        public void DeleteRecord(string TableName, string UUID)
        {
            if (UUID == null)
            {
                throw new Exception("No UUID specified.");
            }
            // The related-record procedure runs after the row delete, on a separate connection,
            // and neither call shares a transaction with the other.
            string strSQL = string.Format("delete from {0} where UUID=@UUID", TableName);
            SqlCommand cmd = new SqlCommand(strSQL, this.Connection);
            cmd.Parameters.AddWithValue("@UUID", UUID);
            using (cmd.Connection)
            {
                cmd.ExecuteNonQuery();
            }
            cmd = new SqlCommand("DeleteRelatedRecords", this.Connection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@UUID", UUID);
            using (cmd.Connection)
            {
                cmd.ExecuteNonQuery();
            }
        }

        public void UpdateDataRow(DataRow Row)
        {
            UpdateDataRow(Row,  null);
        }
        /// <summary>
        /// Writes one row back according to its RowState: Added rows become an INSERT, Modified
        /// rows an UPDATE of changed columns and Deleted rows a DELETE by primary key. With a
        /// transaction, the work runs on its connection and that connection stays open; without
        /// one, a new connection is opened here and closed in the finally block.
        /// </summary>
        public void UpdateDataRow(DataRow Row, SqlTransaction Transaction)
        {
            SqlConnection Connection;
            if (Transaction != null)
            {
                Connection = Transaction.Connection;
            }
            else
            {
                Connection = this.Connection;
            }
            try
            {
            // A detached row, such as one from NewDataRow, is attached to its own table first,
            // which makes it Added.
            if (Row.RowState == DataRowState.Detached)
            {
                Row.Table.Rows.Add(Row);
            }
            if (Row.RowState == DataRowState.Unchanged)
            {
                return;
            }
            else if (Row.RowState == DataRowState.Detached)
            {
                return;
            }

            bool blnFirst;
            DataTable dt = Row.Table;
            if (dt.TableName.Length == 0)
            {
                Exception e = new Exception("Table name not specified.");
                throw e;
            }
            // Only columns whose current value is not DBNull appear, so they take database
            // defaults. For columns UUID, Name and Note with Note null the text is "insert into T
            // (UUID, Name) values (@UUID, @Name)".
            if (Row.RowState == DataRowState.Added)
            {
                StringBuilder SB = new StringBuilder("insert into " + dt.TableName + " (");
                blnFirst = true;
                foreach (DataColumn c in dt.Columns)
                {
                    if (Row[c.ColumnName, DataRowVersion.Current] != DBNull.Value)
                    {
                        if (blnFirst)
                        {
                            blnFirst = false;
                        }
                        else
                        {
                            SB.Append(", ");
                        }
                        SB.Append(c.ColumnName);
                    }

                }
                SB.Append(") values (");

                blnFirst = true;
                foreach (DataColumn c in dt.Columns)
                {
                    if (Row[c.ColumnName, DataRowVersion.Current] != DBNull.Value)
                    {
                        if (blnFirst)
                        {
                            blnFirst = false;
                        }
                        else
                        {
                            SB.Append(", ");
                        }
                        SB.Append("@" + c.ColumnName);
                    }
                }
                SB.Append(")");
                SqlCommand cmd = new SqlCommand(SB.ToString(), Connection);
                if (Transaction != null)
                {
                    cmd.Transaction = Transaction;
                }
                foreach (DataColumn c in Row.Table.Columns)
                {
                    if (Row[c.ColumnName, DataRowVersion.Current] != DBNull.Value)
                    {
                        cmd.Parameters.AddWithValue("@" + c.ColumnName, Row[c.ColumnName, DataRowVersion.Current]);
                    }
                }
                Debug(cmd);
                cmd.ExecuteNonQuery();
                // Accepting marks the row Unchanged, so a second call for the same row returns
                // early instead of inserting twice.
                Row.AcceptChanges();
            }
            else if (Row.RowState == DataRowState.Modified)
            {

                StringBuilder SB = new StringBuilder("update " + dt.TableName + "\n set ");
                blnFirst = true;
                foreach (DataColumn c in dt.Columns)
                {
                    // Changes are detected by comparing ToString forms, so DBNull and an empty
                    // string count as equal and a change between them is not written.
                    if (Row[c.ColumnName, DataRowVersion.Original].ToString() != Row[c.ColumnName, DataRowVersion.Current].ToString())
                    {
                        if (blnFirst)
                        {
                            blnFirst = false;
                        }
                        else
                        {
                            SB.Append(", ");
                        }
                        SB.Append(c.ColumnName + "=@" + c.ColumnName);
                    }
                }
                // blnFirst still true means no column differed, so no statement is sent; the
                // finally block still closes the connection.
                if (blnFirst)
                {
                    return;
                }
                // The WHERE clause needs a primary key; without one a message box is shown and the
                // update is skipped without an exception.
                if (dt.PrimaryKey.Length == 0)
                {
                    MessageBox.Show("No Primary key on " + dt.TableName);
                    return;
                }
                SB.Append("\n where ");
                blnFirst = true;
                foreach (DataColumn c in dt.PrimaryKey)
                {
                    if (blnFirst)
                    {
                        blnFirst = false;
                    }
                    else
                    {
                        SB.Append(" and ");
                    }
                    // Key parameters use the "@_" prefix and original values, so a row whose key
                    // column was edited is still found by its old key while "@" carries the new
                    // value.
                    SB.Append(c.ColumnName + "=@_" + c.ColumnName);
                }
                SqlCommand cmd = new SqlCommand(SB.ToString(), Connection);
                if (Transaction != null)
                {
                    cmd.Transaction = Transaction;
                }
                foreach (DataColumn c in Row.Table.Columns)
                {
                    if (Row[c.ColumnName, DataRowVersion.Original].ToString() != Row[c.ColumnName, DataRowVersion.Current].ToString())
                    {
                        cmd.Parameters.AddWithValue("@" + c.ColumnName, Row[c.ColumnName, DataRowVersion.Current]);
                    }
                }
                foreach (DataColumn c in dt.PrimaryKey)
                {
                    cmd.Parameters.AddWithValue("@_" + c.ColumnName, Row[c.ColumnName, DataRowVersion.Original]);
                }
                Debug(cmd);
                // The row is not accepted here and stays Modified after the update.
                cmd.ExecuteNonQuery();
            }
            else if (Row.RowState == DataRowState.Deleted)
            {
                // Deleted rows have no current version, so the key values come from
                // DataRowVersion.Original.
                StringBuilder SB = new StringBuilder("delete from " + dt.TableName);
                SB.Append("\n where ");
                blnFirst = true;
                foreach (DataColumn c in dt.PrimaryKey)
                {
                    if (blnFirst)
                    {
                        blnFirst = false;
                    }
                    else
                    {
                        SB.Append(" and ");
                    }
                    SB.Append(c.ColumnName + "=@_" + c.ColumnName);
                }
                SqlCommand cmd = new SqlCommand(SB.ToString(), Connection);
                if (Transaction != null)
                {
                    cmd.Transaction = Transaction;
                }
                foreach (DataColumn c in dt.PrimaryKey)
                {
                    cmd.Parameters.AddWithValue("@_" + c.ColumnName, Row[c.ColumnName, DataRowVersion.Original]);
                }
                Debug(cmd);
                cmd.ExecuteNonQuery();
            }
            
            }
            finally
            {
                // Only a connection opened by this method is closed; a transaction's connection
                // stays open for the rest of the transaction.
                if (Transaction == null)
                {
                    Connection.Close();
                }
            }
        }
        /// <summary>
        /// Always builds an INSERT, whatever the row's state, using the same column rules as the
        /// Added branch of UpdateDataRow. The row is accepted only after ExecuteNonQuery succeeds;
        /// if it throws, the row keeps its state and the exception reaches the caller after the
        /// connection is closed.
        /// </summary>
        public void InsertDataRow(DataRow Row, SqlTransaction Transaction)
        {
            SqlConnection Connection;
            if (Transaction != null)
            {
                Connection = Transaction.Connection;
                
            }
            else
            {
                Connection = this.Connection;
            }
            if (Row.RowState == DataRowState.Detached)
            {
                Row.Table.Rows.Add(Row);
            }

            bool blnFirst;
            DataTable dt = Row.Table;
            if (dt.TableName.Length == 0)
            {
                Exception e = new Exception("Table name not specified.");
                throw e;
            }
            StringBuilder SB = new StringBuilder("insert into " + dt.TableName + " (");
            blnFirst = true;
            foreach (DataColumn c in dt.Columns)
            {
                if (Row[c.ColumnName, DataRowVersion.Current] != DBNull.Value)
                {
                    if (blnFirst)
                    {
                        blnFirst = false;
                    }
                    else
                    {
                        SB.Append(", ");
                    }
                    SB.Append(c.ColumnName);
                }

            }
            SB.Append(") values (");

            blnFirst = true;
            foreach (DataColumn c in dt.Columns)
            {
                if (Row[c.ColumnName, DataRowVersion.Current] != DBNull.Value)
                {
                    if (blnFirst)
                    {
                        blnFirst = false;
                    }
                    else
                    {
                        SB.Append(", ");
                    }
                    SB.Append("@" + c.ColumnName);
                }
            }
            SB.Append(")");
            SqlCommand cmd = new SqlCommand(SB.ToString(), Connection);
            if (Transaction != null)
            {
                cmd.Transaction = Transaction;
            }
            foreach (DataColumn c in Row.Table.Columns)
            {
                if (Row[c.ColumnName, DataRowVersion.Current] != DBNull.Value)
                {
                    cmd.Parameters.AddWithValue("@" + c.ColumnName, Row[c.ColumnName, DataRowVersion.Current]);
                }
            }
            Debug(cmd);
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (Transaction == null)
                {
                    Connection.Close();
                }
            }
            Row.AcceptChanges();

        }
        /// <summary>
        /// Returns false for any row not in the Modified state, including Added rows. As in
        /// UpdateDataRow, values are compared as strings, so DBNull to "" is not a change.
        /// </summary>
        public bool HasFieldChanged(DataRow Row, string FieldName)
        {
            if (Row.RowState != DataRowState.Modified)
            {
                return false;
            }
                if (!Row[FieldName, DataRowVersion.Original].ToString().Equals(Row[FieldName, DataRowVersion.Current].ToString()))
                {
                    return true;
                }
                return false;

        }

        /// <summary>
        /// Each row goes through UpdateDataRow, which opens and closes its own connection, so rows
        /// are written one by one with no shared transaction; a null table is ignored.
        /// </summary>
        public void UpdateDataTable(DataTable Table)
        {

            if (Table == null)
            {
                return;
            }
            foreach (DataRow Row in Table.Rows)
            {
                UpdateDataRow(Row);
            }
        }
        /// <summary>
        /// Unlike the overload above, a null table is not checked here and makes the loop throw.
        /// </summary>
        public void UpdateDataTable(DataTable Table, SqlTransaction Transaction)
        {
            foreach (DataRow Row in Table.Rows)
            {
                UpdateDataRow(Row, Transaction);
            }
        }

        /// <summary>
        /// The schema comes from the TableSchema cache, so the new row belongs to that shared
        /// cached table; if the schema cannot be read, TableSchema returns null and NewRow throws.
        /// </summary>
        public DataRow NewDataRow(string TableName)
        {
            DataTable dt = TableSchema(TableName);
            return NewDataRow(dt);
        }
        public DataRow NewDataRow(DataTable Table)
        {
            // NewRow leaves the row detached; UpdateDataRow or InsertDataRow attaches it when it
            // is saved.
            DataRow dr = Table.NewRow();
            if (Table.Columns.Contains("UUID"))
            {
                dr["UUID"] = NewUUID();
            }
            return dr;

        }


        public DataRow CloneDataRow(DataRow Source) 
        {
            // The copy is built from the schema of the source table's name, and every source
            // column is copied by name, so that schema must contain every column the source has.
            DataRow dr = NewDataRow(Source.Table.TableName);
            foreach (DataColumn dc in Source.Table.Columns)
            {
                dr[dc.ColumnName] = Source[dc.ColumnName];
            }
            // The copied UUID is replaced so the clone is a new record rather than a second row
            // with the same key.
            if (dr.Table.Columns.Contains("UUID"))
            {
                dr["UUID"] = NewUUID();
            }
            return dr;
        
        }
        /// <summary>
        /// Copies into the structure of another table: the loop runs over the target's columns and
        /// reads each by name from the source, so the source must have all of them; extra source
        /// columns are left out.
        /// </summary>
        public DataRow CloneDataRow(DataRow Source, string TableName)
        {
            DataTable dt = TableSchema(TableName);
            DataRow dr = NewDataRow(TableName);
            foreach (DataColumn dc in dt.Columns)
            {
                dr[dc.ColumnName] = Source[dc.ColumnName];
            }
            if (dr.Table.Columns.Contains("UUID"))
            {
                dr["UUID"] = NewUUID();
            }
            return dr;

        }

        public SqlCommand BuildCommand(string SQL, params Object[] Values)
        {
            return BuildCommand(null, SQL, Values);
        }
        public SqlCommand BuildCommand(SqlTransaction Transaction, string SQL, params Object[] Values)
        {
            SqlCommand Cmd;
            if (Transaction != null)
            {
                // With a transaction, the command must use the transaction's connection and be
                // enlisted in it; without one it gets a fresh open connection.
                Cmd = new SqlCommand(SQL, Transaction.Connection);
                Cmd.Transaction = Transaction;
            }
            else
            {
                Cmd = new SqlCommand(SQL, Connection);
            }
            // The quoted-literal branch of the pattern consumes text such as '@x' inside quotes,
            // so only @names outside string literals are kept.
            MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(SQL, @"'[^']*'|@(\w+)");
            List<string> Parms = new List<string>();
            foreach (Match m in mc)
            {
                if (m.ToString().StartsWith("@") && !Parms.Contains(m.ToString()))
                {
                    Parms.Add(m.ToString());
                }
            }
            int i = 0;
            for (int x = 0; x < Parms.Count; x++)
            {
                if (!Cmd.Parameters.Contains(Parms[x]))
                {
                    Cmd.Parameters.AddWithValue(Parms[x], Values[i]);
                    i++;
                }
            }
            Debug(Cmd);
            return Cmd;
        }
        public DataTable OpenTable(string SQL, params Object[] Values)
        {
            DebugSQL(SQL);
            string TableName = this.ExtractTableName(SQL);
            // With CloseConnection the connection opened for the command closes once Load has read
            // all rows; the table is named from the SQL as in OpenQuery.
            SqlDataReader dr = BuildCommand(SQL, Values).ExecuteReader(CommandBehavior.CloseConnection);
            DataTable dt = new DataTable(TableName);
            dt.Load(dr);
            return dt;

        }
        public DataTable OpenTable(CommandBehavior behavoir,string SQL, params Object[] Values)
        {
            DebugSQL(SQL);
            string TableName = this.ExtractTableName(SQL);
            SqlDataReader dr = BuildCommand(SQL, Values).ExecuteReader(behavoir | CommandBehavior.CloseConnection);
            DataTable dt = new DataTable(TableName);
            dt.Load(dr);
            return dt;

        }
        public SqlDataReader ExecuteReader(string SQL, params Object[] Values)
        {
            return this.ExecuteReader(null, SQL, Values);
        }
        public SqlDataReader ExecuteReader(CommandBehavior behavoir,string SQL, params Object[] Values)
        {
            return this.ExecuteReader(behavoir, null, SQL, Values);
        }
        public SqlDataReader ExecuteReader(SqlTransaction Transaction, string SQL, params Object[] Values)
        {
            // Without a transaction, closing the returned reader closes its connection, so callers
            // must close the reader; with a transaction the connection stays open.
            SqlDataReader dr = BuildCommand(Transaction, SQL, Values).ExecuteReader(Transaction == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            return dr;

        }
        public SqlDataReader ExecuteReader(CommandBehavior behavoir, SqlTransaction Transaction, string SQL, params Object[] Values)
        {
            // The caller's behavior flags are combined with CloseConnection only when there is no
            // transaction.
            SqlDataReader dr = BuildCommand(Transaction, SQL, Values).ExecuteReader(behavoir | (Transaction == null ? CommandBehavior.CloseConnection : CommandBehavior.Default));
            return dr;

        }
        public int ExecuteNonQuery(string SQL, params Object[] Values)
        {
            return ExecuteNonQuery(null, SQL, Values);
        }
        public int ExecuteNonQuery(SqlTransaction Transaction, string SQL, params Object[] Values)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = BuildCommand(Transaction, SQL, Values);
                // Returns the affected row count reported by the server.
                int i = cmd.ExecuteNonQuery();
                return i;
            }
            catch (Exception)
            {
                // Errors reach the caller; the connection is still closed below.
                throw;
            }
            finally
            {
                // cmd is null only when BuildCommand itself threw, in which case there is no
                // command whose connection could be closed here.
                if (Transaction == null && cmd != null)
                {
                    cmd.Connection.Close();
                }
            }
        }

        public DataTable ExecuteTableReader(string SQL,string TableName, params Object[] Values)
        {
            DataTable dt = new DataTable(TableName);
            SqlCommand cmd = BuildCommand(SQL, Values);
            // KeyInfo makes Load set the table's primary key from the server's key columns, which
            // UpdateDataRow needs for updates and deletes.
            SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo | CommandBehavior.CloseConnection);
            dt.Load(dr);
            return dt;
        }
        public DataRow ExecuteRowReader(string SQL,string TableName, params Object[] Values)
        {
            return ExecuteRowReader(CommandBehavior.KeyInfo,SQL, TableName, Values);
        }
        public DataRow ExecuteRowReader(CommandBehavior behavoir, string SQL, string TableName, params Object[] Values)
        {
            DataTable dt = new DataTable(TableName);
            SqlCommand cmd = BuildCommand(SQL, Values);
            SqlDataReader dr = cmd.ExecuteReader(behavoir | CommandBehavior.CloseConnection);
            dt.Load(dr);
            // With no rows this throws rather than returning null, unlike OpenRecord.
            return dt.Rows[0];
        }
        public static void Debug(DataTable table)
        {
            // Each width is the longest of the column name and every value's text, e.g. "Name"
            // with values "Al" and "Roberta" gives 7.
            int[] ColLen = new int[table.Columns.Count];
            for (int c = 0; c < table.Columns.Count; c++)
            {
                ColLen[c] = table.Columns[c].ColumnName.Length;
                foreach (DataRow r in table.Rows)
                {
                    if (r[c].ToString().Length > ColLen[c])
                    {
                        ColLen[c] = r[c].ToString().Length;
                    }
                }
            }
            StringBuilder LINE = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append(" | ");
                }
                LINE.Append(table.Columns[c].ColumnName.PadRight(ColLen[c]));
            }
            LINE = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append("".PadRight(" | ".Length, '='));
                }
                LINE.Append("".PadRight(ColLen[c], '='));
            }
            foreach (DataRow r in table.Rows)
            {
                LINE = new StringBuilder();
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                    {
                        LINE.Append(" | ");
                    }
                    LINE.Append(r[c].ToString().PadRight(ColLen[c]));
                }
            }
        }
        public static void Debug(DataView view)
        {
            DataTable table = view.Table;
            int[] ColLen = new int[table.Columns.Count];
            for (int c = 0; c < table.Columns.Count; c++)
            {
                ColLen[c] = table.Columns[c].ColumnName.Length;
                foreach (DataRow r in table.Rows)
                {
                    if (r[c].ToString().Length > ColLen[c])
                    {
                        ColLen[c] = r[c].ToString().Length;
                    }
                }
            }
            StringBuilder LINE = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append(" | ");
                }
                LINE.Append(table.Columns[c].ColumnName.PadRight(ColLen[c]));
            }
            LINE = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append("".PadRight(" | ".Length, '='));
                }
                LINE.Append("".PadRight(ColLen[c], '='));
            }
            foreach (DataRowView r in view)
            {
                LINE = new StringBuilder();
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                    {
                        LINE.Append(" | ");
                    }
                    LINE.Append(r[c].ToString().PadRight(ColLen[c]));
                }
            }
        }
        public static void Debug(DataRow row)
        {
            DataTable table = row.Table;
            int[] ColLen = new int[table.Columns.Count];
            // Returns at once for a Deleted row, since reading its current values would throw.
            if (row.RowState == DataRowState.Deleted)
            {
                return;
            }
            // Widths here come from this one row's current values and the column names, not from
            // the whole table.
            for (int c = 0; c < table.Columns.Count; c++)
            {
                ColLen[c] = table.Columns[c].ColumnName.Length;
                if (row[c].ToString().Length > ColLen[c])
                {
                    ColLen[c] = row[c].ToString().Length;
                }
            }
            StringBuilder LINE = new StringBuilder("            ");
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append(" | ");
                }
                LINE.Append(table.Columns[c].ColumnName.PadRight(ColLen[c]));
            }
            LINE = new StringBuilder("            ");
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append("".PadRight(" | ".Length, '='));
                }
                LINE.Append("".PadRight(ColLen[c], '='));
            }
            // Each version is read in its own try block because a row may lack it: an Added row
            // has no Original and a row not being edited has no Proposed, so a missing version
            // only skips that block.
            try
            {
                LINE = new StringBuilder("Proposed:   ");
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                    {
                        LINE.Append(" | ");
                    }
                    // Carriage returns and line feeds are written as \r and \n so each value stays
                    // on one line.
                    LINE.Append(row[c, DataRowVersion.Proposed].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(ColLen[c]));
                }
            }
            catch
            {
            }
            try
            {
                LINE = new StringBuilder("Original:   ");
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                    {
                        LINE.Append(" | ");
                    }
                    LINE.Append(row[c, DataRowVersion.Original].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(ColLen[c]));
                }
            }
            catch
            {
            }
            try
            {
                LINE = new StringBuilder("Current :   ");
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                    {
                        LINE.Append(" | ");
                    }
                    LINE.Append(row[c, DataRowVersion.Current].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(ColLen[c]));
                }
            }
            catch
            {
            }

        }
        public static void Debug(DataRowView row)
        {
            // A null view row is ignored rather than throwing.
            if (row == null)
            {
                return;
            }
            DataTable table = row.DataView.Table;
            int[] ColLen = new int[table.Columns.Count];
            // Widths span every row of the underlying table, not just rows visible through the
            // view, so the layout matches Debug(DataView).
            for (int c = 0; c < table.Columns.Count; c++)
            {
                ColLen[c] = table.Columns[c].ColumnName.Length;
                foreach (DataRow r in table.Rows)
                {
                    if (r[c].ToString().Length > ColLen[c])
                    {
                        ColLen[c] = r[c].ToString().Length;
                    }
                }
            }
            StringBuilder LINE = new StringBuilder();

            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append(" | ");
                }
                LINE.Append(table.Columns[c].ColumnName.PadRight(ColLen[c]));
            }
            LINE = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append("".PadRight(" | ".Length, '='));
                }
                LINE.Append("".PadRight(ColLen[c], '='));
            }
            LINE = new StringBuilder();
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                {
                    LINE.Append(" | ");
                }
                LINE.Append(row[c].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(ColLen[c]));
            }
        }
        public static void Debug(SqlCommand cmd)
        {
            foreach (var p in cmd.Parameters)
            {
                var parameter = (SqlParameter)p;
            }
        }
        /// <summary>
        /// Static, so one setting is shared by every instance; DebugSQL checks it.
        /// </summary>
        public static bool DiagOn = true;

        /// <summary>
        /// Empty until Connect runs; the Connection property opens connections with this string.
        /// </summary>
        private string _strConnect = "";
        /// <summary>
        /// Empty means the user name is not yet resolved; UserName fills it on first read.
        /// </summary>
        private string _strUserName = "";

        /// <summary>
        /// Per-instance schema cache used by TableSchema; it keeps its tables across calls to
        /// Connect.
        /// </summary>
        private DataSet DataStructureCache = new DataSet("DataStructureCache");

        public static void DebugSQL(string SQL)
        {
            if (DiagOn)
            {
            }
        }
    }
}
