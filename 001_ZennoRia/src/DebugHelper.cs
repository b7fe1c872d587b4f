/*
 * Formats ADO.NET data as fixed-width debug text. Each overload first sizes every column to the
 * longer of its name and its widest value. It then builds a header line, a line of '=' under it,
 * and one line per row, padding each value to its column width and joining values with " | ". The
 * DataTable, DataView and DataRowView overloads size columns from every row of the underlying
 * table. The DataRow overload sizes them from its one row and renders that row's Proposed,
 * Original and Current versions. Each line goes into a fresh StringBuilder that replaces the one
 * before.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Text;

namespace ZennoRia
{
    class DebugHelper
    {
        /// <summary>
        /// Renders every row of the table, in the order of table.Rows.
        /// </summary>
        public static void Debug(DataTable table)
        {
            #region        ' Size each column, so it can be displayed well.

            // sizes[i] ends as the largest of the column name length and every value's ToString
            // length. For example, a column "Id" holding 7 and 1234 gives 4.
            int[] sizes = new int[table.Columns.Count];
            for (int index = 0; index < table.Columns.Count; index++)
            {
                sizes[index] = table.Columns[index].ColumnName.Length;

                foreach (DataRow row in table.Rows)
                {
                    // DBNull values give an empty string here, so they never widen a column.
                    if (row[index].ToString().Length > sizes[index])
                        sizes[index] = row[index].ToString().Length;
                }
            }
            #endregion


            StringBuilder output = new StringBuilder();
            #region        ' Output the headers nicely, padded
            // for every column
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append(" | ");

                output.Append(table.Columns[index].ColumnName.PadRight(sizes[index]));
            }
            #endregion

            #region        ' Throw in a separation line.

            // The separator matches the header's length exactly, because each " | " becomes "===".
            // Widths 4 and 3 give 4 + 3 + 3 = 10 '=' characters, the same length as "Id  | abc".
            output = new StringBuilder();
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append("".PadRight(" | ".Length, '='));

                output.Append("".PadRight(sizes[index], '='));
            }

            #endregion
            #region        ' Output the data rows nicely, padded

            foreach (DataRow row in table.Rows)
            {
                output = new StringBuilder();
                for (int index = 0; index < table.Columns.Count; index++)
                {
                    if (index > 0)
                        output.Append(" | ");

                    output.Append(row[index].ToString().PadRight(sizes[index]));
                }
            }



            #endregion
        }

        /// <summary>
        /// Widths come from every row of view.Table, including rows the view filters out. The row
        /// lines cover only the rows the view exposes, in its sort order, so a column can be wider
        /// than any value shown.
        /// </summary>
        public static void Debug(DataView view)
        {

            DataTable table = view.Table;
            #region        ' Size each column, so it can be displayed well.

            int[] sizes = new int[table.Columns.Count];
            for (int index = 0; index < table.Columns.Count; index++)
            {
                sizes[index] = table.Columns[index].ColumnName.Length;

                foreach (DataRow row in table.Rows)
                {
                    if (row[index].ToString().Length > sizes[index])
                        sizes[index] = row[index].ToString().Length;
                }
            }
            #endregion

            StringBuilder output = new StringBuilder();
            #region        ' Output the headers nicely, padded
            // for every column
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append(" | ");

                output.Append(table.Columns[index].ColumnName.PadRight(sizes[index]));
            }
            #endregion

            #region        ' Throw in a separation line.

            output = new StringBuilder();
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append("".PadRight(" | ".Length, '='));

                output.Append("".PadRight(sizes[index], '='));
            }

            #endregion
            #region        ' Output the data rows nicely, padded

            // Indexing a DataRowView by ordinal reads the value of the row version the view
            // exposes.
            foreach (DataRowView row in view)
            {
                output = new StringBuilder();
                for (int index = 0; index < table.Columns.Count; index++)
                {
                    if (index > 0)
                        output.Append(" | ");

                    output.Append(row[index].ToString().PadRight(sizes[index]));
                }
            }



            #endregion
        }

        /// <summary>
        /// Unlike the other overloads, widths here come from this single row's default version, not
        /// from the whole table.
        /// </summary>
        public static void Debug(DataRow row)
        {
            DataTable table = row.Table;
            #region        ' Size each column, so it can be displayed well.

            int[] sizes = new int[table.Columns.Count];
            for (int index = 0; index < table.Columns.Count; index++)
            {
                sizes[index] = table.Columns[index].ColumnName.Length;

            if (row[index].ToString().Length > sizes[index])
                    sizes[index] = row[index].ToString().Length;
            }
            #endregion

            // The twelve-space prefix matches the length of the "Proposed:   ", "Original:   " and
            // "Current :   " labels, so header columns line up with the value columns.
            StringBuilder output = new StringBuilder("            ");
            #region        ' Output the headers nicely, padded
            // for every column
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append(" | ");

                output.Append(table.Columns[index].ColumnName.PadRight(sizes[index]));
            }
            #endregion

            #region        ' Throw in a separation line.

            output = new StringBuilder("            ");
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append("".PadRight(" | ".Length, '='));

                output.Append("".PadRight(sizes[index], '='));
            }

            #endregion
            #region        ' Output the data rows nicely, padded
            // Each version is read in its own try block. A row without that version throws, for
            // example a row with no Proposed version outside an edit, or an Added row with no
            // Original. The empty catch drops only that one line.
            try
            {
                output = new StringBuilder("Proposed:   ");
                for (int index = 0; index < table.Columns.Count; index++)
                {
                    if (index > 0)
                        output.Append(" | ");

                    // Carriage returns and line feeds become the two-character text \r and \n, so
                    // each value stays on one line. Widths were measured before this escaping, and
                    // PadRight never truncates, so a value with line breaks pushes later columns
                    // right.
                    output.Append(row[index, DataRowVersion.Proposed].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(sizes[index]));
                }
            }
            catch { }
            try
            {
                output = new StringBuilder("Original:   ");
                for (int index = 0; index < table.Columns.Count; index++)
                {
                    if (index > 0)
                        output.Append(" | ");

                    output.Append(row[index, DataRowVersion.Original].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(sizes[index]));
                }
            }
            catch { }
            try
            {
                output = new StringBuilder("Current :   ");
                for (int index = 0; index < table.Columns.Count; index++)
                {
                    if (index > 0)
                        output.Append(" | ");

                    output.Append(row[index, DataRowVersion.Current].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(sizes[index]));
                }
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// A null row returns at once. Otherwise widths are measured over every row of the view's
        /// underlying table, not just this row.
        /// </summary>
        public static void Debug(DataRowView row)
        {
            if (row == null)
                return;

            DataTable table = row.DataView.Table;
            #region        ' Size each column, so it can be displayed well.

            int[] sizes = new int[table.Columns.Count];
            for (int index = 0; index < table.Columns.Count; index++)
            {
                sizes[index] = table.Columns[index].ColumnName.Length;

                foreach (DataRow drow in table.Rows)
                {
                    if (drow[index].ToString().Length > sizes[index])
                        sizes[index] = drow[index].ToString().Length;
                }
            }
            #endregion

            StringBuilder output = new StringBuilder();
            #region        ' Output the headers nicely, padded
            // for every column
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append(" | ");

                output.Append(table.Columns[index].ColumnName.PadRight(sizes[index]));
            }
            #endregion

            #region        ' Throw in a separation line.

            output = new StringBuilder();
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append("".PadRight(" | ".Length, '='));

                output.Append("".PadRight(sizes[index], '='));
            }

            #endregion
            #region        ' Output the data rows nicely, padded

            output = new StringBuilder();
            for (int index = 0; index < table.Columns.Count; index++)
            {
                if (index > 0)
                    output.Append(" | ");

                // Line breaks are escaped here as in the DataRow overload, but the widths were
                // measured from unescaped values.
                output.Append(row[index].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(sizes[index]));
            }
            #endregion
        }

        public static void Debug(SqlCommand cmd)
        {
            foreach (SqlParameter parm in cmd.Parameters)
            {
            }
        }

    }
}
