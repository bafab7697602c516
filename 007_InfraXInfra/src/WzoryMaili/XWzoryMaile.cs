using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Wzorce e-maili (tabela XWzoryMaile): wzorzec modułu i funkcji (np. POZ - przypomnienie o zapłacie), nazwa i treść
    /// (ze znacznikami do podstawienia, np. |KONTRAHENT|, |TABELA|)
    /// </summary>
    [InitDb, InitUpr]
    public class XWzoryMaile
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? idWzoru;
        public string modul;
        public string funkcja;
        public string nazwa;
        public string tresc;

        internal const string Kolumny = "select IdWzoru, Modul, Funkcja, Nazwa, Tresc from XWzoryMaile";

        public static XWzoryMaile DataRow2XWzoryMaile(DataRow dr)
        {
            return new XWzoryMaile { idWzoru = Kol.I(dr, "IdWzoru"), modul = Kol.T(dr, "Modul"), funkcja = Kol.T(dr, "Funkcja"), nazwa = Kol.T(dr, "Nazwa"), tresc = Kol.T(dr, "Tresc") };
        }

        /// <summary>Wzorzec o numerze albo null</summary>
        public static XWzoryMaile DajObiekt(int idWzoru)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where IdWzoru = @0", Par.I(idWzoru));
            return dt.Rows.Count > 0 ? DataRow2XWzoryMaile(dt.Rows[0]) : null;
        }

        /// <summary>Wzorce modułu i funkcji (tabela XWzoryMaile zbioru), po nazwie</summary>
        public static DataSet DajWszystkoModulFunkcja(DataSet ds, string modul, string funkcja)
        {
            return baza.PolDajDS_DA(Kolumny + " where Modul = @0 and Funkcja = @1 order by Nazwa", "XWzoryMaile", ds, Par.L(Par.T(modul), Par.T(funkcja)));
        }
    }

    /// <summary>Kontroler wzorców e-maili modułu i funkcji (modulSymbol, funkcjaSymbol)</summary>
    public class CntrlXWzoryMaile
    {
        Uprawnienia upr;
        XOkresy okres;
        public string modulSymbol;
        public string funkcjaSymbol;

        public CntrlXWzoryMaile(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Wzorce modułu i funkcji w tabeli XWzoryMaile zbioru</summary>
        public void GetData(DSXWzoryMaile ds)
        {
            ds.XWzoryMaile.Clear();
            XWzoryMaile.DajWszystkoModulFunkcja(ds, modulSymbol, funkcjaSymbol);
        }

        /// <summary>Wzorzec wybrany z listy wzorców modułu i funkcji; rezygnacja: wzorzec podany</summary>
        public XWzoryMaile Szukaj(XWzoryMaile wzor, IWin32Window oknoRodzica)
        {
            DSXWzoryMaile ds = new DSXWzoryMaile();
            GetData(ds);
            using (FrmWyborSySlow frm = new FrmWyborSySlow(ds.XWzoryMaile) { Text = "Wzorce e-maili" })
            {
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? wzor : XWzoryMaile.DataRow2XWzoryMaile(r);
            }
        }
    }
}
