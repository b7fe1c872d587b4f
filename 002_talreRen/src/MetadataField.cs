/*
 * Holds display and validation metadata for one table column: caption, description, pick list,
 * default value, grid format, required flag, filter and column visibility, and maximum length. An
 * instance is built in one of two ways. The public constructor reads a metadata row and checks it
 * against the table's schema, which also yields MaxLength and can force Required. MetadataLoad
 * reads the row from _MDFields through a SimpleDataEngine and keeps that DataRow. MetadataSave
 * writes the values back into that kept row, so it needs an instance from MetadataLoad; the
 * property attributes control how a property grid groups and shows each value.
 */
using System.ComponentModel;
using System.Data;
using System;
using sytarexLibrary;

namespace talreRen
{
    /// <summary>
    /// A simple metadata structure to store metadata about table fields.
    /// </summary>
    public class MetadataField
    {
        /// <summary>
        /// Internal fields are written directly by the constructors and MetadataLoad, bypassing the
        /// property setters.
        /// </summary>
        internal string _strTableName;
        internal string _strName;
        /// <summary>
        /// Starts at 1000 and is replaced only when the schema column is a string, so non-string
        /// columns and instances from MetadataLoad keep 1000.
        /// </summary>
        private int _intMaxLength=1000;
        internal string _strCaption;
        internal string _strDescription;
        private string _strFormat="";
        internal bool _blnRequired;
        internal string _strDefaultValue;
        internal string _strPickList;
        internal bool _blnShowFilter;
        internal bool _blnShowColumn;
        /// <summary>
        /// The _MDFields row read by MetadataLoad; MetadataSave writes into it, and it stays null
        /// for instances built any other way.
        /// </summary>
        DataRow _dr;

        /// <summary>
        /// Leaves every field at its default so MetadataLoad can fill them in itself.
        /// </summary>
        internal MetadataField()
        {
        }
        
