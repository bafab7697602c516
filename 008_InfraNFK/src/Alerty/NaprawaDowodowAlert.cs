/*
 * Cleans up what the current operator left half-finished: temporary settlements of documents, then
 * edit locks on documents, then turnover recalculation. Both cleanup steps run before the
 * recalculation, so the recalculated turnover reflects the settlements already removed. The static
 * permission object must be set through SetUprawnienia before Alert runs, because the operator's
 * login comes from it.
 */
using System.Linq;
using Infra.Automaty;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Alerty;
using Infra.NFK.FunkcjeSerwisowe;
using Infra.Standardy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.Rozrachunki;
using Infra.XInfra;
using System.Data;

namespace Infra.NFK.Alerty
{
    [InitUpr]
    [InfraAlert]
    public class NaprawaDowodowAlert
    {
        static Uprawnienia upr;
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public static void Alert()
        {
            // --------- dla rozliczeń

            var cntrlRoz = new CntrlRozrachunki(upr, Infra.XInfra.CntrlXOkresy.DajOkresFirmy());

            // The okresO, rok and mies fields are read with .Value, so a row with any of them null
            // throws and ends Alert before any cleanup. Distinct keeps a document listed by
            // several rows from being processed more than once.
            var keys = Infra.Bazy.Narzedzia.DataTable2Obiekt<FKRDekretyRozliczenia>(
                    FKRDekretyRozliczenia.DajWszystkoDlaOperatoraLubStareZTabeliTemp(upr.Login, new DataSet()),
                    FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia)

                .Select(r => new KluczDowodu(r.okresO.Value, r.rok.Value, r.mies.Value, r.dowodNr))
                .Distinct()
                .ToArray();

            if (keys.Length > 0)
            {
                foreach (var k in keys)
                    cntrlRoz.UsunRozliczeniaDowoduTymczasowe(k.OkresO, k.Rok, k.Mies, k.DowodNr);
            }

            // --------- dla blokad edycji dowodów

            var blokadyTemp = FKDowNag.DajDowodyZablokowanePrzezOperatora(upr.Login);
            // The list is read before unlocking, so the periods of the locked documents are still
            // known for the recalculation below.
            if (blokadyTemp.Length > 0)
                FKDowNag.OdblokujEdycje(upr.Login);

            // --------- naprawa obrotów

            if (keys.Length > 0 || blokadyTemp.Length > 0)
            {
                var cntr = new CntrlFunkcjeSerwisowe(upr, Infra.XInfra.CntrlXOkresy.DajOkresFirmy());
                // Each period is recalculated once, even if both sources name it: settlement
                // periods {1, 2} and lock periods {2, 3} give 1, 2, 3.
                foreach (var okresO in keys.Select(d => d.OkresO).Union(blokadyTemp.Select(d => d.OkresO)).Distinct())
                    cntr.FunkcjaNaprawczaNaliczenieObrotowBiezacych(okresO, null);
            }
        }
    }
}
