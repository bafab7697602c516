/*
 * Reads and appends banks of exchange-rate tables per period in XTabKursowBanki.
 * DataRow2XTabKursowBanki builds an object through the full constructor, DajObiekt finds one bank
 * by period and symbol, DajWszystko lists all periods, and Dopisz inserts a bank. Single-character
 * fields are stored as NULL when blank and read back as a space, through Znak and the ?? ' '
 * fallbacks. SetBaza must run first.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Bank tabel kursów walut okresu (tabela XTabKursowBanki, np. NBP): symbol banku (TKursuBank, jak w XTabKursowWalut),
    /// jego nazwa i rodzaj kursu (2: kurs średni)
    /// </summary>
    [InitDb]
    public class XTabKursowBanki
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, TKursuBank, RodzajKursu, SyKth, BankNazwa, Kolejnosc, AdresInternetowy, SposobPobierania, Komentarz, " +
            "OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public int? okresO;
        public string tKursuBank;
        /// <summary>Rodzaj kursu tabel banku (2: średni)</summary>
        public char rodzajKursu;
        /// <summary>Bank jako kontrahent (może być pusty)</summary>
        public string syKth;
        public string bankNazwa;
        public int? kolejnosc;
        public string adresInternetowy;
        /// <summary>Sposób pobierania kursów (spacja: ręcznie)</summary>
        public char sposobPobierania;
        public string komentarz;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        public XTabKursowBanki()
        {
        }

        public XTabKursowBanki(int? okresO, string tKursuBank, char rodzajKursu, string syKth, string bankNazwa, int? kolejnosc,
            string adresInternetowy, char sposobPobierania, string komentarz, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO; this.tKursuBank = tKursuBank; this.rodzajKursu = rodzajKursu; this.syKth = syKth; this.bankNazwa = bankNazwa;
            this.kolejnosc = kolejnosc; this.adresInternetowy = adresInternetowy; this.sposobPobierania = sposobPobierania; this.komentarz = komentarz;
            this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>Bank z wiersza tabeli XTabKursowBanki</summary>
        public static XTabKursowBanki DataRow2XTabKursowBanki(DataRow dr)
        {
            // A NULL RodzajKursu or SposobPobierania reads as a space, so a blank char has a
            // single value in memory.
            return new XTabKursowBanki(Kol.I(dr, "OkresO"), Kol.T(dr, "TKursuBank"), Kol.C(dr, "RodzajKursu") ?? ' ', Kol.T(dr, "SyKth"),
                Kol.T(dr, "BankNazwa"), Kol.I(dr, "Kolejnosc"), Kol.T(dr, "AdresInternetowy"), Kol.C(dr, "SposobPobierania") ?? ' ',
                Kol.T(dr, "Komentarz"), Kol.T(dr, "OperZaloz"), Kol.Dt(dr, "DataCzasZaloz"), Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }

        /// <summary>Bank tabel kursów okresu albo null</summary>
        public static XTabKursowBanki DajObiekt(int? okresO, string tKursuBank)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTabKursowBanki where OkresO = @0 and TKursuBank = @1",
                Par.L(Par.I(okresO), Par.T(tKursuBank)));
            // With no matching period and symbol the result is null.
            return dt.Rows.Count == 0 ? null : DataRow2XTabKursowBanki(dt.Rows[0]);
        }

        /// <summary>Banki tabel kursów wszystkich okresów do tabeli XTabKursowBanki zbioru</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            // new object[0] passes an empty parameter list for the unfiltered query.
            return baza.PolDajDS_DA("select " + Kolumny + " from XTabKursowBanki order by OkresO, TKursuBank", "XTabKursowBanki", ds, new object[0]);
        }

        /// <summary>
        /// Both '\0' (the default of a new object) and ' ' count as unset and are written as NULL.
        /// For example, sposobPobierania ' ' is stored as NULL and reads back as ' '.
        /// </summary>
        static string Znak(char c) => c == '\0' || c == ' ' ? null : c.ToString();

        /// <summary>Dopisuje bank do tabeli</summary>
        public void Dopisz()
        {
            // When the creation fields are unset, the creator and creation time fall back to oper
            // and dataCzas, so a new row gets both pairs from the same values.
            baza.PolBezW("insert into XTabKursowBanki (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                Par.L(Par.S(okresO), Par.T(tKursuBank), Par.T(Znak(rodzajKursu)), Par.T(syKth), Par.T(bankNazwa), Par.I(kolejnosc),
                    Par.T(adresInternetowy), Par.T(Znak(sposobPobierania)), Par.T(komentarz), Par.T(operZaloz ?? oper), Par.Dt(dataCzasZaloz ?? dataCzas),
                    Par.T(oper), Par.Dt(dataCzas)));
        }
    }
}
