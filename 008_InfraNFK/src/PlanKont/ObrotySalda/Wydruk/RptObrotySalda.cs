/*
 * Turns statement rows into a flat DataTable with the account, its name and, for each column
 * number, two decimal columns, then adds total rows for synthetic accounts. It prints the table
 * through FrmWydruk with a C1Report detail section built column by column. A PokazWyborParametrow*
 * call must come first: it creates the print window that the PokazWydruk* methods fill and show,
 * and Drukuj throws when no window was created. Column captions come from the template's
 * functions, translated to the print language when a translation exists; journals get fixed
 * captions, and settlement files get "Kolumna n". The print window is disposed after a cancelled
 * parameter dialog or after printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.PlanKont.ObrotySalda.Wydruk
{
    /// <summary>
    /// Wydruk zestawienia obrotów i sald: konto, nazwa i kolumny wzorca prezentacji (pierwsza kwota kolumny, dla
    /// sald dwustronnych także druga), wiersz sumy kont syntetycznych bilansowych i pozabilansowych. Z obrotówki,
    /// z dzienników (obroty Wn i Ma okresu) i z kartotek rozrachunków. Najpierw PokazWyborParametrow*, potem PokazWydruk*.
    /// </summary>
    public class RptObrotySalda : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlObrotySalda cntrl;
        private readonly XOkresy okres;
        private readonly C1Report rptRaportWyboru = new C1Report { ReportName = "raportWyboru" };
        private readonly C1Report rptDetale = new C1Report { ReportName = "Obroty i salda" };
        private readonly BindingSource bds = new BindingSource();
        /// <summary>
        /// Created by PokazWyborParametrowDla and used by Drukuj to show and then dispose the
        /// printout.
        /// </summary>
        private FrmWydruk cWydruk;
        /// <summary>
        /// Stays "PL", meaning Polish function names, unless PokazWyborParametrow copies the
        /// language chosen in the print window.
        /// </summary>
        private string syJezyka = "PL";

        public RptObrotySalda(Uprawnienia upr, CntrlObrotySalda cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public bool PokazWyborParametrow(string funkcjaSymbol, IWin32Window oknoRodzica)
        {
            if (!PokazWyborParametrowDla(funkcjaSymbol, oknoRodzica))
                return false;
            // opisy kolumn wzorca prezentacji w języku wybranym w oknie wydruku
            syJezyka = cWydruk.SyJezyka;
            return true;
        }

        public bool PokazWyborParametrowDlaDziennikow(IWin32Window oknoRodzica)
        {
            return PokazWyborParametrowDla("FK-EWDziennik-01", oknoRodzica);
        }

        public bool PokazWyborParametrowDlaKartotekiRozr(IWin32Window oknoRodzica)
        {
            return PokazWyborParametrowDla("FK-EWKartotekiR-01", oknoRodzica);
        }

        private bool PokazWyborParametrowDla(string idOperatu, IWin32Window oknoRodzica)
        {
            // Anuluj is read right after construction; when it is true, the window is disposed and
            // false is returned.
            cWydruk = new FrmWydruk(oknoRodzica, upr, "NFK", idOperatu, rptRaportWyboru, null, null, null, rptDetale, null, bds, null, okres);
            if (cWydruk.Anuluj)
            {
                cWydruk.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>Wydruk zestawienia obrotówki wg jej wzorca prezentacji</summary>
        public void PokazWydruk(ParametryRaportu parametry, IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaKont, IWin32Window oknoRodzica)
        {
            DSObrotySalda ds = new DSObrotySalda();
            cntrl.DajNazwyFunkcjiDoRaportu(ds.FKObrotySaldaFunkcje);
            // Loads the template's columns, each with a row/column number and a function symbol.
            cntrl.DajFunkcjeDlaWzorcaPrezentacji(okres.okresO, parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, ds.FKObrotySaldaWzorceSzablony);
            Dictionary<short, string> opisy = new Dictionary<short, string>();
            foreach (DSObrotySalda.FKObrotySaldaWzorceSzablonyRow kol in ds.FKObrotySaldaWzorceSzablony)
            {
                // May be null when the function has no entry in FKObrotySaldaFunkcje.
                DSObrotySalda.FKObrotySaldaFunkcjeRow f = ds.FKObrotySaldaFunkcje.FindByFunObrSaldaSymb(kol.FunObrSaldaSymb);
                // tłumaczenie nazwy funkcji w języku wydruku, a bez niego nazwa polska
                FKObrotySaldaFunkcjeJez tlum = syJezyka.ToUpper() == "PL" ? null : cntrl.DajTlumaczenieFunkcji(kol.FunObrSaldaSymb, syJezyka);
                // Priority: a non-empty translated name, then the Polish report name, then the
                // bare function symbol; keyed by the column number.
                opisy[kol.WzrObrSaldaNrKolWiersza] = tlum != null && !string.IsNullOrEmpty(tlum.funObrSaldaNzRaport1) ? tlum.funObrSaldaNzRaport1
                    : f == null || f.IsFunObrSaldaNzRaport1Null() ? kol.FunObrSaldaSymb : f.FunObrSaldaNzRaport1;
            }
            Drukuj("Obroty i salda - " + parametry.FunkcjaSymbol + " wzorzec " + parametry.WzorzecPrezentacji, opisy, dane, oknoRodzica);
        }

        /// <summary>Wydruk zestawienia obrotów i sald z dzienników (obroty Wn i Ma okresu dziennika)</summary>
        public void PokazWydrukDzienniki(ParametryDziennikow parametry, IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaKont, IWin32Window oknoRodzica)
        {
            // Journals always print two columns, turnover Wn as 1 and Ma as 2.
            Dictionary<short, string> opisy = new Dictionary<short, string> { { 1, "Obroty Wn" }, { 2, "Obroty Ma" } };
            Drukuj("Dziennik - zestawienie obrotów i sald", opisy, dane, oknoRodzica);
        }

        /// <summary>Wydruk zestawienia obrotów i sald kartoteki rozrachunków</summary>
        public void PokazWydrukRozrachunki(ParametryRozr parametry, IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaKont, IWin32Window oknoRodzica)
        {
            // No captions, so every column is labelled "Kolumna n".
            Drukuj("Kartoteki rozrachunków - zestawienie obrotów i sald", new Dictionary<short, string>(), dane, oknoRodzica);
        }

        private void Drukuj(string tytul, Dictionary<short, string> opisyKolumn, IEnumerable<KontaDoZestObrotySalda> dane, IWin32Window oknoRodzica)
        {
            if (cWydruk == null)
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            // Null data gives an empty table; working total rows are dropped because totals are
            // added below.
            KontaDoZestObrotySalda[] konta = (dane ?? new KontaDoZestObrotySalda[0]).Where(k => !k.CzyRoboczyWierszSumy).ToArray();
            // The number of column pairs is the larger of the highest caption key and the highest
            // NrKolWiersza. For example, captions {1,2} with amounts up to 3 give 3 pairs; with
            // neither, there are 0 pairs and only account and name.
            short liczbaKolumn = (short)Math.Max(opisyKolumn.Keys.DefaultIfEmpty((short)0).Max(),
                konta.SelectMany(k => k.Kwoty).Select(k => k.NrKolWiersza).DefaultIfEmpty((short)0).Max());

            DataTable wydruk = new DataTable("ObrotySalda");
            wydruk.Columns.Add("Konto", typeof(string));
            wydruk.Columns.Add("NazwaKonta", typeof(string)).Caption = "Nazwa konta";
            for (short nr = 1; nr <= liczbaKolumn; nr++)
            {
                string opis;
                // TryGetValue sets opis to null when the key is missing, so the second caption
                // falls back to "Kolumna n (2)".
                wydruk.Columns.Add("Kwota" + nr, typeof(decimal)).Caption = opisyKolumn.TryGetValue(nr, out opis) ? opis : "Kolumna " + nr;
                wydruk.Columns.Add("Kwota" + nr + "_2", typeof(decimal)).Caption = (opis ?? "Kolumna " + nr) + " (2)";
            }
            foreach (KontaDoZestObrotySalda konto in konta)
                DodajWiersz(wydruk, konto.WyborKontoPrezentacjaDoWydrukow ?? konto.KontoTPK, konto.NazwaKonta, konto.Kwoty, liczbaKolumn);
            // Suma zestawienia: konta syntetyczne (poziom 0), osobno bilansowe i pozabilansowe.
            foreach (bool pozabilansowe in new[] { false, true })
            {
                // The grouping test is TpKonta == "P": the first pass sums the other level-0
                // accounts and the second those with "P". With no "P" accounts, only "Razem
                // bilansowe" is added.
                KontaDoZestObrotySalda[] syntetyki = konta.Where(k => k.DaneKonta.Poziom == 0 && (k.DaneKonta.TpKonta == "P") == pozabilansowe).ToArray();
                if (syntetyki.Length == 0) continue;
                List<KwotyDoZestObrotySalda> sumy = new List<KwotyDoZestObrotySalda>();
                for (short nr = 1; nr <= liczbaKolumn; nr++)
                {
                    // Local copy of the loop number for the lambda; ToArray runs the query at
                    // once.
                    short n = nr;
                    KwotyDoZestObrotySalda[] kw = syntetyki.SelectMany(k => k.Kwoty).Where(k => k.NrKolWiersza == n).ToArray();
                    // Sum over an empty array is 0, so a column with no amounts still gets 0 in
                    // the total row.
                    sumy.Add(new KwotyDoZestObrotySalda { NrKolWiersza = n, KwotaZest1 = kw.Sum(k => k.KwotaZest1), KwotaZest2 = kw.Sum(k => k.KwotaZest2) });
                }
                DodajWiersz(wydruk, "", pozabilansowe ? "Razem pozabilansowe" : "Razem bilansowe", sumy, liczbaKolumn);
            }
            // Drugie kwoty tylko tam, gdzie są (saldo dwustronne).
            for (short nr = 1; nr <= liczbaKolumn; nr++)
            {
                DataColumn druga = wydruk.Columns["Kwota" + nr + "_2"];
                // Checked after the total rows are added, so a second column survives if any row,
                // totals included, holds a non-zero value there. One-sided statements lose every
                // "_2" column.
                if (wydruk.Rows.Cast<DataRow>().All(r => r.IsNull(druga) || (decimal)r[druga] == 0))
                    wydruk.Columns.Remove(druga);
            }

            // One detail field per remaining column, in table order, named "det" plus the column
            // name.
            MenedzerKolumnRaportu menDetale = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail);
            foreach (DataColumn k in wydruk.Columns)
            {
                KolumnaWyliczana kol = new KolumnaWyliczana("det" + k.ColumnName, k.ColumnName);
                if (k.DataType == typeof(decimal))
                {
                    // Amount fields get two decimals and right alignment; text columns keep the
                    // defaults.
                    kol.Format = "N2";
                    kol.Wyrownanie = FieldAlignEnum.RightTop;
                }
                menDetale.DodajKolumne(kol);
            }
            rptRaportWyboru.Fields.Add("lblTytul", tytul, 0, 0, 8000, 300);
            rptRaportWyboru.Fields.Add("lblOkres", "Okres obrachunkowy " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString(), 0, 300, 8000, 300);
            // The detail section reads the table through bds.
            bds.DataSource = wydruk;
            rptDetale.DataSource.Recordset = bds;
            cWydruk.PokazInformacjeOFiltrzeWStopce = false;
            cWydruk.ShowDialog(oknoRodzica);
            // The print window is disposed after the modal preview closes.
            cWydruk.Dispose();
        }

        private static void DodajWiersz(DataTable wydruk, string konto, string nazwa, IEnumerable<KwotyDoZestObrotySalda> kwoty, short liczbaKolumn)
        {
            DataRow r = wydruk.NewRow();
            r["Konto"] = konto;
            r["NazwaKonta"] = nazwa;
            // Amounts whose column number falls outside 1..liczbaKolumn are skipped because no
            // column exists for them; for a repeated number, the later amount overwrites the
            // earlier one.
            foreach (KwotyDoZestObrotySalda k in kwoty.Where(k => k.NrKolWiersza >= 1 && k.NrKolWiersza <= liczbaKolumn))
            {
                r["Kwota" + k.NrKolWiersza] = k.KwotaZest1;
                // The second amount is written even when it is zero; columns that end up all zero
                // are removed later.
                r["Kwota" + k.NrKolWiersza + "_2"] = k.KwotaZest2;
            }
            wydruk.Rows.Add(r);
        }
    }
}