        /// <summary>
        /// Initializes the object.
        /// </summary>
        public MetadataField(DataTable tableSchema, DataRowView dr)
        {
            // The row view must have the columns TableName, FieldName, Caption, DefaultValue,
            // Description, PickList, GridFormat, Required, ShowFilter and ShowColumn.
            try
            {
                _strTableName = SafeDataCaster.ToString(dr["TableName"]);
                _strName = SafeDataCaster.ToString(dr["FieldName"]);
                // The named field must be a column of tableSchema; otherwise an exception naming
                // both the field and the table is thrown before any other value is read.
                if (tableSchema.Columns.Contains(_strName))
                {
                    DataColumn col = tableSchema.Columns[_strName];
                    // DataColumn.MaxLength only applies to string columns and is -1 when no limit
                    // is set. For example, a string column of length 50 gives MaxLength 50, while
                    // an int column keeps 1000.
                    if (col.DataType == typeof(string))
                        _intMaxLength = col.MaxLength;
                }
                else
                    throw new Exception("Column " + _strName + " does not exist in table schema for " + _strTableName + ".");

                _strCaption = SafeDataCaster.ToString(dr["Caption"]);
                _strDefaultValue = SafeDataCaster.ToString(dr["DefaultValue"]);
                _strDescription = SafeDataCaster.ToString(dr["Description"]);
                _strPickList = SafeDataCaster.ToString(dr["PickList"]);
                // Set through the property rather than the field, so a stored 'Currency' becomes
                // '0.00'.
                this.GridFormat = SafeDataCaster.ToString(dr["GridFormat"]);
                // A field is required when the metadata says so or the schema column disallows
                // DBNull, so a stored false cannot loosen a non-nullable column.
                _blnRequired = SafeDataCaster.ToBool(dr["Required"]) || !tableSchema.Columns[_strName].AllowDBNull;
                _blnShowFilter = SafeDataCaster.ToBool(dr["ShowFilter"]);
                _blnShowColumn = SafeDataCaster.ToBool(dr["ShowColumn"]);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The caption of the column or field.
        /// </summary>
        [Category("Parameters"),
        Bindable(false),
        DesignOnly(false),
        Description("The caption that will be used to annotate the table."),
        Browsable(true),
        ReadOnly(false)]
        public string Caption
        {
            set
            {
                _strCaption = value;
            }
            get
            {
                return _strCaption;
            }
        }

        /// <summary>
        /// The description of the columnn or field.
        /// </summary>
        [Bindable(false),
        Description("The description of the table.  This is a detailed description of what the table stores."),
        Browsable(true),
        DesignOnly(false),
        ReadOnly(false),
        Category("Parameters")]
        public string Description
        {
            set
            {
                _strDescription = value;
            }
            get
            {
                return _strDescription;
            }
        }

        /// <summary>
        /// The name of the field.
        /// </summary>
        [Category("Key"),
        Browsable(true),
        Bindable(false),
        ReadOnly(true),
        Description("The name of the field."),
        DesignOnly(false)]
        public string Name
        {
            set
            {
                _strName = value;
            }
            get
            {
                return _strName;
            }
        }

        [Category("Parameters"),
        Bindable(false),
        Browsable(true),
        DesignOnly(false),
        ReadOnly(false),
        Description("The description of the table.  This is a detailed description of what the table stores.")]
        public string PickList
        {
            set
            {
                _strPickList = value;
            }
            get
            {
                return _strPickList;
            }
        }
        
        /// <summary>
        /// The name of the table.
        /// </summary>
        [Category("Key"),
        Browsable(true),
        Bindable(false),
        ReadOnly(true),
        Description("The name of the table."),
        DesignOnly(false)]
        public string TableName
        {
            set
            {
                _strTableName = value;
            }
            get
            {
                return _strTableName;
            }
        }

        /// <summary>
        /// Whether the field is required.
        /// </summary>
        [Bindable(false),
        ReadOnly(false),
        Category("Parameters"),
        Browsable(true),
        DesignOnly(false),
        Description("The description of the table.  This is a detailed description of what the table stores.")]
        public bool Required
        {
            set
            {
                _blnRequired = value;
            }
            get
            {
                return _blnRequired;
            }
        }

        /// <summary>
        /// The default value of the field.
        /// </summary>
        [Category("Parameters"),
        Bindable(false),
        Browsable(true),
        ReadOnly(false),
        DesignOnly(false),
        Description("The description of the table.  This is a detailed description of what the table stores.")]
        public string DefaultValue
        {
            set
            {
                _strDefaultValue = value;
            }
            get
            {
                return _strDefaultValue;
            }
        }

        /// <summary>
        /// The maximum length of the field.
        /// </summary>
        [Category("Parameters"),
        Bindable(false),
        Browsable(true),
        DesignOnly(false),
        Description("The description of the table.  This is a detailed description of what the table stores."),
        ReadOnly(false)]
        public int MaxLength
        {
            set
            {
                _intMaxLength = value;
            }
            get
            {
                return _intMaxLength;
            }
        }

        /// <summary>
        /// The format used to display the field in a grid.
        /// </summary>
        [Category("Parameters"),
        Bindable(false),
        Browsable(true),
        DesignOnly(false),
        Description("The name of the table."),
        ReadOnly(false)]
        public string GridFormat
        {
            set
            {
                _strFormat = value;
                // Only the exact, case-sensitive word 'Currency' becomes '0.00'; any other text,
                // such as 'N2' or 'currency', is stored unchanged.
                if (_strFormat == "Currency")
                    _strFormat = "0.00";
            }
            get
            {
                return _strFormat;
            }
        }

        /// <summary>
        /// Whether the field is displayed in the filter box.
        /// </summary>
        [Category("TableGrid"),
        Bindable(false),
        Browsable(true),
        DesignOnly(false),
        Description("Specifies wheather or not the field is displayed in the filter box."),
        ReadOnly(false)]
        public bool ShowFilter
        {
            set
            {
                _blnShowFilter = value;
            }
            get
            {
                return _blnShowFilter;
            }
        }
        
        /// <summary>
        /// Whether the field is displayed as a grid column.
        /// </summary>
        [Category("TableGrid"),
        Bindable(false),
        Browsable(true),
        DesignOnly(false),
        Description("Specifies wheather or not the field is displayed in the table gridselec."),
        ReadOnly(false)]
        public bool ShowColumn
        {
            set
            {
                _blnShowColumn = value;
            }
            get
            {
                return _blnShowColumn;
            }
        }

        /// <summary>
        /// Runs the _MDFields query for the given table and field names and copies the returned row
        /// into a new instance. It does not consult a table schema, so MaxLength stays 1000 and
        /// Required reflects only the stored flag. The row is kept in _dr for a later MetadataSave.
        /// </summary>
        public static MetadataField MetadataLoad(SimpleDataEngine Engine, string TableName, string FieldName)
        {
            MetadataField MetadataField = new MetadataField();
            MetadataField._dr = Engine.ExecuteRowReader("select * from _MDFields where TableName=@TableName and FieldName=@FieldName", "_MDFields", TableName,FieldName);
            
            // The names come from the arguments rather than from the row.
            MetadataField._strName = FieldName;
            MetadataField._strTableName = TableName;
            MetadataField._strCaption = SafeDataCaster.ToString(MetadataField._dr["Caption"]);
            MetadataField._strDescription = SafeDataCaster.ToString(MetadataField._dr["Description"]);
            MetadataField._blnRequired = SafeDataCaster.ToBool(MetadataField._dr["Required"]);
            MetadataField._blnShowFilter = SafeDataCaster.ToBool(MetadataField._dr["ShowFilter"]);
            MetadataField._blnShowColumn = SafeDataCaster.ToBool(MetadataField._dr["ShowColumn"]);
            MetadataField._strDefaultValue = SafeDataCaster.ToString(MetadataField._dr["DefaultValue"]);
            MetadataField._strPickList = SafeDataCaster.ToString(MetadataField._dr["PickList"]);
            // Written straight into the field, bypassing the GridFormat setter, so a stored
            // 'Currency' stays 'Currency' here.
            MetadataField._strFormat = SafeDataCaster.ToString(MetadataField._dr["GridFormat"]);

            return MetadataField;
        }

        /// <summary>
        /// Copies the editable values into the row kept by MetadataLoad and passes it to the
        /// engine; TableName, Name and MaxLength are not written. On any other instance _dr is null
        /// and the first assignment throws.
        /// </summary>
        public void MetadataSave(SimpleDataEngine Engine)
        {
            _dr["Caption"]=_strCaption;
            _dr["Description"]=_strDescription;
            _dr["Required"]=_blnRequired;
            _dr["ShowFilter"]=_blnShowFilter;
            _dr["ShowColumn"]=_blnShowColumn;
            _dr["DefaultValue"]=_strDefaultValue;
            _dr["PickList"]=_strPickList;
            // A 'Currency' value set through GridFormat is saved as '0.00', because the field
            // holds the mapped form.
            _dr["GridFormat"]=_strFormat;

            Engine.UpdateDataRow(_dr);
        }

    }
}
