/*
 * Prints one kasa document. Drukuj loads the header for a position of the controller's current
 * report and loads its lines into a temporary C1FlexGrid. It hides the columns not needed for that
 * document and shows a print preview titled from the header. Afterwards the header is marked as
 * printed and saved. The second form lets the user tick DoRaportu in a table of documents while
 * every other column stays read-only.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Wydruki.Generic;

namespace Infra.Kasa
{
    /// <summary>
    /// Wydruk dokumentu kasowego (KP, KW, …) z pozycji bieżącego raportu kasowego: nagłówek (rodzaj, numer, data, komu,
    /// kwota) nad pozycjami; po wydruku dokument jest oznaczony jako wydrukowany.
    /// </summary>
    public class FrmWydrukKPKW : Form
    {
        private CntrlObslugaKas cntrl;
        private int lpPozycjiRaportu;
        private XOkresy okres;

        public FrmWydrukKPKW(Uprawnienia upr, CntrlObslugaKas cntrl, int lpPozycjiRaportu, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.lpPozycjiRaportu = lpPozycjiRaportu;
            this.okres = okres;
        }

        public void Drukuj(IWin32Window oknoRodzica)
        {
            // The key is the period of okres, the controller's register, its current report number
            // and the given position; a current report must be set, since nrKolejnyRK.Value throws
            // when it is null.
            KASADokumentyNaglowki nag = KASADokumentyNaglowki.DajObiekt(okres.okresO, cntrl.SyRejestru, cntrl.kasaRaportyObroty.nrKolejnyRK.Value, lpPozycjiRaportu);
            // The lines come back in the first table of a new DataSet, ordered by LpOperacji.
            DataTable pozycje = KASADokumentyPozycje.DajWszystkoDlaDokumentu(new DataSet(), okres.okresO, cntrl.SyRejestru, nag.nrKolejnyRK.Value, lpPozycjiRaportu).Tables[0];
            BindingSource dane = new BindingSource(pozycje, "");
            using (C1FlexGrid grid = new C1FlexGrid { DataSource = dane })
            {
                // SyKlasyfPoz is always hidden. A 'P' document keeps KwotaWn and hides KwotaMa;
                // any other działanie hides KwotaWn and keeps KwotaMa. Columns missing from the
                // grid are skipped.
                foreach (string ukryta in new[] { "KwotaWn", "KwotaMa", "SyKlasyfPoz" })
                    if (grid.Cols.Contains(ukryta) && (ukryta == "SyKlasyfPoz" || (ukryta == "KwotaWn") != (nag.dzialanie == 'P')))
                        grid.Cols[ukryta].Visible = false;
                new DrukowanieGrida(grid, dane)
                {
                    // A null dataOperacji leaves the date part of the title empty instead of
                    // throwing.
                    Tytul = nag.syRodzDokumentu + " nr " + nag.nrDokumentu + " z dnia " + nag.dataOperacji?.ToShortDateString() + " — kasa " + cntrl.SyRejestru,
                    Podtytul = nag.nazwaKthOsoby + ", " + nag.adresKthOsoby + "; kwota " + ((nag.kwotaWn ?? 0) + (nag.kwotaMa ?? 0)).ToString("N2") + " " + cntrl.kasaRaportyObroty.syWaluty
                }.PokazPodgladWydruku(oknoRodzica);
            }
            // Set once PokazPodgladWydruku returns; Modyfikuj then rewrites the whole header row,
            // including this flag.
            nag.wskaznikDrukowania = true;
            nag.Modyfikuj();
        }
    }

    /// <summary>Wybór nierozliczonych dokumentów kontrahenta do raportu kasowego: zaznaczone mają DoRaportu.</summary>
    public class FrmWyborDokumentowKasa : Form
    {
        public FrmWyborDokumentowKasa(DataTable dokumenty)
        {
            Text = "Nierozliczone dokumenty";
            Size = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, DataSource = dokumenty };
            Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK };
            Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(grid);
            Controls.Add(przyciski);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            // Columns exist only after binding completes, which is why the read-only flags are set
            // here.
            grid.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn k in grid.Columns)
                    k.ReadOnly = k.Name != "DoRaportu";
            };
            // Commits a cell still being edited, so a tick made just before OK reaches the bound
            // DataTable.
            FormClosing += (s, e) => grid.EndEdit();
        }
    }
}
