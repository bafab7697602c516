using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Wydruki.Podstawy;

namespace Wydruki.Prezentacja
{
    /// <summary>
    /// Ustawienia wydruku (identyfikator operatu i moduł wydruku): wariant preferencji czcionki, wariant formatu
    /// wydruku, domyślna preferowana wielkość czcionki i opcje wydruku (symbol, wartość). Okno wydruku (FrmWydruk)
    /// bierze z nich format wydruku i wartości opcji.
    /// </summary>
    public class FrmWyborUstawien : Form
    {
        public enum WariantPreferencjiCzciocnki
        {
            OgolnaCzcionkaWydruku,
            TylkoPreferencje,
            MozliwoscPominieciaPreferencjaLubSzablonem
        }

        /// <param name="okres">okres obrachunkowy (Infra.XInfra.XOkresy), za który się drukuje</param>
        public FrmWyborUstawien(string idOperatu, string modul, Uprawnienia upr, object szablon, object okres)
        {
            IdOperatu = idOperatu;
            Modul = modul;
            Text = "Ustawienia wydruku (" + idOperatu + ")";
        }

        public string IdOperatu { get; }
        public string Modul { get; }

        public WariantPreferencjiCzciocnki WariantPreferencjaCzcionki { get; set; }

        /// <summary>Wariant formatu wydruku (klucz zapamiętanego formatu)</summary>
        public string KluczFormatWydrukuWariant { get; set; }

        /// <summary>Preferowana wielkość czcionki (pt), gdy format jej nie podaje; 0 - bez preferencji</summary>
        public decimal PrefCzcionkiDomyslnaPreferowanaWielkoscPt { get; set; }

        /// <summary>Wybrane wartości opcji wydruku według symbolu opcji</summary>
        public Dictionary<string, string> Opcje { get; } = new Dictionary<string, string>();

        /// <summary>Format wydruku: preferowana czcionka z ustawień, marginesy raportu</summary>
        public XWydrukiFormaty DajFormatWydruku()
        {
            return new XWydrukiFormaty { czcionkaPreferowanaPt = PrefCzcionkiDomyslnaPreferowanaWielkoscPt > 0 ? PrefCzcionkiDomyslnaPreferowanaWielkoscPt : (decimal?)null };
        }
    }
}
