using System.Data;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.XInfra.XKP;

namespace Infra.KP.Kadry.KPEKP
{
    /// <summary>
    /// Okno wyboru osób elektronicznej karty pracy: wybrana osoba staje się osobą kontekstu, a pod listą osób
    /// pokazują się jej absencje (wczytane przez kontroler karty)
    /// </summary>
    public class OknoWyborOsobKPEKP : OknoWyborOsobXKOP
    {
        private readonly CtrlKPEKP ctrlKPEKP;
        private readonly DataView absencje;
        private readonly DataGridView gridAbsencje = new DataGridView { Name = "gridAbsencje", Dock = DockStyle.Bottom, Height = 220, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false };

        public OknoWyborOsobKPEKP(CtrlKPEKP ctrlkpekp, XOkresy okres)
        {
            ctrlKPEKP = ctrlkpekp;
            Text = "Elektroniczna karta pracy - wybór osób";
            absencje = new DataView(ctrlkpekp.RefDataSet.KPAbsenc, "NrEwid = 0", "DataOd", DataViewRowState.CurrentRows);
            gridAbsencje.DataSource = absencje;
            Controls.Add(gridAbsencje);
        }

        protected override void WybranoOsobe(XKOP xkop)
        {
            ctrlKPEKP.RefCtrlKontekstowa.WybranaOsoba = new WybranaOsobaXKOP(xkop);
            if (ctrlKPEKP.WczytanieDanychWybranejOsoby_KPAbsenc(xkop))
                absencje.RowFilter = "NrEwid = " + xkop.nrEwid;
        }
    }
}
