/*
 * xUnit tests that generate each report into a fresh temp file and read it back, the XML through
 * XDocument and the workbooks through ClosedXML. Two builders make fixed parameter sets whose
 * extension chooses the target file. AssertBalanzaWorkbook holds the checks that XlsBalanza and
 * XlsBalanzaDeprecated share, so the two must produce the same workbook. The last tests pin false
 * results for missing inputs and the chunking of Helpers.GetChunks under the 255-character limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ClosedXML.Excel;
using Model.Entities;
using Report;
using Xunit;

namespace Report.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// A GUID name keeps every test's output file apart in the temp folder.
        /// </summary>
        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        /// <summary>
        /// Record 102-01 adds up as 1000.5 + 200 - 50.25 = 1150.25. The modification time 10:30
        /// lets the tests check that only the date is written.
        /// </summary>
        private static ParametrosReporteBalanza Balanza(string codigo, string extension)
        {
            return new ParametrosReporteBalanza
            {
                Empresa = new Empresa { Rfc = "AAA010101AAA" },
                Month = "03",
                Year = 2026,
                TipoEnvio = new TipoEnvio { Codigo = codigo },
                FechaModificacion = new DateTime(2026, 4, 15, 10, 30, 0),
                Balanza = new List<RegistroBalanza>
                {
                    new RegistroBalanza { Account = "102-01", Inicial = 1000.5m, Debito = 200m, Credito = 50.25m, Final = 1150.25m },
                    new RegistroBalanza { Account = "201-01", Inicial = 300m, Debito = 0m, Credito = 100m, Final = 400m },
                },
                PathFileName = TempFile(extension),
            };
        }

        /// <summary>
        /// Each row is code, number, name and level. The levels 1, 2, 3, 4, 1, 2 give every account
        /// below level 1 a parent, and Naturaleza is always "D".
        /// </summary>
        private static ParametrosReporteCuentas Cuentas(string extension)
        {
            string[][] rows =
            {
                new[] { "100", "1000", "Activo", "1" },
                new[] { "102", "1020", "Bancos", "2" },
                new[] { "102.01", "1021", "Banco A", "3" },
                new[] { "102.01", "1022", "Cuenta A", "4" },
                new[] { "200", "2000", "Pasivo", "1" },
                new[] { "201", "2010", "Proveedores", "2" },
            };
            return new ParametrosReporteCuentas
            {
                Rfc = "AAA010101AAA",
                Month = "03",
                Year = 2026,
                Cuentas = rows.Select(r => new CuentaAgrupada { AccountSat = r[0], AccountNumber = r[1], FullName = r[2], Level = r[3], Naturaleza = "D" }).ToList(),
                PathFileName = TempFile(extension),
            };
        }

        [Fact]
        public void XmlCuentas_writes_accounts_in_order_with_their_parents()
        {
            var parametros = Cuentas(".xml");
            Assert.True(new XmlCuentas(parametros).generar());
            var root = XDocument.Load(parametros.PathFileName).Root;
            Assert.Equal("Catalogo", root.Name.LocalName);
            Assert.Equal("AAA010101AAA", (string)root.Attribute("RFC"));
            var ctas = root.Elements().ToList();
            Assert.Equal(new[] { "1000", "1020", "1021", "1022", "2000", "2010" }, ctas.Select(c => (string)c.Attribute("NumCta")));
            Assert.Equal(new[] { "102", "Bancos", "2", "D" }, new[] { "CodAgrup", "Desc", "Nivel", "Natur" }.Select(a => (string)ctas[1].Attribute(a)));
            // Each account is expected to point to the nearest earlier account one level up: 1021
            // at level 3 points to 1020, 1022 at level 4 points to 1021, and the level-1 accounts
            // 1000 and 2000 get no attribute.
            Assert.Equal(new[] { null, "1000", "1020", "1021", null, "2000" }, ctas.Select(c => (string)c.Attribute("SubCtaDe")));
        }

        [Fact]
        public void XmlBalanza_writes_records_in_order_and_the_date_for_C()
        {
            var parametros = Balanza("C", ".xml");
            Assert.True(new XmlBalanza(parametros).generar());
            var root = XDocument.Load(parametros.PathFileName).Root;
            // Anio comes from the int Year, and FechaModBal keeps only the date of 2026-04-15
            // 10:30.
            Assert.Equal(new[] { "AAA010101AAA", "03", "2026", "C", "2026-04-15" }, new[] { "RFC", "Mes", "Anio", "TipoEnvio", "FechaModBal" }.Select(a => (string)root.Attribute(a)));
            var ctas = root.Elements().ToList();
            Assert.Equal(new[] { "102-01", "201-01" }, ctas.Select(c => (string)c.Attribute("NumCta")));
            // The amounts keep the decimal's own text, so 200m stays "200" and 1000.5m is not
            // padded to two places.
            Assert.Equal(new[] { "1000.5", "200", "50.25", "1150.25" }, new[] { "SaldoIni", "Debe", "Haber", "SaldoFin" }.Select(a => (string)ctas[0].Attribute(a)));
        }

        [Fact]
        public void XmlBalanza_leaves_the_date_out_for_N_and_fails_without_Empresa()
        {
            var parametros = Balanza("N", ".xml");
            Assert.True(new XmlBalanza(parametros).generar());
            // With "N" the attribute must be absent altogether, not empty.
            Assert.Null(XDocument.Load(parametros.PathFileName).Root.Attribute("FechaModBal"));
            parametros.Empresa = null;
            // A missing Empresa must give false rather than throw.
            Assert.False(new XmlBalanza(parametros).generar());
        }

        [Fact]
        public void XlsCuentas_writes_accounts_in_order_and_only_level_1_bold()
        {
            var parametros = Cuentas(".xlsx");
            Assert.True(new XlsCuentas().build(parametros));
            using (var workbook = new XLWorkbook(parametros.PathFileName))
            {
                var sheet = workbook.Worksheet("Cuentas");
                // GetString keeps the leading zero of the month "03".
                Assert.Equal("03", sheet.Cell("D1").GetString());
                Assert.Equal("CodAgrup", sheet.Cell("A3").GetString());
                // Range(4, 6) covers rows 4 to 9, one per account, in list order.
                Assert.Equal(new[] { "1000", "1020", "1021", "1022", "2000", "2010" }, Enumerable.Range(4, 6).Select(r => sheet.Cell(r, 2).GetText()));
                Assert.Equal("Bancos", sheet.Cell("C5").GetText());
                // Column E lies inside each bolded A:E range, and only rows 4 and 8 hold level-1
                // accounts.
                Assert.Equal(new[] { true, false, false, false, true, false }, Enumerable.Range(4, 6).Select(r => sheet.Cell(r, 5).Style.Font.Bold));
            }
        }

        /// <summary>
        /// Both balance workbook tests call this with the same input data, so any change to the
        /// expected layout applies to both generators.
        /// </summary>
        private static void AssertBalanzaWorkbook(string path)
        {
            using (var workbook = new XLWorkbook(path))
            {
                var sheet = workbook.Worksheet("Balanza");
                // Row 1 alternates a label and its value: RFC, the RFC, Mes, the month.
                Assert.Equal(new[] { "RFC", "AAA010101AAA", "Mes", "03", "Anio" }, Enumerable.Range(1, 5).Select(c => sheet.Cell(1, c).GetString()));
                Assert.Equal(2026, sheet.Cell("F1").GetDouble());
                Assert.Equal(new[] { "102-01", "201-01" }, new[] { sheet.Cell("A4").GetText(), sheet.Cell("A5").GetText() });
                // The amounts must be numeric cells, because GetDouble reads them as 1000.5, 200,
                // 50.25 and 1150.25.
                Assert.Equal(new[] { 1000.5, 200, 50.25, 1150.25 }, Enumerable.Range(2, 4).Select(c => sheet.Cell(4, c).GetDouble()));
                // E5 is the closing amount of the last record, so the format has to reach every
                // data row.
                Assert.Equal("#,##0.00", sheet.Cell("E5").Style.NumberFormat.Format);
            }
        }

        [Fact]
        public void XlsBalanza_writes_records_in_order()
        {
            var parametros = Balanza("N", ".xlsx");
            Assert.True(new XlsBalanza().build(parametros));
            AssertBalanzaWorkbook(parametros.PathFileName);
        }

        [Fact]
        public void XlsBalanzaDeprecated_writes_the_same_workbook()
        {
            var parametros = Balanza("N", ".xlsx");
            Assert.True(new XlsBalanzaDeprecated().build(parametros));
            AssertBalanzaWorkbook(parametros.PathFileName);
        }

        /// <summary>
        /// A null record list must give false from both workbook builders instead of an exception.
        /// </summary>
        [Fact]
        public void Xls_builds_without_a_list_give_false()
        {
            var balanza = Balanza("N", ".xlsx");
            balanza.Balanza = null;
            var cuentas = Cuentas(".xlsx");
            cuentas.Cuentas = null;
            Assert.False(new XlsBalanza().build(balanza));
            Assert.False(new XlsCuentas().build(cuentas));
        }

        [Fact]
        public void GetChunks_joins_ranges_in_order()
        {
            // The ranges are joined with commas in input order and fit in a single chunk.
            Assert.Equal(new[] { "A4:E4,A9:E9,A12:E12" }, Helpers.GetChunks(new[] { "A4:E4", "A9:E9", "A12:E12" }));
        }

        [Fact]
        public void GetChunks_keeps_the_255_limit()
        {
            // 127 + 1 + 127 = 255 fits exactly, and adding ",x" would make 257, so "x" starts a
            // new chunk. The 300-character item stands alone, and its neighbours are not joined to
            // it. Empty input gives no chunks.
            string a = new string('a', 127), b = new string('b', 127), c = new string('c', 300);
            Assert.Equal(new[] { a + "," + b, "x" }, Helpers.GetChunks(new[] { a, b, "x" }));
            Assert.Equal(new[] { "x", c, "y" }, Helpers.GetChunks(new[] { "x", c, "y" }));
            Assert.Empty(Helpers.GetChunks(new string[0]));
        }
    }
}
