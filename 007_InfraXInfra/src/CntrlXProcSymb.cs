using System;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.Standardy;
using Infra.Narzedzia;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontroler operacji na słowniku symboli definiowanych za pomocą procedur.
    /// </summary>
    public class CntrlXProcSymb
    {
        /// <summary>
        /// Nazwa klasy sterownika dla grup asortymentów.
        /// </summary>
        public const string KlasaEMGrAsort = "Infra.NEM.EMGrAsort";
        /// <summary>
        /// Nazwa klasy sterownika dla magazynów.
        /// </summary>
        public const string KlasaEMMagazyny = "Infra.NEM.EMMagazyny";
        /// <summary>
        /// Nazwa klasy sterownika dla typów asortymentów.
        /// </summary>
        public const string KlasaEmTypyAsort = "Infra.NEM.EMTypyAsort";
        /// <summary>
        /// Nazwa klasy sterownika dla artykułów w koszyku.
        /// </summary>
        public const string KlasaXStanKosz = "Infra.XInfra.XStanKosz";
        /// <summary>
        /// Nazwa klasy sterownika dla symboli słownikowych członów.
        /// </summary>
        public const string KlasaXStruSymbSlow = "Infra.XInfra.XStruSymbSlow";
        /// <summary>
        /// Nazwa klasy sterownika dla obiektów ewidencyjnych.
        /// </summary>
        public const string KlasaXSZlec = "Infra.XInfra.XSZlec";
        /// <summary>
        /// Nazwa komponentu zawierającego sterowniki EMAT.
        /// </summary>
        public const string Ematdll = "Emat.dll";
        /// <summary>
        /// Nazwa komponentu zawierającego sterowniki XInfra.
        /// </summary>
        public const string XInfradll = "XInfra.dll";

        /// <summary>
        /// Uprawnienie operatora do operowania na obiekcie.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Okres dla którego wykonywane są operacje.
        /// </summary>
        XOkresy okres;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public CntrlXProcSymb(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Tworzy i zwraca obiekt klasy <c>CntrlXProcSymb</c>.
        /// </summary>
        public static CntrlXProcSymb DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXProcSymb(upr, okres);
        }

        /// <summary>
        /// Interakcyjnie umożliwia dopisywanie i modyfikowanie symboli tworzonych za pomocą procedur.
        /// </summary>
        /// <param name="symbol">Symbol podlegajacy modyfikacji. Przekaż pusty, gdy chcesz dodawać symbol.</param>
        /// <param name="struktura">Struktura symbolu określająca poszczególne człony.</param>
        /// <param name="rok">Rok dla którego wykonywane są operacje. Parametr używany na rzecz ułatewienia pobierania 
        /// danych pomocniczych do ew. wyszukiwania w słownikach.</param>
        /// <param name="oknoRodzica">Uchwyt okna, zwykle formy, której metoda jest wykonywana.</param>
        /// <returns>Symbol wygenerowany dodaniem członów lub modyfikacją.</returns>
        public string ZbudujSymbol(string symbol, XStruSymb struktura, int rok, IWin32Window oknoRodzica)
        {
            // The form gets this controller so it can call back into it for masks and value
            // checks. A null or empty symbol opens the form in add mode; anything else is edited.
            var frm = new FrmXProcSymb(upr, this, struktura, rok, okres);
            if (String.IsNullOrEmpty(symbol))
                return frm.Dodaj(oknoRodzica);
            else
                return frm.Modyfikuj(symbol, oknoRodzica);
        }

        /// <summary>
        /// Zwraca maskę na podstawie typu i długości.
        /// </summary>
        internal String DajMaske(Char typ, Int32 dlugosc)
        {
            // Builds a mask of the given length. Type 'N' gives all '9' characters and any other
            // type gives all 'Z', so ('N', 4) gives "9999" and ('A', 3) gives "ZZZ". A length of 0
            // gives an empty mask, and a negative length makes PadLeft or PadRight throw
            // ArgumentOutOfRangeException.
            String maska = "";
            if (typ == 'N')
            {
                maska = maska.PadLeft(dlugosc, '9');
            }
            else
            {
                maska = maska.PadRight(dlugosc, 'Z');
            }
            return maska;
        }

        /// <summary>
        /// Sprawdza czy wartość podanego członu mieści się w zakresie.
        /// </summary>
        internal Boolean CzyPoprawnaWartosc(DSXProcSymb.XStruSymbCzlRow cRow, String wartosc)
        {
            // The value must have exactly the segment length. A shorter value is rejected, not
            // padded.
            if (wartosc.Length != cRow.DlCzl)
                return false;
            Int32 nrCzl = cRow.NrCzl;
            // Only segments with function "SLOWNIK" are checked against a lookup table. Any other
            // function passes on length alone. The comparison is ordinal and case-sensitive.
            if (cRow.Funkcja == "SLOWNIK")
            {
                if (CzyPoprawnaWartoscSlownik(cRow, wartosc) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sprawdza czy istnieje element drzewa w słowniku.
        /// </summary>
        internal Boolean CzyPoprawnaWartoscSlownik(DSXProcSymb.XStruSymbCzlRow cRow, String wartosc)
        {
            Boolean czyIstnieje = false;
            var conRef = new CntrlRefleksja(upr, okres);
            // The segment's lookup table picks the controller that checks the value. The segment's
            // own period and starting character are passed through, so the check uses the
            // segment's settings, not the controller's period. An unrecognised table throws
            // instead of accepting the value.
            switch (cRow.TablicaCzl)
            {
                #region Rożne zapytania na poszczególnych tablicach.
                case "EMGrAsort": czyIstnieje = conRef.EMATCzyIstniejeFragmentEMGrAsort(wartosc, cRow.OkresO, cRow.OdZnaku); break;
                case "EMMagazyny": czyIstnieje = conRef.EMATCzyIstniejeFragmentEMMagazyny(wartosc, cRow.OkresO, cRow.OdZnaku); break;
                case "EMTypyAsort": czyIstnieje = conRef.EMATCzyIstniejeFragmentEMTypyAsort(wartosc, cRow.OkresO, cRow.OdZnaku); break;
                case "XStanKosz":
                    {
                        var conExt = new CntrlXStanKosz(upr, okres);
                        czyIstnieje = conExt.CzyIstniejeFragmentXStanKosz(wartosc, cRow.OkresO, cRow.OdZnaku);
                    } break;
                case "XStruSymbSlow":
                    {
                        var conExt = new CntrlXStruSymbSlow(upr);
                        czyIstnieje = conExt.CzyIstniejeFragmentXStruSymbSlow(wartosc, cRow.OkresO, cRow.OdZnaku);
                    } break;
                case "XSZlec":
                    {
                        var conExt = new CntrlXSZlec(upr, okres);
                        czyIstnieje = conExt.CzyIstniejeFragmentXSZlec(wartosc, cRow.OkresO, cRow.OdZnaku);
                    } break;
                default: throw new ArgumentException("Nienzana tablica " + cRow.TablicaCzl + " dla członu");
                #endregion Rożne zapytania na poszczególnych tablicach.
            }
            return czyIstnieje;
        }

        /// <summary>
        /// Wyszukuje wartośc w słowniku dla danego członu.
        /// </summary>
        internal String WyszukajWartoscSlownik(DSXProcSymb.XStruSymbCzlRow cRow, IWin32Window oknoRodzica)
        {
            var conRef = new CntrlRefleksja(upr, okres);
            // An unrecognised table throws ArgumentException before any dialog is shown.
            switch (cRow.TablicaCzl)
            {
                case "EMGrAsort": return conRef.EMATWyszukajSyGrAsort(oknoRodzica);
                case "EMMagazyny": return conRef.EMATWyszukajSyMag(oknoRodzica);
                case "EMTypyAsort": return conRef.EMATWyszukajSyTypAs(oknoRodzica);
                case "XStanKosz":
                    {
                        var conExt = new CntrlXStanKosz(upr, okres);
                        var stan = conExt.Szukaj(oknoRodzica);
                        if (stan != null)
                            return stan.syStan;
                        break;
                    }
                case "XStruSymbSlow":
                    {
                        var conExt = new CntrlXStruSymbSlow(upr);
                        break;
                    }
                case "XSZlec":
                    {
                        var conExt = new CntrlXSZlec(upr, okres);
                        break;
                    }
                default: throw new ArgumentException("Nienzana tablica " + cRow.TablicaCzl + " dla członu");
            }
            // Reached whenever no value comes back from a lookup. Callers must treat null as
            // "nothing chosen".
            return null;
        }

        /// <summary>
        /// Sprawdza czy wartości podanych członów są dopuszczalne.
        /// </summary>
        internal Boolean CzyPoprawneCzlony(DSXProcSymb ds)
        {
            // Only lengths are compared here, with no lookup check. An empty segment table passes.
            foreach (var czl in ds.XStruSymbCzl)
            {
                if (czl.Wartosc.Length != czl.DlCzl)
                    return false;
            }
            return true;
        }
    }
}
