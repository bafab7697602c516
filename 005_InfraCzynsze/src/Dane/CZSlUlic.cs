using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Ulica miejscowości (tabela CZSlUlic), klucz: numer miejscowości i kod ulicy
    /// </summary>
    [InitDb]
    public class CZSlUlic
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int nrMiasta;
        public int kodUlicy;
        public string ulica = "";

        /// <summary>Wszystkie ulice (tabela CZSlUlic zbioru)</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA("select NrMiasta, KodUlicy, Ulica from CZSlUlic order by NrMiasta, Ulica", "CZSlUlic", ds);
        }

        /// <summary>Ulica o kodzie w miejscowości; null, gdy jej nie ma</summary>
        public static CZSlUlic DajObiekt(int nrMiasta, int kodUlicy)
        {
            DataTable dt = baza.PolDajDT_DA("select NrMiasta, KodUlicy, Ulica from CZSlUlic where NrMiasta=@0 and KodUlicy=@1", CZPola.Par(nrMiasta, kodUlicy));
            if (dt.Rows.Count == 0)
                return null;
            return new CZSlUlic { nrMiasta = nrMiasta, kodUlicy = kodUlicy, ulica = CZPola.Str(dt.Rows[0], "Ulica") };
        }

        /// <summary>
        /// Ulice miejscowości do listy wyboru (kolumny Kod, Ulica) w tabeli o podanej nazwie; pierwszy wiersz
        /// "Wszystkie" ma kod -1
        /// </summary>
        public static DataSet DajUlice(DataSet ds, string tabela, int nrMiasta)
        {
            if (ds.Tables.Contains(tabela)) ds.Tables[tabela].Clear();
            baza.PolDajDS_DA("select KodUlicy as Kod, Ulica from CZSlUlic where NrMiasta=@0 order by Ulica", tabela, ds, CZPola.Par(nrMiasta));
            return CZBudynki.Wszystkie(ds, tabela, "Kod", -1, "Ulica");
        }
    }
}
