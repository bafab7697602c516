/*
 * Lists the VAT qualification functions in force in the period and lets the user add, change or
 * delete them. In search mode the choose button is shown, and after an OK close with a row chosen,
 * that function is passed to the controller's BtnOKClick. Dodaj and Zmien share Edytuj, which
 * shows FrmFKFunKwVatDM with the controller's dataObOd as the default start date and shows it
 * again until a write succeeds or the user cancels.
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
    /// Słownik funkcji kwalifikacji podatku VAT obowiązujących w okresie: przegląd, dopisanie,
    /// zmiana i usunięcie funkcji, a w trybie szukania wybór funkcji (przekazywany przez BtnOKClick)
    /// </summary>
    public class FrmFKFunKwVat : FrmSlownikNFK
    {
        readonly CntrlFKFunKwVat cntrl;
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DSFKFunKwVat ds = new DSFKFunKwVat();
        readonly Infra.Formy.InfraFormExtender infraFormExtender1 = new Infra.Formy.InfraFormExtender();

        public FrmFKFunKwVat(CntrlFKFunKwVat cntrl, Uprawnienia upr, bool szukanie, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Text = "Funkcje kwalifikacji podatku VAT" + (szukanie ? " - szukanie" : "");
            Controls.Add(infraFormExtender1);
            if (szukanie)
            {
                btnWybierz.Visible = true;
                AcceptButton = btnWybierz;
                FormClosed += (s, e) => { if (DialogResult == DialogResult.OK && wybrany != null) cntrl.BtnOKClick(FKFunKwVat.DataRow2FKFunKwVat(wybrany)); };
            }
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Passes the flag to the extender that the constructor added to the form's controls.
        /// </summary>
        internal void SupressKeyEvents(bool value)
        {
            infraFormExtender1.SupressKeyEvents = value;
        }

        protected override void Wczytaj()
        {
            cntrl.GetDataWyk(ds);
            grid.DataSource = ds.FKFunKwVat;
        }

        protected override bool Dodaj()
        {
            return Edytuj(null);
        }

        protected override bool Zmien(DataRow r)
        {
            return Edytuj(FKFunKwVat.DataRow2FKFunKwVat(r));
        }

        protected override void Usun(DataRow r)
        {
            FKFunKwVat.DataRow2FKFunKwVat(r).Usun();
        }

        bool Edytuj(FKFunKwVat x)
        {
            using (FrmFKFunKwVatDM dm = new FrmFKFunKwVatDM(x, cntrl.dataObOd))
            {
                while (dm.ShowDialog(this) == DialogResult.OK)
                {
                    bool nowa = x == null;
                    // Only a new function gets creation stamps; an edited one keeps its own, while
                    // oper and dataCzas are set on every save.
                    FKFunKwVat f = dm.Dane(x ?? new FKFunKwVat { operZaloz = upr.Login, dataCzasZaloz = DateTime.Now });
                    f.oper = upr.Login;
                    f.dataCzas = DateTime.Now;
                    try
                    {
                        // A new function is refused when one with the same start year, month and
                        // symbol already exists; after the warning the dialog is shown again.
                        if (!nowa) f.Modyfikuj();
                        else if (FKFunKwVat.CzyIstnieje(f.rokObOd, f.mcObOd, f.syFunKwVat))
                        {
                            OknaDialogowe.WarningSzablon("Funkcja " + f.syFunKwVat + " obowiązująca od " + f.rokObOd + "-" + f.mcObOd + " już istnieje", Text, this);
                            continue;
                        }
                        else f.Dopisz();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // After an error the loop shows the dialog again rather than giving up.
                        if (nowa) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
            }
            return false;
        }
    }
}
