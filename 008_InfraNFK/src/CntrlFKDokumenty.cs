/*
 * Manages the period's list of document kinds. The controller opens FrmFKDokumenty either for
 * browsing or for picking one row. The list form loads rows through FKDokumenty and turns a chosen
 * grid row back into an object. Adding and changing both go through Edytuj, which keeps reopening
 * the FrmFKDokumentyDM dialog until a save succeeds or the user cancels.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Słownik rodzajów dokumentów księgowych okresu</summary>
    public class CntrlFKDokumenty
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlFKDokumenty(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// In modal mode the call blocks until the window closes; otherwise the window is shown
        /// owned by the parent and the call returns at once.
        /// </summary>
        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            FrmFKDokumenty f = new FrmFKDokumenty(upr, okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }

        /// <summary>Wybór rodzaju dokumentu ze słownika; null, gdy nie wybrano</summary>
        public FKDokumenty Szukaj(IWin32Window oknoRodzica)
        {
            // The form is disposed only after Szukaj returns, so the row has already been
            // converted.
            using (FrmFKDokumenty f = new FrmFKDokumenty(upr, okres))
                return f.Szukaj(oknoRodzica);
        }
    }

    /// <summary>Rodzaje dokumentów okresu: przegląd, dopisanie, zmiana nazwy, usunięcie</summary>
    public class FrmFKDokumenty : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DataSet ds = new DataSet();

        public FrmFKDokumenty(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Rodzaje dokumentów";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // Clearing the old table first makes a reload start from an empty table instead of
            // adding to rows already shown.
            if (ds.Tables.Contains("FKDokumenty")) ds.Tables["FKDokumenty"].Clear();
            FKDokumenty.DajWszystko(ds, okres);
            grid.DataSource = ds.Tables["FKDokumenty"];
        }

        public FKDokumenty Szukaj(IWin32Window oknoRodzica)
        {
            // A null row, meaning nothing was chosen, is passed on as null.
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKDokumenty.DataRow2FKDokumenty(r);
        }

        protected override bool Dodaj() => Edytuj(null);

        protected override bool Zmien(DataRow r) => Edytuj(FKDokumenty.DataRow2FKDokumenty(r));

        protected override void Usun(DataRow r)
        {
            FKDokumenty.DataRow2FKDokumenty(r).Usun();
        }

        bool Edytuj(FKDokumenty d)
        {
            using (FrmFKDokumentyDM dm = new FrmFKDokumentyDM(d))
            {
                // Because the same dialog instance is reused, a rejected or failed save reopens it
                // with the user's input still in it; Cancel ends the loop and returns false.
                while (dm.ShowDialog(this) == DialogResult.OK)
                {
                    bool nowy = d == null;
                    // A new record gets the trimmed, upper-cased symbol, so " fv " becomes "FV",
                    // plus the creating operator and time; an existing record keeps its symbol and
                    // creation stamps.
                    FKDokumenty x = d ?? new FKDokumenty { okresO = okres.okresO, syDokumentu = dm.txtSymbol.Text.Trim().ToUpper(), operZaloz = upr.Login, dataCzasZaloz = DateTime.Now };
                    x.nzDokumentu = dm.txtNazwa.Text.Trim();
                    x.oper = upr.Login;
                    x.dataCzas = DateTime.Now;
                    try
                    {
                        // Only new symbols are checked for duplicates within the period; a
                        // duplicate is reported and continue reopens the dialog.
                        if (!nowy) x.Modyfikuj();
                        else if (FKDokumenty.CzyIstnieje(okres.okresO, x.syDokumentu))
                        {
                            OknaDialogowe.WarningSzablon("Dokument " + x.syDokumentu + " już istnieje", Text, this);
                            continue;
                        }
                        else x.Dopisz();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Errors are reported by mode and the loop then reopens the dialog; for an
                        // edit, d already holds the typed name.
                        if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
            }
            return false;
        }
    }

    /// <summary>Dane rodzaju dokumentu: symbol (przy zmianie stały) i nazwa</summary>
    public class FrmFKDokumentyDM : FrmDaneNFK
    {
        internal readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", MaxLength = 10, CharacterCasing = CharacterCasing.Upper };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 60 };

        public FrmFKDokumentyDM(FKDokumenty d)
        {
            Text = "Rodzaj dokumentu - " + (d == null ? "dopisywanie" : "modyfikacja");
            Pole("Symbol:", txtSymbol);
            Pole("Nazwa:", txtNazwa);
            // In edit mode the fields are filled and the symbol is locked, so only the name can
            // change.
            if (d == null) return;
            txtSymbol.Text = d.syDokumentu;
            txtSymbol.ReadOnly = true;
            txtNazwa.Text = d.nzDokumentu;
        }
    }
}
