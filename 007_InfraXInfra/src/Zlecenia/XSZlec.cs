/*
 * Data access for a period's orders and what hangs off them: performers (cost centres) in
 * XSZlecWyk, materials in XSZlecMat, and the cost-centre list in XStanKosz, plus two small
 * controllers. Each data class keeps static database and permission handles, which SetBaza and
 * SetUprawnienia must fill before any query. Rows are read with Kol helpers into nullable fields
 * and written with Par lists whose order fixes @0, @1 and so on. Order, performer and material
 * rows share the key OkresO plus SyZlec, so deleting an order removes the other two first, and
 * performer queries narrow the key further by SyStan.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Zlecenie (obiekt ewidencyjny) okresu (tabela XSZlec): symbol, nazwa, opis, daty otwarcia i zamknięcia</summary>
    [InitDb, InitUpr]
    public class XSZlec
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string syZlec;
        public string nzZlec;
        public string opis;
        public DateTime? dzOtw;
        public DateTime? dzZam;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// This shared column list makes DajWszystkoOkresOMod and DajObiekt return rows that
        /// DataRow2XSZlec can read.
        /// </summary>
        const string Kolumny = "select OkresO, SyZlec, NzZlec, Opis, DzOtw, DzZam, Oper, DataCzas from XSZlec";

        public static DataSet DajWszystkoOkresOMod(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA(Kolumny + " where OkresO = @0 order by SyZlec", "XSZlec", ds, Par.I(okresO));
            return ds;
        }

        public static XSZlec DajObiekt(int okresO, string syZlec)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and SyZlec = @1", Par.L(Par.I(okresO), Par.T(syZlec)));
            return dt.Rows.Count > 0 ? DataRow2XSZlec(dt.Rows[0]) : null;
        }

        /// <summary>Zlecenia kontrahenta (zleceniodawcy) ze wszystkich okresów, do tabeli XSZlec zbioru</summary>
        public static DataSet DajWszystkoSySlowSyKth(DataSet ds, string sySlow, string syKth)
        {
            // Missing texts become empty strings and a missing flag becomes false. A missing
            // opening date or user falls back to the row's DataCzas or Oper; for example, a row
            // with no DzOtw shows its DataCzas there. DzZam and DzTerminWyk stay nullable.
            baza.PolDajDS_DA("select OkresO, SyZlec, coalesce(NzZlec, '') as NaZlec, coalesce(SyGrZlec, '') as SyGrZlec, coalesce(Dawca, false) as Dawca, " +
                "coalesce(Opis, '') as Opis, coalesce(SyZak, '') as SyZak, coalesce(SyStan, '') as SyStan, coalesce(DzOtw, DataCzas) as DzOtw, DzZam, DzTerminWyk, " +
                "coalesce(Status, '') as Status, coalesce(OperOtw, Oper) as OperOtw, coalesce(DataOtw, DataCzas) as DataOtw from XSZlec where SySlow = @0 and SyKth = @1 " +
                "order by OkresO, SyZlec", "XSZlec", ds, Par.L(Par.T(sySlow), Par.T(syKth)));
            return ds;
        }

        public static int IloscWierszy(int okresO)
        {
            return baza.PolDajInt("select count(*) from XSZlec where OkresO = @0", Par.I(okresO));
        }

        /// <summary>Czy któreś zlecenie okresu ma od znaku odZnaku podany fragment symbolu</summary>
        public static bool CzyIstniejeFragmentXSZlec(string fragment, int okresO, int odZnaku)
        {
            // substring is 1-based and takes its length from the fragment. For example, fragment
            // "AB" with odZnaku 3 tests characters three and four, which matches a symbol such as
            // ZLAB01.
            return baza.PolDajInt("select count(*) from XSZlec where OkresO = @0 and substring(SyZlec, @1, @2) = @3",
                Par.L(Par.I(okresO), Par.I(odZnaku), Par.I(fragment.Length), Par.T(fragment))) > 0;
        }

        object[] Wartosci() => Par.L(Par.I(okresO), Par.T(syZlec), Par.T(nzZlec), Par.T(opis), Par.Dt(dzOtw), Par.Dt(dzZam), Par.T(upr.Login));

        /// <summary>Dopisuje zlecenie; bez daty otwarcia otwiera je dziś</summary>
        public bool DopiszDataOtw()
        {
            // Setting dzOtw before the parameters are built means the object itself also carries
            // today's date after the insert.
            if (dzOtw == null) dzOtw = DateTime.Today;
            baza.PolBezW("insert into XSZlec(OkresO, SyZlec, NzZlec, Opis, DzOtw, DzZam, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj(XOkresy okres)
        {
            // The row is found by the object's own okresO and syZlec, so those two cannot change
            // here; every other column, including DzZam, is overwritten.
            baza.PolBezW("update XSZlec set NzZlec=@2, Opis=@3, DzOtw=@4, DzZam=@5, Oper=@6, DataCzas=GetDate() where OkresO=@0 and SyZlec=@1", Wartosci());
            return true;
        }

        /// <summary>Usuwa zlecenie razem z jego wykonawcami i materiałami</summary>
        public bool Usun(XOkresy okres)
        {
            object[] klucz = Par.L(Par.I(okresO), Par.T(syZlec));
            // Commit or rollback, and closing the connection, happen only when OtworzTransakcje
            // returned true; otherwise this method neither ends the transaction nor closes the
            // connection.
            bool trans = baza.OtworzTransakcje();
            try
            {
                // Materials and performers go first, so no child row of the order outlives its
                // header.
                baza.PolBezW("delete from XSZlecMat where OkresO = @0 and SyZlec = @1", klucz);
                baza.PolBezW("delete from XSZlecWyk where OkresO = @0 and SyZlec = @1", klucz);
                baza.PolBezW("delete from XSZlec where OkresO = @0 and SyZlec = @1", klucz);
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // When this method owns the transaction, a failure rolls back all three deletes;
                // the exception is rethrown either way.
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        public static XSZlec DataRow2XSZlec(DataRow dr)
        {
            return new XSZlec
            {
                okresO = Kol.I(dr, "OkresO"), syZlec = Kol.T(dr, "SyZlec"), nzZlec = Kol.T(dr, "NzZlec"), opis = Kol.T(dr, "Opis"),
                dzOtw = Kol.Dt(dr, "DzOtw"), dzZam = Kol.Dt(dr, "DzZam"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Wykonawca zlecenia (tabela XSZlecWyk): stanowisko kosztów z datami otwarcia i zamknięcia</summary>
    [InitDb, InitUpr]
    public class XSZlecWyk
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string syZlec;
        public string syStan;
        public DateTime? dzOtw;
        public DateTime? dzZam;
        public string oper;
        public DateTime? dataCzas;

        const string Zlecenie = " from XSZlecWyk where OkresO = @0 and SyZlec = @1";
        const string BezStan = " and SyStan <> @2";

        static object[] Klucz(int okresO, string syZlec) => Par.L(Par.I(okresO), Par.T(syZlec));
        static object[] Klucz(int okresO, string syZlec, string syStan) => Par.L(Par.I(okresO), Par.T(syZlec), Par.T(syStan));

        /// <summary>Wykonawcy zleceń okresu z nazwami stanowisk i zleceń</summary>
        public static DataSet DajWszystkoOkresOMod(DataSet ds, int okresO)
        {
            // Left joins keep performers whose cost-centre or order row is missing; NzStan or
            // NzZlec is then null.
            baza.PolDajDS_DA("select w.OkresO, w.SyZlec, w.SyStan, s.NzStan, z.NzZlec, w.DzOtw, w.DzZam, w.Oper, w.DataCzas from XSZlecWyk w left outer join XStanKosz s on s.OkresO = w.OkresO and s.SyStan = w.SyStan left outer join XSZlec z on z.OkresO = w.OkresO and z.SyZlec = w.SyZlec where w.OkresO = @0 order by w.SyZlec, w.SyStan", "XSZlecWyk", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>Wykonawcy do wydruku: jak DajWszystkoOkresOMod, po zleceniach i datach otwarcia</summary>
        public static DataSet DajWszystkoOkresODruk(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select w.OkresO, w.SyZlec, w.SyStan, s.NzStan, z.NzZlec, w.DzOtw, w.DzZam, w.Oper, w.DataCzas from XSZlecWyk w left outer join XStanKosz s on s.OkresO = w.OkresO and s.SyStan = w.SyStan left outer join XSZlec z on z.OkresO = w.OkresO and z.SyZlec = w.SyZlec where w.OkresO = @0 order by w.SyZlec, w.DzOtw", "XSZlecWyk", ds, Par.I(okresO));
            return ds;
        }

        public static int DajLiczbeWykonawcow(int okresO, string syZlec) => baza.PolDajInt("select count(*)" + Zlecenie, Klucz(okresO, syZlec));
        /// <summary>
        /// Counts the performers still open; zero for an order that has performers means all of
        /// them are closed.
        /// </summary>
        public static int IlePustychDatZamkniecia(int okresO, string syZlec) => baza.PolDajInt("select count(*)" + Zlecenie + " and DzZam is null", Klucz(okresO, syZlec));
        public static int IlePustychDatZamknieciaBezStan(int okresO, string syZlec, string syStan) => baza.PolDajInt("select count(*)" + Zlecenie + BezStan + " and DzZam is null", Klucz(okresO, syZlec, syStan));

        /// <summary>Najpóźniejsza data zamknięcia wykonawców zlecenia (brak: wyjątek)</summary>
        public static DateTime? DajNajmlodszaDateZamkniecia(int okresO, string syZlec) => Data(baza.PolDajDT_DA("select max(DzZam)" + Zlecenie, Klucz(okresO, syZlec)));
        /// <summary>
        /// Gives the latest closing date among the order's other performers, leaving out the given
        /// cost centre.
        /// </summary>
        public static DateTime? DajNajmlodszaDateZamknieciaBezStan(int okresO, string syZlec, string syStan) => Data(baza.PolDajDT_DA("select max(DzZam)" + Zlecenie + BezStan, Klucz(okresO, syZlec, syStan)));
        /// <summary>Najwcześniejsza data otwarcia wykonawców zlecenia (brak: wyjątek)</summary>
        public static DateTime? DajNajstarszaDateOtwarcia(int okresO, string syZlec) => Data(baza.PolDajDT_DA("select min(DzOtw)" + Zlecenie, Klucz(okresO, syZlec)));

        /// <summary>
        /// Reads the single aggregate cell and casts it, so max or min must have found at least one
        /// date.
        /// </summary>
        static DateTime? Data(DataTable dt) => (DateTime)dt.Rows[0][0];

        public static bool CzyIstnieje(int okresO, string syZlec, string syStan) => baza.PolDajInt("select count(*)" + Zlecenie + " and SyStan = @2", Klucz(okresO, syZlec, syStan)) > 0;

        object[] Wartosci() => Par.L(Par.I(okresO), Par.T(syZlec), Par.T(syStan), Par.Dt(dzOtw), Par.Dt(dzZam), Par.T(upr.Login));

        /// <summary>Dopisuje wykonawcę; bez daty otwarcia otwiera go dziś</summary>
        public bool DopiszDataOtw()
        {
            if (dzOtw == null) dzOtw = DateTime.Today;
            baza.PolBezW("insert into XSZlecWyk(OkresO, SyZlec, SyStan, DzOtw, DzZam, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the dates and audit columns change; the order and cost centre form the key and
            // stay as they are.
            baza.PolBezW("update XSZlecWyk set DzOtw=@3, DzZam=@4, Oper=@5, DataCzas=GetDate() where OkresO=@0 and SyZlec=@1 and SyStan=@2", Wartosci());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete" + Zlecenie + " and SyStan = @2", Par.L(Par.I(okresO), Par.T(syZlec), Par.T(syStan)));
            return true;
        }

        public static XSZlecWyk DataRow2XSZlecWyk(DataRow dr)
        {
            return new XSZlecWyk
            {
                okresO = Kol.I(dr, "OkresO"), syZlec = Kol.T(dr, "SyZlec"), syStan = Kol.T(dr, "SyStan"), dzOtw = Kol.Dt(dr, "DzOtw"),
                dzZam = Kol.Dt(dr, "DzZam"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Materiał zlecenia (tabela XSZlecMat): symbol asortymentu, ilość, jednostka</summary>
    [InitDb, InitUpr]
    public class XSZlecMat
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string syZlec;
        public int? lp;
        public string syMat;
        public decimal? ilosc;
        public string jm;

        /// <summary>Dopisuje materiał jako następną pozycję zlecenia</summary>
        public bool Dopisz()
        {
            // The next position is the order's current highest Lp plus one; for example, positions
            // 1 to 3 give Lp 4. lp is stored on the object before the insert uses it.
            lp = baza.PolDajInt("select max(Lp) from XSZlecMat where OkresO = @0 and SyZlec = @1", Par.L(Par.I(okresO), Par.T(syZlec))) + 1;
            baza.PolBezW("insert into XSZlecMat(OkresO, SyZlec, Lp, SyMat, Ilosc, Jm, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate())",
                Par.L(Par.I(okresO), Par.T(syZlec), Par.I(lp), Par.T(syMat), Par.D(ilosc), Par.T(jm), Par.T(upr.Login)));
            return true;
        }
    }

    /// <summary>Kontroler materiałów zleceń</summary>
    public class CntrlXSZlecMat
    {
        public CntrlXSZlecMat(Uprawnienia upr, XOkresy okres)
        {
        }

        /// <summary>Dopisuje materiał do zlecenia oknem; null: rezygnacja</summary>
        public XSZlecMat Dodaj(XSZlec zlec, IWin32Window oknoRodzica)
        {
            // The new material carries only the order's period and symbol; the window fills the
            // rest, and its save goes through XSZlecMat.Dopisz.
            return new FrmXSZlecMatDM().Dodaj(new XSZlecMat { okresO = zlec.okresO, syZlec = zlec.syZlec }, oknoRodzica);
        }
    }

    /// <summary>Dopisanie materiału zlecenia</summary>
    public class FrmXSZlecMatDM : FrmEdycjaBaza
    {
        public FrmXSZlecMatDM() : base("Materiał zlecenia")
        {
            DodajPole("Symbol asortymentu", "syMat");
            DodajPole("Ilość", "ilosc");
            DodajPole("Jednostka", "jm");
        }

        public XSZlecMat Dodaj(XSZlecMat mat, IWin32Window oknoRodzica) => (XSZlecMat)Edytuj(mat, true, oknoRodzica);

        /// <summary>
        /// Only the asortyment symbol is required; quantity and unit may stay empty.
        /// </summary>
        protected override string Sprawdz() => string.IsNullOrEmpty(((XSZlecMat)obiekt).syMat) ? "Podaj symbol asortymentu" : null;

        protected override void Zapisz() => ((XSZlecMat)obiekt).Dopisz();
    }

    /// <summary>Stanowisko kosztów okresu (tabela XStanKosz)</summary>
    [InitDb]
    public class XStanKosz
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syStan;
        public string naStan;

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // NzStan is the column DataRow2XStanKosz reads into naStan, so rows from this list
            // convert directly.
            baza.PolDajDS_DA("select OkresO, SyStan, NzStan, Oper, DataCzas from XStanKosz where OkresO = @0 order by SyStan", "XStanKosz", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>
        /// Works like the order fragment check: substring from odZnaku (1-based) over the
        /// fragment's length, true when any cost centre of the period matches.
        /// </summary>
        public static bool CzyIstniejeFragment(string fragment, int okresO, int odZnaku)
        {
            return baza.PolDajInt("select count(*) from XStanKosz where OkresO = @0 and substring(SyStan, @1, @2) = @3",
                Par.L(Par.I(okresO), Par.I(odZnaku), Par.I(fragment.Length), Par.T(fragment))) > 0;
        }

        public static XStanKosz DajObiekt(int okresO, string syStan)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, SyStan, NzStan from XStanKosz where OkresO = @0 and SyStan = @1", Par.L(Par.I(okresO), Par.T(syStan)));
            return dt.Rows.Count > 0 ? DataRow2XStanKosz(dt.Rows[0]) : null;
        }

        public static XStanKosz DataRow2XStanKosz(DataRow dr) => new XStanKosz { okresO = Kol.I(dr, "OkresO"), syStan = Kol.T(dr, "SyStan"), naStan = Kol.T(dr, "NzStan") };
    }

    /// <summary>Kontroler stanowisk kosztów: wybór stanowiska, sprawdzenie fragmentu symbolu</summary>
    public class CntrlXStanKosz
    {
        readonly XOkresy okres;

        public CntrlXStanKosz(Uprawnienia upr, XOkresy okres)
        {
            this.okres = okres;
        }

        /// <summary>
        /// Passes straight to XStanKosz; the okresO argument, not the controller's period, selects
        /// the rows.
        /// </summary>
        public bool CzyIstniejeFragmentXStanKosz(string fragment, int okresO, int odZnaku) => XStanKosz.CzyIstniejeFragment(fragment, okresO, odZnaku);

        public XStanKosz Szukaj(IWin32Window oknoRodzica)
        {
            // Loads the controller's period and lets the user pick in FrmWyborSySlow. No picked
            // row gives null, and a picked row becomes an XStanKosz.
            DataTable dt = XStanKosz.DajWszystkoOkresO(new DSXStanKosz(), okres.okresO).Tables["XStanKosz"];
            using (FrmWyborSySlow frm = new FrmWyborSySlow(dt) { Text = "Stanowiska kosztów" })
            {
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? null : XStanKosz.DataRow2XStanKosz(r);
            }
        }
    }
}
