/*
 * Stores the given balance parameters in the instance field, then runs buildReport and returns its
 * result; any exception is printed to the console and reported as false.
 */
using System;
using Model.Entities;

namespace Report
{
    public partial class XlsBalanza
    {
        private ParametrosReporteBalanza parametros;

        public bool build(ParametrosReporteBalanza parametros) {
            bool ok = false;
            try
            {
                this.parametros = parametros;
                ok = buildReport();
            }
            catch (Exception ex){
                Console.WriteLine(ex);
            }
            return ok;
        }
    }
}
