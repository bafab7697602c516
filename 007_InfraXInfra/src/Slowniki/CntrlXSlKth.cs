using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>Kontroler słownika kontrahentów: szukanie kontrahenta w oknie, jego nazwa i adres</summary>
    public class CntrlXSlKth
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlXSlKth(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXSlKth DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXSlKth(upr, okres);
        }

        /// <summary>Kraj kontrahentów zbioru DajDSXslkth (null: każdy)</summary>
        public string SyKraj { get; set; }

        /// <summary>Słowniki kontrahentów zbioru DajDSXslkth</summary>
        public string[] SySlows { get; set; }

        /// <summary>Kontrahenci słowników SySlows (z kraju SyKraj, gdy podano) w tabeli XSlKth zbioru</summary>
        public DSXSlKth DajDSXslkth()
        {
            var ds = new DSXSlKth();
            XSlKth.DajWszystkoDlaSySlows(ds, SySlows);
            if (!string.IsNullOrEmpty(SyKraj))
                foreach (var r in ds.XSlKth.Where(r => !r.IsSyKrajNull() && r.SyKraj != "" && r.SyKraj != SyKraj).ToList())
                    ds.XSlKth.RemoveXSlKthRow(r);
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>Kontrahent słownika wybrany w oknie albo null (rezygnacja)</summary>
        public XSlKth Szukaj(string sySlow, IWin32Window oknoRodzica)
        {
            return Szukaj(sySlow, null, oknoRodzica);
        }

        /// <summary>Kontrahent pierwszego z podanych słowników wybrany w oknie albo null (rezygnacja)</summary>
        public XSlKth Szukaj(string[] sySlowa, IWin32Window oknoRodzica)
        {
            return Szukaj(sySlowa[0], null, oknoRodzica);
        }

        /// <summary>Kontrahent słownika wybrany w oknie (ustawionym na kontrahencie syKth) albo null (rezygnacja)</summary>
        public XSlKth Szukaj(string sySlow, string syKth, IWin32Window oknoRodzica)
        {
            DataTable dt = XSlKth.DajWszystkoDlaSlownika(new DataSet(), sySlow).Tables["XSlKth"];
            XNagObEw nag = XNagObEw.DajXNagObEw(sySlow);
            using (FrmWyborSySlow frm = new FrmWyborSySlow(dt) { Text = "Kontrahenci" + (nag == null ? "" : " - " + nag.nzSlow) })
            {
                if (!string.IsNullOrEmpty(syKth))
                    frm.Shown += (s, e) =>
                    {
                        foreach (DataGridViewRow w in frm.grid.Rows)
                            if ((w.DataBoundItem as DataRowView)?.Row["SyKth"].ToString() == syKth) { frm.grid.CurrentCell = w.Cells[0]; break; }
                    };
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? null : XSlKth.DataRow2XSlKth(r);
            }
        }

        /// <summary>
        /// Dane podmiotu z rejestru BIR (GUS) wg NIP, REGON albo KRS. Rejestr jest serwerem zewnętrznym, którego tu nie ma: nie ma danych
        /// (null); bez trybu cichego operator dostaje o tym komunikat
        /// </summary>
        public BIRKontrahent SzukajBIR(string nip, string regon, string krs, IWin32Window oknoRodzica, bool bezKomunikatow)
        {
            if (!bezKomunikatow)
                OknaDialogowe.AsteriskSzablon("Rejestr BIR (GUS) jest niedostępny - nie pobrano danych podmiotu " + (nip ?? regon ?? krs), "Uwaga!");
            return null;
        }

        /// <summary>Pełna nazwa kontrahenta: niepuste części naKth1 … naKth6 rozdzielone separatorem</summary>
        public string DajNazweKth(XSlKth kth, string separator)
        {
            return string.Join(separator, new[] { kth.naKth1, kth.naKth2, kth.naKth3, kth.naKth4, kth.naKth5, kth.naKth6 }
                .Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
        }

        /// <summary>Adres kontrahenta w jednym wierszu</summary>
        public string DajAdresKth(XSlKth kth)
        {
            return kth.DajAdres();
        }
    }
}
