/*
 * Static helpers for report output: one packs range strings into comma-joined chunks of at most
 * 255 characters, the other creates a worksheet with an RFC, month and year header and a titles
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace Report
{
    public static class Helpers
    {
        /// <summary>
        /// Lazily yields comma-separated groups of the given ranges, keeping each range whole and
        /// in input order; an empty input yields nothing.
        /// </summary>
        public static IEnumerable<string> GetChunks(IEnumerable<string> ranges)
        {
            var sb = new StringBuilder(255);
            foreach (var range in ranges)
            {
                if (sb.Length > 0)
                {
                    // The +1 counts the comma: with 250 characters buffered, a 5-character range
                    // gives 256, so the buffer is yielded and that range starts the next chunk; a
                    // range longer than 255 characters on its own is still appended whole.
                    if (sb.Length + range.Length + 1 > 255)
                    {
                        yield return sb.ToString();
                        sb.Clear();
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
                sb.Append(range);
            }
            if (sb.Length > 0)
            {
                yield return sb.ToString();
            }
        }

        /// <summary>
        /// Adds a sheet with the labels RFC, Mes and Anio, each followed by its value, in row 1
        /// and the titles in row 3, so that the records start in row 4.
        /// </summary>
        internal static IXLWorksheet AddSheet(XLWorkbook workbook, string name, string rfc, string month, int year, params string[] titles)
        {
            var sheet = workbook.Worksheets.Add(name);
            sheet.Cell(1, 1).Value = "RFC";
            sheet.Cell(1, 2).Value = rfc;
            sheet.Cell(1, 3).Value = "Mes";
            sheet.Cell(1, 4).Value = month;
            sheet.Cell(1, 5).Value = "Anio";
            sheet.Cell(1, 6).Value = year;
            for (int i = 0; i < titles.Length; i++)
            {
                sheet.Cell(3, i + 1).Value = titles[i];
            }
            return sheet;
        }
    }
}
