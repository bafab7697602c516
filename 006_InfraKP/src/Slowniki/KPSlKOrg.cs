/*
 * Two lookup dictionaries, organizational units and remuneration systems, each read in full from
 * its table ordered by Kod and converted row by row. Each class holds its own static connection,
 * so SetBaza must be called on each before DajWszystko.
 */
using System.Data;
using Infra.Bazy;

namespace Infra.KP.Slowniki
{
    /// <summary>Słownik komórek organizacyjnych (tabela KPSlKOrg): kod (KPKHP.Komorka) i nazwa</summary>
    [Infra.Formy.InitDb()]
    public class KPSlKOrg
    {
        public string kod;
        public string nazwa;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            // Rows go into the table named KPSlKOrg in the passed set, which is also returned.
            baza.PolDajDS_DA("select Kod, Nazwa from KPSlKOrg order by Kod", "KPSlKOrg", ds);
            return ds;
        }

        public static KPSlKOrg DataRow2KPSlKOrg(DataRow r)
        {
            // Kol.T turns DBNull or a missing column into null and drops trailing spaces.
            return new KPSlKOrg { kod = Kol.T(r, "Kod"), nazwa = Kol.T(r, "Nazwa") };
        }
    }

    /// <summary>Słownik systemów wynagradzania (tabela KPSlSysPl): kod (KPKHP.SysWynagr) i nazwa</summary>
    [Infra.Formy.InitDb()]
    public class KPSlSysPl
    {
        public string kod;
        public string nazwa;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select Kod, Nazwa from KPSlSysPl order by Kod", "KPSlSysPl", ds);
            return ds;
        }

        public static KPSlSysPl DataRow2KPSlSysPl(DataRow r)
        {
            return new KPSlSysPl { kod = Kol.T(r, "Kod"), nazwa = Kol.T(r, "Nazwa") };
        }
    }
}
