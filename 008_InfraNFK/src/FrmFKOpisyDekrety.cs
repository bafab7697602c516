/*
 * Lists descriptions for posting, filtered by register and by the three kinds, and lets the user
 * add, change, delete or pick one. The filter properties must be set before the list loads,
 * because Wczytaj passes them to the controller's GetData together with ds. Dodaj and Zmien each
 * show FrmFKOpisyDekretyDM once and write through the controller. A saved description goes into
 * DaneWprowadzone, which Wczytaj uses to place the grid cursor.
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
    /// Słownik opisów do dekretacji: przegląd, dopisanie, zmiana i usunięcie opisu, a w trybie
    /// szukania wybór opisu (dla rejestru i rodzaju: dowód, dekret, dokument)
    /// </summary>
    public class FrmFKOpisyDekrety : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKOpisyDekrety cntrl;
        readonly XOkresy okres;
        readonly DSFKOpisyDekrety ds = new DSFKOpisyDekrety();

        public FrmFKOpisyDekrety(Uprawnienia upr, CntrlFKOpisyDekrety cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Opisy do dekretacji";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Opis zaznaczony przy otwarciu, a po wyborze opis wybrany</summary>
        public FKOpisyDekrety DaneWprowadzone { get; set; }

        /// <summary>Rejestr, którego opisy są pokazane (null: wszystkie)</summary>
        public string FiltrRejestr { get; set; }

        /// <summary>
        /// These three flags go straight to GetData along with FiltrRejestr to choose which kinds
        /// of description are listed.
        /// </summary>
        public bool PokazOpisyDlaDowodu { get; set; }
        public bool PokazOpisyDlaDekretu { get; set; }
        public bool PokazOpisyDlaDokumentu { get; set; }

        protected override void Wczytaj()
        {
            cntrl.GetData(FiltrRejestr, PokazOpisyDlaDowodu, PokazOpisyDlaDekretu, PokazOpisyDlaDokumentu, ds);
            grid.DataSource = ds.FKOpisyDekrety;
            // A row matches when both the register and the description text equal those of
            // DaneWprowadzone; the last match becomes current.
            if (DaneWprowadzone != null)
                foreach (DataGridViewRow w in grid.Rows)
                    if ((string)w.Cells["SyRejestru"].Value == DaneWprowadzone.syRejestru && (string)w.Cells["OpisTresc"].Value == DaneWprowadzone.opisTresc)
                        grid.CurrentCell = w.Cells["OpisTresc"];
        }

        protected override bool Dodaj()
        {
            using (FrmFKOpisyDekretyDM dm = new FrmFKOpisyDekretyDM(upr, cntrl, okres))
            {
                // The dialog receives the list's register filter as its preselected register.
                dm.WybranyRejestr = FiltrRejestr;
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                try
                {
                    // A failed write shows the error and returns false, and the dialog is not
                    // shown again.
                    cntrl.DodajInt(dm.DaneWprowadzone);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    return false;
                }
                DaneWprowadzone = dm.DaneWprowadzone;
                return true;
            }
        }

        protected override bool Zmien(DataRow r)
        {
            // The row is converted twice: stare is passed to ModyfikujInt as the description as
            // stored, and the other result goes to the dialog for editing.
            FKOpisyDekrety stare = FKOpisyDekrety.DataRow2FKOpisyDekrety(r);
            using (FrmFKOpisyDekretyDM dm = new FrmFKOpisyDekretyDM(upr, cntrl, okres))
            {
                dm.DaneWprowadzone = FKOpisyDekrety.DataRow2FKOpisyDekrety(r);
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                try
                {
                    cntrl.ModyfikujInt(dm.DaneWprowadzone, stare);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    return false;
                }
                DaneWprowadzone = dm.DaneWprowadzone;
                return true;
            }
        }

        protected override void Usun(DataRow r)
        {
            cntrl.Usun(FKOpisyDekrety.DataRow2FKOpisyDekrety(r));
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany opis albo null</summary>
        public FKOpisyDekrety Szukaj(IWin32Window oknoRodzica)
        {
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKOpisyDekrety.DataRow2FKOpisyDekrety(r);
        }
    }
}
