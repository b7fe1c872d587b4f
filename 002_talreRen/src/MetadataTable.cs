/*
 * Holds the metadata of one table (captions, description, view name, grid criteria, state machine
 * XML, sum fields and its fields) and exposes it through designer-annotated properties for editing
 * in a property grid. An instance is built in one of two ways. The public constructor reads the
 * _MDTables and _MDFields rows from the engine's PCache and builds a MetadataField per field row.
 * The static MetadataLoad reads the _MDTables row straight from the database and keeps that row.
 * Only an instance from MetadataLoad holds a row, so MetadataSave, which copies the property
 * values back into it and asks the engine to update it, needs MetadataLoad to have run first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using sytarexLibrary;

namespace talreRen
{
    public class MetadataTable
    {
        /// <summary>
        /// Row read by MetadataLoad and written back by MetadataSave; the public constructor leaves
        /// it null.
        /// </summary>
        internal DataRow _dr;

        internal string _strCaption;
        internal string _strCaptionFormat;
        internal string _strDescription;
        internal string _strGridCriteria;
        internal string _strName;
        internal string _strPlural;
        internal string _strSingular;
        internal string _strStateMachineXML;        
        internal string _strViewName;
        internal string _strSumFields;

        /// <summary>
        /// True when the database catalog reports the object's type as VIEW; set only by
        /// MetadataLoad.
        /// </summary>
        internal bool _blnIsView;
        internal bool _blnGridAutoFetch;

        /// <summary>
        /// Field metadata keyed by field name with the default case-sensitive comparer, filled only
        /// by the public constructor, so an instance from MetadataLoad has no fields.
        /// </summary>
        internal Dictionary<string, MetadataField> _colFields = new Dictionary<string, MetadataField>();

        /// <summary>
        /// Used by MetadataLoad, which fills the members itself instead of reading the PCache.
        /// </summary>
        private MetadataTable() { }

        public MetadataTable(AdvancedDataEngine Engine, string TableName)
        {

            // Schema of the live table, handed to each MetadataField so it can pair the column
            // definition with its metadata row.
            DataTable dt = Engine.TableSchema(TableName);
            
            DataView dv = Engine.PCache.Select(
                    "_MDTables",
                    String.Format("TableName='{0}'",TableName)
                );

            SimpleDataEngine.Debug(dv);

            // A table with no _MDTables entry in the PCache is an error; if several rows match,
            // only the first is used.
            if (dv.Count == 0) { throw new Exception(String.Format("{0} does not exist in the PCache", TableName)); }

            _strName = TableName;
            Load(dv[0]);

            // Field rows are sorted by Ordinal so they are added in that order; a repeated field
            // name makes Dictionary.Add throw and stops construction.
            DataView dvf = Engine.PCache.Select("_MDFields", String.Format("TableName='{0}'",TableName),"Ordinal");

            foreach (DataRowView drf in dvf) {
                MetadataField field = new MetadataField(dt, drf);
                _colFields.Add(field.Name, field);
            }
        }

        /// <summary>
        /// Copies the table-level columns from a PCache row; the caption format and the view flag
        /// are not read here.
        /// </summary>
        void Load(DataRowView dr)
        {
            _strCaption = dr["Caption"].ToString();
            _strDescription = dr["Description"].ToString();            
            _strSingular = dr["Singular"].ToString();
            _strPlural = dr["Plural"].ToString();
            _strViewName = dr["ViewName"].ToString();
            _strGridCriteria = dr["GridCriteria"].ToString();
            _strStateMachineXML = dr["StateMachine"].ToString();
            // Read through SafeDataCaster, as in MetadataLoad, so a DBNull GridAutoFetch gives
            // a default value.
            _blnGridAutoFetch = SafeDataCaster.ToBool(dr["GridAutoFetch"]);
            _strSumFields = dr["SumFields"].ToString();
        }

        //////////////// PROPERTIES 
        #region Properties

        [Description("The name of the table."), Category("Key"), DesignOnly(false), Browsable(true), Bindable(false), ReadOnly(true)]
        public string Name
        {
            get
            {
                return _strName;
            }
            set
            {
                _strName = value;
            }
        }

        /// <summary>
        /// Description, Category, Browsable and ReadOnly drive how a PropertyGrid shows each
        /// property; ReadOnly(false) lets the grid edit this value, while Name is marked
        /// ReadOnly(true) there although its setter stays public.
        /// </summary>
        [Description("The caption that will be used to annotate the table."), Category("Parameters"), Browsable(true), DesignOnly(false), ReadOnly(false), Bindable(false)]
        public string Caption {
            get
            {
                return _strCaption;
            }
            set
            {
                _strCaption = value;
            }
        }

        [Description("The description of the table.  This is a detailed description of what the table stores."), Category("Parameters"), Browsable(true), DesignOnly(false), ReadOnly(false), Bindable(false)]
        public string Description {
            get
            {
                return _strDescription;
            }
            set
            {
                _strDescription = value;
            }
        }

        [Description("The singular caption of the table."), Category("Parameters"), DesignOnly(false), Browsable(true), ReadOnly(false), Bindable(false)]
        public string Singular {
            get
            {
                return _strSingular;
            }
            set
            {
                _strSingular = value;
            }
        }

        [Description("The plural caption of the table."), Category("Parameters"), Browsable(true), DesignOnly(false), Bindable(false), ReadOnly(false)]
        public string Plural
        {
            get
            {
                return _strPlural;
            }
            set
            {
                _strPlural = value;
            }
        }

        [Description("The name of the view that is used to present related information about the table the user."), Category("Parameters"), Browsable(true), DesignOnly(false), ReadOnly(false), Bindable(false)]
        public string ViewName
        {
            get
            {
                return _strViewName;
            }
            set
            {
                _strViewName = value;
            }
        }

        [Description("The name of the table."), Category("Parameters"), Browsable(true), DesignOnly(false), Bindable(false), ReadOnly(false)]
        public string GridCriteria
        {
            get
            {
                return _strGridCriteria;
            }
            set
            {
                _strGridCriteria = value;
            }

        }
        [Description("The name of the table."), Category("Parameters"), Browsable(true), DesignOnly(false), Bindable(false), ReadOnly(false)]
        public bool GridAutoFetch
        {
            get
            {
                return _blnGridAutoFetch;
            }
            set
            {
                _blnGridAutoFetch = value;
            }

        }

        /// <summary>
        /// The Editor attribute makes a PropertyGrid open StateXmlEditor to edit this XML.
        /// </summary>
        [Description("The name of the table."), Category("Parameters"), Browsable(true), DesignOnly(false), Bindable(false), ReadOnly(false), Editor(typeof(StateXmlEditor), typeof(UITypeEditor))]
        public string StateMachineXml
        {
            get
            {
                return _strStateMachineXML;
            }
            set
            {
                _strStateMachineXML = value;
            }
        }

        [Description("A comma seperated list of fields to sum."), Category("Parameters"), Browsable(true), DesignOnly(false), Bindable(false), ReadOnly(false)]
        public string SumFields
        {
            get
            {
                return _strSumFields;
            }
            set
            {
                _strSumFields = value;
            }

        }

        /// <summary>
        /// No shown method loads or saves this value, so it only holds what callers set.
        /// </summary>
        public string CaptionFormat
        {
            get
            {
                return _strCaptionFormat;
            }
            set
            {
                _strCaptionFormat = value;
            }
        }

        #endregion

        /// <summary>
        /// Splits SumFields on commas and trims each entry: "Amount, Tax " gives ["Amount", "Tax"].
        /// Empty entries are kept, so "A,,B" gives three items with an empty middle one.
        /// </summary>
        public string[] GetSumFieldsList()
        {
            string[] ret = _strSumFields.Split(',');
            int inx;
            for (inx = 0; inx < ret.Length; inx++)
            { ret[inx] = ret[inx].Trim(); }
            return ret;
        }

        // FUNCTIONS
        public MetadataField Field(string FieldName) {
            // A missing name raises KeyNotFoundException, which is caught so the caller gets null;
            // FieldExists answers the same question without an exception.
            try {
                return _colFields[FieldName];
            } catch { return null; }
        }

        public List<MetadataField> FilterFields()
        {
            List<MetadataField> col = new List<MetadataField>();

            foreach (MetadataField fld in _colFields.Values) {
                // The UUID field is never offered as a filter, whatever its ShowFilter flag says.
                if( ( fld._strName != "UUID" ) && (fld.ShowFilter) ) { col.Add(fld); }
            }
            return col;
        }

        public List<MetadataField> TableFields()
        {
            List<MetadataField> col = new List<MetadataField>();

            foreach (MetadataField fld in _colFields.Values) {
                // Same rule as FilterFields, but keyed on ShowColumn to pick the grid's columns.
                if ((fld._strName != "UUID") && (fld.ShowColumn)) { col.Add(fld); }
            }
            return col;
        }

        public bool FieldExists(string FieldName)
        {
            return _colFields.ContainsKey( FieldName );
        }

        //////////////// STATIC FUNCTIONS
        public static MetadataTable MetadataLoad(SimpleDataEngine Engine, string TableName)
        {
            MetadataTable ret = new MetadataTable();
            // The subquery looks up the object's type_desc in SQL Server's sys.all_objects catalog
            // by table name and returns it as MDType; the table name goes in as the @TableName
            // parameter.
            ret._dr = Engine.ExecuteRowReader("select *, (select type_desc from sys.all_objects where name = _MDTables.TableName) as MDType from _mdtables where TableName=@TableName", "_MDTables", TableName);
            ret._strName = TableName;
            ret._strCaption = SafeDataCaster.ToString(ret._dr["Caption"]);
            ret._strDescription = SafeDataCaster.ToString(ret._dr["Description"]);
            ret._strSingular = SafeDataCaster.ToString(ret._dr["Singular"]);
            ret._strPlural = SafeDataCaster.ToString(ret._dr["Plural"]);
            ret._strViewName = SafeDataCaster.ToString(ret._dr["ViewName"]);
            ret._strGridCriteria = SafeDataCaster.ToString(ret._dr["GridCriteria"]);
            ret._strStateMachineXML = SafeDataCaster.ToString(ret._dr["StateMachine"]);
            ret._blnGridAutoFetch = SafeDataCaster.ToBool(ret._dr["GridAutoFetch"]);
            ret._strSumFields = SafeDataCaster.ToString(ret._dr["SumFields"]);
            // Case-insensitive comparison, so any type_desc other than VIEW leaves the flag false.
            ret._blnIsView = string.Compare(SafeDataCaster.ToString(ret._dr["MDType"]), "VIEW",true)==0;

            return ret;
        }

        /// <summary>
        /// Writes the columns MetadataLoad read, except MDType and the name, into the held row,
        /// then hands it to the engine to persist; _dr must have come from MetadataLoad.
        /// </summary>
        public void MetadataSave(SimpleDataEngine Engine)
        {
            _dr["Caption"] = _strCaption;
            _dr["Description"] = _strDescription;
            _dr["Singular"] = _strSingular;
            _dr["Plural"] = _strPlural;
            _dr["ViewName"] = _strViewName;
            _dr["GridCriteria"] = _strGridCriteria;
            _dr["StateMachine"] = _strStateMachineXML;
            _dr["GridAutoFetch"] = _blnGridAutoFetch;
            _dr["SumFields"] = _strSumFields;
            Engine.UpdateDataRow(_dr);
        }

    }
}
