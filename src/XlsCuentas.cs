/*
 * Saves the account-catalog parameters to the field, calls buildReport and passes back its flag;
 * an exception is printed to the console and yields false.
 */
using System;
using Model.Entities;

namespace Report
{
    public partial class XlsCuentas
    {
        private ParametrosReporteCuentas parametros;

        public bool build(ParametrosReporteCuentas parametros) {
            bool ok = false;
            try{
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
