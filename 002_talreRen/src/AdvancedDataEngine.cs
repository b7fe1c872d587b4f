using System;
using System.Collections.Generic;
namespace talreRen
{
    /// <summary>
    /// An extension of the SimpleDataEngine, adding some PCache and PickList methods.
    /// </summary>
    public class AdvancedDataEngine : SimpleDataEngine
    {
        protected PersistantCache _PCache;

        /// <summary>
        /// Gets an in-memory cache of the tables involved in the app. 
        /// </summary>
        public PersistantCache PCache {
            get { return _PCache; }
        }

        /// <summary>
        /// Initializes the PCache object that is assumed to be useful to all applications that use this class.
        /// </summary>
        /// <param name="PCacheFileName"></param>
        public void InitPCache(string PCacheFileName)
        {
            // This throws when not connected. A successful call replaces any existing cache.
            if (!Connected) {
                Exception ex = new Exception("Not connected to database.");
                throw (ex);
            }
            _PCache = new PersistantCache(this, PCacheFileName);
        }

        /// <summary>
        /// Gets the list of picklist values, applying the filter or advanced filter that may exist.
        /// </summary>
        /// <param name="Field"></param>
        /// <returns></returns>
        public string[] PickListValues(MetadataField Field)
        {
            // A one-character pick list that does not start with a comma throws inside Substring
            // and returns null, as do any other errors.
            try {
                string pickList = Field.PickList;
                // Prefix rules: "," means a literal list, "?S" means the rest is a select
                // statement, and a second character of "Q" means the rest is a table name whose
                // first column is used.
                if (pickList.Length == 0) {
                    return null;
                } else if (pickList.StartsWith(",")) {
                    //simple comma delim list
                    return CleanListItems(pickList.Substring(1).Split(','));
                } else if (pickList.StartsWith("?") && pickList.Substring(1, 1) == "S") {
                    return SelectPickList(pickList.Substring(2));
                } else if (pickList.Substring(1, 1) == "Q") {
                    return SelectPickList(string.Format("select * from {0}", pickList.Substring(2)));
                }
            } catch (Exception ex) {
                //IGNORE
            }
            return null;
        }

        /// <summary>
        /// Trims each entry in place and returns the same array, so the caller's array is changed
        /// too.
        /// </summary>
        private string[] CleanListItems(string[] Items)
        {
            for (int i = 0; i < Items.Length; i++) {
                Items[i] = Items[i].Trim();
            }
            return Items;
        }


        /// <summary>
        /// Expects "column from table [where condition]". For example, "Name from Customers where
        /// Active=1" gives column "Name", table "Customers" and filter "Active=1".
        /// </summary>
        private string[] SelectPickList(string SQL)
        {
            string table = "";
            string where = "";
            string column = "";
            int pos = SQL.IndexOf(" from ", StringComparison.OrdinalIgnoreCase);
            // This needs at least two characters before " from ". Otherwise table and column stay
            // empty and the cache lookup is left to fail.
            if (pos > 1) {
                table = SQL.Substring(pos + 6).Trim();
                column = SQL.Substring(0, pos).Trim();
                where = table;

                pos = table.IndexOf(' ');
                if (pos > -1) {
                    table = table.Substring(0, pos);
                }
            }

            // Keeps only the text after the first space, so "distinct Name" becomes "Name".
            pos = column.IndexOf(" ", StringComparison.OrdinalIgnoreCase);
            if (pos > 0) {
                column = column.Substring(pos).Trim();
            }

            pos = where.IndexOf(" where ", StringComparison.OrdinalIgnoreCase);
            if (pos > 1) {
                where = where.Substring(pos + 7).Trim();
            } else {
                where = "";
            }

            System.Data.DataView dv = null;
            try {
                // If the cache select throws, including when PCache is null, the full statement
                // runs against the database instead. If that also fails, an empty array is
                // returned.
                dv = PCache.Select(table, where);
            } catch (Exception ex) {
                //IGNORE
                try {
                    dv = new System.Data.DataView(OpenQuery(SQL));
                } catch {
                }
            }
            if (dv != null) {
                List<string> vals = new List<string>();
                // Values are de-duplicated, then sorted with the default string comparer.
                foreach (System.Data.DataRowView r in dv) {
                    if (column == "*") {
                        //just take column one.
                        if (!vals.Contains(r[0].ToString())) {
                            vals.Add(r[0].ToString());
                        }
                    } else {
                        if (!vals.Contains(r[column].ToString())) {
                            vals.Add(r[column].ToString());
                        }
                    }

                }
                vals.Sort();
                return CleanListItems(vals.ToArray());
            }
            return new string[0];
        }

        /// <summary>
        /// Doubles single quotes so a name can sit inside a quoted SQL literal. Null passes through
        /// as null.
        /// </summary>
        private static string EscapeQuotes(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

        /// <summary>
        /// Gets the value of one of the parameters in the metadata parameters table, or an empty string
        /// </summary>
        public string GetParameterValue(string Name)
        {
            return GetParameterValue(Name, "");
        }

        /// <summary>
        /// Gets the value of one of the parameters in the metadata parameters table
        /// </summary>
        public string GetParameterValue(string Name, string Default)
        {
            System.Data.DataView dv;
            // Before InitPCache, every call goes to the database.
            if (_PCache == null) {
                //Fall back on the last resort method to load cache
                string SQL = string.Format("select Value from _MDParameters where Name='{0}'", EscapeQuotes(Name));
                dv = new System.Data.DataView(OpenQuery(SQL));
            } else {
                dv = _PCache.Select("_MDParameters", string.Format("Name='{0}'", EscapeQuotes(Name)));
            }
            if (dv == null) {
                return Default;
            } else if (dv.Count == 0) {
                return Default;
            }
            System.Data.DataRowView row = dv[0];
            if (row == null) {
                return Default;
            } else if (row["Value"].ToString().Length == 0) {
                return Default;
            }
            return row["Value"].ToString();
        }

        public void SetParameterValue(string Name, string Value)
        {
            string SQL = string.Format("select * from _MDParameters where Name='{0}'", EscapeQuotes(Name));
            System.Data.DataTable parameters = OpenQuery(SQL, System.Data.CommandBehavior.KeyInfo, "_MDParameters");
            System.Data.DataRow row;
            // Adds a row if the name is absent, otherwise updates only the first matching row.
            if (parameters.Rows.Count == 0) {
                //New parameter
                row = NewDataRow("_MDParameters");
                row["Name"] = Name;
            } else {
                row = parameters.Rows[0];
            }
            row["Value"] = Value;

            UpdateDataRow(row);
            // The cache is refreshed so that the next GetParameterValue sees the new value.
            if (_PCache != null) {
                _PCache.RefreshTable("_MDParameters");
            }
        }

        public Notification NotificationService{
            get{
                // Each read creates a new Notification.
                return new Notification(this);
            }
        }

        /// <summary>
        /// Gets the next value of the named database sequence.
        /// </summary>
        public int GetNextSequenceValue(string SequenceName)
        {
            // The procedure and parameter names must match the database exactly as written here.
            // The value comes from the procedure's return value, not a result set.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SquenceNextValue", Connection);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@SeqenceID", SequenceName);
            System.Data.SqlClient.SqlParameter retVal = cmd.Parameters.Add("RetVal", System.Data.SqlDbType.Int);
            retVal.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.ExecuteNonQuery();
            return (int)retVal.Value;
        }
    }
}
