/*
 * Manages the VAT deduction ratios of a period. The controller opens the list window with the
 * current ratio, which Wczytaj makes the current grid row after every load. Dodaj and Zmien both
 * go through Edytuj, which shows the nested FrmDaneWskaznika dialog and then inserts or modifies
 * the ratio. Szukaj returns the picked row as an object.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Słownik wskaźników (proporcji) odliczenia VAT okresu: przegląd, dopisanie, zmiana, usunięcie i wybór wskaźnika</summary>
    public class CntrlFKWskVatOpod
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlFKWskVatOpod(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Wybór wskaźnika (bieżący: ustawiony w oknie); null: zaniechano wyboru</summary>
        public FKWskVatOpod Szukaj(FKWskVatOpod biezacy, IWin32Window oknoRodzica)
        {
            // The window is disposed once the pick has been returned.
            using (FrmFKWskVatOpod okno = new FrmFKWskVatOpod(upr, okres, biezacy))
                return okno.Szukaj(oknoRodzica);
        }
    }

    /// <summary>Wskaźniki odliczenia VAT okresu: procent R i nazwa</summary>
    public class FrmFKWskVatOpod : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly FKWskVatOpod biezacy;
        readonly DSFKWskVatOpod ds = new DSFKWskVatOpod();

        public FrmFKWskVatOpod(Uprawnienia upr, XOkresy okres, FKWskVatOpod biezacy)
        {
            this.upr = upr;
            this.okres = okres;
            this.biezacy = biezacy;
            Text = "Wskaźniki odliczenia VAT";
        }

        protected override void Wczytaj()
        {
            // Clearing before the load keeps reloads from stacking rows.
            ds.FKWskVatOpod.Clear();
            FKWskVatOpod.DajWszystkoOkresO(okres.okresO, ds);
            grid.DataSource = ds.FKWskVatOpod;
            // SzukajPozWDT gives the position of biezacy in the table. A negative or too-large
            // position leaves the grid's current row unchanged.
            int poz = FKWskVatOpod.SzukajPozWDT(biezacy, ds.FKWskVatOpod);
            if (poz >= 0 && poz < grid.Rows.Count)
                grid.CurrentCell = grid.Rows[poz].Cells[0];
        }

        protected override bool Dodaj()
        {
            return Edytuj(null);
        }

        protected override bool Zmien(DataRow r)
        {
            return Edytuj(FKWskVatOpod.DataRow2FKWskVatOpod(r));
        }

        protected override void Usun(DataRow r)
        {
            FKWskVatOpod.DataRow2FKWskVatOpod(r).Usun();
        }

        bool Edytuj(FKWskVatOpod w)
        {
            using (FrmDaneWskaznika dm = new FrmDaneWskaznika(w))
            {
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                bool nowy = w == null;
                // A new ratio takes its percent from the dialog. An existing ratio keeps its
                // percent, because the percent field is disabled when editing.
                if (nowy) w = new FKWskVatOpod { okresO = okres.okresO, procentR = dm.Procent };
                // The name is set for both new and existing ratios, and it is not trimmed.
                w.nzProcentR = dm.txtNazwa.Text;
                try
                {
                    if (nowy) w.Dopisz(); else w.Modyfikuj();
                }
                catch (Exception ex)
                {
                    // Errors are shown to the user and return false, so nothing counts as saved.
                    Standardy.OknaDialogowe.ErrorSzablon(this, ex);
                    return false;
                }
                return true;
            }
        }

        public FKWskVatOpod Szukaj(IWin32Window oknoRodzica)
        {
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKWskVatOpod.DataRow2FKWskVatOpod(r);
        }

        class FrmDaneWskaznika : FrmDaneNFK
        {
            internal readonly TextBox txtProcent = new TextBox { Name = "txtProcent", MaxLength = 10 };
            internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 60 };

            /// <summary>
            /// Parses the same text that Sprawdz checks: spaces trimmed, comma turned into a dot,
            /// invariant culture. For example, "23,5" and "23.5" both give 23.5.
            /// </summary>
            internal double Procent
            {
                get { return double.Parse(txtProcent.Text.Trim().Replace(',', '.'), CultureInfo.InvariantCulture); }
            }

            public FrmDaneWskaznika(FKWskVatOpod w)
            {
                Text = "Wskaźnik odliczenia VAT";
                Pole("Procent", txtProcent);
                Pole("Nazwa", txtNazwa);
                if (w != null)
                {
                    // The stored percent is shown and locked, so an edit can change only the name.
                    txtProcent.Text = w.procentR.ToString();
                    txtProcent.Enabled = false;
                    txtNazwa.Text = w.nzProcentR;
                }
            }

            protected override bool Sprawdz()
            {
                double p;
                // Accepts values from 0 to 100 inclusive. For example, "101" and "abc" fail, while
                // "0" and "100" pass.
                if (!double.TryParse(txtProcent.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out p) || p < 0 || p > 100)
                {
                    Standardy.OknaDialogowe.WarningSzablon("Procent musi być liczbą od 0 do 100", Text, this);
                    txtProcent.Focus();
                    return false;
                }
                // The base checks run only after the percent is valid.
                return base.Sprawdz();
            }
        }
    }
}
