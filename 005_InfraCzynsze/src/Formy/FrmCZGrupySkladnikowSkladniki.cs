/*
 * Assigns components to the controller's current group using a modal checked list. On load the
 * controller fills the list and sets its checks. On OK every item, checked or not, is looked up by
 * its code and saved with the group field that matches the group type. The first failure shows an
 * error and leaves the window open, and nothing here undoes the items already saved before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Przydział składników grupie kontrolera (czGrupySkladnikow): zaznaczone składniki należą do grupy, wolne
    /// (bez grupy tego typu) można dołączyć; OK zapisuje przydział, odznaczony składnik zostaje bez grupy.
    /// </summary>
    public class FrmCZGrupySkladnikowSkladniki : Form
    {
        private CntrlCZGrupySkladnikow cntrl;
        private CheckedListBox clbSkladniki = new CheckedListBox { Name = "clbSkladniki", Dock = DockStyle.Fill, CheckOnClick = true };
        private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
        private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

        public FrmCZGrupySkladnikowSkladniki(Uprawnienia upr, CntrlCZGrupySkladnikow cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            // The constructor reads czGrupySkladnikow, so the controller must hold a group before
            // this window is built.
            Text = "Składniki grupy " + cntrl.czGrupySkladnikow.grupaSkladnikow + " - " + cntrl.czGrupySkladnikow.nzGrupy;
            Size = new Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(clbSkladniki);
            Controls.Add(przyciski);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            btnOK.Click += btnOK_Click;
            Load += (s, e) => cntrl.DajPrzydzieloneSkladniki(clbSkladniki);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CZGrupySkladnikow grupa = cntrl.czGrupySkladnikow;
            try
            {
                for (int i = 0; i < clbSkladniki.Items.Count; i++)
                {
                    // pozycja listy: kod składnika, " - ", nazwa
                    string kod = clbSkladniki.Items[i].ToString().Split(new[] { " - " }, StringSplitOptions.None)[0].Trim();
                    CZSkladniki s = CZSkladniki.DajObiekt(kod);
                    // An unchecked item gets an empty symbol, which leaves the component with no
                    // group of this type.
                    string nowa = clbSkladniki.GetItemChecked(i) ? grupa.grupaSkladnikow : "";
                    // The group type picks which of the component's three group fields is written:
                    // F the invoice field, K the cost field, any other type the notice field.
                    if (grupa.typGrupy == 'F') s.grupaOplatDoFaktury = nowa;
                    else if (grupa.typGrupy == 'K') s.grupaOplatDoKosztow = nowa;
                    else s.grupaOplatDoZawiad = nowa;
                    s.Modyfikuj();
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            // DialogResult is set only after every item has been saved, and setting it closes the
            // modal window.
            DialogResult = DialogResult.OK;
        }
    }
}
