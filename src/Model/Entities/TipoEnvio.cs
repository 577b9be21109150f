namespace Model.Entities
{
    public class TipoEnvio
    {
        /// <summary>"N" normal, "C" complementaria.</summary>
        public string Codigo { get; set; }
    }
}
