/*
 * Lists the position classifiers of the period's documents, either all of them or those of one
 * register type, and lets the user add, change, delete or search for one. Wczytaj clears the
 * DataSet and refills it through FKKlasyfikatoryPozDok's static loaders. Edytuj shows the nested
 * FrmDaneKlasyfikatora once and copies its text boxes into a new or existing record, which then
 * saves itself. Szukaj returns the chosen row as a record, or null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Klasyfikatory pozycji dokumentów okresu (wszystkie albo rodzaju rejestru): przegląd, dopisanie, zmiana, usunięcie, wybór</summary>
    public class FrmFKKlasyfikatoryPozDok : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly string rdRejestru;
        readonly DataSet ds = new DataSet();

        public FrmFKKlasyfikatoryPozDok(Uprawnienia upr, XOkresy okres, string rdRejestru)
        {
            this.upr = upr;
            this.okres = okres;
            this.rdRejestru = rdRejestru;
            Text = "Klasyfikatory pozycji dokumentów" + (rdRejestru == null ? "" : " - " + rdRejestru);
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // Clearing first means that each refresh starts from empty tables.
            ds.Clear();
            if (rdRejestru == null)
                FKKlasyfikatoryPozDok.DajWszystko(okres.okresO, ds);
            else
                FKKlasyfikatoryPozDok.DajWszystkoOkresORdRejestru(ds, okres.okresO, rdRejestru);
            grid.DataSource = ds.Tables["FKKlasyfikatoryPozDok"];
        }

        protected override bool Dodaj()
        {
            return Edytuj(null);
        }

        protected override bool Zmien(DataRow r)
        {
            return Edytuj(FKKlasyfikatoryPozDok.DataRow2FKKlasyfikatoryPozDok(r));
        }

        protected override void Usun(DataRow r)
        {
            FKKlasyfikatoryPozDok.DataRow2FKKlasyfikatoryPozDok(r).Usun();
        }

        /// <summary>Okno danych klasyfikatora: rodzaj rejestru i symbol (przy zmianie stałe), nazwa, opis</summary>
        bool Edytuj(FKKlasyfikatoryPozDok k)
        {
            // The dialog gets the form's filter as the register type for a new classifier, and the
            // record's own type for a change.
            using (FrmDaneKlasyfikatora dm = new FrmDaneKlasyfikatora(k == null ? rdRejestru : k.rdRejestru, k))
            {
                // There is only one attempt: Cancel returns false, and a failed write shows the
                // error and returns false after the dialog has already closed.
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                bool nowy = k == null;
                // A new record gets the period and creation stamps; a changed one keeps its own
                // and only gets new oper and dataCzas values.
                if (nowy) k = new FKKlasyfikatoryPozDok { okresO = okres.okresO, operZaloz = upr.Login, dataCzasZaloz = DateTime.Now };
                k.rdRejestru = dm.txtRdRejestru.Text.Trim();
                k.syKlasyfPoz = dm.txtSymbol.Text.Trim();
                // Register type and symbol are trimmed, while name and description are stored
                // exactly as typed.
                k.naPozDok = dm.txtNazwa.Text;
                k.opis255 = dm.txtOpis.Text;
                k.oper = upr.Login;
                k.dataCzas = DateTime.Now;
                try
                {
                    if (nowy) k.Dopisz(); else k.Modyfikuj();
                }
                catch (Exception ex)
                {
                    Standardy.OknaDialogowe.ErrorSzablon(this, ex);
                    return false;
                }
                return true;
            }
        }

        public FKKlasyfikatoryPozDok Szukaj(IWin32Window oknoRodzica)
        {
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKKlasyfikatoryPozDok.DataRow2FKKlasyfikatoryPozDok(r);
        }

        class FrmDaneKlasyfikatora : FrmDaneNFK
        {
            internal readonly TextBox txtRdRejestru = new TextBox { Name = "txtRdRejestru", MaxLength = 2 };
            internal readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", MaxLength = 20 };
            internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 35 };
            internal readonly TextBox txtOpis = new TextBox { Name = "txtOpis", MaxLength = 255 };

            public FrmDaneKlasyfikatora(string rdRejestru, FKKlasyfikatoryPozDok k)
            {
                Text = "Klasyfikator pozycji dokumentu";
                Pole("Rodzaj rejestru", txtRdRejestru).Text = rdRejestru ?? "";
                Pole("Symbol", txtSymbol);
                Pole("Nazwa", txtNazwa);
                Pole("Opis", txtOpis, false);
                // The register type can be edited only when none was given to the dialog.
                txtRdRejestru.Enabled = rdRejestru == null;
                if (k != null)
                {
                    txtSymbol.Text = k.syKlasyfPoz;
                    // For a change the symbol is locked, so the record keeps its code.
                    txtSymbol.Enabled = false;
                    txtNazwa.Text = k.naPozDok;
                    txtOpis.Text = k.opis255;
                }
            }
        }
    }
}
