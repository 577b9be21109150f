/*
 * Holds the company's RFC, which the balance reports reach through
 * ParametrosReporteBalanza.Empresa.
 */
namespace Model.Entities
{
    public class Empresa
    {
        public string Rfc { get; set; }
    }
}
