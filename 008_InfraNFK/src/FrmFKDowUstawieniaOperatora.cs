/*
 * Shows and saves one operator's prompting settings for the current period: whether a contractor
 * group and a document symbol are suggested, and which ones. On Load, Wczytaj reads the stored row
 * into ds through the controller and copies it to the two check boxes and text boxes. On OK,
 * Zapisz builds a new record from the controls and hands it to the controller, and a false result
 * keeps the window open. Each text box is enabled only while its check box is ticked.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Parametry operatora do wprowadzania dokumentów w okresie: podpowiadana grupa kontrahentów
    /// i symbol dokumentu. OK zapisuje ustawienia zalogowanego operatora.
    /// </summary>
    public class FrmFKDowUstawieniaOperatora : FrmDaneNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKDowUstawieniaOperatora cntrl;
        readonly XOkresy okres;
        readonly DSFKDowUstawieniaOperatora ds = new DSFKDowUstawieniaOperatora();

        internal readonly CheckBox chkGrupaKth = new CheckBox { Name = "chkGrupaKth", Text = "podpowiadaj grupę kontrahentów" };
        internal readonly TextBox txtGrupaKth = new TextBox { Name = "txtGrupaKth", MaxLength = 20 };
        internal readonly CheckBox chkSyDokumentu = new CheckBox { Name = "chkSyDokumentu", Text = "podpowiadaj symbol dokumentu" };
        internal readonly TextBox txtSyDokumentu = new TextBox { Name = "txtSyDokumentu", MaxLength = 20 };

        public FrmFKDowUstawieniaOperatora(Uprawnienia upr, CntrlFKDowUstawieniaOperatora cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "FK - Parametry operatora " + upr.Login;
            Pole("Grupa kontrahentów:", chkGrupaKth, false);
            Pole("", txtGrupaKth, false);
            Pole("Symbol dokumentu:", chkSyDokumentu, false);
            Pole("", txtSyDokumentu, false);
            // Keeps each text box editable only while its check box is ticked, whether the user
            // clicks the box or Wczytaj sets it.
            chkGrupaKth.CheckedChanged += (s, e) => txtGrupaKth.Enabled = chkGrupaKth.Checked;
            chkSyDokumentu.CheckedChanged += (s, e) => txtSyDokumentu.Enabled = chkSyDokumentu.Checked;
            Load += (s, e) => Wczytaj();
            // Saving is tried only when the click closes with OK; if ZapiszParametry returns
            // false, resetting DialogResult to None keeps the modal form open so the user can try
            // again.
            btnOk.Click += (s, e) => { if (DialogResult == DialogResult.OK && !Zapisz()) DialogResult = DialogResult.None; };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        void Wczytaj()
        {
            cntrl.GetData(ds);
            // When nothing is stored, a new FKDowUstawieniaOperator supplies the values instead of
            // a row.
            DSFKDowUstawieniaOperatora.FKDowUstawieniaOperatorRow r = ds.FKDowUstawieniaOperator.Count > 0 ? ds.FKDowUstawieniaOperator[0] : null;
            FKDowUstawieniaOperator x = r == null ? new FKDowUstawieniaOperator() : FKDowUstawieniaOperator.DataRow2FKDowUstawieniaOperator(r);
            // Because czyGrupaKth is compared with true, any other value leaves the box unticked
            // and the text box disabled.
            chkGrupaKth.Checked = x.czyGrupaKth == true;
            txtGrupaKth.Text = x.grupaKth;
            txtGrupaKth.Enabled = x.czyGrupaKth == true;
            chkSyDokumentu.Checked = x.czySyDokumentu;
            txtSyDokumentu.Text = x.syDokumentu;
            txtSyDokumentu.Enabled = x.czySyDokumentu;
        }

        bool Zapisz()
        {
            // An unticked option is saved with an empty text, whatever its text box still holds,
            // and a ticked one is saved trimmed; the period and the login identify the operator's
            // settings.
            FKDowUstawieniaOperator x = new FKDowUstawieniaOperator
            {
                okresO = okres.okresO,
                login = upr.Login,
                czyGrupaKth = chkGrupaKth.Checked,
                grupaKth = chkGrupaKth.Checked ? txtGrupaKth.Text.Trim() : "",
                czySyDokumentu = chkSyDokumentu.Checked,
                syDokumentu = chkSyDokumentu.Checked ? txtSyDokumentu.Text.Trim() : "",
                operZaloz = upr.Login,
                dataCzasZaloz = DateTime.Now,
                oper = upr.Login,
                dataCzas = DateTime.Now
            };
            return cntrl.ZapiszParametry(x);
        }
    }
}
