/*
 * Builds a trial-balance XML document in the BalanzaComprobacion 1.3 namespace from the parameters
 * given to the constructor, and saves it to their file path. The root holds the company RFC,
 * month, year and send type, and it gets one Ctas child per balance record, in the records' order.
 * Success or failure comes back only as the boolean from generar, with any exception printed to
 * the console.
 */
using System;
using System.Xml.Linq;
using Model.Entities;

namespace Report
{
    public class XmlBalanza
    {
        private ParametrosReporteBalanza parametros;
        public XmlBalanza(ParametrosReporteBalanza parametros) {
            this.parametros = parametros;
        }
        public bool generar()
        {
            bool ok = false;
            try
            {
                XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
				XNamespace xmlns = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion";
                
                //First we create the xml structure (Balanza)
                XDocument documento = new XDocument(
                    new XDeclaration("1.0", "utf-8", null)
                );

                // Declaring the xsi and BCE prefixes makes Save write the elements as BCE:Balanza
                // and BCE:Ctas, while the other attributes stay unprefixed.
                XElement Balanza = new XElement(
					xmlns + "Balanza",
					new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
					new XAttribute(XNamespace.Xmlns + "BCE", xmlns.NamespaceName),
					new XAttribute("Version", "1.3"),
					new XAttribute("RFC", parametros.Empresa.Rfc),
					new XAttribute("Mes", parametros.Month),
					new XAttribute("Anio", parametros.Year),
					new XAttribute("TipoEnvio", parametros.TipoEnvio.Codigo),
					new XAttribute(xsi + "schemaLocation", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion/BalanzaComprobacion_1_3.xsd")
                );

                // FechaModBal, formatted yyyy-MM-dd, is added only for send type codes other than
                // N, so a code such as C carries it and N leaves it out.
                if (parametros.TipoEnvio.Codigo != "N")    //If send type is N dont set the "FechaModBal" property
                { 
                    Balanza.Add(new XAttribute("FechaModBal", parametros.FechaModificacion.ToString("yyyy-MM-dd")));
                }

                XElement Ctas;
                // Each record becomes one Ctas child, with its balances converted to attribute
                // text by XAttribute.
                foreach (RegistroBalanza r in parametros.Balanza)
                {
                    Ctas = new XElement(
						xmlns + "Ctas",
						new XAttribute("NumCta", r.Account),
						new XAttribute("SaldoIni", r.Inicial),
						new XAttribute("Debe", r.Debito),
						new XAttribute("Haber", r.Credito),
						new XAttribute("SaldoFin", r.Final)
						);
                    Balanza.Add(Ctas);
                }
                documento.Add(Balanza);
                // Save runs only once the whole tree is built, so an exception while reading any
                // record returns false before this call writes anything.
                documento.Save(parametros.PathFileName);
                ok = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                ok = false;
            }
            return ok;
        }
    }
}
