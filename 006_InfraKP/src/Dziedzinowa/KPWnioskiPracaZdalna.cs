/*
 * Reads and writes remote-work requests in table KPWnioskiPracaZdalna. Single requests are loaded
 * by the full five-column key and turned into objects by DataRow2KPWnioskiPracaZdalna. The range
 * queries instead fill a caller's DataTable with rows whose period overlaps a date range. Dopisz,
 * Modyfikuj and Usun write the object's fields back. SetBaza must run before any query, and
 * SetUprawnienia before Dopisz or Modyfikuj, because Parametry reads upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Wniosek o pracę zdalną (tabela KPWnioskiPracaZdalna); klucz: NrEwid, TypUmowy, NrUmowy, PodstDodat,
    /// DataWniosku. Okres wniosku: od OdDnia do DoDnia (bez DoDnia — bezterminowo).
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPWnioskiPracaZdalna
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public DateTime? dataWniosku;
        public string numerWniosku;
        public DateTime? odDnia;
        public DateTime? doDnia;
        public DateTime? dataZakonczenia;
        public string trybUdzielenia;
        public char? zlecajacyStrona;
        public string zlecajacyNazwa;
        public string adresPracyZdalnej;
        public bool? akceptacja;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public PrzedzialCzasu OkresWniosku
        {
            // Built anew on every read from odDnia and doDnia, so later changes to those fields
            // show up in the next read.
            get { return new PrzedzialCzasu(odDnia, doDnia); }
        }

        const string Kolumny = "NrEwid, TypUmowy, NrUmowy, PodstDodat, DataWniosku, NumerWniosku, OdDnia, DoDnia, DataZakonczenia, TrybUdzielenia, ZlecajacyStrona, ZlecajacyNazwa, AdresPracyZdalnej, Akceptacja, Oper, DataCzas";

        // ExprAkceptacja: wniosek zaakceptowany
        const string KolumnyDT = Kolumny + ", Akceptacja as ExprAkceptacja";

        public static KPWnioskiPracaZdalna DajObiekt(int? nrEwid, char? typUmowy, string nrUmowy, char? podstDodat, DateTime? dataWniosku)
        {
            // All five key columns must match; the first row becomes the object, and no row gives
            // null.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPWnioskiPracaZdalna where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and PodstDodat=@3 and DataWniosku=@4",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.C(podstDodat), Par.Dt(dataWniosku)));
            return dt.Rows.Count == 0 ? null : DataRow2KPWnioskiPracaZdalna(dt.Rows[0]);
        }

        /// <summary>Wnioski umowy, których okres zachodzi na dataOd..dataDo</summary>
        public static void DajWszystkoUmowaOkres(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, bool tylkoZaakceptowane, DataTable dt)
        {
            // Overlap test: a request counts when OdDnia is not after dataDo and DoDnia is empty
            // or not before dataOd. With OdDnia on day 10 and DoDnia on day 20, a range of days 15
            // to 25 matches, but days 21 to 30 do not, because 20 is before 21. @5 is always
            // passed as true but is referenced only when tylkoZaakceptowane adds its condition. dt
            // is filled through its DataSet and TableName.
            baza.PolDajDS_DA("select " + KolumnyDT + " from KPWnioskiPracaZdalna where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2"
                + " and OdDnia <= @4 and (DoDnia is null or DoDnia >= @3)" + (tylkoZaakceptowane ? " and Akceptacja = @5" : "") + " order by OdDnia",
                dt.TableName, dt.DataSet,
                Par.L(Par.I(umowaId.NrEwid), Par.T(umowaId.TypUmowy.DajKod()), Par.T(umowaId.NrUmowy), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date), Par.B(true)));
        }

        /// <summary>Wnioski osoby (wszystkich umów) w danym trybie udzielenia, których okres zachodzi na dataOd..dataDo</summary>
        public static void DajWszystkoOsobaOkresTrybUdzielenia(int nrEwid, DateTime dataOd, DateTime dataDo, string trybUdzielenia, DataTable dt)
        {
            // Same overlap test over all of the person's contracts, with @2 and @3 as the range
            // bounds and no acceptance filter.
            baza.PolDajDS_DA("select " + KolumnyDT + " from KPWnioskiPracaZdalna where NrEwid=@0 and TrybUdzielenia=@1"
                + " and OdDnia <= @3 and (DoDnia is null or DoDnia >= @2) order by OdDnia",
                dt.TableName, dt.DataSet,
                Par.L(Par.I(nrEwid), Par.T(trybUdzielenia), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public static int DajLiczbeWnioskowWRoku(int rok)
        {
            // Half-open range from 1 January of rok up to but not including 1 January of the next
            // year, so a request stamped late on 31 December still counts. rok must lie between 1
            // and 9998, or the DateTime constructor throws.
            return baza.PolDajInt("select count(*) from KPWnioskiPracaZdalna where DataWniosku >= @0 and DataWniosku < @1",
                Par.L(Par.Dt(new DateTime(rok, 1, 1)), Par.Dt(new DateTime(rok + 1, 1, 1))));
        }

        object[] Parametry()
        {
            // Fifteen values for @0..@14. @14 is the current login and not the oper field, so the
            // stored operator is whoever saves the request.
            return Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.C(podstDodat), Par.Dt(dataWniosku), Par.T(numerWniosku), Par.Dt(odDnia), Par.Dt(doDnia),
                Par.Dt(dataZakonczenia), Par.T(trybUdzielenia), Par.C(zlecajacyStrona), Par.T(zlecajacyNazwa), Par.T(adresPracyZdalnej), Par.B(akceptacja), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into KPWnioskiPracaZdalna(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, GetDate())", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Key columns @0..@4 only locate the row; every other field and the operator are
            // overwritten.
            baza.PolBezW("update KPWnioskiPracaZdalna set NumerWniosku=@5, OdDnia=@6, DoDnia=@7, DataZakonczenia=@8, TrybUdzielenia=@9, ZlecajacyStrona=@10, ZlecajacyNazwa=@11,"
                + " AdresPracyZdalnej=@12, Akceptacja=@13, Oper=@14, DataCzas=GetDate() where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and PodstDodat=@3 and DataWniosku=@4", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Only the five key values are sent, so the other fields may be empty.
            baza.PolBezW("delete from KPWnioskiPracaZdalna where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and PodstDodat=@3 and DataWniosku=@4",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.C(podstDodat), Par.Dt(dataWniosku)));
            return true;
        }

        public static KPWnioskiPracaZdalna DataRow2KPWnioskiPracaZdalna(DataRow dr)
        {
            // Maps each column of the same name to its field; rows from the range queries also
            // carry ExprAkceptacja, which is not read here.
            KPWnioskiPracaZdalna x = new KPWnioskiPracaZdalna();
            x.nrEwid = Kol.I(dr, "NrEwid");
            x.typUmowy = Kol.C(dr, "TypUmowy");
            x.nrUmowy = Kol.T(dr, "NrUmowy");
            x.podstDodat = Kol.C(dr, "PodstDodat");
            x.dataWniosku = Kol.Dt(dr, "DataWniosku");
            x.numerWniosku = Kol.T(dr, "NumerWniosku");
            x.odDnia = Kol.Dt(dr, "OdDnia");
            x.doDnia = Kol.Dt(dr, "DoDnia");
            x.dataZakonczenia = Kol.Dt(dr, "DataZakonczenia");
            x.trybUdzielenia = Kol.T(dr, "TrybUdzielenia");
            x.zlecajacyStrona = Kol.C(dr, "ZlecajacyStrona");
            x.zlecajacyNazwa = Kol.T(dr, "ZlecajacyNazwa");
            x.adresPracyZdalnej = Kol.T(dr, "AdresPracyZdalnej");
            x.akceptacja = Kol.B(dr, "Akceptacja");
            x.oper = Kol.T(dr, "Oper");
            x.dataCzas = Kol.Dt(dr, "DataCzas");
            return x;
        }
    }
}
