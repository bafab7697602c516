/*
 * Adds or changes one document number format for the period. The caller uses Dodaj or Modyfikuj,
 * which finish the title, show the form modally and return wynik: the saved record, or null when
 * the user cancels. The document groups are loaded into the combo in the constructor. On OK,
 * Zapisz builds a new record from the controls and writes it through the controller, as an
 * addition or a change depending on whether Modyfikuj set modyfikowany. A failed write keeps the
 * form open.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Dane formatu numeru dokumentów: grupa dokumentów, symbol formatu (klucz, przy zmianie stały),
    /// nazwa i długość numeru. Dodaj i Modyfikuj zwracają zapisany format albo null.
    /// </summary>
    public class FrmFKFormatyNumDokDM : FrmDaneNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKFormatyNumDok cntrl;
        readonly XOkresy okres;
        readonly DSFKFormatyNumDok ds = new DSFKFormatyNumDok();
        FKFormatyNumDok modyfikowany;

        internal readonly ComboBox cmbGrupaDok = new ComboBox { Name = "cmbGrupaDok", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", MaxLength = 20, CharacterCasing = CharacterCasing.Upper };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 50 };
        internal readonly NumericUpDown numDlugosc = new NumericUpDown { Name = "numDlugosc", Minimum = 1, Maximum = 50, Value = 15 };

        public FrmFKFormatyNumDokDM(Uprawnienia upr, CntrlFKFormatyNumDok cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Format numeru dokumentów - ";
            Pole("Grupa dokumentów:", cmbGrupaDok);
            Pole("Symbol formatu:", txtSymbol);
            Pole("Nazwa:", txtNazwa, false);
            Pole("Długość numeru:", numDlugosc);
            // The combo's data is loaded here, before any Load handler from Modyfikuj runs, so the
            // stored group can be selected.
            cntrl.GetDataDM(ds);
            cmbGrupaDok.DataSource = ds.FKGrupyDok;
            cmbGrupaDok.DisplayMember = "NzGrupyDok";
            cmbGrupaDok.ValueMember = "GrupaDok";
            btnOk.Click += (s, e) => { if (DialogResult == DialogResult.OK) Zapisz(); };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Set only by a successful Zapisz, so it stays null when the form is cancelled.
        /// </summary>
        FKFormatyNumDok wynik;

        internal FKFormatyNumDok Dodaj(IWin32Window oknoRodzica)
        {
            Text += "dopisywanie";
            ShowDialog(oknoRodzica);
            return wynik;
        }

        internal FKFormatyNumDok Modyfikuj(FKFormatyNumDok ent, IWin32Window oknoRodzica)
        {
            Text += "modyfikacja";
            modyfikowany = ent;
            // Registered before ShowDialog, this handler fills the controls once the form loads;
            // group and symbol are locked so the changed record keeps them.
            Load += (s, e) =>
            {
                cmbGrupaDok.SelectedValue = ent.grupaDok;
                cmbGrupaDok.Enabled = false;
                txtSymbol.Text = ent.syFormatuNum;
                txtSymbol.ReadOnly = true;
                txtNazwa.Text = ent.nzFormatuNum;
                // The stored length is clamped to the control's range of 1 to 50, so 60 shows as
                // 50 and 0 shows as 1, because an out-of-range NumericUpDown Value would throw.
                numDlugosc.Value = Math.Max(numDlugosc.Minimum, Math.Min(numDlugosc.Maximum, ent.dlFormatuNum));
            };
            ShowDialog(oknoRodzica);
            return wynik;
        }

        void Zapisz()
        {
            // For a change the original creator and creation time are carried over; only oper and
            // dataCzas take the current operator and time.
            FKFormatyNumDok ent = new FKFormatyNumDok
            {
                okresO = okres.okresO,
                grupaDok = (string)cmbGrupaDok.SelectedValue,
                syFormatuNum = txtSymbol.Text.Trim(),
                nzFormatuNum = txtNazwa.Text.Trim(),
                dlFormatuNum = (int)numDlugosc.Value,
                operZaloz = modyfikowany == null ? upr.Login : modyfikowany.operZaloz,
                dataCzasZaloz = modyfikowany == null ? DateTime.Now : modyfikowany.dataCzasZaloz,
                oper = upr.Login,
                dataCzas = DateTime.Now
            };
            try
            {
                if (modyfikowany == null) cntrl.DodajInt(ent);
                else cntrl.ModyfikujInt(ent);
                wynik = ent;
            }
            catch (Exception ex)
            {
                // okno zostaje otwarte do poprawienia danych
                DialogResult = DialogResult.None;
                if (modyfikowany == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
            }
        }
    }
}
