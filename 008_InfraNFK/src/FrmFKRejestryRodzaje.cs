/*
 * Lists the period's register types and lets the user add, change or delete one. In search mode
 * the choose button is shown, and an OK close passes the chosen type to the controller's
 * BtnOKClick. Wczytaj loads the list through the controller's GetDataWyk. Dodaj and Zmien share
 * Edytuj, which shows FrmFKRejestryRodzajeDM until a write succeeds or the user cancels, and the
 * record then saves or deletes itself.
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
    /// Słownik rodzajów rejestrów okresu: przegląd, dopisanie, zmiana i usunięcie rodzaju,
    /// a w trybie szukania wybór rodzaju (przekazywany kontrolerowi przez BtnOKClick)
    /// </summary>
    public class FrmFKRejestryRodzaje : FrmSlownikNFK
    {
        readonly CntrlFKRejestryRodzaje cntrl;
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DSFKRejestryRodzaje ds = new DSFKRejestryRodzaje();
        readonly Infra.Formy.InfraFormExtender infraFormExtender1 = new Infra.Formy.InfraFormExtender();

        public FrmFKRejestryRodzaje(CntrlFKRejestryRodzaje cntrl, Uprawnienia upr, bool szukanie, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Text = "Rodzaje rejestrów" + (szukanie ? " - szukanie" : "");
            Controls.Add(infraFormExtender1);
            if (szukanie)
            {
                btnWybierz.Visible = true;
                AcceptButton = btnWybierz;
                // Only an OK close with a row in wybrany reaches the controller; cancelling passes
                // nothing.
                FormClosed += (s, e) => { if (DialogResult == DialogResult.OK && wybrany != null) cntrl.BtnOKClick(FKRejestryRodzaje.DataRow2FKRejestryRodzaje(wybrany)); };
            }
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Wstrzymuje obsługę klawiszy okna (np. na czas edycji w osadzonym oknie)</summary>
        internal void SupressKeyEvents(bool value)
        {
            infraFormExtender1.SupressKeyEvents = value;
        }

        protected override void Wczytaj()
        {
            cntrl.GetDataWyk(ds);
            grid.DataSource = ds.FKRejestryRodzaje;
        }

        protected override bool Dodaj()
        {
            return Edytuj(null);
        }

        protected override bool Zmien(DataRow r)
        {
            return Edytuj(FKRejestryRodzaje.DataRow2FKRejestryRodzaje(r));
        }

        protected override void Usun(DataRow r)
        {
            FKRejestryRodzaje x = FKRejestryRodzaje.DataRow2FKRejestryRodzaje(r);
            // Types flagged czyWpisInstalacyjny are never deleted here: the user gets a warning
            // and the row stays.
            if (x.czyWpisInstalacyjny)
            {
                OknaDialogowe.WarningSzablon("Rodzaj rejestru " + x.rdRejestru + " jest wpisem instalacyjnym i nie może być usunięty", Text, this);
                return;
            }
            x.Usun();
        }

        bool Edytuj(FKRejestryRodzaje x)
        {
            using (FrmFKRejestryRodzajeDM dm = new FrmFKRejestryRodzajeDM(x))
            {
                while (dm.ShowDialog(this) == DialogResult.OK)
                {
                    bool nowy = x == null;
                    // Only a new type gets the period and creation stamps; a changed one keeps its
                    // own, and oper and dataCzas are set on every save.
                    FKRejestryRodzaje dane = dm.Dane(x ?? new FKRejestryRodzaje { okresO = okres.okresO, operZaloz = upr.Login, dataCzasZaloz = DateTime.Now });
                    dane.oper = upr.Login;
                    dane.dataCzas = DateTime.Now;
                    try
                    {
                        // The duplicate check by period and rdRejestru runs only for a new type;
                        // on a duplicate the warning is shown and the dialog is shown again.
                        if (!nowy) dane.Modyfikuj();
                        else if (FKRejestryRodzaje.CzyIstnieje(okres.okresO, dane.rdRejestru))
                        {
                            OknaDialogowe.WarningSzablon("Rodzaj rejestru " + dane.rdRejestru + " już istnieje", Text, this);
                            continue;
                        }
                        else dane.Dopisz();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // After a failed write the loop shows the dialog again so the entry can be
                        // corrected.
                        if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
            }
            return false;
        }
    }
}
