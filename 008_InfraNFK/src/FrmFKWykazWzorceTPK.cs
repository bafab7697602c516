/*
 * Maintains the list of TPK account-definition templates and can also pick one. Unlike similar
 * dictionaries, this form saves changes itself: adding and changing both go through Edytuj, which
 * opens FrmFKWykazWzorceTPKDM. Edytuj then inserts a new template with the next number or updates
 * the one passed in, stamping the operator login and the current time. Deleting calls Usun on the
 * entity built from the row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Słownik "Wykaz wzorców TPK": przegląd, dopisanie, zmiana i usunięcie wzorca definicji kont,
    /// a w trybie szukania wybór wzorca
    /// </summary>
    public class FrmFKWykazWzorceTPK : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKWykazWzorceTPK cntrl;
        readonly XOkresy okres;
        readonly DSFKWykazWzorceTPK ds = new DSFKWykazWzorceTPK();

        public FrmFKWykazWzorceTPK(Uprawnienia upr, CntrlFKWykazWzorceTPK cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Wykaz wzorców TPK";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            cntrl.GetData(ds);
            grid.DataSource = ds.FKWykazWzorceTPK;
        }

        protected override bool Dodaj()
        {
            // A null entity tells Edytuj to create a new template.
            return Edytuj(null);
        }

        protected override bool Zmien(DataRow r)
        {
            return Edytuj(FKWykazWzorceTPK.DataRow2FKWykazWzorceTPK(r));
        }

        protected override void Usun(DataRow r)
        {
            // The delete goes straight to the entity built from the row, with no controller in
            // between.
            FKWykazWzorceTPK.DataRow2FKWykazWzorceTPK(r).Usun();
        }

        /// <summary>Okno danych wzorca: nowy wzorzec (null) albo zmiana istniejącego</summary>
        bool Edytuj(FKWykazWzorceTPK ent)
        {
            // The dialog is disposed when the loop ends, whether the save succeeded or the user
            // gave up.
            using (FrmFKWykazWzorceTPKDM dm = new FrmFKWykazWzorceTPKDM(ent))
            {
                // If the save fails, the error is shown and the same dialog opens again with the
                // text the user entered, so it can be corrected. The loop ends with true on the
                // first successful save, or with false when the dialog closes with anything other
                // than OK.
                while (dm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // A new template gets its number from DajNumerKolejny. The login and the
                        // current time are passed twice, once as the creator and once as the last
                        // modifier.
                        if (ent == null)
                            new FKWykazWzorceTPK(FKWykazWzorceTPK.DajNumerKolejny(), dm.txtNazwa.Text.Trim(), dm.txtOpis.Text.Trim(),
                                upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
                        else
                        {
                            // The passed entity is changed in place, so the caller's object
                            // already holds the new values even if Modyfikuj then throws.
                            ent.nzWzorca = dm.txtNazwa.Text.Trim();
                            ent.opis512 = dm.txtOpis.Text.Trim();
                            ent.oper = upr.Login;
                            ent.dataCzas = DateTime.Now;
                            ent.Modyfikuj();
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The error message depends on the mode: adding or modifying.
                        if (ent == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
            }
            return false;
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany wzorzec albo null</summary>
        public FKWykazWzorceTPK Szukaj(IWin32Window oknoRodzica)
        {
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKWykazWzorceTPK.DataRow2FKWykazWzorceTPK(r);
        }
    }
}
