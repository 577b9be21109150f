/*
 * Builds an account-catalog XML document in the CatalogoCuentas 1.3 namespace from the parameters
 * given to the constructor, and saves it to their file path. Each grouped account becomes a Ctas
 * child in input order. Its parent account is taken from the accounts seen just before it, so the
 * input must list every account after its parent. generar reports the outcome only as a boolean
 * and prints any exception to the console.
 */
using System;
using System.Xml.Linq;
using Model.Entities;

namespace Report
{
    public class XmlCuentas
    {

        private ParametrosReporteCuentas parametros;
        public XmlCuentas(ParametrosReporteCuentas parametros)
        {
            this.parametros = parametros;
        }

        public bool generar()
        {
            bool ok = false;
            try
            {
                XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
				XNamespace xmlns = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas";

                //First we create the xml structure (Catalogo)
                XDocument documento = new XDocument(
                    new XDeclaration("1.0", "utf-8", null)
                );
                XElement Catalogo = new XElement(
					xmlns + "Catalogo",
					new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
					new XAttribute(XNamespace.Xmlns + "catalogocuentas", xmlns.NamespaceName),
					new XAttribute("Version", "1.3"),
					new XAttribute("RFC", parametros.Rfc),
					new XAttribute("Mes", parametros.Month),
					new XAttribute("Anio", parametros.Year),
					new XAttribute(xsi + "schemaLocation", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas/CatalogoCuentas_1_3.xsd")
				);
                // These hold the last account number seen at levels 1, 2 and 3, and they persist
                // across iterations so that each deeper row can name its parent as SubCtaDe.
                XElement Ctas;
                string account1 = "";
                string account2 = "";
                string account3 = "";
                foreach (CuentaAgrupada r in parametros.Cuentas)
                {
                    string parent = "";
                        // Level is compared as text. For rows 100 (level 1), 101 (level 2), 101-01
                        // (level 3) and 101-01-001 (level 4), the parents come out as none, 100,
                        // 101 and 101-01.
                        if (r.Level == "1")
                        {
                            parent = "";
                            account1 = r.AccountNumber;
                        }
                        else if (r.Level == "2")
                        {
                            parent = account1;
                            account2 = r.AccountNumber;
                        }
                        else if (r.Level == "3")
                        {
                            parent = account2;
                            account3 = r.AccountNumber;
                        }
                        else if (r.Level == "4")
                        {
                            // Level 4 does not record its own number, and any level outside 1 to 4
                            // keeps an empty parent and so gets no SubCtaDe.
                            parent = account3;
                        }
                    
                    Ctas = new XElement(
						xmlns + "Ctas",
						new XAttribute("CodAgrup", r.AccountSat),
						new XAttribute("NumCta", r.AccountNumber),
						new XAttribute("Desc", r.FullName),
						new XAttribute("Nivel", r.Level),
						new XAttribute("Natur", r.Naturaleza)
                    );
                    // An empty parent omits the attribute entirely rather than writing it empty,
                    // which happens for every level-1 row.
                    if (parent != "")
                    {
                        Ctas.Add(new XAttribute("SubCtaDe", parent));
                    }
                    Catalogo.Add(Ctas);
                    
                }
                documento.Add(Catalogo);
                // The file is saved only after all accounts are added, and any failure before or
                // during Save returns false.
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
