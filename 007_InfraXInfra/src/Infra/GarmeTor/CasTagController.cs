/*
 * Opens a modal form for choosing a CAS tag, and loads the tag rows that form may offer for a
 * given tag number and account. The permissions and accounting period given at construction are
 * kept and passed, together with this controller, to the form and to the reflection controller
 * that DajDane creates. DajDane empties the dataset's tag table and then refills it. The rows it
 * loads depend on the tag number, the account type and the value of the "20RZiS" parameter.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra;
using Infra.XInfra;

namespace Infra.GarmeTor
{
    /// <summary>
    /// Implementuje interfejs do Słownika znaczników CAS.
    /// </summary>
    [InfraExecutable("Infra", "Słownik znaczników CAS")]
    public class CasTagController
    {
        /// <summary>
        /// Set only by the constructor and shared by both methods.
        /// </summary>
        Infra.Bezpieczenstwo.Uprawnienia upr;
        XOkresy okres;

        /// <summary>
        /// Inicjalizuje kontrolkę znaczników CAS
        /// </summary>
        /// <param name="upr">Uprawnienia użytkownika</param>
        /// <param name="okres">Okres obrachunkowy</param>
        public CasTagController(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Dostarcza uchwyt do kontrolki znaczników CAS
        /// </summary>
        /// <param name="upr">Uprawnienia użytkownika</param>
        /// <param name="okres">Okres obrachunkowy</param>
        /// <returns>Nowy uchwyt do kontrolki</returns>
        public static CasTagController Create(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            return new CasTagController(upr, okres);
        }

        /// <summary>
        /// Szuka znacznika CAS
        /// </summary>
        /// <param name="nrZnacznika">Numer znacznika CAS</param>
        /// <param name="konto">Konto syntetyczne</param>
        /// <param name="znacznikCas">Znacznik CAS</param>
        /// <returns>Dane wskazanego znacznika CAS</returns>
        public CasTag ShowTagDialog(int nrZnacznika, XTPKOpis konto, CasTag znacznikCas)
        {
            // The using block disposes the form after the dialog closes, even if an exception is
            // thrown.
            using (CasTagForm f = new CasTagForm(upr, this, okres))
            {
                f.NrZnacznika = nrZnacznika;
                f.Konto = konto;
                // The given tag is preset in the form, and on OK the method returns whatever the
                // form then holds in this property.
                f.DaneWprowadzone = znacznikCas;
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK) return f.DaneWprowadzone;
                // Any dialog result other than OK gives null, so a caller can read null as
                // cancelled.
                return null;
            }
        }

        /// <summary>
        /// Dostarcza znaczniki CAS
        /// </summary>
        /// <param name="ds">Zestaw danych</param>
        /// <param name="nrZnacznika">Numer znacznika CAS</param>
        /// <param name="konto">Konto syntetyczne</param>
        internal void DajDane(CasTagDataSet ds, int nrZnacznika, XTPKOpis konto)
        {
            XInfra.Refleksja.CntrlRefleksja CntrlRefleksja = new XInfra.Refleksja.CntrlRefleksja(upr, okres);
            String wariantRZiS = CntrlRefleksja.DajParametrFK("20RZiS").DajWartosc();
            // The table is cleared first because the loaders below only add rows, so rows from an
            // earlier call would otherwise stay.
            ds.XSlZnacznikiCAS.Clear();

            // Tag numbers up to 2, including zero and negative numbers, depend on the account type
            // and the parameter. Higher numbers depend only on the account type.
            if (nrZnacznika <= 2)
            {
                // For example, a "W" account with a variant other than "K" gets the "WP" rows plus
                // "BPAVI" and "INNE_W". With "K" it gets "WK" plus the same two.
                if (konto.tpKonta == "W")
                {
                    if (wariantRZiS != "K")
                    {
                        CasTag.DajWszystkoRdZnacznik(okres.okresO, "WP", ds.XSlZnacznikiCAS);
                        CasTag.DajWszystkoZnacznikCas(okres.okresO, new string[] { "BPAVI", "INNE_W" }, ds.XSlZnacznikiCAS);
                    }
                    else
                    {
                        CasTag.DajWszystkoRdZnacznik(okres.okresO, "WK", ds.XSlZnacznikiCAS);
                        CasTag.DajWszystkoZnacznikCas(okres.okresO, new string[] { "BPAVI", "INNE_W" }, ds.XSlZnacznikiCAS);
                    }
                }
                else
                {
                    // Any other account type loads by exclusion. With a variant other than "K",
                    // "WK" is excluded, and with "K", "WP" is excluded.
                    if (wariantRZiS != "K")
                    {
                        CasTag.DajWszystkoBezRdZnacznik(okres.okresO, new string[] { "PD", "PB", "WK" }, ds.XSlZnacznikiCAS);
                    }
                    else
                    {
                        CasTag.DajWszystkoBezRdZnacznik(okres.okresO, new string[] { "PD", "PB", "WP" }, ds.XSlZnacznikiCAS);
                    }
                }
            }
            else
            {
                // Only "P" accounts get "PB". Every other type, "W" included, gets "PD".
                if (konto.tpKonta == "P")
                {
                    CasTag.DajWszystkoRdZnacznik(okres.okresO, "PB", ds.XSlZnacznikiCAS);
                }
                else
                {
                    CasTag.DajWszystkoRdZnacznik(okres.okresO, "PD", ds.XSlZnacznikiCAS);
                }
            }
        }
    }
}
