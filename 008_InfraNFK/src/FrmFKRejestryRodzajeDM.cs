/*
 * Collects the data of one register type: a two-letter symbol, a name, a journal type picked from
 * a fixed list, and a display order. The constructor builds the fields and, when given an existing
 * record, fills them in the Load handler and locks the symbol. Dane writes the field values back
 * into the record passed to it and returns that same object, so the caller decides whether to
 * insert or update it.
 */
using System.Windows.Forms;
using Infra.Typy;

namespace Infra.NFK
{
    /// <summary>Dane rodzaju rejestru: symbol (przy zmianie stały), nazwa, rodzaj dziennika, kolejność</summary>
    public class FrmFKRejestryRodzajeDM : FrmDaneNFK
    {
        /// <summary>
        /// The symbol is at most two characters and is shown in upper case as it is typed.
        /// </summary>
        internal readonly TextBox txtRdRejestru = new TextBox { Name = "txtRdRejestru", MaxLength = 2, CharacterCasing = CharacterCasing.Upper };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 50 };
        internal readonly ComboBox cmbRdDziennika = new ComboBox { Name = "cmbRdDziennika", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly NumericUpDown numLp = new NumericUpDown { Name = "numLp", Maximum = 999 };

        public FrmFKRejestryRodzajeDM(FKRejestryRodzaje x)
        {
            Text = "Rodzaj rejestru - " + (x == null ? "dopisywanie" : "modyfikacja");
            Pole("Rodzaj rejestru:", txtRdRejestru);
            Pole("Nazwa:", txtNazwa);
            Pole("Rodzaj dziennika:", cmbRdDziennika);
            Pole("Kolejność:", numLp, false);
            // Each journal type is a one-letter code with a label; the combo shows Opis and stores
            // Kod as its value.
            cmbRdDziennika.DataSource = new KodOpis[] { new KodOpis("O", "Ogólny"), new KodOpis("K", "Kasowy"), new KodOpis("B", "Bankowy"),
                new KodOpis("S", "Sprzedaży"), new KodOpis("Z", "Zakupu") };
            cmbRdDziennika.DisplayMember = "Opis";
            cmbRdDziennika.ValueMember = "Kod";
            // The fields are filled in Load, after the combo list is bound, so SelectedValue can
            // find the matching code. For a new record (x null) the fields stay empty.
            Load += (s, e) =>
            {
                if (x == null) return;
                txtRdRejestru.Text = x.rdRejestru;
                // The symbol identifies the record, so it cannot be changed when an existing one
                // is edited.
                txtRdRejestru.ReadOnly = true;
                txtNazwa.Text = x.nzRodzRej;
                // rdDziennika is a char, while the combo values are strings, so it is converted
                // before the lookup.
                cmbRdDziennika.SelectedValue = x.rdDziennika.ToString();
                // NumericUpDown rejects values outside 0..999, so the stored order is clamped
                // first; for example 1200 shows as 999 and -5 shows as 0.
                numLp.Value = System.Math.Max(0, System.Math.Min(999, x.lpPrezentacji));
            };
        }

        /// <summary>Rodzaj rejestru z danymi okna</summary>
        internal FKRejestryRodzaje Dane(FKRejestryRodzaje x)
        {
            x.rdRejestru = txtRdRejestru.Text.Trim().ToUpper();
            x.nzRodzRej = txtNazwa.Text.Trim();
            // Every code in the list is a single letter, so its first character is the whole code.
            x.rdDziennika = ((string)cmbRdDziennika.SelectedValue)[0];
            x.lpPrezentacji = (int)numLp.Value;
            return x;
        }
    }
}
