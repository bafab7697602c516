/*
 * Dialog that adds or edits one register of the current period. The constructor lays out the
 * fields and binds the register-kind, numbering and format combos. Dopisz or Modyfikuj then
 * appends the mode to the title and blocks in ShowDialog; Modyfikuj first copies the entity into
 * the controls on Load. OK runs Zapisz, which builds or updates the entity from the controls and
 * saves it through the controller. A failed check or save cancels the close, so only a successful
 * save sets the returned value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>
    /// Dane rejestru: symbol (przy zmianie stały), nazwa, rodzaj rejestru (wyznacza rodzaj dziennika),
    /// numeracja dowodów (automatyczna/ręczna, miesięczna/roczna, format numeru, numer początkowy
    /// numeracji rocznej). Dopisz i Modyfikuj zwracają zapisany rejestr albo null.
    /// </summary>
    public class FrmFKRejestryD : FrmDaneNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlRejestry cntrl;
        readonly XOkresy okres;
        readonly DSFKRejestryRodzaje dsRodzaje = new DSFKRejestryRodzaje();
        readonly DSFKFormatyNumDok dsFormaty = new DSFKFormatyNumDok();
        /// <summary>
        /// A null modyfikowany means add mode; wynik is assigned only after the controller save
        /// succeeds.
        /// </summary>
        FKRejestry modyfikowany, wynik;

        /// <summary>
        /// The symbol is upper-cased while typing, and Zapisz trims and upper-cases it again, so
        /// pasted text is normalised too.
        /// </summary>
        internal readonly TextBox txtSyRejestru = new TextBox { Name = "txtSyRejestru", MaxLength = 10, CharacterCasing = CharacterCasing.Upper };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 60 };
        internal readonly ComboBox cmbRdRejestru = new ComboBox { Name = "cmbRdRejestru", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly ComboBox cmbJakNumeracja = new ComboBox { Name = "cmbJakNumeracja", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly ComboBox cmbJakOkresNum = new ComboBox { Name = "cmbJakOkresNum", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly ComboBox cmbFormat = new ComboBox { Name = "cmbFormat", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly NumericUpDown numNumer = new NumericUpDown { Name = "numNumer", Maximum = 9999999 };
        internal readonly NumericUpDown numLp = new NumericUpDown { Name = "numLp", Maximum = 9999 };

        public FrmFKRejestryD(Uprawnienia upr, CntrlRejestry cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Rejestr - ";
            ClientSize = new System.Drawing.Size(520, 320);
            Pole("Symbol rejestru:", txtSyRejestru);
            Pole("Nazwa:", txtNazwa);
            Pole("Rodzaj rejestru:", cmbRdRejestru);
            Pole("Numeracja dowodów:", cmbJakNumeracja);
            Pole("Okres numeracji:", cmbJakOkresNum);
            Pole("Format numeru:", cmbFormat, false);
            Pole("Numer początkowy (roczna):", numNumer, false);
            Pole("Kolejność:", numLp, false);
            // ValueMember RdRejestru makes SelectedValue the kind code, which is what Modyfikuj
            // assigns and what Zapisz reads back through the row.
            cntrl.GetRejestryRodzaje(dsRodzaje);
            cmbRdRejestru.DataSource = dsRodzaje.FKRejestryRodzaje;
            cmbRdRejestru.DisplayMember = "NzRodzRej";
            cmbRdRejestru.ValueMember = "RdRejestru";
            // The codes are one-letter strings: Zapisz stores their first character, and Modyfikuj
            // turns the stored char back into a string to select the item.
            cmbJakNumeracja.DataSource = new[] { new KodOpis("A", "Automatyczna"), new KodOpis("R", "Ręczna") };
            cmbJakOkresNum.DataSource = new[] { new KodOpis("M", "Miesięczna"), new KodOpis("R", "Roczna") };
            foreach (ComboBox c in new[] { cmbJakNumeracja, cmbJakOkresNum })
            {
                c.DisplayMember = "Opis";
                c.ValueMember = "Kod";
            }
            // Only formats of document group DOW are offered; Zapisz stores the same group in
            // grupaDok.
            FKFormatyNumDok.DajWszystkoFrmFKFormatyNumDokGrupaDok(dsFormaty, "DOW", okres);
            cmbFormat.DataSource = dsFormaty.FKFormatyNumDok;
            cmbFormat.DisplayMember = "SyFormatuNum";
            cmbFormat.ValueMember = "SyFormatuNum";
            // Button OK has already set DialogResult to OK before this handler runs; resetting it
            // to None when Zapisz fails keeps the dialog open with the user's input.
            btnOk.Click += (s, e) => { if (DialogResult == DialogResult.OK && !Zapisz()) DialogResult = DialogResult.None; };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        internal FKRejestry Dopisz(IWin32Window oknoRodzica)
        {
            Text += "dopisywanie";
            ShowDialog(oknoRodzica);
            return wynik;
        }

        internal FKRejestry Modyfikuj(FKRejestry ent, IWin32Window oknoRodzica)
        {
            Text += "modyfikacja";
            modyfikowany = ent;
            // Runs on Load, once the form and its bound lists exist, so that SelectedValue can
            // find the matching items.
            Load += (s, e) =>
            {
                txtSyRejestru.Text = ent.syRejestru;
                // The symbol, with the period, is the key checked in Zapisz, so it stays fixed
                // when editing.
                txtSyRejestru.ReadOnly = true;
                txtNazwa.Text = ent.nzRejestru;
                cmbRdRejestru.SelectedValue = ent.rdRejestru;
                cmbJakNumeracja.SelectedValue = ent.jakNumeracja.ToString();
                cmbJakOkresNum.SelectedValue = ent.jakOkresNum.ToString();
                // A null format leaves the combo on its default item instead of clearing it.
                if (ent.syFormatuNum != null) cmbFormat.SelectedValue = ent.syFormatuNum;
                // NumericUpDown throws when Value is outside Minimum..Maximum, so the order number
                // is clamped; for example, 12000 becomes 9999 and -3 becomes 0.
                numLp.Value = Math.Max(0, Math.Min(numLp.Maximum, ent.lpRejestru));
            };
            ShowDialog(oknoRodzica);
            return wynik;
        }

        bool Zapisz()
        {
            bool nowy = modyfikowany == null;
            // Only a new entity gets the period, the creating operator and the creation time; an
            // edited one keeps its own.
            FKRejestry ent = modyfikowany ?? new FKRejestry { okresO = okres.okresO, operZaloz = upr.Login, dataCzasZaloz = DateTime.Now };
            ent.syRejestru = txtSyRejestru.Text.Trim().ToUpper();
            ent.nzRejestru = txtNazwa.Text.Trim();
            // SelectedItem is a row view of the register-kinds table; its RdDziennika column gives
            // the journal kind, and an empty value falls back to 'O'.
            DataRowView rodzaj = cmbRdRejestru.SelectedItem as DataRowView;
            ent.rdRejestru = rodzaj["RdRejestru"].ToString();
            string rdDziennika = rodzaj["RdDziennika"].ToString();
            ent.rdDziennika = rdDziennika.Length > 0 ? rdDziennika[0] : 'O';
            ent.jakNumeracja = ((string)cmbJakNumeracja.SelectedValue)[0];
            ent.jakOkresNum = ((string)cmbJakOkresNum.SelectedValue)[0];
            ent.syFormatuNum = cmbFormat.SelectedValue as string;
            ent.grupaDok = "DOW";
            ent.lpRejestru = (int)numLp.Value;
            ent.oper = upr.Login;
            ent.dataCzas = DateTime.Now;
            // The duplicate check applies only to new registers; returning false leaves the dialog
            // open.
            if (nowy && FKRejestry.CzyIstnieje(okres.okresO, ent.syRejestru))
            {
                OknaDialogowe.WarningSzablon("Rejestr " + ent.syRejestru + " już istnieje", Text, this);
                return false;
            }
            try
            {
                DSRejestry ds = new DSRejestry();
                // numeracja miesięczna: numery wszystkich miesięcy okresu (istniejące albo nowe)
                if (ent.jakOkresNum == 'M' && ent.jakNumeracja == 'A') cntrl.GetDataWykDodaj(ds, ent.syRejestru);
                // numNumer supplies the starting number for yearly numbering.
                if (nowy) cntrl.DopiszInt(ent, ds, (int)numNumer.Value);
                else cntrl.ModyfikujInt(ent, ds, (int)numNumer.Value);
                wynik = ent;
                return true;
            }
            catch (Exception ex)
            {
                // Reports the failure in the current mode and returns false, so wynik stays unset
                // and the dialog stays open.
                if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return false;
            }
        }
    }
}
