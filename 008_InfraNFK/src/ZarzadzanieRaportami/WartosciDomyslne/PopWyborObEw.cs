/*
 * Popup for choosing one definition of registry-object selection. Przygotuj lists the logged-in
 * operator's definitions and then the shared ones for the period; WyborObEw exchanges the chosen
 * code with the caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Wybór obiektów ewidencyjnych: definicja wyboru obiektów
    /// </summary>
    public class PopWyborObEw : PopupWartosci
    {
        private readonly ComboBox definicje;
        private string wartosc;

        public PopWyborObEw(XOkresy okres) : base(okres)
        {
            this.Text = "Wybór obiektów ewidencyjnych";
            definicje = DodajListe("Definicja");
        }

        protected override void Przygotuj()
        {
            definicje.Items.Clear();
            // Operator entries get P| and shared ones G|, so equal symbols in both groups still
            // map to different codes.
            definicje.Items.AddRange(FKWyborObEwWyk.DajWszystkoSkrot(okres.okresO, upr.Login).Select(k => new KodOpis("P|" + k.Kod, k.Opis))
                .Concat(FKWyborObEwWyk.DajWszystkoSkrot(okres.okresO, string.Empty).Select(k => new KodOpis("G|" + k.Kod, k.Opis)))
                .Cast<object>().ToArray());
            Zaznacz(definicje, wartosc);
        }

        /// <summary>Wybrana definicja: "P|symbol" (operatora) albo "G|symbol" (wspólna).</summary>
        public string WyborObEw
        {
            // With no selection the last assigned value is returned, which keeps a value that was
            // set before the list was filled or that the list lacks.
            get { return Wybrany(definicje) ?? wartosc; }
            set { wartosc = value; Zaznacz(definicje, value); }
        }
    }
}
