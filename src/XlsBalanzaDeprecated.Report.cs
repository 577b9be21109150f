namespace Report
{
    public partial class XlsBalanzaDeprecated
    {
        /// <summary>
        /// Builds the same workbook as XlsBalanza.
        /// </summary>
        private bool buildReport()
        {
            return new XlsBalanza().build(parametros);
        }
    }
}
