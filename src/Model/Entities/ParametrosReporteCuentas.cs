/*
 * Carries the inputs of the catalogue reports: the RFC, the period, the accounts in output order
 * and the target file path.
 */
using System.Collections.Generic;

namespace Model.Entities
{
    public class ParametrosReporteCuentas
    {
        public string Rfc { get; set; }
        /// <summary>"01" to "12", as SAT's Mes.</summary>
        public string Month { get; set; }
        public int Year { get; set; }
        public List<CuentaAgrupada> Cuentas { get; set; }
        public string PathFileName { get; set; }
    }
}
