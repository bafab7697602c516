using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.FormularzePodatkowe.Katalog;

namespace Infra.NFK.FormularzePodatkowe
{
    /// <summary>
    /// Formularze podatkowe w FK: słownik wzorów formularzy z informacją, czy okres ma definicje ich pól,
    /// definicje pól (skąd pole bierze wartość) i tworzenie formularza przez katalog formularzy.
    /// </summary>
    [InitDb]
    public class CntrlFormularzePodatkowe
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlFormularzePodatkowe(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Opis wzoru formularza, np. "JPK_V7M (3) 2024", z nazwą: "JPK_V7M (3) 2024 - Jednolity plik kontrolny"</summary>
        public static string DajOpisFormularza(XSlFormularzePodatkowe formularz, bool zNazwa)
        {
            if (formularz == null)
                return "(brak formularza)";
            string opis = formularz.symbDeklaracji + " (" + formularz.numerWzoru + ") " + formularz.rok;
            if (zNazwa && !string.IsNullOrEmpty(formularz.nzFormularza))
                opis += " - " + formularz.nzFormularza;
            return opis;
        }

        /// <summary>
        /// Wzory formularzy do tabeli XSlFormularzePodatkowe: CzyIstniejaPozDef - okres ma definicje pól wzoru,
        /// CustCzyNajnowszy - najnowszy wzór (rok, numer wzoru) danego symbolu deklaracji.
        /// </summary>
        public void DajDaneXSlFormularzePodatkoweICzySaPozycje(int okresO, DSXSlFormularzePodatkoweFK ds)
        {
            XSlFormularzePodatkowe.DajWszystko(ds);
            DataTable definicje = FKFormularzePodatkowePozDef.DajWszystkoOkresO(okresO, new DataSet()).Tables["FKFormularzePodatkowePozDef"];
            var zDefinicjami = definicje.Rows.Cast<DataRow>()
                .Select(r => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(r))
                .Select(d => d.symbDeklaracji + "|" + d.rok + "|" + d.numerWzoru)
                .ToList();
            foreach (DSXSlFormularzePodatkoweFK.XSlFormularzePodatkoweRow r in ds.XSlFormularzePodatkowe)
            {
                r.CzyIstniejaPozDef = zDefinicjami.Contains(r.SymbDeklaracji + "|" + r.Rok + "|" + r.NumerWzoru);
                var najnowszy = ds.XSlFormularzePodatkowe.Where(w => w.SymbDeklaracji == r.SymbDeklaracji)
                    .OrderByDescending(w => w.Rok).ThenByDescending(w => w.NumerWzoru).First();
                r.CustCzyNajnowszy = najnowszy == r;
            }
            ds.XSlFormularzePodatkowe.AcceptChanges();
        }

        /// <summary>Czy katalog formularzy tworzy formularz tego wzoru</summary>
        public bool CzyObslugiwaneTworzenieDeklaracji(string symbDeklaracji, int numerWzoru)
        {
            return KatalogFormularzy.Instancja.CzyObslugiwany(symbDeklaracji, numerWzoru);
        }

        /// <summary>Definicje pól wzoru formularza w okresie (tabela FKFormularzePodatkowePozDef)</summary>
        public void DajDanePolaFormularza(int okresO, string symbDeklaracji, int rok, int numerWzoru, DataSet ds)
        {
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okresO, symbDeklaracji, rok, numerWzoru, ds);
        }

        /// <summary>Zapisuje definicje pól wzoru formularza (zmienia istniejące, dopisuje nowe) w jednej transakcji</summary>
        public void ZapiszDefinicjePozycjiFormularza(XSlFormularzePodatkowe formularz, FKFormularzePodatkowePozDef[] definicje)
        {
            foreach (FKFormularzePodatkowePozDef d in definicje)
            {
                if (d.symbDeklaracji != formularz.symbDeklaracji || d.rok != formularz.rok || d.numerWzoru != formularz.numerWzoru)
                    throw new ArgumentException("Definicja pola " + d.nazwaPola + " nie należy do formularza " + DajOpisFormularza(formularz, false));
            }
            bool transakcja = baza.OtworzTransakcje();
            try
            {
                foreach (FKFormularzePodatkowePozDef d in definicje)
                {
                    if (FKFormularzePodatkowePozDef.CzyIstnieje(d.okresO.Value, d.symbDeklaracji, d.rok.Value, d.numerWzoru.Value, d.nazwaPola))
                        d.Modyfikuj();
                    else
                        d.Dopisz();
                }
                if (transakcja) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (transakcja) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
        }
    }
}
