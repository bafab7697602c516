using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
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

        /// <summary>
        /// Zapisuje adres kontrahenta dopisanego z systemu RSAqua: adres1 - ulica z numerem domu i lokalu ("Lipowa 5/2"),
        /// adres2 - kod pocztowy z miejscowością ("00-950 Warszawa"); pusta część adresu zostaje bez zmian
        /// </summary>
        public void Dopisz_RS(XSlKth kth, string adres1, string adres2)
        {
            UstawAdres(kth, adres1, adres2);
            kth.Modyfikuj(okres);
        }

        /// <summary>Zapisuje zmianę kontrahenta z systemu RSAqua: operator i czas zmiany, niepusty adres jak w Dopisz_RS</summary>
        public void Modyfikuj_RS(XSlKth kth, string adres1, string adres2)
        {
            kth.oper = upr.Login;
            kth.dataCzas = DateTime.Now;
            UstawAdres(kth, adres1, adres2);
            kth.Modyfikuj(okres);
        }

        void UstawAdres(XSlKth kth, string adres1, string adres2)
        {
            string[] ul = (adres1 ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (ul.Length > 0)
            {
                // numer domu (z numerem lokalu po "/") to ostatnie słowo, jeśli ma cyfrę
                bool zNumerem = ul.Length > 1 && ul[ul.Length - 1].Any(char.IsDigit);
                string[] dom = zNumerem ? ul[ul.Length - 1].Split('/') : new string[0];
                kth.ulica = string.Join(" ", ul.Take(zNumerem ? ul.Length - 1 : ul.Length));
                kth.nrDomu = dom.Length > 0 ? dom[0] : "";
                kth.nrLokalu = dom.Length > 1 ? dom[1] : "";
            }
            Match m = Regex.Match(adres2 ?? "", @"^\s*(\d{2}-\d{3})?\s*(.*?)\s*$");
            if (m.Groups[1].Success)
                kth.kodPoczt = m.Groups[1].Value;
            string miasto = m.Groups[2].Value;
            if (miasto.Length > 0)
            {
                // miejscowość nieznana w kraju PL jest dopisywana do słownika miejscowości
                int nr = XSlMiast.SzukajNMiastaPLpoKluczu(miasto);
                if (nr < 0)
                {
                    XSlMiast xsm = new XSlMiast { nMiasta = miasto, nazwaKlucz = XSlMiast.ObliczNazwaKlucz(miasto), syKraj = "PL", kodPoczt = kth.kodPoczt, oper = upr.Login };
                    xsm.nrMiasta = nr = xsm.DajNumerKolejny();
                    xsm.Dopisz();
                }
                kth.idMiejscowosc = kth.idPocztaMiejsc = nr;
            }
        }
    }
}
