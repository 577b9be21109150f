/*
 * Builds one sample trial balance and one sample account catalogue in memory, then writes five
 * files from them into one folder: both as XML, both as workbooks, and the balance again through
 * XlsBalanzaDeprecated. Each line printed is the path followed by the generator's bool result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Model.Entities;
using Report;

namespace Example
{
    public static class Program
    {
        // Writes the five reports into the folder named by the first argument.
        public static void Main(string[] args)
        {
            // args[0] is required, and with no arguments the index throws. CreateDirectory also
            // accepts a folder that already exists, and FullName makes every printed path
            // absolute.
            string folder = Directory.CreateDirectory(args[0]).FullName;
            // The sample figures add up: 1020 gives 15000 + 4200.50 - 1800 = 17400.50, and 2010
            // grows on the credit side, 8000 - 1800 + 2500 = 8700. TipoEnvio "C" is the case in
            // which the tests expect XmlBalanza to write FechaModBal.
            var balanza = new ParametrosReporteBalanza
            {
                Empresa = new Empresa { Rfc = "AAA010101AAA" },
                Month = "03",
                Year = 2026,
                TipoEnvio = new TipoEnvio { Codigo = "C" },
                FechaModificacion = DateTime.Today,
                Balanza = new List<RegistroBalanza>
                {
                    new RegistroBalanza { Account = "1020", Inicial = 15000m, Debito = 4200.50m, Credito = 1800m, Final = 17400.50m },
                    new RegistroBalanza { Account = "2010", Inicial = 8000m, Debito = 1800m, Credito = 2500m, Final = 8700m },
                    new RegistroBalanza { Account = "4010", Inicial = 0m, Debito = 0m, Credito = 4200.50m, Final = 4200.50m },
                },
            };
            var cuentas = new ParametrosReporteCuentas
            {
                Rfc = "AAA010101AAA",
                Month = "03",
                Year = 2026,
                Cuentas = new List<CuentaAgrupada>
                {
                    new CuentaAgrupada { AccountSat = "100", AccountNumber = "1000", FullName = "Activo", Level = "1", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "102", AccountNumber = "1020", FullName = "Bancos", Level = "2", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "102.01", AccountNumber = "1021", FullName = "Bancos nacionales", Level = "3", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "200", AccountNumber = "2000", FullName = "Pasivo", Level = "1", Naturaleza = "A" },
                },
            };

            // Both parameter objects are reused for their XML and workbook output, so PathFileName
            // is set right before each generator runs. Moving a call above its assignment would
            // write to the previous path.
            cuentas.PathFileName = Path.Combine(folder, "cuentas.xml");
            Console.WriteLine(cuentas.PathFileName + ": " + new XmlCuentas(cuentas).generar());
            balanza.PathFileName = Path.Combine(folder, "balanza.xml");
            Console.WriteLine(balanza.PathFileName + ": " + new XmlBalanza(balanza).generar());
            cuentas.PathFileName = Path.Combine(folder, "cuentas.xlsx");
            Console.WriteLine(cuentas.PathFileName + ": " + new XlsCuentas().build(cuentas));
            balanza.PathFileName = Path.Combine(folder, "balanza.xlsx");
            Console.WriteLine(balanza.PathFileName + ": " + new XlsBalanza().build(balanza));
            balanza.PathFileName = Path.Combine(folder, "balanza-deprecated.xlsx");
            Console.WriteLine(balanza.PathFileName + ": " + new XlsBalanzaDeprecated().build(balanza));
        }
    }
}
