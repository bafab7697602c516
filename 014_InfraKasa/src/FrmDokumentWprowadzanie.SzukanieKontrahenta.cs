using System;
using System.Data;
using Infra.Standardy.KatalogKth;
using Infra.XInfra;

namespace Infra.Kasa
{
    public partial class FrmDokumentWprowadzanie
    {
        /// <summary>
        /// Szukanie kontrahenta słownika wybranego w polu "komu" (od bieżącego symbolu, gdy jest wybrany); znaleziony
        /// staje w polu kontrahenta. Dla osób (kartoteka) nie ma szukania.
        /// </summary>
        private void cmbSyKth2_BtnSzukajClick(object sender, EventArgs e)
        {
            if (bdsNagObEw.Current == null || ((DSObslugaKas.XNagObEwRow)((DataRowView)bdsNagObEw.Current).Row).Tabela != "XSLKTH")
                return;
            string sySlow = cbxXNagObEw.SelectedValue.ToString();
            CntrlXSlKth c = new CntrlXSlKth(upr, okres);
            Kontrahent wybrany = cmbSyKth2.Value as Kontrahent;
            XSlKth kth = wybrany == null ? c.Szukaj(sySlow, this) : c.Szukaj(sySlow, wybrany.SyKth, this);
            if (kth != null)
                cmbSyKth2.WybierzKth(kth.sySlow, kth.syKth);
        }
    }
}
