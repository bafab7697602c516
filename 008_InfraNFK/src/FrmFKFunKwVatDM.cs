/*
 * Edits one VAT qualification function: start year and month, symbol, VAT kind and two name lines,
 * which Dane copies into a record. A new function starts at the given dataObOd. For a change, the
 * Load handler shows the record's values and locks the start date and symbol.
 */
using System;
using System.Windows.Forms;
using Infra.Typy;

namespace Infra.NFK
{
    /// <summary>
    /// Dane funkcji kwalifikacji VAT: od kiedy obowiązuje (rok, miesiąc), symbol (te trzy przy zmianie
    /// stałe), rodzaj VAT i nazwy
    /// </summary>
    public class FrmFKFunKwVatDM : FrmDaneNFK
    {
        internal readonly NumericUpDown numRok = new NumericUpDown { Name = "numRok", Minimum = 1990, Maximum = 2100 };
        internal readonly NumericUpDown numMiesiac = new NumericUpDown { Name = "numMiesiac", Minimum = 1, Maximum = 12 };
        internal readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", MaxLength = 10, CharacterCasing = CharacterCasing.Upper };
        internal readonly ComboBox cmbJakiVat = new ComboBox { Name = "cmbJakiVat", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly TextBox txtNazwa1 = new TextBox { Name = "txtNazwa1", MaxLength = 100 };
        internal readonly TextBox txtNazwa2 = new TextBox { Name = "txtNazwa2", MaxLength = 100 };

        public FrmFKFunKwVatDM(FKFunKwVat x, DateTime dataObOd)
        {
            Text = "Funkcja kwalifikacji VAT - " + (x == null ? "dopisywanie" : "modyfikacja");
            ClientSize = new System.Drawing.Size(480, 260);
            Pole("Obowiązuje od roku:", numRok);
            Pole("od miesiąca:", numMiesiac);
            Pole("Symbol funkcji:", txtSymbol);
            Pole("Rodzaj VAT:", cmbJakiVat);
            Pole("Nazwa funkcji:", txtNazwa1);
            Pole("Nazwa (cd.):", txtNazwa2, false);
            // The VAT kind list holds two single-letter codes, A and B, and Dane stores the chosen
            // code's first character.
            cmbJakiVat.DataSource = new KodOpis[] { new KodOpis("A", "Należny"), new KodOpis("B", "Naliczony") };
            cmbJakiVat.DisplayMember = "Opis";
            cmbJakiVat.ValueMember = "Kod";
            // The default year is clamped to the range 1990 to 2100, so a year of 2150 would show
            // as 2100; a month from a DateTime is always in range.
            numRok.Value = Math.Max(numRok.Minimum, Math.Min(numRok.Maximum, dataObOd.Year));
            numMiesiac.Value = dataObOd.Month;
            Load += (s, e) =>
            {
                if (x == null) return;
                numRok.Value = Math.Max(numRok.Minimum, Math.Min(numRok.Maximum, x.rokObOd));
                // Stored values are clamped too, because an out-of-range NumericUpDown Value would
                // throw.
                numMiesiac.Value = Math.Max(1, Math.Min(12, x.mcObOd));
                numRok.Enabled = numMiesiac.Enabled = false;
                txtSymbol.Text = x.syFunKwVat;
                txtSymbol.ReadOnly = true;
                // jakiVat is turned into a string to match the list's string Kod values.
                cmbJakiVat.SelectedValue = x.jakiVat.ToString();
                txtNazwa1.Text = x.nzFunkcji1;
                txtNazwa2.Text = x.nzFunkcji2;
            };
        }

        /// <summary>
        /// Writes into the passed record and returns it; for a new function the caller passes in a
        /// fresh record.
        /// </summary>
        internal FKFunKwVat Dane(FKFunKwVat x)
        {
            x.rokObOd = (int)numRok.Value;
            x.mcObOd = (int)numMiesiac.Value;
            x.syFunKwVat = txtSymbol.Text.Trim().ToUpper();
            x.jakiVat = ((string)cmbJakiVat.SelectedValue)[0];
            x.nzFunkcji1 = txtNazwa1.Text.Trim();
            x.nzFunkcji2 = txtNazwa2.Text.Trim();
            return x;
        }
    }
}
