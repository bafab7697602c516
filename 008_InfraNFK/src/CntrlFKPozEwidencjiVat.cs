using System;
using System.Data;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK
{
    /// <summary>Kontroler pozycji ewidencji VAT okresu (FKPozEwidencjiVat): wybór pozycji</summary>
    public class CntrlFKPozEwidencjiVat
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlFKPozEwidencjiVat(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKPozEwidencjiVat DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKPozEwidencjiVat(upr, okres);
        }

        /// <summary>Wybór spośród wszystkich pozycji okresu; null: rezygnacja</summary>
        public FKPozEwidencjiVat Szukaj(IWin32Window oknoRodzica)
        {
            return Wybierz(FKPozEwidencjiVat.DajDoWyboru(okres.okresO, null, null, null), oknoRodzica);
        }

        /// <summary>Wybór spośród pozycji o znaczniku opiNie (null: wszystkie); null: rezygnacja</summary>
        public FKPozEwidencjiVat Szukaj(bool? opiNie, IWin32Window oknoRodzica)
        {
            return Wybierz(FKPozEwidencjiVat.DajDoWyboru(okres.okresO, null, opiNie, null), oknoRodzica);
        }

        /// <summary>Wybór spośród pozycji rodzaju rdPozEwVat (S sprzedaż, Z zakup) obowiązujących od dataObowOd; null: rezygnacja</summary>
        public FKPozEwidencjiVat Szukaj(string rdPozEwVat, DateTime dataObowOd, IWin32Window oknoRodzica)
        {
            char? rodzaj = string.IsNullOrEmpty(rdPozEwVat) ? (char?)null : rdPozEwVat[0];
            return Wybierz(FKPozEwidencjiVat.DajDoWyboru(okres.okresO, rodzaj, null, dataObowOd), oknoRodzica);
        }

        FKPozEwidencjiVat Wybierz(DataTable dt, IWin32Window oknoRodzica)
        {
            DataRow r = ObsDokFunkcje.WybierzWiersz(dt, "Pozycje ewidencji VAT", oknoRodzica);
            return r == null ? null : FKPozEwidencjiVat.DataRow2FKPozEwidencjiVat(r);
        }
    }
}
