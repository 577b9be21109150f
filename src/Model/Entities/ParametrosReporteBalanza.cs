/*
 * Carries the inputs of the trial-balance reports: the company, the period, the send type, the
 * modification date, the records in output order and the target file.
 */
using System;
using System.Collections.Generic;

namespace Model.Entities
{
    public class ParametrosReporteBalanza
    {
        public Empresa Empresa { get; set; }
        /// <summary>"01" to "12", as SAT's Mes.</summary>
        public string Month { get; set; }
        public int Year { get; set; }
        public TipoEnvio TipoEnvio { get; set; }
        public DateTime FechaModificacion { get; set; }
        public List<RegistroBalanza> Balanza { get; set; }
        /// <summary>
        /// Callers set this path before each generator, and the workbook is saved there.
        /// </summary>
        public string PathFileName { get; set; }
    }
}
