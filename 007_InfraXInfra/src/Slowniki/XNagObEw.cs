using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Nagłówek obiektu ewidencyjnego (tabela XNagObEw): symbol słownika, jego nazwa, tabela i klasa dziedzinowa,
    /// kategoria (K kontrahenci, O osoby, S segmenty struktury, …), typ, długość i obraz symbolu
    /// </summary>
    [InitDb, InitUpr]
    public class XNagObEw : Infra.Standardy.IKlasaDziedzinowa
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        static Uprawnienia upr;

        public string sySlow;
        public string nzSlow;
        public string tabela;
        public char? kategoria;
        public string klasa;
        public char? typSymb;
        public int? dlSymbUzyt;
        public string obraz;
        /// <summary>Czy symbole obiektów słownika nadaje numerator (numeracja automatyczna)</summary>
        public bool nrAuto;
        /// <summary>Konstrukcja wykazu słownika (P: analityki budowane z planu kont)</summary>
        public char? konstrukcjaWykazu;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SySlow, NzSlow, Tabela, Kategoria, Klasa, TypSymb, DlSymbUzyt, Obraz, NrAuto, KonstrukcjaWykazu, Oper, DataCzas from XNagObEw";

        /// <summary>Nagłówek słownika o podanym symbolu albo null</summary>
        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return DajXNagObEw(klucz); }

        public bool I_SprawdzPoprawnosc(string klucz) { return DajXNagObEw(klucz) != null; }

        public string I_PobierzOpis(string klucz) { XNagObEw x = DajXNagObEw(klucz); return x == null ? "" : x.nzSlow; }

        public string I_DajKlucz() { return sySlow; }

        public static XNagObEw DajXNagObEw(string sySlow)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SySlow = @0", Par.T(sySlow));
            return dt.Rows.Count > 0 ? DataRow2XNagObEw(dt.Rows[0]) : null;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            return DajWszystko(ds, '\0');
        }

        /// <summary>Nagłówki słowników kategorii ('\0': wszystkich), po symbolu</summary>
        public static DataSet DajWszystko(DataSet ds, char kategoria)
        {
            if (kategoria == '\0') baza.PolDajDS_DA(Kolumny + " order by SySlow", "XNagObEw", ds);
            else baza.PolDajDS_DA(Kolumny + " where Kategoria = @0 order by SySlow", "XNagObEw", ds, Par.C(kategoria));
            return ds;
        }

        /// <summary>Nagłówki wszystkich słowników w tabeli XNagObEw zbioru (tylko ta tabela), po symbolu</summary>
        public static DataSet DajWszystkoSingleTable(DataSet ds)
        {
            return DajWszystko(ds, '\0');
        }

        /// <summary>Nagłówki podanych słowników (tabela XNagObEw zbioru)</summary>
        public static DataSet DajWszystkoDlaSySlows(DataSet ds, IEnumerable<string> sySlows)
        {
            foreach (string s in sySlows.Distinct())
                baza.PolDajDS_DA(Kolumny + " where SySlow = @0", "XNagObEw", ds, Par.T(s));
            return ds;
        }

        /// <summary>Słowniki kontrahentów i osób (kategorie K, O) i kartoteki osobowej pracowników (XKOP): symbol i nazwa</summary>
        public static KodOpis[] DajSlownikiKthOsobyPracownicySkrot()
        {
            return baza.PolDajDT_DA("select SySlow, NzSlow from XNagObEw where Kategoria in ('K', 'O') or Tabela = 'XKOP' order by SySlow").Rows.Cast<DataRow>()
                .Select(r => new KodOpis(r["SySlow"].ToString(), Convert.ToString(r["NzSlow"]))).ToArray();
        }

        /// <summary>Nagłówki słowników kategorii w tabeli XNagObEw zbioru (tylko ta tabela), po symbolu</summary>
        public static DataSet DajWszystkoSingleTableKategoria(DataSet ds, char kategoria)
        {
            return DajWszystko(ds, kategoria);
        }

        /// <summary>Symbol pierwszego (wg symbolu) słownika kategorii albo null</summary>
        public static string DajPierwszyDlaKategorii(char kategoria)
        {
            DataTable dt = DajWszystko(new DataSet(), kategoria).Tables["XNagObEw"];
            return dt.Rows.Count > 0 ? DataRow2XNagObEw(dt.Rows[0]).sySlow : null;
        }

        public static XNagObEw DataRow2XNagObEw(DataRow dr)
        {
            return new XNagObEw
            {
                sySlow = Kol.T(dr, "SySlow"), nzSlow = Kol.T(dr, "NzSlow"), tabela = Kol.T(dr, "Tabela"), kategoria = Kol.C(dr, "Kategoria"),
                klasa = Kol.T(dr, "Klasa"), typSymb = Kol.C(dr, "TypSymb"), dlSymbUzyt = Kol.I(dr, "DlSymbUzyt"), obraz = Kol.T(dr, "Obraz"),
                nrAuto = Kol.B(dr, "NrAuto") ?? false, konstrukcjaWykazu = Kol.C(dr, "KonstrukcjaWykazu"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Nazwa słownika (obiektu ewidencyjnego) w innym języku (tabela XNagObEwJez)</summary>
    [InitDb]
    public class XNagObEwJez
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string syJezyka;
        public string sySlow;
        public string nzSlowJez = "";

        /// <summary>Nazwa w języku; brak tłumaczenia: obiekt z pustą nazwą</summary>
        public static XNagObEwJez DajObiekt(string syJezyka, string sySlow)
        {
            string nz = baza.PolDajStr("select NzSlowJez from XNagObEwJez where SyJezyka = @0 and SySlow = @1", Par.L(Par.T(syJezyka), Par.T(sySlow)));
            return new XNagObEwJez { syJezyka = syJezyka, sySlow = sySlow, nzSlowJez = nz ?? "" };
        }
    }

    /// <summary>Kontroler nagłówków obiektów ewidencyjnych</summary>
    public class CntrlXNagObEw
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlXNagObEw(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXNagObEw DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXNagObEw(upr, okres);
        }

        public XNagObEw DajXNagObEw(string sySlow)
        {
            return XNagObEw.DajXNagObEw(sySlow);
        }

        /// <summary>
        /// Symbole słowników kategorii; z wyborem: te, które operator wskaże w oknie (null: rezygnacja),
        /// bez wyboru: wszystkie, po symbolu
        /// </summary>
        public string[] WybierzSySlow(bool wybor, char kategoria, IWin32Window oknoRodzica)
        {
            DataTable dt = XNagObEw.DajWszystko(new DataSet(), kategoria).Tables["XNagObEw"];
            List<string> symbole = new List<string>();
            if (!wybor)
            {
                foreach (DataRow r in dt.Rows) symbole.Add(r["SySlow"].ToString());
                return symbole.ToArray();
            }
            using (FrmWyborSySlow frm = new FrmWyborSySlow(dt))
            {
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? null : new[] { r["SySlow"].ToString() };
            }
        }
        /// <summary>Okno słowników (nagłówków obiektów ewidencyjnych); szukanie: z wyborem słownika</summary>
        public void PokazSlownik(bool szukanie, IWin32Window oknoRodzica)
        {
            if (szukanie) { Szukaj(oknoRodzica); return; }
            using (FrmWyborSySlow frm = new FrmWyborSySlow(XNagObEw.DajWszystko(new DataSet()).Tables["XNagObEw"])) frm.ShowDialog(oknoRodzica);
        }

        /// <summary>Wybór słownika z wszystkich; null: rezygnacja</summary>
        public XNagObEw Szukaj(IWin32Window oknoRodzica) => Szukaj(XNagObEw.DajWszystko(new DataSet()).Tables["XNagObEw"], null, oknoRodzica);

        /// <summary>Wybór słownika kategorii; null: rezygnacja</summary>
        public XNagObEw Szukaj(char kategoria, IWin32Window oknoRodzica) => Szukaj(XNagObEw.DajWszystko(new DataSet(), kategoria).Tables["XNagObEw"], null, oknoRodzica);

        /// <summary>Wybór słownika z wszystkich, z kursorem na podanym; null: rezygnacja</summary>
        public XNagObEw Szukaj(string sySlow, IWin32Window oknoRodzica) => Szukaj(XNagObEw.DajWszystko(new DataSet()).Tables["XNagObEw"], sySlow, oknoRodzica);

        XNagObEw Szukaj(DataTable dt, string sySlow, IWin32Window oknoRodzica)
        {
            using (FrmWyborSySlow frm = new FrmWyborSySlow(dt))
            {
                frm.Startowy = sySlow;
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? null : XNagObEw.DataRow2XNagObEw(r);
            }
        }
    }


    /// <summary>Wybór słownika (obiektu ewidencyjnego) z listy</summary>
    public class FrmWyborSySlow : FrmSlownikBaza
    {
        readonly DataTable dt;

        public FrmWyborSySlow(DataTable dt) : base("Wybór słownika")
        {
            this.dt = dt;
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
            Shown += (s, e) =>
            {
                if (string.IsNullOrEmpty(Startowy)) return;
                foreach (DataGridViewRow w in grid.Rows)
                    if (((w.DataBoundItem as DataRowView)?.Row["SySlow"]).ToString() == Startowy) { grid.CurrentCell = w.Cells[0]; break; }
            };
        }

        /// <summary>Słownik, na którym okno staje po otwarciu</summary>
        public string Startowy { get; set; }

        protected override DataTable Wczytaj() => dt;

        public DataRow Wybierz(IWin32Window oknoRodzica) => (DataRow)SzukajObiektu(oknoRodzica);
    }
}
