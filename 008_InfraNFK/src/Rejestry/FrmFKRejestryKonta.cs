/*
 * Dictionary form that keeps one ledger account per register of the period, plus a small dialog to
 * enter that account. Wczytaj binds the controller's register-account rows. Dodaj only proceeds
 * for a register that has no account yet, and both Dodaj and Zmień go through Ustaw, which asks
 * for the account and saves it keyed by period and symbol. Usun deletes by that same key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>
    /// Relacja rejestr - konto: rejestry okresu (albo rodzaju wskazanego kontrolerowi) z kontem księgowym;
    /// Dodaj przypisuje konto rejestrowi bez konta, Zmień zmienia konto, Usuń usuwa relację
    /// </summary>
    public class FrmFKRejestryKonta : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlRejestry cntrl;
        readonly XOkresy okres;
        readonly DSFKRejestryKonta ds = new DSFKRejestryKonta();

        public FrmFKRejestryKonta(Uprawnienia upr, CntrlRejestry cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Relacja rejestr - konto";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            cntrl.GetDataRejestryKonta(ds);
            grid.DataSource = ds.RejestryKonta;
        }

        protected override bool Dodaj()
        {
            DataRow r = Biezacy();
            if (r == null) return false;
            // DBNull means the register has no account yet; if it already has one, the user must
            // use Zmień instead.
            if (r["Konto"] != DBNull.Value)
            {
                OknaDialogowe.WarningSzablon("Rejestr " + r["SyRejestru"] + " ma już konto " + r["Konto"], Text, this);
                return false;
            }
            return Ustaw(r);
        }

        protected override bool Zmien(DataRow r)
        {
            return Ustaw(r);
        }

        protected override void Usun(DataRow r)
        {
            // Only the key is set, because deletion needs nothing else.
            new FKRejestryKonta { okresO = okres.okresO, syRejestru = r["SyRejestru"].ToString() }.Usun();
        }

        bool Ustaw(DataRow r)
        {
            // as string turns DBNull into null, which the dialog shows as an empty box.
            using (FrmFKRejestryKontaDM dm = new FrmFKRejestryKontaDM(r["SyRejestru"].ToString(), r["Konto"] as string))
            {
                // Cancel returns false without saving, so the grid is not reloaded.
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                try
                {
                    // Adding and changing both use the same save with the trimmed account text.
                    new FKRejestryKonta { okresO = okres.okresO, syRejestru = r["SyRejestru"].ToString(), konto = dm.txtKonto.Text.Trim(), oper = upr.Login, dataCzas = DateTime.Now }.Zapisz();
                    return true;
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    return false;
                }
            }
        }
    }

    /// <summary>Konto księgowe rejestru</summary>
    public class FrmFKRejestryKontaDM : FrmDaneNFK
    {
        internal readonly TextBox txtKonto = new TextBox { Name = "txtKonto", MaxLength = 40 };

        public FrmFKRejestryKontaDM(string syRejestru, string konto)
        {
            Text = "Konto rejestru " + syRejestru;
            Pole("Konto:", txtKonto);
            txtKonto.Text = konto ?? "";
        }
    }
}
