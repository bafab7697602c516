using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dokument obcy do przekazania (dekretacji) w FK: nagłówek z kwotami netto/VAT wg stawek, waluta, kontrahent
    /// (kluczGlowny) — tak go wypełnia m.in. odczyt faktury KSeF
    /// </summary>
    public class XIDokDoD
    {
        public int? rok;
        public char? rodzajDokumentow;
        public char? nrSystemu;
        public bool? czyZaksFK;
        public string info1;
        public string info2;
        public string info3;
        public string info4;
        public string info5;
        public string info6;
        public string nrDokumentu;
        public DateTime? dataWystawienia;
        public DateTime? dataSprzedazyWplywu;
        public DateTime? terminZaplaty;
        public string analityka;
        public string kluczGlowny;
        public string nrPary;
        public string tresc;
        public decimal? kwotaBrutto;
        public int? wyekspDoTekstu;
        public decimal? netto1;
        public int? procVAT1;
        public decimal? vat1;
        public decimal? netto2;
        public int? procVAT2;
        public decimal? vat2;
        public decimal? netto3;
        public int? procVAT3;
        public decimal? vat3;
        public decimal? netto4;
        public int? procVAT4;
        public decimal? vat4;
        public decimal? netto5;
        public int? procVAT5;
        public decimal? vat5;
        public decimal? netto6;
        public int? procVAT6;
        public decimal? vat6;
        public decimal? netto7;
        public int? procVAT7;
        public decimal? vat7;
        public decimal? netto8;
        public int? procVAT8;
        public decimal? vat8;
        public decimal? netto9;
        public int? procVAT9;
        public decimal? vat9;
        public decimal? kwota1;
        public decimal? kwota2;
        public decimal? kwota3;
        public decimal? kwota4;
        public decimal? kwota5;
        public decimal? kwota6;
        public decimal? kwota7;
        public decimal? kwota8;
        public decimal? kwota9;
        public string nrDowodu;
        public int? nrPartiiFK;
        public string syRejestru;
        public string kontoWN;
        public string kontoMA;
        public string syWal;
        public decimal? kurs;
        public DateTime? dataKursu;
        public string bankKursu;
        public int? przelicznikKursu;
        public decimal? kwotaBruttoWal;
        public DateTime? dataPrzekroczGranicy;
        public DateTime? dataWplywu;
        public string trescDod;
        public DateTime? dataKsiegowa;
        public DateTime? dataObVATNalezny;
        public DateTime? dataObVATNaliczony;
        public string syFunKwVAT;
        public string typDokumentuVat;
    }

    /// <summary>Pozycja dokumentu obcego do przekazania w FK</summary>
    public class XIPozDoD
    {
        public int? rok;
        public char? rodzajDokumentow;
        public char? nrSystemu;
        public bool? czyZaksFK;
        public string info1;
        public string info2;
        public string info3;
        public string nrDokumentu;
        public string indeks;
        public int? lpPozDok;
        public decimal? kwota1;
        public decimal? kwota2;
        public decimal? kwota3;
        public decimal? kwota4;
        public decimal? kwota5;
        public decimal? kwota6;
        public decimal? kwota7;
        public decimal? kwota8;
        public decimal? kwota9;
        public decimal? kwota10;
        public decimal? kwota11;
        public int? nrPartii;
        public string nrPary;
        public string tresc1;
        public string tresc2;
        public string syRejestru;
        public string kontoWN;
        public string kontoMA;
        public double? procVat;
        public string pozVat;
        public DateTime? dataDostawy;
        public DateTime? dataKursu;
        public decimal? kurs;
        public decimal? kwotaPozNettoWal;
        public DateTime? dataObVATNalezny;
        public DateTime? dataObVATNaliczony;
        public string syFunKwVAT;
        public string kluczGlowny;
        public string analityka;
    }

    /// <summary>
    /// Kontrahent z dokumentu obcego (spoza słownika kontrahentów, tabela XSlKthObcy): nazwy, adres, rachunek, identyfikatory;
    /// klucz: rodzaj analityki (symbol słownika) i klucz analityki
    /// </summary>
    [InitDb, InitUpr]
    public class XSlKthObcy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rdAnalityk;
        public string analitykaKlucz;
        public string nazwaSkr;
        public string nazwa1;
        public string nazwa2;
        public string nazwa3;
        public string nazwa4;
        public string miejscowosc;
        public string kodPocztowy;
        public string ulica;
        public string bank1;
        public string bank2;
        public string kontoBankowe;
        public string nIP;
        public string regon;
        public string pesel;
        public string telefon;
        public string email;
        public string syKraj;
        public string grupaNumeracjiKth;
        public string oper;
        public DateTime? dataCzas;

        public static bool CzyIstnieje(string rdAnalityk, string analitykaKlucz)
        {
            return baza.PolDajInt("select count(*) from XSlKthObcy where RdAnalityk = @0 and AnalitykaKlucz = @1", Par.L(Par.T(rdAnalityk), Par.T(analitykaKlucz))) > 0;
        }

        public static XSlKthObcy DataRow2XSlKthObcy(DataRow dr)
        {
            return Rekord.ZWiersza<XSlKthObcy>(dr);
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XSlKthObcy", this);
            return true;
        }
    }

    /// <summary>
    /// Grupy dokumentów obcych (tabela XIDokObceGrupy): dla okresu, rodzaju i podgrupy (numeru systemu)
    /// słownik kontrahentów, od dnia
    /// </summary>
    [InitDb]
    public class XIDokObceGrupy
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, SySlowKth, Opis, Oper, DataCzas from XIDokObceGrupy", "XIDokObceGrupy", ds);
            return ds;
        }
    }
}
