using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pasek dołączany do formularza, który pokazuje ostrzeżenie (np. o innym okresie obrachunkowym okna)
    /// </summary>
    public class InfraFormExtender : Label
    {
        public InfraFormExtender()
        {
            Dock = DockStyle.Bottom;
            BackColor = Color.LightYellow;
            ForeColor = Color.DarkRed;
            Visible = false;
        }

        /// <summary>Pasek jako składnik formularza (zwalniany razem z kontenerem składników)</summary>
        public InfraFormExtender(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Czy pasek ma pomijać zdarzenia klawiatury formularza</summary>
        public bool SupressKeyEvents { get; set; }

        /// <summary>
        /// Sprawdza pola formularza (wymagane i własne sprawdzenia pól InfraTextBox, InfraCombo,
        /// NumbersTextBox i innych pól Infra.Formy, potem komponentów KomponentDoWalidacji); przy pierwszym błędzie pokazuje komunikat, ustawia się na polu i zwraca false
        /// </summary>
        public static bool Validate(Form f)
        {
            foreach (Control c in Pola(f))
            {
                string blad = null;
                if (c is InfraTextBox t) blad = t.Sprawdz();
                else if (c is InfraCombo k) blad = k.Sprawdz();
                else if (c is NumbersTextBox n) blad = n.Sprawdz();
                else if (c is IPoleSprawdzane p) blad = p.Sprawdz();
                if (blad == null) continue;
                Infra.Standardy.OknaDialogowe.WarningSzablon(blad, "Błędne dane", f);
                c.Select();
                return false;
            }
            foreach (KomponentDoWalidacji k in KomponentDoWalidacji.DlaFormularza(f))
            {
                string blad = k.Sprawdz();
                if (blad == null) continue;
                Infra.Standardy.OknaDialogowe.WarningSzablon(blad, "Błędne dane", f);
                if (k._Kontrolka.CanSelect) k._Kontrolka.Select();
                return false;
            }
            return true;
        }

        /// <summary>Kontrolki formularza w kolejności tabulacji</summary>
        static System.Collections.Generic.IEnumerable<Control> Pola(Control rodzic)
        {
            System.Collections.Generic.List<Control> dzieci = new System.Collections.Generic.List<Control>();
            foreach (Control c in rodzic.Controls) dzieci.Add(c);
            dzieci.Sort((a, b) => a.TabIndex.CompareTo(b.TabIndex));
            foreach (Control c in dzieci)
            {
                if (!c.Visible && c.Parent != null && c.Parent.Visible) continue;
                yield return c;
                foreach (Control d in Pola(c)) yield return d;
            }
        }

        /// <summary>Pokazuje ostrzeżenie na formularzu; null: brak ostrzeżenia</summary>
        public void ExtendForm(Form f, string toolTip)
        {
            Text = toolTip ?? "";
            Visible = toolTip != null;
            if (Visible) BringToFront();
        }
    }
}
