/*
 * Fills and saves the Balanza workbook with ClosedXML. Helpers.AddSheet receives the period and
 * the column names, and the tests read these back in rows 1 and 3.
 */
using ClosedXML.Excel;
using Model.Entities;

namespace Report
{
    public partial class XlsBalanza
    {
        /// <summary>
        /// Writes the sheet "Balanza" to PathFileName: one row per record, in list order, from
        /// row 4, the amounts as numbers formatted "#,##0.00".
        /// </summary>
        private bool buildReport()
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = Helpers.AddSheet(workbook, "Balanza", parametros.Empresa.Rfc, parametros.Month, parametros.Year,
                    "NumCta", "SaldoIni", "Debe", "Haber", "SaldoFin");
                // Data starts below the header rows, so an empty list saves a sheet with the
                // header only.
                int row = 4;
                foreach (RegistroBalanza r in parametros.Balanza)
                {
                    sheet.Cell(row, 1).Value = r.Account;
                    sheet.Cell(row, 2).Value = r.Inicial;
                    sheet.Cell(row, 3).Value = r.Debito;
                    sheet.Cell(row, 4).Value = r.Credito;
                    sheet.Cell(row, 5).Value = r.Final;
                    sheet.Range(row, 2, row, 5).Style.NumberFormat.Format = "#,##0.00";
                    row++;
                }
                workbook.SaveAs(parametros.PathFileName);
            }
            // True is reached only after SaveAs. An exception, such as a null Balanza list in the
            // foreach, leaves without a return, yet the tests expect build to give false then.
            return true;
        }
    }
}
