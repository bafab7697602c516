/*
 * Looks up a town together with its commune, county and voivodeship names through one joined
 * query, and caches each result in miasta by NrMiasta. Built with wczytajWszystko, it loads every
 * town at once; otherwise DajDaneDlaMiasta queries a town on the first request and serves repeats
 * from the cache. SetBaza must set the static baza before an instance is built or used.
 */
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// Miejscowości z gminą, powiatem i województwem (tabele XSlMiast, XSlGmin, XSlPow, XSlWoj): dane miejscowości
    /// wczytane raz (z wyprzedzeniem, gdy wczytajWszystko, inaczej przy pierwszym pytaniu o nią)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class SlownikMiastGminPowWoj
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Each instance has its own cache; separate instances share no entries.
        /// </summary>
        private readonly Dictionary<short, MiastoGminaPowiatWoj> miasta = new Dictionary<short, MiastoGminaPowiatWoj>();

        /// <summary>
        /// The left joins keep towns that lack a commune, county or voivodeship, giving 0 for the
        /// missing numbers and empty text for the missing names.
        /// </summary>
        private const string Zapytanie = "select m.NrMiasta, isnull(m.LpGmina, 0) LpGmina, isnull(g.LpPow, 0) LpPow, isnull(p.SyWoj, '') SyWoj, isnull(m.NMiasta, '') NMiasta, " +
            "isnull(g.NGmina, '') NGmina, isnull(p.NPowiat, '') NPowiat, isnull(w.NWojew, '') NWojew from XSlMiast m left join XSlGmin g on g.LpGmina=m.LpGmina " +
            "left join XSlPow p on p.LpPow=g.LpPow left join XSlWoj w on w.SyWoj=p.SyWoj";

        public SlownikMiastGminPowWoj() : this(false)
        {
        }

        public SlownikMiastGminPowWoj(bool wczytajWszystko)
        {
            if (wczytajWszystko)
                foreach (DataRow r in baza.PolDajDT_DA(Zapytanie).Rows)
                    Dodaj(r);
        }

        private MiastoGminaPowiatWoj Dodaj(DataRow r)
        {
            MiastoGminaPowiatWoj m = new MiastoGminaPowiatWoj
            {
                NrMiasta = (short)Kol.I(r, "NrMiasta"), LpGmina = (short)(Kol.I(r, "LpGmina") ?? 0), LpPowiat = (short)(Kol.I(r, "LpPow") ?? 0),
                SyWoj = Kol.T(r, "SyWoj").Trim(), NzMiasta = Kol.T(r, "NMiasta").Trim(), NzGmina = Kol.T(r, "NGmina").Trim(),
                NzPowiat = Kol.T(r, "NPowiat").Trim(), NzWojewodztwo = Kol.T(r, "NWojew").Trim()
            };
            // Assigning through the indexer overwrites an existing entry for the same town instead
            // of throwing.
            miasta[m.NrMiasta] = m;
            return m;
        }

        /// <summary>Miejscowość z gminą, powiatem i województwem; null, gdy jej nie ma</summary>
        public MiastoGminaPowiatWoj DajDaneDlaMiasta(short nrMiasta)
        {
            MiastoGminaPowiatWoj m;
            if (miasta.TryGetValue(nrMiasta, out m))
                return m;
            // A town that is not found is not cached, so asking for it again queries the database
            // again.
            DataTable dt = baza.PolDajDT_DA(Zapytanie + " where m.NrMiasta=@0", Par.I(nrMiasta));
            return dt.Rows.Count == 0 ? null : Dodaj(dt.Rows[0]);
        }

        /// <summary>
        /// These three reach the database on every call; nothing here caches them.
        /// </summary>
        public XSlWoj DajWojewodztwo(string syWoj) => XSlWoj.DajObiekt(syWoj);

        public XSlPow DajPowiat(short lpPowiat) => XSlPow.DajObiekt(lpPowiat);

        public XSlGmin DajGmine(short lpGmina) => XSlGmin.DajObiekt(lpGmina);
    }
}
