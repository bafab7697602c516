using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// Okno słownika NFK: siatka wierszy słownika z przyciskami Dodaj, Zmień, Usuń, a w trybie
    /// szukania Wybierz. Okna słowników wypełniają siatkę i obsługują te przyciski.
    /// </summary>
    public class FrmSlownikNFK : Form
    {
        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        internal readonly Button btnDodaj = new Button { Name = "btnDodaj", Text = "Dodaj" };
        internal readonly Button btnZmien = new Button { Name = "btnZmien", Text = "Zmień" };
        internal readonly Button btnUsun = new Button { Name = "btnUsun", Text = "Usuń" };
        internal readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "Wybierz", Visible = false };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
        protected readonly FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };

        /// <summary>Wiersz wybrany w trybie szukania</summary>
        protected DataRow wybrany;

        public FrmSlownikNFK()
        {
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnWybierz, btnUsun, btnZmien, btnDodaj });
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            btnDodaj.Click += (s, e) => Zmiana(() => Dodaj());
            btnZmien.Click += (s, e) => { DataRow r = Biezacy(); if (r != null) Zmiana(() => Zmien(r)); };
            btnUsun.Click += (s, e) => UsunBiezacy();
            btnWybierz.Click += (s, e) => Wybierz();
            grid.CellDoubleClick += (s, e) => { if (btnWybierz.Visible) Wybierz(); else btnZmien.PerformClick(); };
            Load += (s, e) => Odswiez();
        }

        /// <summary>
        /// Okno osadzone w innym (TopLevel = false) nie jest wyłączane na czas okna modalnego:
        /// Mono wyłącza wszystkie otwarte formularze, także osadzone, a o dostępie do osadzonego
        /// decyduje okno, w którym leży
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!Enabled && !TopLevel)
            {
                Enabled = true;
                return;
            }
            base.OnEnabledChanged(e);
        }

        /// <summary>Wczytuje wiersze słownika do siatki</summary>
        protected virtual void Wczytaj()
        {
        }

        /// <summary>Dopisuje pozycję; true, gdy coś dopisano</summary>
        protected virtual bool Dodaj()
        {
            return false;
        }

        /// <summary>Zmienia pozycję wiersza; true, gdy coś zmieniono</summary>
        protected virtual bool Zmien(DataRow r)
        {
            return false;
        }

        /// <summary>Usuwa pozycję wiersza (po potwierdzeniu)</summary>
        protected virtual void Usun(DataRow r)
        {
        }

        /// <summary>Wiersz danych w bieżącym wierszu siatki</summary>
        protected DataRow Biezacy()
        {
            if (grid.CurrentRow == null) return null;
            DataRowView v = grid.CurrentRow.DataBoundItem as DataRowView;
            return v == null ? null : v.Row;
        }

        protected void Odswiez()
        {
            try
            {
                Wczytaj();
            }
            catch (Exception ex)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
        }

        void Zmiana(Func<bool> zmiana)
        {
            if (zmiana()) Odswiez();
        }

        void UsunBiezacy()
        {
            DataRow r = Biezacy();
            if (r == null) return;
            if (OknaDialogowe.Usunac(this) != DialogResult.Yes) return;
            try
            {
                Usun(r);
            }
            catch (Exception ex)
            {
                OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
            }
            Odswiez();
        }

        void Wybierz()
        {
            wybrany = Biezacy();
            if (wybrany == null) return;
            Wybrano();
        }

        /// <summary>Po wyborze wiersza w trybie szukania: zamyka okno z wynikiem OK</summary>
        protected virtual void Wybrano()
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany wiersz albo null</summary>
        protected DataRow SzukajWiersza(IWin32Window oknoRodzica)
        {
            btnWybierz.Visible = true;
            AcceptButton = btnWybierz;
            return ShowDialog(oknoRodzica) == DialogResult.OK ? wybrany : null;
        }
    }
}
