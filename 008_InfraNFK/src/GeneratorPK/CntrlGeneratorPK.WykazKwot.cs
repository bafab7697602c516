using System;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>Konstruktor i dostęp do wykazu kwot (funkcji etykiet) generatora PK</summary>
    public partial class CntrlGeneratorPK
    {
        /// <summary>Pamięć podręczna wykonania schematu (obroty funkcji, wskaźniki): wpisy wygasają po 30 s bez użycia</summary>
        private readonly MemoryCache schematGenPKCache = new MemoryCache("CntrlGeneratorPK");

        /// <summary>Rodzaje kont wynikowych (konta spoza bilansu)</summary>
        private static readonly RodzajKontEnum[] RodzajeKontWynikowych =
        {
            RodzajKontEnum.WynikoweKosztZespol4, RodzajKontEnum.WynikoweKosztZespol5, RodzajKontEnum.WynikoweKosztZespol7, RodzajKontEnum.WynikowePrzychod
        };

        public CntrlGeneratorPK(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Parametry funkcji wykazu kwot (funkcji etykiet)</summary>
        public FKEtykietyFunkcjeParam[] DajParametryWykazuKwot(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
        {
            return Narzedzia.DataTable2Obiekt(FKEtykietyFunkcjeParam.DajWszystkoWykaz(okresO, grupaEtykiet, kodFunkcjiEtykiet, new DataSet()).Tables[0], FKEtykietyFunkcjeParam.DataRow2FKEtykietyFunkcjeParam);
        }

        /// <summary>Konta docelowe funkcji wykazu kwot</summary>
        public FKEtykietyFunkcjeJakKonta[] DajJakKontaWykazuKwot(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
        {
            return Narzedzia.DataTable2Obiekt(FKEtykietyFunkcjeJakKonta.DajWszystkoWykaz(okresO, grupaEtykiet, kodFunkcjiEtykiet, new DataSet()).Tables[0], FKEtykietyFunkcjeJakKonta.DataRow2FKEtykietyFunkcjeJakKonta);
        }

        /// <summary>
        /// Tłumaczenia słowników funkcji wykazu kwot; usunZDefinicjiKillery - bez wierszy, które tylko wyłączają słownik
        /// z naliczenia wskaźnika (algorytm "Pomiń przy naliczeniu wskaźnika")
        /// </summary>
        public FKEtykietyFunkcjeJakSlowniki[] DajJakSlownikiWykazuKwot(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet, bool usunZDefinicjiKillery)
        {
            DataSet ds = FKEtykietyFunkcjeJakSlowniki.DajWszystkoWykaz(okresO, grupaEtykiet, kodFunkcjiEtykiet, new DataSet());
            FKEtykietyFunkcjeJakSlowniki[] wynik = Narzedzia.DataTable2Obiekt(ds.Tables[0], FKEtykietyFunkcjeJakSlowniki.DataRow2FKEtykietyFunkcjeJakSlowniki)
                .OrderBy(js => js.lp).ToArray();
            if (usunZDefinicjiKillery)
                wynik = wynik.Where(js => js.algZmian != AlgorytmPKEnum.PominWsk.DajKod()).ToArray();
            return wynik;
        }

        public bool CzyIstniejeWykazKwot(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
        {
            return FKEtykietyFunkcjeWyk.DajObiekt(okresO, grupaEtykiet, kodFunkcjiEtykiet) != null;
        }

        /// <summary>
        /// Wykaz kwot (funkcje etykiet) do ds.FKEtykietyFunkcjeWyk: okresu, grupy i funkcji, gdy podane (null - wszystkie),
        /// z opisem okresu, z którego funkcja liczy kwotę
        /// </summary>
        public void DajDaneWykazKwot(int? okresO, string grupaEtykiet, string kodFunkcjiEtykiet, DSWykazKwot ds)
        {
            DataSet wszystkie = FKEtykietyFunkcjeWyk.DajWszystko(new DataSet());
            foreach (DataRow dr in wszystkie.Tables[0].Rows)
            {
                FKEtykietyFunkcjeWyk f = FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(dr);
                if ((okresO != null && f.okresO != okresO) || (grupaEtykiet != null && f.grupaEtykiet != grupaEtykiet)
                    || (kodFunkcjiEtykiet != null && f.kodFunkcjiEtykiet != kodFunkcjiEtykiet))
                    continue;
                DSWykazKwot.FKEtykietyFunkcjeWykRow r = ds.FKEtykietyFunkcjeWyk.NewFKEtykietyFunkcjeWykRow();
                r.OkresO = (short)f.okresO.Value;
                r.GrupaEtykiet = f.grupaEtykiet;
                r.KodFunkcjiEtykiet = f.kodFunkcjiEtykiet;
                r.NzFunkcjiEtykiet = f.nzFunkcjiEtykiet;
                if (f.typFunkcji.HasValue)
                {
                    r.TypFunkcji = f.typFunkcji.Value.ToString();
                    r.CustOkresDlaFunkcji = DajOpisOkresuDlaFunkcjiWykazKwot(f.okresO.Value, f.grupaEtykiet, f.kodFunkcjiEtykiet, f.typFunkcji.Value);
                }
                ds.FKEtykietyFunkcjeWyk.AddFKEtykietyFunkcjeWykRow(r);
            }
        }

        /// <summary>Opis okresu, z którego funkcja wykazu kwot liczy kwotę (z jej parametrów), np. "2026-01 - 2026-03"; "" gdy nieokreślony</summary>
        public string DajOpisOkresuDlaFunkcjiWykazKwot(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet, char typFunkcji)
        {
            FKEtykietyFunkcjeParam[] param = DajParametryWykazuKwot(okresO, grupaEtykiet, kodFunkcjiEtykiet);
            switch (typFunkcji)
            {
                case 'O':
                    ParamDefinicjaKwotyDodWarObr po = DajEtykietyFunkcjeParamObroty(param);
                    return OpisOdDo(po.OkresMcOd, po.OkresMcDo);
                case 'R':
                    ParamDefinicjaKwotyDodWarRozr pr = DajEtykietyFunkcjeParamRozr(param);
                    if (pr.StanNaDzien.HasValue)
                        return pr.StanNaDzien.Value.ToShortDateString();
                    if (pr.OkresOd.HasValue || pr.OkresDo.HasValue)
                        return (pr.OkresOd.HasValue ? pr.OkresOd.Value.ToShortDateString() : "") + " - " + (pr.OkresDo.HasValue ? pr.OkresDo.Value.ToShortDateString() : "");
                    return OpisOdDo(pr.RokMiesiacOd, pr.RokMiesiacDo);
                case 'V':
                    ParamDefinicjaKwotyDodWarVat pv = DajEtykietyFunkcjeParamVAT(param);
                    if (pv.OkresKwartal.HasValue)
                        return pv.OkresKwartal.Value.ToString();
                    return OpisOdDo(pv.OkresMiesiacOd, pv.OkresMiesiacDo);
                default:
                    return "";
            }
        }

        static string OpisOdDo(Infra.Typy.RokMiesiac? od, Infra.Typy.RokMiesiac? do_)
        {
            if (od == null && do_ == null)
                return "";
            if (od == null || do_ == null || od.Value == do_.Value)
                return (od ?? do_).Value.ToString();
            return od.Value + " - " + do_.Value;
        }

        /// <summary>
        /// Czy funkcja obrotów i sald (kolumna FKObrotySaldaFunkcje) wymaga okresu od (funkcje okresu kolumny) i okresu do
        /// (wszystkie poza bilansem otwarcia)
        /// </summary>
        public void ParametryWykazuCzyWczytujeSieOkresyDlaKolumny(string funkcjaObrotySalda, out bool okresOd, out bool okresDo)
        {
            DataTable dt = new DataTable("FKObrotySaldaFunkcje");
            new DataSet().Tables.Add(dt);
            FKObrotySaldaFunkcje.DajNazwyFunkcjiDoRaportu(dt);
            DataRow r = dt.Rows.Cast<DataRow>().FirstOrDefault(w => (string)w["FunObrSaldaSymb"] == funkcjaObrotySalda);
            string jakOkres = r == null || r.IsNull("FunObrSaldaJakOkres") ? "" : r["FunObrSaldaJakOkres"].ToString();
            okresOd = jakOkres == OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaKolumnyWiersza);
            okresDo = r != null && !funkcjaObrotySalda.StartsWith("BO", StringComparison.Ordinal) && funkcjaObrotySalda != "ObrotySaldaBO";
        }

        /// <summary>
        /// Nazwa konta, które zastępuje w planie kont nazwę "**Wynik netto (wybrany)**": nazwa konta z planu okresu
        /// (okresO -2: jeszcze nieustalony, ustalany przy pierwszym wywołaniu)
        /// </summary>
        private string DajNazweKontaWybWynNetto(ref int okresO, string konto)
        {
            if (okresO == -2)
                okresO = okres.okresO;
            XTPKOpis k = XTPKOpis.DajObiekt(okresO, konto);
            return k == null || k.nzKonta == null ? konto : k.nzKonta;
        }
    }
}
