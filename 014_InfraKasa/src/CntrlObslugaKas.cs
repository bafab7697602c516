using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.XInfra;
using static Infra.Kasa.ParametryKasy;

namespace Infra.Kasa
{
    /// <summary>
    /// Obsługa kasy (rejestru kasowego) w okresie: jej bieżący (ostatni) raport kasowy i dane okna wprowadzania
    /// dokumentu kasowego (rodzaje dokumentów, komu, treści i symbole rozrachunków, pozycje dokumentu, stan kasy, obroty
    /// raportu, wybór nierozliczonych rozrachunków kontrahenta). Tryb faktury (modulFaktura): dokument zapłaty faktury
    /// z pozycjami faktury (fakturaPozycje) i rodzajem fakturaSyRodzDokum.
    /// </summary>
    public class CntrlObslugaKas
    {
        private Uprawnienia upr;
        private XOkresy okres;
        private DostepBd baza;

        /// <summary>Symbol kasy (rejestru kasowego)</summary>
        public string SyRejestru { get; private set; }
        /// <summary>Słownik obiektów ewidencyjnych kasy (podrejestry), z rejestru</summary>
        public string SySlowObEw { get; set; }
        /// <summary>Bieżący raport kasowy</summary>
        public KASARaportyObroty kasaRaportyObroty;
        /// <summary>Pozycja raportu ostatnio zapisanego dokumentu</summary>
        public int lpPozycjiRaportu;
        public bool modulFaktura;
        public string fakturaSyRodzDokum;
        public DataTable fakturaPozycje;

        public CntrlObslugaKas(Uprawnienia upr, XOkresy okres, string syRejestru)
        {
            this.upr = upr;
            this.okres = okres;
            baza = upr.DajDostepBd();
            SyRejestru = syRejestru;
            kasaRaportyObroty = KASARaportyObroty.DajOstatni(okres.okresO, syRejestru);
        }

