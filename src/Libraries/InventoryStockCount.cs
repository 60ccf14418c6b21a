/*
 * Fills ASP.NET drop-down lists with day numbers, month names and a span of years, and sends a
 * DataTable to the browser as a CSV download. The month and year lists format their text with the
 * shared static dateProvider, so it has to be set before they are built; when it is null, the
 * current thread culture is used. The export writes a header row and then one line per data row,
 * quoting fields only where needed.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace InventoryStockCount
{
    public class DateDropdownItem
    {
        /// <summary>
        /// Static, so one value is shared by every request in the application.
        /// </summary>
        public static CultureInfo dateProvider;

        public static void CreateDateDropdownList(ref DropDownList ddl)
        {
            // Always 31 entries whatever the month, with each number as both text and value.
            for (int i = 1; i <= 31; i++)
            {
                ddl.Items.Add(i.ToString());
            }
        }

        public static void CreateMonthDropdownList(ref DropDownList ddl)
        {
            for (int i = 1; i <= 12; i++)
            {
                // Year 2000 only supplies a valid date; the text is the localized month name and
                // the value is its number, such as 3 for the third month.
                ddl.Items.Add(new ListItem(new DateTime(2000, i, 1).ToString("MMMM", dateProvider), i.ToString()));
            }
        }

        public static void CreateYearDropdownList(ref DropDownList ddl)
        {
            // Seven years: five before the current year through one after it.
            for (int i = DateTime.Now.Year - 5; i <= DateTime.Now.Year + 1; i++)
            {
                ddl.Items.Add(new ListItem(new DateTime(i, 1, 1).ToString("yyyy", dateProvider), i.ToString()));
            }
        }
    }

    public class ExportDataTableToCSV
    {
        public static void ExportDataToCSV(DataTable dt, string fileName)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/csv";
            // The .csv extension is appended here, so callers pass the name without it.
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName + ".csv\"");
            response.Write(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => CsvField(c.ColumnName))) + "\r\n");
            foreach (DataRow row in dt.Rows)
            {
                // Database nulls give empty fields, because DBNull converts to an empty string.
                response.Write(string.Join(",", row.ItemArray.Select(v => CsvField(v.ToString()))) + "\r\n");
            }
            // Ends the response, so nothing from the rest of the page is written after the CSV.
            response.End();
        }

        static string CsvField(string field)
        {
            // A field is quoted only if it holds a comma, quote or line break, and inner quotes
            // are doubled: a"b becomes "a""b".
            return field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
