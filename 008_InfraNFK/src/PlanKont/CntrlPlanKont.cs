using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.PlanKont
{
    /// <summary>
    /// Plan kont okresu dla okien raportów i schematów dekretacji: plan kont do zbioru danych, wyszukanie konta
    /// (okno wykazu kont wg wzorca i poziomu), słownik planu kont i pełna nazwa konta.
    /// </summary>
    public class CntrlPlanKont
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;
        private ZnakiSpecjalneKonta znaki;

        public CntrlPlanKont(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlPlanKont DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlPlanKont(upr, okres);
        }

        /// <summary>Przygotowanie do pracy na planie kont okresu: znaki specjalne kont.</summary>
        public void UstawXTPKOpis()
        {
            znaki = XTPKOpis.DajZnakiKonta(okres.okresO);
        }

        /// <summary>Plan kont okresu do tabeli XTPKOpis.</summary>
        public void GetData(DSPlanKont ds)
        {
            ds.XTPKOpis.Clear();
            XTPKOpis.DajWszystkoOkresO(ds, okres.okresO);
        }

        /// <summary>Konta okresu z ich znacznikami CAS 1-3 (nazwa, jakie saldo, strona salda) do tabeli XTPKZnacznikiCAS.</summary>
        public void GetDataZnacznikiCAS(DSPlanKont ds)
        {
            ds.XTPKZnacznikiCAS.Clear();
            XTPKZnacznikiCAS.DajWszystkoZakladkaPlanKont(okres.okresO, ds.XTPKZnacznikiCAS);
        }

        /// <summary>
        /// Zmiana znacznika CAS nrZnacznika konta i jego kont niższych: wybór ze słownika znaczników okresu
        /// ("(brak)": usunięcie znacznika); rezygnacja niczego nie zmienia.
        /// </summary>
        public void ZmienZnacznikCAS(IWin32Window oknoRodzica, int nrZnacznika, string konto, string aktualnyZnacznik, DSPlanKont ds)
        {
            CasTagDataSet dsZnaczniki = new CasTagDataSet();
            CasTag.DajWszystkoDlaOkresu(okres.okresO, dsZnaczniki.XSlZnacznikiCAS);
            KodOpis[] znaczniki = new[] { new KodOpis("", "(brak)") }.Concat(dsZnaczniki.XSlZnacznikiCAS
                .Select(r => new KodOpis(r.ZnacznikCAS, r.IsNazwaZnacznikaNull() ? "" : r.NazwaZnacznika))).ToArray();
            string wybrany = FrmWyborDefinicji.Wybierz(oknoRodzica, "Znacznik CAS " + nrZnacznika + " konta " + konto, znaczniki, aktualnyZnacznik ?? "");
            if (wybrany == null || wybrany == (aktualnyZnacznik ?? ""))
                return;
            if (wybrany.Length == 0)
                XTPKZnacznikiCAS.UsunZnacznikDlaNizszychKont(okres.okresO, konto, nrZnacznika);
            else
            {
                if (!string.IsNullOrEmpty(aktualnyZnacznik))
                    XTPKZnacznikiCAS.ZmienZnacznikDlaNizszychKont(okres.okresO, konto, nrZnacznika, wybrany);
                XTPKZnacznikiCAS.DodajZnacznikDlaNizszychKont(okres.okresO, konto, nrZnacznika, wybrany, ' ');
            }
            GetDataZnacznikiCAS(ds);
        }

        /// <summary>Tłumaczenia nazw kont okresu do tabeli XTPKOpisJez.</summary>
        public void GetDataJezyki(DSPlanKont ds)
        {
            ds.XTPKOpisJez.Clear();
            XTPKOpisJez.DajWszystko(ds, okres.okresO);
        }

        /// <summary>Zapis nazwy konta w języku (pusta nazwa: usunięcie tłumaczenia).</summary>
        public void ZapiszTlumaczenieKonta(string konto, string syJezyka, string nazwa)
        {
            XTPKOpisJez t = new XTPKOpisJez { okresO = okres.okresO, konto = konto, syJezyka = syJezyka, nzKonta = nazwa, oper = upr.Login, dataCzas = DateTime.Now };
            bool jest = XTPKOpisJez.CzyIstnieje(okres.okresO, konto, syJezyka);
            if (string.IsNullOrEmpty(nazwa))
            {
                if (jest) t.Usun();
            }
            else if (jest)
                t.Modyfikuj();
            else
                t.Dopisz();
        }

        /// <summary>
        /// Okno wyboru konta: konta zaczynające się od wzorca (z "%" na końcu: od prefiksu, pusty: wszystkie)
        /// i o nazwie zawierającej nazwęWzorzec, na poziomie poziom (0: syntetyki); null, gdy operator zrezygnował.
        /// </summary>
        public XTPKOpis SzukajXTPKOpis(string kontoWzorzec, string nazwaWzorzec, int poziom, IWin32Window oknoRodzica)
        {
            return SzukajXTPKOpis(kontoWzorzec, nazwaWzorzec, poziom, false, oknoRodzica);
        }

        /// <param name="tylkoKsiegowalne">tylko konta księgowalne</param>
        public XTPKOpis SzukajXTPKOpis(string kontoWzorzec, string nazwaWzorzec, int poziom, bool tylkoKsiegowalne, IWin32Window oknoRodzica)
        {
            string prefiks = (kontoWzorzec ?? string.Empty).TrimEnd('%');
            bool dokladne = !string.IsNullOrEmpty(kontoWzorzec) && !kontoWzorzec.EndsWith("%");
            DSPlanKont ds = new DSPlanKont();
            GetData(ds);
            KodOpis[] konta = ds.XTPKOpis
                .Where(r => dokladne ? r.Konto == prefiks : r.Konto.StartsWith(prefiks))
                .Where(r => !r.IsPoziomNull() && r.Poziom == poziom)
                .Where(r => !tylkoKsiegowalne || (!r.IsKsiegowalnyNull() && r.Ksiegowalny))
                .Where(r => string.IsNullOrEmpty(nazwaWzorzec) || (!r.IsNzKontaNull() && r.NzKonta.IndexOf(nazwaWzorzec, StringComparison.CurrentCultureIgnoreCase) >= 0))
                .Select(r => new KodOpis(r.Konto, r.IsNzKontaNull() ? "" : r.NzKonta)).ToArray();
            string wybrane = FrmWyborDefinicji.Wybierz(oknoRodzica, "Plan kont - wybór konta", konta, null);
            return wybrane == null ? null : XTPKOpis.DajObiekt(okres.okresO, wybrane);
        }

        /// <summary>Słownik planu kont okresu (wszystkie konta); wybór konta zamyka okno.</summary>
        public XTPKOpis PokazSlownikXTPKOpis(bool tylkoKsiegowalne, IWin32Window oknoRodzica)
        {
            DSPlanKont ds = new DSPlanKont();
            GetData(ds);
            KodOpis[] konta = ds.XTPKOpis
                .Where(r => !tylkoKsiegowalne || (!r.IsKsiegowalnyNull() && r.Ksiegowalny))
                .Select(r => new KodOpis(r.Konto, r.IsNzKontaNull() ? "" : r.NzKonta)).ToArray();
            string wybrane = FrmWyborDefinicji.Wybierz(oknoRodzica, "Plan kont", konta, null);
            return wybrane == null ? null : XTPKOpis.DajObiekt(okres.okresO, wybrane);
        }

        /// <summary>Pełna nazwa konta (nazwy członów od syntetyki); konta nie ma w planie kont: wyjątek.</summary>
        public void PelnaNazwaKonta(string konto, IWin32Window oknoRodzica)
        {
            if (!XTPKOpis.CzyIstnieje(okres.okresO, konto))
                throw new ArgumentException("Brak konta " + konto + " w planie kont.");
            if (znaki == null)
                UstawXTPKOpis();
            DataTable nazwy = XTPKOpis.NazwaZlozonaKonta(konto, znaki, okres.okresO);
            string tekst = string.Join(Environment.NewLine, nazwy.Rows.Cast<DataRow>().Select(r => r["Konto"] + "  " + r["Nazwa"]));
            MessageBox.Show(oknoRodzica, tekst, "Pełna nazwa konta " + konto, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
