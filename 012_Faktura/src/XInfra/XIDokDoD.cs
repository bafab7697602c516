using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dokument przekazany do księgowania (tabela XIDokDoD): nagłówek z kwotami według stawek VAT, klucz: rok,
    /// rodzaj dokumentów ('S' sprzedaż), numer systemu i numer dokumentu; jego pozycje są w XIPozDoD.
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XIDokDoD
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string analityka;
        public string bankKursu;
        public bool? czyZaksFK;
        public DateTime? dataSprzedazyWplywu;
        public DateTime? dataWystawienia;
        public DateTime? terminZaplaty;
        public DateTime? dataKursu;
        public string info1;
        public string info2;
        public string info3;
        public string info4;
        public string info5;
        public string info6;
        public string kluczGlowny;
        public string kontoMA;
        public string kontoWN;
        public decimal? kurs;
        public decimal? kwota1;
        public decimal? kwota2;
        public decimal? kwota3;
        public decimal? kwota4;
        public decimal? kwota5;
        public decimal? kwota6;
        public decimal? kwota7;
        public decimal? kwota8;
        public decimal? kwota9;
        public decimal? kwotaBrutto;
        public decimal? kwotaBruttoWal;
        public decimal? netto1;
        public decimal? netto2;
        public decimal? netto3;
        public decimal? netto4;
        public decimal? netto5;
        public decimal? netto6;
        public decimal? netto7;
        public decimal? netto8;
        public decimal? netto9;
        public string nrDokumentu;
        public string nrDowodu;
        public int? nrPartiiFK;
        public string nrPary;
        public char? nrSystemu;
        public int? procVAT1;
        public int? procVAT2;
        public int? procVAT3;
        public int? procVAT4;
        public int? procVAT5;
        public int? procVAT6;
        public int? procVAT7;
        public int? procVAT8;
        public int? procVAT9;
        public decimal? vat1;
        public decimal? vat2;
        public decimal? vat3;
        public decimal? vat4;
        public decimal? vat5;
        public decimal? vat6;
        public decimal? vat7;
        public decimal? vat8;
        public decimal? vat9;
        public int? przelicznikKursu;
        public char rodzajDokumentow;
        public int? rok;
        public string syRejestru;
        public string tresc;
        public int? wyekspDoTekstu;
        public string trescDod;
        public string syFunKwVAT;
        public string typDokumentuVat;
        public string nrKsef;
        public string syWal;
        public string oper;
        public DateTime? dataCzas;

        internal const string Klucz = " where Rok=@0 and RodzajDokumentow=@1 and NrSystemu=@2 and NrDokumentu=@3";

        internal static object[] ParKlucza(int? rok, char rodzaj, char? nrSystemu, string nrDokumentu)
        {
            return new object[] { rok, DbType.Int32, 4, rodzaj.ToString(), DbType.AnsiString, 1,
                nrSystemu?.ToString(), DbType.AnsiString, 1, nrDokumentu, DbType.AnsiString, nrDokumentu == null ? 1 : nrDokumentu.Length };
        }

        public static XIDokDoD DajObiekt(int rok, char rodzajDokumentow, char nrSystemu, string nrDokumentu)
        {
            return RekordFA.Pierwszy<XIDokDoD>(baza.PolDajDT_DA("select * from XIDokDoD" + Klucz,
                ParKlucza(rok, rodzajDokumentow, nrSystemu, nrDokumentu)));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "XIDokDoD", this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Modyfikuj(baza, "XIDokDoD", this, "rok", "rodzajDokumentow", "nrSystemu", "nrDokumentu");
            return true;
        }

        /// <summary>Usuwa dokument z jego pozycjami</summary>
        public bool Usun()
        {
            bool czyTranLok = baza.OtworzTransakcje();
            try
            {
                object[] p = ParKlucza(rok, rodzajDokumentow, nrSystemu, nrDokumentu);
                baza.PolBezW("delete from XIPozDoD" + Klucz, p);
                baza.PolBezW("delete from XIDokDoD" + Klucz, p);
                if (czyTranLok) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (czyTranLok) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }
    }

    /// <summary>
    /// Pozycja dokumentu przekazanego do księgowania (tabela XIPozDoD): klucz dokumentu i lpPozDok.
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XIPozDoD
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public bool? czyZaksFK;
        public DateTime? dataCzas;
        public DateTime? dataDostawy;
        public string indeks;
        public string info1;
        public string info2;
        public string info3;
        public string kontoMA;
        public string kontoWN;
        public decimal? kurs;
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
        public decimal? kwotaPozNettoWal;
        public int lpPozDok;
        public string nrDokumentu;
        public int nrPartii;
        public string nrPary;
        public char nrSystemu;
        public string oper;
        public string pozVat;
        public double procVat;
        public char rodzajDokumentow;
        public int rok;
        public string syRejestru;
        public string syFunKwVAT;
        public string tresc1;
        public string tresc2;
        public string kluczGlowny;
        public string analityka;

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "XIPozDoD", this);
            return true;
        }
    }
}
