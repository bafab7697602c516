/*
 * Asks for an ownership form and whether to take only current occupants, then loads the tenant
 * list and opens it in the printout window. The form list comes from the controller with an extra
 * row added in front, so the user can also choose all forms.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Lista najemców i właścicieli lokali: po wyborze formy własności (albo wszystkich) i tego, czy tylko dziś
    /// zajmujących lokal, lokatorzy z adresem, lokalem, umową i formą w oknie wydruków
    /// </summary>
    public class FrmCZLokatorzyWydruk02 : Form
    {
        private Uprawnienia upr;
        private CntrlCZLokatorzy cntrl;
        private XOkresy okres;

        public FrmCZLokatorzyWydruk02(Uprawnienia upr, CntrlCZLokatorzy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public void PokazWydruk(IWin32Window oknoRodzica)
        {
            string kodFormy, nazwaFormy;
            bool tylkoBiezacy;
            DSCZFormyWlasnosci formy = cntrl.DajFormyWlasnosci(new DSCZFormyWlasnosci());
            // The extra row has an empty code, and that is what the list query receives when all
            // forms are chosen. InsertAt puts the row first, and the combo starts on it because
            // the selected value passed below is empty.
            DSCZFormyWlasnosci.CZFormyWlasnosciRow wszystkie = formy.CZFormyWlasnosci.NewCZFormyWlasnosciRow();
            wszystkie.KodFormy = "";
            wszystkie.NazwaFormy = "Wszystkie";
            formy.CZFormyWlasnosci.Rows.InsertAt(wszystkie, 0);
            using (FrmCZWybor w = new FrmCZWybor("Lista najemców / właścicieli lokali"))
            {
                ComboBox cmbForma = w.PoleListy("cmbForma", "Forma własności", formy.CZFormyWlasnosci, "KodFormy", "NazwaFormy", "");
                CheckBox chkBiezacy = w.Znacznik("chkBiezacy", "Tylko zajmujący lokal dziś", true);
                if (w.ShowDialog(oknoRodzica) != DialogResult.OK)
                    return;
                // The values are read here, before the using block disposes the dialog and its
                // controls.
                kodFormy = cmbForma.SelectedValue.ToString();
                // The shown name, not the code, goes into the printout's subtitle.
                nazwaFormy = cmbForma.Text;
                tylkoBiezacy = chkBiezacy.Checked;
            }
            DataSet ds = CZLokatorzy.DajListeNajemcow(kodFormy, tylkoBiezacy, new DataSet("DSCZListaNajemcow"));
            CZWydruk.Pokaz(oknoRodzica, upr, okres, "CZ-LOK-002", "Lista najemców / właścicieli lokali",
                "Forma własności: " + nazwaFormy + (tylkoBiezacy ? ", tylko zajmujący lokal dziś" : ""), ds.Tables["ListaNajemcow"]);
        }
    }
}
