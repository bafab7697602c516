using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Lokator (najemca albo właściciel) lokalu (tabela CZLokatorzy), klucz: budynek, numer domu, numer lokalu i lp
    /// lokatora w lokalu. Najemca to kontrahent (słownik i symbol), z umową, formą własności i okresem zajmowania.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CZLokatorzy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string kodBudynku = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public int? lpLokatora;
        public string najemcaSySlow = "";
        public string najemcaSyKth = "";
        public string nrUmowy = "";
        public string kodFormy = "";
        public DateTime? dataOd;
        public DateTime? dataDo;
        public string oper = "";
        public DateTime? dataCzas;

        const string Pola = "select KodBudynku, NrDomu, NrLokalu, LpLokatora, NajemcaSySlow, NajemcaSyKth, NrUmowy, KodFormy, DataOd, DataDo, Oper, DataCzas from CZLokatorzy";
        const string Klucz = " where KodBudynku=@0 and NrDomu=@1 and NrLokalu=@2 and LpLokatora=@3";

        /// <summary>Lokatorzy lokali budynku pod numerem domu, z nazwą najemcy i formy, w tabeli CZLokatorzy zbioru</summary>
        public static DataSet DajWszystkoDoGridaCZLokatorzy(string kodBudynku, string nrDomu, DataSet ds)
        {
            return baza.PolDajDS_DA("select l.KodBudynku, l.NrDomu, l.NrLokalu, l.LpLokatora, l.NajemcaSySlow, l.NajemcaSyKth, k.NaSkrKth, l.NrUmowy,"
                + " l.KodFormy, f.NazwaFormy, l.DataOd, l.DataDo, l.Oper, l.DataCzas from CZLokatorzy l"
                + " left join XSlKth k on k.SySlow = l.NajemcaSySlow and k.SyKth = l.NajemcaSyKth"
                + " left join CZFormyWlasnosci f on f.KodFormy = l.KodFormy"
                + " where l.KodBudynku=@0 and l.NrDomu=@1 order by l.NrLokalu, l.LpLokatora",
                "CZLokatorzy", ds, CZPola.Par(kodBudynku, nrDomu));
        }

        /// <summary>Lokator lokalu o lp; null, gdy go nie ma</summary>
        public static CZLokatorzy DajObiekt(string kodBudynku, string nrDomu, string nrLokalu, int lpLokatora)
        {
            return Pierwszy(baza.PolDajDT_DA(Pola + Klucz, CZPola.Par(kodBudynku, nrDomu, nrLokalu, lpLokatora)));
        }

        /// <summary>Ostatni (najpóźniej zajmujący lokal) zapis lokatora - kontrahenta; null, gdy go nie ma</summary>
        public static CZLokatorzy DajOstatnieDaneLokatora(string sySlow, string syKth)
        {
            return Pierwszy(baza.PolDajDT_DA(Pola + " where NajemcaSySlow=@0 and NajemcaSyKth=@1 order by DataOd desc, DataCzas desc",
                CZPola.Par(sySlow, syKth)));
        }

        /// <summary>Lokal, który kontrahent zajmuje dziś (bez daty końca albo z późniejszą); null, gdy żadnego</summary>
        public static CZLokatorzy DajDlaNajemcy(string sySlow, string syKth)
        {
            return Pierwszy(baza.PolDajDT_DA(Pola + " where NajemcaSySlow=@0 and NajemcaSyKth=@1 and (DataDo is null or DataDo>=@2) order by DataOd desc",
                CZPola.Par(sySlow, syKth, DateTime.Today)));
        }

        /// <summary>
        /// Lista najemców i właścicieli lokali (formy własności albo wszystkie przy pustym kodzie; tylko zajmujący
        /// lokal dziś, gdy tylkoBiezacy) z adresem, lokalem i umową, w tabeli ListaNajemcow zbioru
        /// </summary>
        public static DataSet DajListeNajemcow(string kodFormy, bool tylkoBiezacy, DataSet ds)
        {
            return baza.PolDajDS_DA("select l.KodBudynku, u.Ulica, l.NrDomu, l.NrLokalu, k.NaSkrKth as Najemca, l.NrUmowy, f.NazwaFormy as FormaWlasnosci,"
                + " c.Powierzchnia, c.LiczbaOsob, l.DataOd, l.DataDo from CZLokatorzy l"
                + " join CZLokale c on c.KodBudynku = l.KodBudynku and c.NrDomu = l.NrDomu and c.NrLokalu = l.NrLokalu"
                + " left join CZBudynki b on b.KodBudynku = l.KodBudynku"
                + " left join CZSlUlic u on u.NrMiasta = b.KodMiasta and u.KodUlicy = b.KodUlicy"
                + " left join XSlKth k on k.SySlow = l.NajemcaSySlow and k.SyKth = l.NajemcaSyKth"
                + " left join CZFormyWlasnosci f on f.KodFormy = l.KodFormy"
                + " where (@0 = '' or l.KodFormy = @0) and (@1 = 0 or l.DataDo is null or l.DataDo >= @2)"
                + " order by l.KodBudynku, l.NrDomu, l.NrLokalu, l.LpLokatora",
                "ListaNajemcow", ds, CZPola.Par(kodFormy ?? "", tylkoBiezacy ? 1 : 0, DateTime.Today));
        }

        /// <summary>Następny numer lokatora w lokalu</summary>
        public static int DajNastLp(string kodBudynku, string nrDomu, string nrLokalu)
        {
            return baza.PolDajInt("select max(LpLokatora) from CZLokatorzy where KodBudynku=@0 and NrDomu=@1 and NrLokalu=@2",
                CZPola.Par(kodBudynku, nrDomu, nrLokalu)) + 1;
        }

        static CZLokatorzy Pierwszy(DataTable dt)
        {
            return dt.Rows.Count == 0 ? null : DataRow2CZLokatorzy(dt.Rows[0]);
        }

        public static CZLokatorzy DataRow2CZLokatorzy(DataRow dr)
        {
            return new CZLokatorzy
            {
                kodBudynku = CZPola.Str(dr, "KodBudynku"),
                nrDomu = CZPola.Str(dr, "NrDomu"),
                nrLokalu = CZPola.Str(dr, "NrLokalu"),
                lpLokatora = CZPola.Int(dr, "LpLokatora"),
                najemcaSySlow = CZPola.Str(dr, "NajemcaSySlow"),
                najemcaSyKth = CZPola.Str(dr, "NajemcaSyKth"),
                nrUmowy = CZPola.Str(dr, "NrUmowy"),
                kodFormy = CZPola.Str(dr, "KodFormy"),
                dataOd = CZPola.Dat(dr, "DataOd"),
                dataDo = CZPola.Dat(dr, "DataDo"),
                oper = CZPola.Str(dr, "Oper"),
                dataCzas = CZPola.Dat(dr, "DataCzas")
            };
        }

        public void Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into CZLokatorzy (KodBudynku, NrDomu, NrLokalu, LpLokatora, NajemcaSySlow, NajemcaSyKth, NrUmowy, KodFormy, DataOd, DataDo, Oper, DataCzas)"
                + " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)", Parametry());
        }

        public void Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("update CZLokatorzy set NajemcaSySlow=@4, NajemcaSyKth=@5, NrUmowy=@6, KodFormy=@7, DataOd=@8, DataDo=@9, Oper=@10, DataCzas=@11" + Klucz,
                Parametry());
        }

        /// <summary>Usuwa lokatora; lokator z naliczeniami zostaje (wyjątek)</summary>
        public void Usun()
        {
            if (baza.PolDajInt("select count(*) from CZNaliczeniaMc" + Klucz, CZPola.Par(kodBudynku, nrDomu, nrLokalu, lpLokatora)) > 0)
                throw new InvalidOperationException("Lokator ma naliczenia czynszu");
            baza.PolBezW("delete from CZLokatorzy" + Klucz, CZPola.Par(kodBudynku, nrDomu, nrLokalu, lpLokatora));
        }

        object[] Parametry()
        {
            return CZPola.Par(kodBudynku, nrDomu, nrLokalu, lpLokatora, najemcaSySlow, najemcaSyKth, nrUmowy, kodFormy, dataOd, dataDo, oper, dataCzas);
        }
    }

    /// <summary>
    /// Zmiana danych lokatora: kontroler lokatorów trzyma ją obok bieżącego lokatora; nic w module jej jeszcze nie zapisuje
    /// </summary>
    public class CZLokatorzyZmiany
    {
    }
}
