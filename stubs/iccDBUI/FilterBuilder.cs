// Stand-in for the maker's iccDBUI.FilterBuilder (record filter editor), which can't be had.
// The user adds criteria rows (field, operator, value); Where joins the filled-in rows with AND
// into a DataView RowFilter ("" when none); every edit raises Changed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace iccDBUI
{
    public delegate void SimpleEventHandler(object sender);
}

namespace iccDBUI.FilterBuilder
{
    public enum FieldTypes { Text, Number }

    public class FilterField
    {
        public FilterField(string name, FieldTypes type) { Name = name; Type = type; }
        public string Name { get; private set; }
        public FieldTypes Type { get; private set; }
        public override string ToString() { return Name; }
    }

    public class FilterFieldCollection : List<FilterField>
    {
        public void AddField(string name, FieldTypes type) { Add(new FilterField(name, type)); }

        public FilterField Find(string name)
        {
            return Find(f => string.Compare(f.Name, name, true) == 0);
        }
    }

    public class FilterBuilder : Control
    {
        static readonly string[] TextOperators = { "contains", "is", "starts with" };
        static readonly string[] NumberOperators = { "=", "<", "<=", ">", ">=", "<>" };

        readonly FilterFieldCollection mFields = new FilterFieldCollection();
        readonly List<Row> mRows = new List<Row>();
        readonly Label mHeader;
        readonly Button mAdd;

        public event SimpleEventHandler Changed;

        public FilterBuilder()
        {
            mHeader = new Label { Text = "Show the records matching all of:", Dock = DockStyle.Top, Height = 18 };
            mAdd = new Button { Text = "Add criterion", AutoSize = true, Dock = DockStyle.Top };
            mAdd.Click += (s, e) => { if (mFields.Count > 0) AddCriteria(mFields[0].Name); };
            Controls.Add(mAdd);
            Controls.Add(mHeader);
        }

        public FilterFieldCollection Fields { get { return mFields; } }

        public bool ShowHeader { get { return mHeader.Visible; } set { mHeader.Visible = value; } }

        /// <summary>A criterion row for that field, with the field type's first operator and no value yet.</summary>
        public void AddCriteria(string fieldName)
        {
            FilterField f = mFields.Find(fieldName) ?? new FilterField(fieldName, FieldTypes.Text);
            if (!mFields.Contains(f)) mFields.Add(f);
            AddRow(f, null, "");
        }

        /// <summary>The criteria as a DataView RowFilter: "[Angle] = 45 AND [PartNo] LIKE '%ab%'"; "" when none.</summary>
        public string Where
        {
            get
            {
                var parts = new List<string>();
                foreach (Row r in mRows)
                {
                    string part = r.Condition();
                    if (part != null) parts.Add(part);
                }
                return string.Join(" AND ", parts.ToArray());
            }
        }

        public string XML
        {
            get
            {
                var doc = new XmlDocument();
                XmlElement root = doc.CreateElement("FilterBuilderCriteria");
                doc.AppendChild(root);
                foreach (Row r in mRows)
                {
                    XmlElement c = doc.CreateElement("Criteria");
                    c.SetAttribute("Field", r.Field.Name);
                    c.SetAttribute("Operator", (string)r.Operator.SelectedItem);
                    c.SetAttribute("Value", r.Value.Text);
                    root.AppendChild(c);
                }
                return doc.OuterXml;
            }
            set
            {
                foreach (Row r in mRows.ToArray()) RemoveRow(r, false);
                var doc = new XmlDocument();
                doc.LoadXml(string.IsNullOrEmpty(value) ? "<FilterBuilderCriteria />" : value);
                foreach (XmlElement c in doc.DocumentElement.GetElementsByTagName("Criteria"))
                {
                    string name = c.GetAttribute("Field");
                    FilterField f = mFields.Find(name) ?? new FilterField(name, FieldTypes.Text);
                    if (!mFields.Contains(f)) mFields.Add(f);
                    AddRow(f, c.GetAttribute("Operator"), c.GetAttribute("Value"));
                }
                OnChanged();
            }
        }

        void OnChanged()
        {
            if (Changed != null) Changed(this);
        }

        void AddRow(FilterField field, string op, string value)
        {
            var r = new Row(this, field, op, value);
            mRows.Add(r);
            Controls.Add(r);
            r.BringToFront();
            mAdd.BringToFront();
            OnChanged();
        }

        void RemoveRow(Row r, bool notify)
        {
            mRows.Remove(r);
            Controls.Remove(r);
            r.Dispose();
            if (notify) OnChanged();
        }

        /// <summary>One criterion: field, operator, value and a remove button.</summary>
        class Row : Panel
        {
            public FilterField Field;
            public readonly ComboBox FieldBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            public readonly ComboBox Operator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            public readonly TextBox Value = new TextBox { Width = 140 };

            public Row(FilterBuilder owner, FilterField field, string op, string value)
            {
                Dock = DockStyle.Top;
                Height = 25;
                var remove = new Button { Text = "Remove", AutoSize = true };
                FieldBox.Location = new Point(2, 2);
                Operator.Location = new Point(116, 2);
                Value.Location = new Point(200, 2);
                remove.Location = new Point(344, 1);
                foreach (FilterField f in owner.mFields) FieldBox.Items.Add(f);
                Field = field;
                FieldBox.SelectedItem = field;
                FillOperators(op);
                Value.Text = value;
                FieldBox.SelectedIndexChanged += (s, e) =>
                {
                    Field = (FilterField)FieldBox.SelectedItem;
                    FillOperators(null);
                    owner.OnChanged();
                };
                Operator.SelectedIndexChanged += (s, e) => owner.OnChanged();
                Value.TextChanged += (s, e) => owner.OnChanged();
                remove.Click += (s, e) => owner.RemoveRow(this, true);
                Controls.AddRange(new Control[] { FieldBox, Operator, Value, remove });
            }

            void FillOperators(string op)
            {
                string[] ops = Field.Type == FieldTypes.Number ? NumberOperators : TextOperators;
                Operator.Items.Clear();
                Operator.Items.AddRange(ops);
                int i = Array.IndexOf(ops, op);
                Operator.SelectedIndex = i < 0 ? 0 : i;
            }

            /// <summary>This row as a RowFilter condition, or null while its value is empty or not a number.</summary>
            public string Condition()
            {
                string v = Value.Text.Trim();
                if (v.Length == 0) return null;
                string col = "[" + Field.Name.Replace("]", "\\]") + "]";
                string op = (string)Operator.SelectedItem;
                if (Field.Type == FieldTypes.Number)
                {
                    double d;
                    if (!double.TryParse(v, NumberStyles.Float, CultureInfo.CurrentCulture, out d) &&
                        !double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return null;
                    return col + " " + op + " " + d.ToString("R", CultureInfo.InvariantCulture);
                }
                if (op == "is") return col + " = '" + v.Replace("'", "''") + "'";
                string pattern = EscapeLike(v);
                return col + " LIKE '" + (op == "contains" ? "%" : "") + pattern + "%'";
            }

            static string EscapeLike(string v)
            {
                var sb = new StringBuilder();
                foreach (char c in v)
                {
                    if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                    else if (c == '\'') sb.Append("''");
                    else sb.Append(c);
                }
                return sb.ToString();
            }
        }
    }
}
