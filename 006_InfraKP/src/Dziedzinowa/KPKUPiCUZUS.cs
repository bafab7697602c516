using System;
using System.Data;
using System.Linq;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Tytuł ubezpieczenia ZUS umowy od okresu (tabela KPKUPiCUZUS), klucz NrEwid, TypUmowy, NrUmowy, KodUbZUS, OkresOd: kod
    /// tytułu (6 znaków), status ubezpieczonego, okres do, tytuł podstawowy albo dodatkowy ('P'/'D'), kod przerwy w opłacaniu
    /// składek, oddział NFZ, data zgłoszenia do ZUS, kod przyczyny wyrejestrowania.
    /// </summary>
    public partial class KPKUPiCUZUS
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public string kodUbZUS;
        public DateTime? okresOd;
        public DateTime? okresDo;
        public char? statusUb;
        public char? ubPodstDodat;
        public string kodZUSPrzerwy;
        public string kodNFZ;
        public DateTime? dataDokZglosz;
        public string kodWyrej;

        private const string Kolumny = "U.NrEwid, U.TypUmowy, U.NrUmowy, U.KodUbZUS, U.OkresOd, U.OkresDo, U.StatusUb, U.UbPodstDodat, U.KodZUSPrzerwy, U.KodNFZ, U.DataDokZglosz, U.KodWyrej";

        /// <summary>Osoba, do tabel wyboru osób</summary>
        private const string Osoba = ", X.Nazwisko, X.Imie1, X.PESEL from KPKUPiCUZUS U join XKOP X on X.SySlow='XKP' and X.NrEwid=U.NrEwid ";

        public static KPKUPiCUZUS DataRow2KPKUPiCUZUS(DataRow r)
        {
            return new KPKUPiCUZUS
            {
                nrEwid = Kol.I(r, "NrEwid"), typUmowy = Kol.C(r, "TypUmowy"), nrUmowy = Kol.T(r, "NrUmowy"), kodUbZUS = Kol.T(r, "KodUbZUS"),
                okresOd = Kol.Dt(r, "OkresOd"), okresDo = Kol.Dt(r, "OkresDo"), statusUb = Kol.C(r, "StatusUb"), ubPodstDodat = Kol.C(r, "UbPodstDodat"),
                kodZUSPrzerwy = Kol.T(r, "KodZUSPrzerwy"), kodNFZ = Kol.T(r, "KodNFZ"), dataDokZglosz = Kol.Dt(r, "DataDokZglosz"), kodWyrej = Kol.T(r, "KodWyrej")
            };
        }

        private static KPKUPiCUZUS[] Obiekty(DataTable dt) => dt.AsEnumerable().Select(DataRow2KPKUPiCUZUS).ToArray();

        public static KPKUPiCUZUS DajObiekt(char typUmowy, int nrEwid, string nrUmowy, string kodUbZUS, DateTime okresOd)
        {
            return Obiekty(baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiCUZUS U where U.TypUmowy=@0 and U.NrEwid=@1 and U.NrUmowy=@2 and U.KodUbZUS=@3 and U.OkresOd=@4",
                Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.T(nrUmowy), Par.T(kodUbZUS), Par.Dt(okresOd)))).FirstOrDefault();
        }

        /// <summary>Czy umowa ma tytuł o kodzie obowiązujący w dniu</summary>
        public static bool CzyIstnieje(char typUmowy, int nrEwid, string nrUmowy, string kodUbZUS, DateTime data)
        {
            return baza.PolDajInt("select count(*) from KPKUPiCUZUS where TypUmowy=@0 and NrEwid=@1 and NrUmowy=@2 and KodUbZUS=@3 and OkresOd<=@4 " +
                "and (OkresDo is null or OkresDo>=@4)", Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.T(nrUmowy), Par.T(kodUbZUS), Par.Dt(data))) > 0;
        }

        /// <summary>Czy umowa wypłaty ma tytuł o kodzie obowiązujący w dniu</summary>
        public static bool CzyIstniejeObowiazujacaWDacie(char typUmowy, int nrEwid, string nrUmowyWyplaty, string kodUbZUS, DateTime data)
        {
            return CzyIstnieje(typUmowy, nrEwid, nrUmowyWyplaty, kodUbZUS, data);
        }

        /// <summary>
        /// Najpóźniej zaczęty tytuł umowy podstawowy albo dodatkowy (ubPodstDodat), zaczęty do dnia (gdy podany); tytuł o kodzie
        /// kodUbZUS (gdy podany) ma pierwszeństwo; null, gdy go nie ma
        /// </summary>
        public static KPKUPiCUZUS DajObiektNajmłodszyDlaUmowy(char? typUmowy, int? nrEwid, string nrUmowy, string ubPodstDodat, DateTime? doDnia = null, string kodUbZUS = "")
        {
            return Obiekty(baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiCUZUS U where U.TypUmowy=@0 and U.NrEwid=@1 and U.NrUmowy=@2 and isnull(U.UbPodstDodat, 'P')=@3 " +
                "and (@4 is null or U.OkresOd<=@4) order by case when U.KodUbZUS=@5 then 0 else 1 end, U.OkresOd desc",
                Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.T(nrUmowy), Par.T(ubPodstDodat), Par.Dt(doDnia), Par.T(kodUbZUS ?? "")))).FirstOrDefault();
        }

        /// <summary>Tytuły osoby o kodzie (wszystkich umów), w kolejności okresów</summary>
        public static KPKUPiCUZUS[] DajUmowyNrEwidTytUbZUS(int nrEwid, string kodUbZUS)
        {
            return Obiekty(baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiCUZUS U where U.NrEwid=@0 and U.KodUbZUS=@1 order by U.OkresOd", Par.L(Par.I(nrEwid), Par.T(kodUbZUS ?? ""))));
        }

        /// <summary>Tytuły umowy osoby (z kodem ubezpieczenia, gdy zKodem)</summary>
        public static DataTable DajWierszeNrEwid(char typUmowy, int nrEwid, string nrUmowy, bool zKodem)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiCUZUS U where U.TypUmowy=@0 and U.NrEwid=@1 and U.NrUmowy=@2 and (@3=0 or isnull(U.KodUbZUS, '')<>'') order by U.OkresOd",
                Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.T(nrUmowy), Par.I(zKodem ? 1 : 0)));
        }

        /// <summary>Tytuły umowy o kodzie; null, gdy ich nie ma</summary>
        public static KPKUPiCUZUS[] DajWierszeNrEwidTytUbZUS(char typUmowy, int nrEwid, string nrUmowy, string kodUbZUS)
        {
            KPKUPiCUZUS[] t = Obiekty(baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiCUZUS U where U.TypUmowy=@0 and U.NrEwid=@1 and U.NrUmowy=@2 and U.KodUbZUS=@3 order by U.OkresOd",
                Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.T(nrUmowy), Par.T(kodUbZUS))));
            return t.Length == 0 ? null : t;
        }

        /// <summary>Umowy o pracę ('P': TypUmowy '1'), cywilnoprawne ('C': pozostałe) albo wszystkie (inny znak)</summary>
        private static string RodzajUmow(char typ) => typ == 'P' ? " and U.TypUmowy='1'" : typ == 'C' ? " and U.TypUmowy<>'1'" : "";

        private static T DoListy<T>(T ds, string warunek, char typ, params object[][] p) where T : DataSet
        {
            baza.PolDajDS_DA("select " + Kolumny + Osoba + "where " + warunek + RodzajUmow(typ) + " order by X.Nazwisko, X.Imie1, U.NrEwid, U.OkresOd", "RetListaOsob", ds, Par.L(p));
            return ds;
        }

        /// <summary>Do zgłoszenia: tytuły zaczęte w okresie od - do, do tabeli "RetListaOsob"</summary>
        public static T DajUmowyZaOkresDo_ExportZus111<T>(T ds, DateTime dataDo, DateTime dataOd, char typUmowy) where T : DataSet
        {
            return DoListy(ds, "U.OkresOd between @0 and @1", typUmowy, Par.Dt(dataOd), Par.Dt(dataDo));
        }

        /// <summary>Do zgłoszenia zmiany albo korekty: tytuły obowiązujące w dniu dataDo, do tabeli "RetListaOsob"</summary>
        public static T DajUmowyZaOkresDo_ExportZus112<T>(T ds, DateTime dataDo, char typUmowy) where T : DataSet
        {
            return DoListy(ds, "U.OkresOd<=@0 and (U.OkresDo is null or U.OkresDo>=@0)", typUmowy, Par.Dt(dataDo));
        }

        /// <summary>Do wyrejestrowania: tytuły zakończone w okresie od - do, do tabeli "RetListaOsob"</summary>
        public static T DajUmowyZaOkresDo_ExportZus131<T>(T ds, DateTime dataOd, DateTime dataDo, char typUmowy) where T : DataSet
        {
            return DoListy(ds, "U.OkresDo between @0 and @1", typUmowy, Par.Dt(dataOd), Par.Dt(dataDo));
        }

        /// <summary>Do korekty wyrejestrowania: tytuły zakończone w okresie od - do już wyrejestrowane (z kodem przyczyny), do tabeli "RetListaOsob"</summary>
        public static T DajUmowyZaOkresDo_ExportZus132<T>(T ds, DateTime dataOd, DateTime dataDo, char typUmowy) where T : DataSet
        {
            return DoListy(ds, "U.OkresDo between @0 and @1 and isnull(U.KodWyrej, '')<>''", typUmowy, Par.Dt(dataOd), Par.Dt(dataDo));
        }

        private static void DoTabeli(DataSet ds, string warunek, params object[][] p)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from KPKUPiCUZUS U where " + warunek + " order by U.NrEwid, case when isnull(U.UbPodstDodat, 'P')='P' then 0 else 1 end, U.OkresOd desc",
                "KPKUPiCUZUS", ds, Par.L(p));
        }

        /// <summary>Tytuł umowy obowiązujący w dniu (początku ciągu absencji), do tabeli "KPKUPiCUZUS"</summary>
        public static DataSet DajUmowyZaOkresDo_ExportZusRaporty411(DataSet ds, int nrEwid, char typUmowy, string nrUmowy, DateTime data)
        {
            DoTabeli(ds, "U.NrEwid=@0 and U.TypUmowy=@1 and U.NrUmowy=@2 and U.OkresOd = (select max(U2.OkresOd) from KPKUPiCUZUS U2 where U2.NrEwid=U.NrEwid " +
                "and U2.TypUmowy=U.TypUmowy and U2.NrUmowy=U.NrUmowy and U2.OkresOd<=@3)", Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.Dt(data));
            return ds;
        }

        /// <summary>Tytuły umowy trwające w okresie od - do (miesiącu), do tabeli "KPKUPiCUZUS"</summary>
        public static DataSet DajUmowyZaOkresDo_ExportZusRaporty521(DataSet ds, int nrEwid, char typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo)
        {
            DoTabeli(ds, "U.NrEwid=@0 and U.TypUmowy=@1 and U.NrUmowy=@2 and U.OkresOd<=@4 and (U.OkresDo is null or U.OkresDo>=@3)",
                Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.Dt(dataOd), Par.Dt(dataDo));
            return ds;
        }

        /// <summary>Tytuły z kodem przerwy w opłacaniu składek trwające w okresie od - do, do tabeli "KPKUPiCUZUS"</summary>
        public static DataSet DajUmowyZaOkresDo_ExportZusRaporty61(DataSet ds, DateTime dataOd, DateTime dataDo)
        {
            DoTabeli(ds, "isnull(U.KodZUSPrzerwy, '')<>'' and U.OkresOd<=@1 and (U.OkresDo is null or U.OkresDo>=@0)", Par.Dt(dataOd), Par.Dt(dataDo));
            return ds;
        }

        /// <summary>
        /// Tytuły do raportów miesięcznych (miesiąc kończy się w dniu dataDo), do tabeli "KPKUPiCUZUS": trwające w miesiącu
        /// oraz - gdy zakonczone - ostatni tytuł każdej umowy zakończony przed miesiącem (umowa mogła dostać wypłatę
        /// po końcu); tylko umowy o numerze, gdy nrUmowy podany; podstawowe przed dodatkowymi
        /// </summary>
        public static DataSet DajUmowyZaOkresDo_ExportZusRaportyRCA2(DataSet ds, DateTime dataDo, bool zakonczone = true, string nrUmowy = null)
        {
            DateTime dataOd = new DateTime(dataDo.Year, dataDo.Month, 1);
            DoTabeli(ds, "U.OkresOd<=@1 and (@3 is null or U.NrUmowy=@3) and (U.OkresDo is null or U.OkresDo>=@0 or (@2=1 and U.OkresOd = (select max(U2.OkresOd) " +
                "from KPKUPiCUZUS U2 where U2.NrEwid=U.NrEwid and U2.TypUmowy=U.TypUmowy and U2.NrUmowy=U.NrUmowy and U2.OkresOd<=@1)))",
                Par.Dt(dataOd), Par.Dt(dataDo), Par.I(zakonczone ? 1 : 0), Par.T(nrUmowy));
            return ds;
        }

        /// <summary>Zapisuje datę zgłoszenia do ZUS (i pozostałe dane) tytułu</summary>
        public bool Modyfikuj()
        {
            baza.PolBezW("update KPKUPiCUZUS set OkresDo=@5, StatusUb=@6, UbPodstDodat=@7, KodZUSPrzerwy=@8, KodNFZ=@9, DataDokZglosz=@10, KodWyrej=@11 " +
                "where TypUmowy=@0 and NrEwid=@1 and NrUmowy=@2 and KodUbZUS=@3 and OkresOd=@4", Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.T(nrUmowy), Par.T(kodUbZUS),
                Par.Dt(okresOd), Par.Dt(okresDo), Par.C(statusUb), Par.C(ubPodstDodat), Par.T(kodZUSPrzerwy), Par.T(kodNFZ), Par.Dt(dataDokZglosz), Par.T(kodWyrej)));
            return true;
        }
    }
}
