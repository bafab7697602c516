using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontrahent (tabela XSlKth), klucz: słownik (grupa kontrahentów) i symbol kontrahenta.
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XSlKth
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string sySlow = "";
        public string syKth = "";
        public string typKth = "";
        public string syKraj = "";
        public string naSkrKth = "";
        public string naKth1 = "";
        public string naKth2 = "";
        public string naKth3 = "";
        public string naKth4 = "";
        public string naKth5 = "";
        public string naKth6 = "";
        public string kodPoczt = "";
        public string ulica = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public string nIP = "";
        public int? idPocztaMiejsc;
        public int? idMiejscowosc;

        public static XSlKth DajObiekt(string sySlow, string syKth)
        {
            return RekordFA.Pierwszy<XSlKth>(baza.PolDajDT_DA("select * from XSlKth where SySlow=@0 and SyKth=@1",
                sySlow, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth, DbType.AnsiString, syKth == null ? 1 : syKth.Length));
        }

        /// <summary>Kontrahenci słownika o symbolach od - do (włącznie, porównanie tekstów), w tabeli XSlKth zbioru ds</summary>
        public static DataSet DajWszystkoDlaPrzedzialuSymboli(DataSet ds, string sySlow, string odSymbolu, string doSymbolu)
        {
            return baza.PolDajDS_DA("select * from XSlKth where SySlow=@0 and SyKth>=@1 and SyKth<=@2 order by SyKth", "XSlKth", ds,
                sySlow, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length,
                odSymbolu, DbType.AnsiString, odSymbolu == null ? 1 : odSymbolu.Length,
                doSymbolu, DbType.AnsiString, doSymbolu == null ? 1 : doSymbolu.Length);
        }

        public static XSlKth DataRow2XSlKth(DataRow dr)
        {
            return RekordFA.ZWiersza<XSlKth>(dr);
        }

        /// <summary>Nazwa skrócona kontrahenta</summary>
        public string DajNazweSkr()
        {
            return naSkrKth;
        }

        /// <summary>Pełna nazwa kontrahenta: jej części naKth1 … naKth6 razem</summary>
        public string DajNazwePelna()
        {
            return string.Concat(naKth1, naKth2, naKth3, naKth4, naKth5, naKth6);
        }
    }

    /// <summary>
    /// Nagłówek słownika obiektów ewidencji (tabela XNagObEw), np. grupy kontrahentów (kategoria 'K').
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    internal class XNagObEw
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Słowniki podanej kategorii (SySlow, NzSlow) w tabeli XNagObEw zbioru ds</summary>
        public static DataSet DajWszystkoSingleTableKategoria(DataSet ds, char kategoria)
        {
            return baza.PolDajDS_DA("select SySlow, NzSlow from XNagObEw where Kategoria=@0 order by SySlow", "XNagObEw", ds,
                kategoria.ToString(), DbType.AnsiString, 1);
        }
    }
}
