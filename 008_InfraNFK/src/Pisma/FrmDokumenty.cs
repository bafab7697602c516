/*
 * Manages the letters, demands and notes of one period. A grid of letters sits above a grid of
 * their positions, and both grids are bound to one dataset. Every change goes through a dialog or
 * a record method, and after it `Odswiez` reloads the dataset and selects the current letter
 * again. The positions grid is never queried on its own. It is a `DataView` over the same
 * positions table, and `PokazPozycje` narrows it with a row filter for the selected letter.
 * `DopiszPozycjeNaleznosci` builds positions from overdue receivables, and the bulk-generation
 * form also uses it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    /// <summary>
    /// Obsługa pism, wezwań i not okresu: wykaz pism z pozycjami, dopisanie, zmiana i usunięcie pisma, pozycje z nierozliczonych
    /// należności adresata po terminie (z odsetkami na dzień stanu), dopisanie i zmiana pozycji w oknie pozycji, usunięcie pozycji.
    /// </summary>
    public partial class FrmDokumenty : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        Uprawnienia upr;
        XOkresy okres;
        /// <summary>
        /// Dataset that holds both the letter list and all loaded positions. `cntrl.GetDataGrid`
        /// reloads it in `Odswiez`.
        /// </summary>
        DSDokumenty ds = new DSDokumenty();
        /// <summary>
        /// View over all loaded positions. Only its `RowFilter` changes when the selected letter
        /// changes, so the positions grid is never rebound.
        /// </summary>
        DataView pozycje;

        DataGridView dgvPisma = new DataGridView { Name = "dgvPisma", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        DataGridView dgvPozycje = new DataGridView { Name = "dgvPozycje", Dock = DockStyle.Bottom, Height = 180, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz", AutoSize = true };
        Button btnZmien = new Button { Name = "btnZmien", Text = "&Zmień", AutoSize = true };
        Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń", AutoSize = true };
        Button btnNaleznosci = new Button { Name = "btnNaleznosci", Text = "&Należności", AutoSize = true };
        Button btnDopiszPozycje = new Button { Name = "btnDopiszPozycje", Text = "Dopisz po&zycję", AutoSize = true };
        Button btnZmienPozycje = new Button { Name = "btnZmienPozycje", Text = "Zmień poz&ycję", AutoSize = true };
        Button btnUsunPozycje = new Button { Name = "btnUsunPozycje", Text = "Usuń &pozycję", AutoSize = true };
        Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "D&rukuj", AutoSize = true };
        Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zam&knij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmDokumenty(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Text = "Pisma, wezwania, noty";
            Width = 1000;
            Height = 600;
            var dol = new FlowLayoutPanel { Name = "pnlPrzyciski", Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { btnDopisz, btnZmien, btnUsun, btnNaleznosci, btnDopiszPozycje, btnZmienPozycje, btnUsunPozycje, btnDrukuj, btnZamknij });
            Controls.Add(dgvPisma);
            Controls.Add(dgvPozycje);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            pozycje = new DataView(ds.FKDokPismaPoz);
            dgvPisma.DataSource = ds.FKDokPismaWyk;
            dgvPozycje.DataSource = pozycje;
            dgvPisma.SelectionChanged += (s, e) => PokazPozycje();
            btnDopisz.Click += (s, e) => Dopisz();
            btnZmien.Click += (s, e) => Zmien();
            btnUsun.Click += (s, e) => Usun();
            btnNaleznosci.Click += (s, e) => Naleznosci();
            btnDopiszPozycje.Click += (s, e) => DopiszPozycje();
            btnZmienPozycje.Click += (s, e) => ZmienPozycje();
            btnUsunPozycje.Click += (s, e) => UsunPozycje();
            btnDrukuj.Click += (s, e) => Drukuj();
            Odswiez();
        }

        /// <summary>Wykaz tylko pism rodzaju i rejestru utworzonych w dniu</summary>
        public void SetFilter(string typDok, string symbDok, DateTime dataUtworz)
        {
            // Single quotes are doubled so a value containing an apostrophe cannot end the string
            // literal in the `DataView` expression. The date is written between # signs in
            // MM/dd/yyyy with the invariant culture, because filter expressions expect that form
            // whatever the user's regional settings are. The grid is bound to the table, so it
            // shows the table's `DefaultView` and this filter applies to it directly.
            ds.FKDokPismaWyk.DefaultView.RowFilter = "TypDok = '" + typDok.Replace("'", "''") + "' and SymbDok = '" + symbDok.Replace("'", "''") +
                "' and DataUtworz = #" + dataUtworz.Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
        }

        /// <summary>Odczytuje wykaz na nowo; bieżące zostaje pismo, na którym stał użytkownik (albo wskazane, np. dopisane)</summary>
        void Odswiez(FKDokPismaWyk naPismie = null)
        {
            // The key is taken before the reload, so the same letter can be found again once the
            // rows have been rebuilt.
            FKDokPismaWyk w = naPismie ?? Biezace();
            cntrl.GetDataGrid(ds);
            // The letter is found by its three key columns, `TypDok`, `SymbDok` and `NrDok`. If it
            // is gone, for example after a delete, no row is selected explicitly.
            DataGridViewRow r = w == null ? null : dgvPisma.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.DataBoundItem is DataRowView v
                && v["TypDok"] as string == w.typDok && v["SymbDok"] as string == w.symbDok && v["NrDok"] as string == w.nrDok);
            if (r != null)
                dgvPisma.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            // Called explicitly so the positions match the current letter even when the reload
            // raised no `SelectionChanged`.
            PokazPozycje();
        }

        FKDokPismaWyk Biezace()
        {
            // Returns null when no row is current or the row is not bound to a `DataRowView`.
            // Every action that needs a letter checks for that null and does nothing.
            return dgvPisma.CurrentRow != null && dgvPisma.CurrentRow.DataBoundItem is DataRowView w ? FKDokPismaWyk.DataRow2FKDokPismaWyk(w.Row) : null;
        }

        void PokazPozycje()
        {
            FKDokPismaWyk w = Biezace();
            // With no letter, "1 = 0" matches no row, so the positions grid is emptied rather than
            // showing every loaded position. The letter's type is compared with the positions'
            // `GrupaDok` column.
            pozycje.RowFilter = w == null ? "1 = 0" : "GrupaDok = '" + w.typDok.Replace("'", "''") + "' and SymbDok = '" + w.symbDok.Replace("'", "''") +
                "' and NrDok = '" + w.nrDok.Replace("'", "''") + "'";
        }

        void Dopisz()
        {
            using (var f = new FrmDopiszDokument(cntrl, upr, okres))
            {
                // `Dopisz` returns null when the dialog was cancelled or the save failed, and then
                // nothing is reloaded. A new letter is passed to `Odswiez`, so it becomes the
                // selected one.
                FKDokPismaWyk nowe = f.Dopisz(this);
                if (nowe != null)
                    Odswiez(nowe);
            }
        }

        void Zmien()
        {
            FKDokPismaWyk w = Biezace();
            if (w == null)
                return;
            using (var f = new FrmDopiszDokument(cntrl, upr, okres))
                if (f.Zmien(this, w) != null)
                    Odswiez();
        }

        void Usun()
        {
            FKDokPismaWyk w = Biezace();
            // Deletion only goes ahead after the user confirms with Yes.
            if (w == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
                return;
            try
            {
                w.Usun();
            }
            catch (Exception ex)
            {
                // A failed delete is reported, and the list is still reloaded below.
                OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
            }
            Odswiez();
        }

        void DopiszPozycje()
        {
            FKDokPismaWyk w = Biezace();
            if (w == null)
                return;
            using (var f = new FrmDokumentPozycjaDM(cntrl, upr, w, okres))
                if (f.Dopisz(this) != null)
                    Odswiez();
        }

        void ZmienPozycje()
        {
            FKDokPismaWyk w = Biezace();
            // Both a letter and a bound position row are needed. The letter gives the edit window
            // its context.
            if (w == null || dgvPozycje.CurrentRow == null || !(dgvPozycje.CurrentRow.DataBoundItem is DataRowView p))
                return;
            using (var f = new FrmDokumentPozycjaDM(cntrl, upr, w, okres))
                if (f.Zmien(this, FKDokPismaPoz.DataRow2FKDokPismaPoz(p.Row)) != null)
                    Odswiez();
        }

        void UsunPozycje()
        {
            // Needs only a bound position row and the user's confirmation.
            if (dgvPozycje.CurrentRow == null || !(dgvPozycje.CurrentRow.DataBoundItem is DataRowView p) || OknaDialogowe.Usunac(this) != DialogResult.Yes)
                return;
            FKDokPismaPoz.DataRow2FKDokPismaPoz(p.Row).Usun();
            Odswiez();
        }

        void Naleznosci()
        {
            FKDokPismaWyk w = Biezace();
            if (w == null)
                return;
            // The count is reported even when it is zero, for example when every overdue
            // receivable is already on the letter.
            int n = DopiszPozycjeNaleznosci(w);
            OknaDialogowe.AsteriskSzablon("Dopisano pozycji: " + n, "Należności", this);
            Odswiez();
        }

        /// <summary>
        /// Wydruk pisma wg wybranego wzorca rodzaju (moduł dokumentów): znaczniki ogólne pisma, należności z odsetkami i adresata kontrahenta;
        /// zapamiętany dokument zostaje w module pod symbolem i numerem pisma, a pismo pamięta kod wzorca.
        /// </summary>
        void Drukuj()
        {
            FKDokPismaWyk w = Biezace();
            if (w == null)
                return;
            string kategoria = FrmDefinicjeWzorcow.KategoriaWzorcow;
            // wzorce i dokumenty pism są w bazie programu
            ObInfDOK.Start.UstawSrodowisko(upr.DajDostepBd().ConnectionString, Application.StartupPath);
            // An empty code means no template was chosen, and then nothing is printed.
            string kod = ObInfDOK.Start.WybierzWzorzec(kategoria, w.typDok, this);
            if (kod == "")
                return;
            // Static setting on `Druk`, set before the print object is built.
            ObInfDOK.Druk.Zapamietaj = true;
            using (var druk = new ObInfDOK.Druk(ObInfDOK.Wzorce.DajDokument(kategoria, w.typDok, kod)))
            {
                // Tags are generated in this order: general letter tags, then unpaid receivables
                // with interest, then counterparty tags. The counterparty tags are added only when
                // `XSlKth.DajObiekt` finds the addressee.
                cntrl.GenerujZnacznikiROZNE(druk, w.typDok, w.symbDok, w.nrDok, w.okresO.Value);
                cntrl.GenerujZnacznikiNalNiezapl(druk, w);
                XSlKth kth = XSlKth.DajObiekt(w.sySlow, w.syKth);
                if (kth != null)
                    cntrl.GenerujZnacznikiXKTH(druk, kth, w);
                // If the print dialog is not confirmed, the method returns here. The document is
                // not stored, the template code is not recorded, and no reload happens.
                if (druk.ShowDialog(this) != DialogResult.OK)
                    return;
                ObInfDOK.Dokumenty.SetKategoria(kategoria);
                ObInfDOK.Dokumenty.SetTyp(w.typDok);
                // The stored document's name is the register symbol and the number joined by "/".
                ObInfDOK.Dokumenty.ZapiszDokument(w.symbDok + "/" + w.nrDok, druk.NazwaDokumentyDoZapisuNaDysk);
                // The chosen template code is written to the letter, and `Modyfikuj` then saves
                // the letter.
                w.kodWzorca = kod;
                w.Modyfikuj();
            }
            Odswiez();
        }

        /// <summary>
        /// Pozycje pisma z nierozliczonych należności adresata z terminem płatności przed dniem stanu pisma, rodzaju, który okno pozycji
        /// daje rodzajowi pisma (FrmDokumentPozycjaDM): nota odsetkowa (NODS) odsetki od salda (algorytm N: saldo, dokument, termin, odsetki na
        /// dzień stanu wg rodzaju stawek adresata, informacja 300OdsetkiDomys, inaczej P), pozostałe znane rodzaje informację o saldzie (S, bez
        /// odsetek); rodzaj pisma bez tych pozycji nie dostaje żadnej. Należność już będąca pozycją pisma nie jest dopisywana drugi raz.
        /// Zwraca liczbę dopisanych pozycji.
        /// </summary>
        internal static int DopiszPozycjeNaleznosci(FKDokPismaWyk w)
        {
            // Picks the position algorithm from the letter type. NODS gives "N". PSALD, WEZW, KOMP
            // and INFO give "S". Any other type gives null, and the method returns 0 without
            // reading anything.
            string algorytm = w.typDok == "NODS" ? "N" : new[] { "PSALD", "WEZW", "KOMP", "INFO" }.Contains(w.typDok) ? "S" : null;
            if (algorytm == null)
                return 0;
            // If the letter has no state date, today is used. The time part is dropped so the
            // due-date comparison below works on whole days.
            DateTime naDzien = (w.stanNaDzien ?? DateTime.Today).Date;
            XSlKthInfo info = XSlKthInfo.DajObiekt(w.sySlow, w.syKth, "300OdsetkiDomys");
            // Only the first character of the addressee's info value is used as the rate kind, so
            // a value starting with "U" gives "U". A missing or empty value gives "P".
            string rodzaj = info != null && !string.IsNullOrEmpty(info.info1War) ? info.info1War.Substring(0, 1) : "P";
            var rozr = new DSWyborRDekret();
            // Loads unsettled entries of the letter's period for this dictionary and addressee,
            // with "%" as the account argument.
            FKRDekrety.DajNierozliczoneDoOdsetek(rozr, w.okresO.Value, "%", w.sySlow, w.syKth);
            var juz = new DSZnaczniki();
            // Positions already on the letter are read once, before the loop, for the duplicate
            // check.
            FKDokPismaPoz.DajPozWWykDoZnacznikow(w.okresO, w.typDok, w.symbDok, w.nrDok, juz);
            // Numbering continues after the current count of positions, so a letter with 3
            // positions gets 4, 5 and so on, incremented just before each insert.
            int nr = FKDokPismaPoz.IlePozWWyk(w.okresO, w.typDok, w.symbDok, w.nrDok), dopisane = 0;
            foreach (DSWyborRDekret.FKRDekretyRow r in rozr.FKRDekrety.Rows)
            {
                // Skips entries whose balance is not positive, entries with no due date, and
                // entries due on or after the state date. An entry due exactly on the state date
                // is therefore not overdue.
                if (r.Saldo <= 0 || r.IsTerminPlatnosciNull() || r.TerminPlatnosci.Date >= naDzien)
                    continue;
                FKDekretyKlucz klucz = FKDekretyKlucz.DajObiektLubDopisz(r.okresO, r.rok, r.mies, r.DowodNr, r.NrPozycjiKs, r.NrDekretu);
                // A receivable counts as already present when an existing position has the same
                // entry key, the same side and the same settlement position number.
                if (juz.FKDokPismaPoz.Any(p => !p.IsFKDekretKluczPodstNull() && p.FKDekretKluczPodst == klucz.fKDekretKlucz && p.ZStronyPodst == r.ZStrony
                    && p.NrPozycjiRozrPodst == r.NrPozycjiRozr))
                    continue;
                // Interest is computed only for "N", from the due date to the state date, on the
                // balance at the addressee's rate kind. Positions with "S" carry 0.
                decimal odsetki = algorytm == "N" ? XSlOdsetek.DajOdsetki(r.TerminPlatnosci, naDzien, rodzaj, r.Saldo, "N", w.sySlow, w.syKth, w.okresO.Value) : 0m;
                // data dokumentu (okno pozycji jej wymaga): wystawienia z dekretu, inaczej sporządzenia dowodu
                DateTime? dataDok = FKDekrety.DajObiekt(r.okresO, r.rok, r.mies, r.DowodNr, r.NrPozycjiKs, r.NrDekretu).dekretDokDtWys
                    ?? FKDowNag.DajObiekt(r.okresO, r.rok, r.mies, r.DowodNr).dowodDtSporzadzenia;
                // The calculation date is stored only for "N" positions, and "S" positions leave
                // it null. Missing description, transaction and document-number fields are stored
                // as empty strings.
                new FKDokPismaPoz(w.okresO, w.typDok, w.symbDok, w.nrDok, ++nr, rodzaj, r.IsNrRDekretuOpisNull() ? "" : r.NrRDekretuOpis, algorytm,
                    klucz.fKDekretKlucz, r.ZStrony, r.IsSyRozrachTranNull() ? "" : r.SyRozrachTran, null, null, null, null, r.Saldo, dataDok,
                    r.IsDekretDokNrNull() ? "" : r.DekretDokNr, r.TerminPlatnosci, algorytm == "N" ? naDzien : (DateTime?)null, null, null, null, null, null, null,
                    null, r.NrPozycjiRozr, null, odsetki, null, null, null, null).Dopisz();
                dopisane++;
            }
            return dopisane;
        }
    }
}
