using System.Collections.Generic;
using ClosedXML.Excel;
using Model.Entities;

namespace Report
{
    public partial class XlsCuentas
    {
        /// <summary>
        /// Writes the sheet "Cuentas" to PathFileName: one row per account, in list order, from
        /// row 4, all as text, the rows of level "1" accounts in bold.
        /// </summary>
        private bool buildReport()
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = Helpers.AddSheet(workbook, "Cuentas", parametros.Rfc, parametros.Month, parametros.Year,
                    "CodAgrup", "NumCta", "Desc", "Nivel", "Natur");
                var level1 = new List<string>();
                int row = 4;
                foreach (CuentaAgrupada r in parametros.Cuentas)
                {
                    sheet.Cell(row, 1).Value = r.AccountSat;
                    sheet.Cell(row, 2).Value = r.AccountNumber;
                    sheet.Cell(row, 3).Value = r.FullName;
                    sheet.Cell(row, 4).Value = r.Level;
                    sheet.Cell(row, 5).Value = r.Naturaleza;
                    if (r.Level == "1")
                    {
                        level1.Add("A" + row + ":E" + row);
                    }
                    row++;
                }
                // Excel takes at most 255 characters in one address string.
                foreach (string chunk in Helpers.GetChunks(level1))
                {
                    sheet.Ranges(chunk).Style.Font.Bold = true;
                }
                workbook.SaveAs(parametros.PathFileName);
            }
            return true;
        }
    }
}
