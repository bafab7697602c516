/*
 * Lets the operator tick several accounting objects of the period in a check-list dialog built in
 * code, and returns their codes. The list comes from FKObEw.DajWszystkoSkrot, and the array
 * obiekty links list positions back to codes.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;

namespace Infra.NFK
{
    public partial class CntrlFKObEw
    {
        /// <summary>Wybór kilku obiektów ewidencyjnych okresu (zaznaczenie na liście): ich symbole; null, gdy operator zrezygnował.</summary>
        public string[] SzukajMultiSelect(IWin32Window oknoRodzica)
        {
            KodOpis[] obiekty = FKObEw.DajWszystkoSkrot(okres.okresO);
            // The dialog and every control on it are disposed by this using block, after the
            // checked indices have been read.
            using (Form frm = new Form { Text = "Obiekty ewidencyjne - wybór", Size = new Size(420, 460), StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                // Items are added in the same order as obiekty, so checked index i maps back to
                // obiekty[i].
                lista.Items.AddRange(obiekty.Select(o => (object)o.KodIOpis).ToArray());
                FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                Button btnAnuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
                dol.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
                frm.Controls.Add(lista);
                frm.Controls.Add(dol);
                frm.AcceptButton = btnOK;
                frm.CancelButton = btnAnuluj;
                if (frm.ShowDialog(oknoRodzica) != DialogResult.OK)
                    return null;
                // Indices come back in list order. For example, ticking the first and third rows
                // returns the codes of obiekty[0] and obiekty[2]. Pressing OK with nothing ticked
                // returns an empty array, not null.
                return lista.CheckedIndices.Cast<int>().Select(i => obiekty[i].Kod).ToArray();
            }
        }
    }
}
