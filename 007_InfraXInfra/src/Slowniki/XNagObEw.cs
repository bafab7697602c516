using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Nagłówek obiektu ewidencyjnego (tabela XNagObEw): symbol słownika, jego nazwa, tabela i klasa dziedzinowa,
    /// kategoria (K kontrahenci, O osoby, S segmenty struktury, …), typ, długość i obraz symbolu
    /// </summary>
    [InitDb]
    public class XNagObEw
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string sySlow;
        public string nzSlow;
        public string tabela;
        public char? kategoria;
        public string klasa;
        public char? typSymb;
        public int? dlSymbUzyt;
        public string obraz;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SySlow, NzSlow, Tabela, Kategoria, Klasa, TypSymb, DlSymbUzyt, Obraz, Oper, DataCzas from XNagObEw";

        /// <summary>Nagłówek słownika o podanym symbolu albo null</summary>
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

        /// <summary>Nagłówki słowników kategorii w tabeli XNagObEw zbioru (tylko ta tabela), po symbolu</summary>
        public static DataSet DajWszystkoSingleTableKategoria(DataSet ds, char kategoria)
        {
            return DajWszystko(ds, kategoria);
        }

        /// <summary>Pierwszy (wg symbolu) nagłówek słownika kategorii albo null</summary>
        public static XNagObEw DajPierwszyDlaKategorii(char kategoria)
        {
            DataTable dt = DajWszystko(new DataSet(), kategoria).Tables["XNagObEw"];
            return dt.Rows.Count > 0 ? DataRow2XNagObEw(dt.Rows[0]) : null;
        }

        public static XNagObEw DataRow2XNagObEw(DataRow dr)
        {
            return new XNagObEw
            {
                sySlow = Kol.T(dr, "SySlow"), nzSlow = Kol.T(dr, "NzSlow"), tabela = Kol.T(dr, "Tabela"), kategoria = Kol.C(dr, "Kategoria"),
                klasa = Kol.T(dr, "Klasa"), typSymb = Kol.C(dr, "TypSymb"), dlSymbUzyt = Kol.I(dr, "DlSymbUzyt"), obraz = Kol.T(dr, "Obraz"),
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
    }

    /// <summary>Wybór słownika (obiektu ewidencyjnego) z listy</summary>
    public class FrmWyborSySlow : FrmSlownikBaza
    {
        readonly DataTable dt;

        public FrmWyborSySlow(DataTable dt) : base("Wybór słownika")
        {
            this.dt = dt;
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        protected override DataTable Wczytaj() => dt;

        public DataRow Wybierz(IWin32Window oknoRodzica) => (DataRow)SzukajObiektu(oknoRodzica);
    }
}
