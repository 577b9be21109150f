/*
 * Holds one catalogue account: the SAT grouping code, the account's own number, its name, level
 * and nature, all as text.
 */
namespace Model.Entities
{
    public class CuentaAgrupada
    {
        public string AccountSat { get; set; }
        public string AccountNumber { get; set; }
        public string FullName { get; set; }
        /// <summary>"1" to "4".</summary>
        public string Level { get; set; }
        public string Naturaleza { get; set; }
    }
}
