/*
 * Keeps one MetadataTable per table name, built on first request from the engine and held until
 * Refresh empties the cache. NewDataRow asks the engine for a blank row and fills in each column's
 * metadata default. SyncTableMetadata reads a table's live column list and adds the missing
 * _MDTables and _MDFields rows, then deletes field rows for columns that no longer exist. The
 * Open* methods show modal editor forms bound to this cache, and two of them refresh the engine's
 * PCache once the dialog closes. FormatCation builds a record's caption from its table's caption
 * format.
 */
using System;
using System.Data;
using System.Text;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace talreRen
{
    public class MetadataCache
    {

        protected AdvancedDataEngine _Engine;

        /// <summary>
        /// Keyed by the table name exactly as callers pass it, using the dictionary's default
        /// case-sensitive comparison.
        /// </summary>
        private Dictionary<string, MetadataTable> _colTables = new Dictionary<string, MetadataTable>();

        public MetadataCache(AdvancedDataEngine Engine)
        {
            this.Engine = Engine;
        }

        /// <summary>
        /// A cached table is returned as is; otherwise one is built, and it is stored only if the
        /// MetadataTable constructor returns without throwing.
        /// </summary>
        public MetadataTable Table(string TableName) {

            if( _colTables.ContainsKey(TableName) ) { return _colTables[TableName]; }

            MetadataTable ret = new MetadataTable(Engine, TableName);
            _colTables.Add(TableName, ret);
            return ret;
        }

        public DataRow NewDataRow(string TableName)
        {
            DataRow ret = Engine.NewDataRow(TableName);
            MetadataTable mdt = Table(TableName);

            foreach (DataColumn dc in ret.Table.Columns)
            {
                // Only columns that have field metadata get a default; the others keep whatever
                // the engine put in the new row.
                if (mdt.FieldExists(dc.ColumnName))
                {
                    MetadataField fld = mdt.Field(dc.ColumnName);
                    // An empty DefaultValue means no default. The string is assigned to the typed
                    // column, and if the conversion fails the error is swallowed and the column
                    // keeps its earlier value.
                    if (fld.DefaultValue.Length > 0)
                    {
                        try { ret[dc.ColumnName] = fld.DefaultValue; }
                        catch (Exception) { }
                    }
                }
            } // foreach

            return ret;
        }

        public void Refresh()
        {
            // Each table's fields and row are cleared before the cache drops it, so a
            // MetadataTable still held by other code no longer holds the old field data.
            foreach (MetadataTable mdt in _colTables.Values) {
                mdt._colFields.Clear();
                mdt._dr = null;
            }

            _colTables.Clear();
        }

        //////////////// PROPERTIES

        #region Properties

        public AdvancedDataEngine Engine
        {
            get
            {
                return _Engine;
            }
            set
            {
                _Engine = value;
            }
        }

        #endregion



        //////////////// GUI FUNCTIONS

        public void OpenParamterEditor()
        {

            using (frmMetadataParameters sd = new frmMetadataParameters())
            {
                sd.Init(this);
                sd.ShowDialog();
            }
        }

        public void OpenConfigEditor()
        {

            using (frmMetadataConfigTables sd = new frmMetadataConfigTables())
            {
                sd.Init(this);
                sd.ShowDialog();
            }
        }

        public void OpenRefTableEditor()
        {

            using (frmMetadataRefTables sd = new frmMetadataRefTables())
            {
                sd.Init(this);
                sd.ShowDialog();
            }

            // The refresh runs only after the modal dialog returns, and is skipped when the engine
            // has no PCache.
            if (Engine.PCache != null) { Engine.PCache.Refresh(); }

        }

        public void OpenMetadataManager()
        {
            using (frmMetadataTables mdtables = new frmMetadataTables())
            {
                mdtables.Initialize( this );
                mdtables.ShowDialog();
            }

            if (Engine.PCache != null) { Engine.PCache.Refresh(); }
        }

        public void SyncTableMetadata(string TableName)
        {
            SyncTableMetadata(TableName, true);
        }

        /// <summary>
        /// Prompt only controls the empty-name check: with Prompt false, an empty name is not
        /// stopped here.
        /// </summary>
        public void SyncTableMetadata(string TableName, bool Prompt)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = Engine.Connection;

            if (Prompt && TableName.Length == 0) { return; }

            SqlCommand currentCmd = new SqlCommand("select * from " + TableName, Engine.Connection);
            // A SchemaOnly reader returns the column list without any rows; it supplies the field
            // names and the column set used for the deletions below.
            SqlDataReader dr = currentCmd.ExecuteReader(CommandBehavior.SchemaOnly);

            // Inserts the table entry with Caption and Singular set to the name and Plural set to
            // the name plus "s" (for example, "Order" gives "Orders"). Any failure is ignored, so
            // an existing entry stays as it is and the sync goes on to the fields.
            try
            {
                cmd.CommandText = "insert into _MDTables (TableName, Caption, Singular, Plural) values (@TableName, @TableName, @TableName, @TableName + 's')";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@TableName", TableName);
                cmd.ExecuteNonQuery();
            }
            catch
            { }

            int iFldCount;
            // Each column gets its own insert with the caption set to the field name. Failures are
            // ignored column by column, so field rows that already exist keep their captions.
            for (iFldCount = 0; iFldCount < dr.FieldCount; iFldCount++)
            {
                try
                {
                    cmd.CommandText = "insert into _MDFields (TableName, FieldName, Caption) values (@TableName, @FieldName, @FieldName)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@TableName", TableName);
                    cmd.Parameters.AddWithValue("@FieldName", dr.GetName(iFldCount));
                    cmd.ExecuteNonQuery();
                }
                catch { }

            }

            DataTable tbl = new DataTable();
            // Loading from the schema-only reader gives a DataTable with the table's columns and
            // no rows; only the column names are used.
            tbl.Load(dr);

            SqlDataAdapter da = new SqlDataAdapter("select * from _MDFields where TableName=@TableName", Engine.Connection);
            da.SelectCommand.Parameters.AddWithValue("@TableName", TableName);
            SqlCommandBuilder cb = new SqlCommandBuilder(da);

            DataTable dt = new DataTable();
            da.Fill(dt);

            // Delete only marks the rows. da.Update then sends the deletes through the command
            // builder. For example, an _MDFields row for "OldCol" is removed once the table no
            // longer has that column.
            foreach (DataRow dr2 in dt.Rows)
            {
                if (!tbl.Columns.Contains((string)dr2["FieldName"])) { dr2.Delete(); }
            }
            da.Update(dt);
        }

        /// <summary>
        /// If the table has no caption format, its plain Caption is returned. Otherwise each
        /// {Column} placeholder is replaced with that column's value: "{Name} ({Code})" with
        /// Name=Widget and Code=W1 gives "Widget (W1)". A placeholder that matches no column stays
        /// as literal text.
        /// </summary>
        public string FormatCation(DataRow record)
        {
            MetadataTable mdt = Table(record.Table.TableName);
            if (mdt == null) { return ""; };
            if (string.IsNullOrEmpty(mdt._strCaptionFormat)) { return mdt._strCaption; }
            StringBuilder sb = new StringBuilder(mdt._strCaptionFormat);
            foreach (DataColumn dc in record.Table.Columns)
            {
                sb.Replace("{" + dc.ColumnName + "}", record[dc].ToString());
            }
            return sb.ToString();
        }
    }
}
