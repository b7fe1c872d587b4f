/*
 * Turns any object's public properties and fields into HTML by reflection. BuildObjectTable writes
 * a template with a heading, then one row per member holding its name and a [[Name]] placeholder.
 * FillHTML swaps each [[Name]] in a template for that member's value, using FormatValue for most
 * values. A template from BuildObjectTable can be passed straight to FillHTML with an object of
 * the same type to get a filled table.
 */
namespace ZennoRia.Reporting
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Reflection;
    using ESGraphics3;

    public class ReportService
    {
        /// <summary>
        /// The object must be non-null, since GetType is called on it without a check. All property
        /// rows come before all field rows.
        /// </summary>
        public static string BuildObjectTable(object SourceObject)
        {
            Type t = SourceObject.GetType();

            iccHTML sb = new iccHTML();

            sb.H3(t.Name);

            sb.Table();

            foreach (PropertyInfo pi in t.GetProperties())
            {
                sb.TableRow();
                sb.TableCell(pi.Name);
                // This is the exact pattern FillHTML searches for, so the member name must match
                // case for case.
                sb.TableCell("[["+pi.Name+"]]");
                sb.TableRow_();
            }

            foreach (FieldInfo fi in t.GetFields())
            {
                sb.TableRow();
                sb.TableCell(fi.Name);
                sb.TableCell("[["+fi.Name+"]]");
                sb.TableRow_();

            }

            sb.Table_();

            return sb.ToString();
        }

        public static string FillHTML(string SourceHTML, object SourceObject)
        {
            string result;
            // A null object yields an empty string, not the unfilled template.
            if (SourceObject == null)
            {
                result = "";
            }
            else
            {
                StringBuilder sb = new StringBuilder(SourceHTML);
                try
                {
                    Type objType = SourceObject.GetType();

                    foreach (PropertyInfo pi in objType.GetProperties())
                    {
                        // A member that can't be read throws here, such as an indexed property
                        // whose getter needs arguments. The catch leaves that [[Name]] placeholder
                        // in the text and goes on to the next member.
                        try
                        {
                            // Colours become HTML colour text rather than going through
                            // FormatValue's number formatting.
                            if (pi.PropertyType == typeof(Color))
                            {
                                sb.Replace("[[" + pi.Name + "]]", ColorTranslator.ToHtml((Color)pi.GetValue(SourceObject, new object[0])));
                            }
                            else
                            {
                                // Replace swaps every occurrence, so one member may appear many
                                // times in a template.
                                sb.Replace("[[" + pi.Name + "]]", ReportService.FormatValue(pi.GetValue(SourceObject, new object[0])));
                            }
                        }
                        catch { }
                    }
                    foreach (FieldInfo fi in objType.GetFields())
                    {
                        try
                        {
                            if (fi.FieldType == typeof(Color))
                            {
                                // Field colours are upper-cased after ToHtml, while property
                                // colours keep ToHtml's case.
                                sb.Replace("[[" + fi.Name + "]]", ColorTranslator.ToHtml((Color)fi.GetValue(SourceObject)).ToUpper());
                            }
                            else
                            {
                                sb.Replace("[[" + fi.Name + "]]", ReportService.FormatValue(fi.GetValue(SourceObject)));
                            }
                        }
                        catch { }
                    }
                }
                catch { }
                // Placeholders that name no public member stay as written.
                result = sb.ToString();
            }
            return result;
        }


        public static string FormatValue(object Value)
        {
            if (Value == null)
            {
                return "";
            }
            if (Value is Color)
            {
                return System.Drawing.ColorTranslator.ToHtml((Color)Value);
            }

            // Floating-point values are cut to at most two decimals, e.g. 3.14159 becomes "3.14"
            // and 2.50 becomes "2.5". Integers and text come back unchanged.
            string sRes = Value.ToString();
            try
            {
                // The null format provider means the current culture is used, so the decimal
                // separator can differ between machines.
                if (Value is float || Value is double || Value is decimal)
                    sRes = ((IFormattable)Value).ToString("0.##", null);
            }
            catch { }
            return sRes;
        }
    }
}