        /// <summary>Okno wprowadzania dokumentu kasowego do bieżącego raportu (z dokumentem: jego zmiana)</summary>
        public void WprowadzDokument(IWin32Window okno, KASADokumentyNaglowki dokument = null)
        {
            if (kasaRaportyObroty == null)
            {
                MessageBox.Show("Kasa " + SyRejestru + " nie ma otwartego raportu kasowego.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (FrmDokumentWprowadzanie frm = new FrmDokumentWprowadzanie(upr, this, dokument != null, dokument, okres))
                frm.ShowDialog(okno);
        }

        public void DajSyRodzDok(DSObslugaKas ds)
        {
            ds.KASARodzajeDok.Clear();
            KASARodzajeDok.DajWszystkoDlaRejestru(ds, okres.okresO, SyRejestru);
        }

        /// <summary>Obiekty słownika kasy (podrejestry): kontrahenci albo osoby (tabela Analityka: Symbol, Nazwa)</summary>
        public void DajSySyAnalObEw(string sySlow, DSObslugaKas ds)
        {
            ds.Analityka.Clear();
            XNagObEw nag = XNagObEw.DajXNagObEw(sySlow);
            string tabela = (nag?.tabela ?? "").ToUpper();
            DataTable dt = tabela == "XSLKTH" ? baza.PolDajDT_DA("select SyKth Symbol, NaSkrKth Nazwa from XSlKth where SySlow=@0 order by SyKth", T(sySlow))
                : tabela == "XKOP" ? baza.PolDajDT_DA("select NrEwid, Nazwisko, Imie1 from XKOP where SySlow=@0 order by NrEwid", T(sySlow)) : null;
            if (dt == null) return;
            foreach (DataRow r in dt.Rows)
                ds.Analityka.AddAnalitykaRow(tabela == "XKOP" ? r["NrEwid"].ToString() : r["Symbol"].ToString().Trim(),
                    tabela == "XKOP" ? (r["Nazwisko"] + " " + r["Imie1"]).Trim() : r["Nazwa"].ToString());
        }

        /// <summary>Komu wystawia się dokument: bez słownika (nazwa i adres wpisane) albo słowniki kontrahentów i osób</summary>
        public void DajXNagObEw(DSObslugaKas ds)
        {
            ds.XNagObEw.Clear();
            ds.XNagObEw.AddXNagObEwRow("", "(bez słownika)", "");
            foreach (DataRow r in XNagObEw.DajWszystko(new DataSet()).Tables["XNagObEw"].Rows)
            {
                string tabela = (r["Tabela"] as string ?? "").Trim().ToUpper();
                if (tabela == "XSLKTH" || tabela == "XKOP")
                    ds.XNagObEw.AddXNagObEwRow(r["SySlow"].ToString().Trim(), r["NzSlow"] as string ?? "", tabela);
            }
        }

        public void DajTresci(DSObslugaKas ds)
        {
            ds.FKTresciDekrety.Clear();
            FKTresciDekrety.DajWszystko(ds);
        }

        public void DajFkRozrachTran(DSObslugaKas ds)
        {
            ds.FKRozrachTran.Clear();
            FKRozrachTran.DajWszystko(okres.okresO, ds);
        }

        /// <summary>Klasyfikacje pozycji rodzaju dokumentu kasy (ze schematem dekretacji)</summary>
        public void DajKlasyfikatoryPozDok(DSObslugaKas ds, string syRodzDokumentu)
        {
            ds.KASAPozycjeSchematy.Clear();
            foreach (DataRow r in KASAPozycjeSchematy.DajWszystko(new DataSet()).Tables["KASAPozycjeSchematy"].Rows)
                if (Convert.ToInt32(r["OkresO"]) == okres.okresO && r["SyRejestru"].ToString() == SyRejestru && r["SyRodzDokumentu"].ToString() == syRodzDokumentu)
                    ds.KASAPozycjeSchematy.AddKASAPozycjeSchematyRow((short)okres.okresO, SyRejestru, syRodzDokumentu, r["SyKlasyfPoz"].ToString(), r["SySchematu"] as string, null);
        }

        /// <summary>Pozycje dokumentu z pozycji lp bieżącego raportu do siatki okna (kwota przychodu albo rozchodu)</summary>
        public void DajPozycjeDoGrida(int lp, DSObslugaKas ds)
        {
            DataTable dt = KASADokumentyPozycje.DajWszystkoDlaDokumentu(new DataSet(), okres.okresO, SyRejestru, kasaRaportyObroty.nrKolejnyRK.Value, lp).Tables["KASADokumentyPozycje"];
            foreach (DataRow r in dt.Rows)
                ds.Pozycje.AddPozycjeRow(Convert.ToInt16(r["LpOperacji"]), (D(r, "KwotaWn") ?? 0) + (D(r, "KwotaMa") ?? 0), T(r, "SyDokRozrach") ?? "",
                    T(r, "NrDokumentuKth") ?? "", T(r, "TrescOperacji") ?? "", T(r, "SyKlasyfPoz"));
        }

        /// <summary>Stan kasy: saldo początkowe raportu i zapisane w nim przychody minus rozchody</summary>
        public decimal DajRazemRaport()
        {
            DataTable dt = baza.PolDajDT_DA("select sum(KwotaWn) - sum(KwotaMa) from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2",
                L(S(okres.okresO), T(SyRejestru), I(kasaRaportyObroty.nrKolejnyRK)));
            return (kasaRaportyObroty.saldoPoczatkowe ?? 0) + (dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0 : Convert.ToDecimal(dt.Rows[0][0]));
        }

        /// <summary>Raport przechodzi na analitykę (podrejestr) syAnal</summary>
        public void ZmienDopiszKasaRaportyObroty(string syAnal)
        {
            kasaRaportyObroty.syAnalObEw = syAnal;
        }

        /// <summary>Obroty raportu: sumy przychodów (Wn) i rozchodów (Ma) jego dokumentów</summary>
        public void ZliczObrotyKasy()
        {
            DataTable dt = baza.PolDajDT_DA("select sum(KwotaWn), sum(KwotaMa) from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2",
                L(S(okres.okresO), T(SyRejestru), I(kasaRaportyObroty.nrKolejnyRK)));
            kasaRaportyObroty.obrotyWn = dt.Rows[0].IsNull(0) ? 0 : Convert.ToDecimal(dt.Rows[0][0]);
            kasaRaportyObroty.obrotyMa = dt.Rows[0].IsNull(1) ? 0 : Convert.ToDecimal(dt.Rows[0][1]);
        }

        /// <summary>
        /// Nierozliczone rozrachunki kontrahenta o symbolu rozrachunku pozycji (należności albo zobowiązania, jak symbol) do
        /// zaznaczenia w oknie wyboru: tabela z kolumnami DoRaportu, Kwota, NrDokumentu, SyDokRozrach; null, gdy ich nie ma
        /// albo wybór anulowano
        /// </summary>
        public DataTable WybierzDokumenty(DSObslugaKas.PozycjeRow pozycja, string sySlow, string syKth, IWin32Window okno)
        {
            FKRozrachTran tran = FKRozrachTran.DajObiekt(okres.okresO, pozycja.SyDokRozrach);
            char rodzaj = tran == null || tran.rozrachTran == '\0' ? '%' : tran.rozrachTran;
            string waluta = string.IsNullOrEmpty(kasaRaportyObroty.syWaluty) ? "%" : kasaRaportyObroty.syWaluty;
            DataTable rozrachunki = FKRDekrety.DajRDekretyDoWyboruKasa_HB(okres.okresO, sySlow, syKth, waluta, rodzaj, new DataTable(), true);
            DataTable wynik = new DataTable("Dokumenty");
            wynik.Columns.Add("DoRaportu", typeof(bool));
            wynik.Columns.Add("NrDokumentu", typeof(string));
            wynik.Columns.Add("Kwota", typeof(decimal));
            wynik.Columns.Add("SyDokRozrach", typeof(string));
            foreach (DataRow r in rozrachunki.Rows)
            {
                decimal kwota = (D(r, "KwotaDoZaplatyPLN") ?? 0) + (D(r, "KwotaDoWyplatyPLN") ?? 0);
                if (kwota != 0)
                    wynik.Rows.Add(false, T(r, "NrDokumentu") ?? "", Math.Abs(kwota), pozycja.SyDokRozrach);
            }
            if (wynik.Rows.Count == 0)
                return null;
            using (FrmWyborDokumentowKasa frm = new FrmWyborDokumentowKasa(wynik))
                return frm.ShowDialog(okno) == DialogResult.OK ? wynik : null;
        }
    }
}
