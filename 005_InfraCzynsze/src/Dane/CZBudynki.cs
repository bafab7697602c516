using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Budynek (tabela CZBudynki), klucz: kod budynku; leży przy ulicy (kodUlicy) miejscowości (kodMiasta)
    /// </summary>
    [InitDb]
    public class CZBudynki
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string kodBudynku = "";
        public int? kodMiasta;
        public int? kodUlicy;
        public string nazwaBudynku = "";

        const string Pola = "select KodBudynku, KodMiasta, KodUlicy, NazwaBudynku from CZBudynki";

        /// <summary>Wszystkie budynki (tabela CZBudynki zbioru), według kodu</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " order by KodBudynku", "CZBudynki", ds);
        }

        /// <summary>Budynek o kodzie; null, gdy go nie ma</summary>
        public static CZBudynki DajObiekt(string kodBudynku)
        {
            DataTable dt = baza.PolDajDT_DA(Pola + " where KodBudynku=@0", CZPola.Par(kodBudynku));
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            return new CZBudynki
            {
                kodBudynku = CZPola.Str(dr, "KodBudynku"),
                kodMiasta = CZPola.Int(dr, "KodMiasta"),
                kodUlicy = CZPola.Int(dr, "KodUlicy"),
                nazwaBudynku = CZPola.Str(dr, "NazwaBudynku")
            };
        }

        /// <summary>
        /// Miejscowości, w których są budynki, do listy wyboru (kolumny NrMiasta, NMiasta) w tabeli o podanej nazwie;
        /// pierwszy wiersz "Wszystkie" ma numer -1
        /// </summary>
        public static DataSet DajMiasta(DataSet ds, string tabela)
        {
            if (ds.Tables.Contains(tabela)) ds.Tables[tabela].Clear();
            baza.PolDajDS_DA("select distinct m.NrMiasta, m.NMiasta from CZBudynki b join XSlMiast m on m.NrMiasta = b.KodMiasta order by m.NMiasta",
                tabela, ds);
            return Wszystkie(ds, tabela, "NrMiasta", -1, "NMiasta");
        }

        /// <summary>
        /// Kody budynków przy ulicy miejscowości do listy wyboru (kolumna KodBudynku) w tabeli o podanej nazwie;
        /// pierwszy wiersz "Wszystkie" ma kod pusty
        /// </summary>
        public static DataSet DajWszystkoDlaMiastaUlicyTylkoKody(int nrMiasta, int kodUlicy, DataSet ds, string tabela)
        {
            if (ds.Tables.Contains(tabela)) ds.Tables[tabela].Clear();
            baza.PolDajDS_DA("select KodBudynku from CZBudynki where KodMiasta=@0 and KodUlicy=@1 order by KodBudynku",
                tabela, ds, CZPola.Par(nrMiasta, kodUlicy));
            return Wszystkie(ds, tabela, "KodBudynku", "", "KodBudynku");
        }

        /// <summary>Wstawia na początek tabeli wiersz wyboru wszystkich pozycji</summary>
        internal static DataSet Wszystkie(DataSet ds, string tabela, string kolumnaWartosci, object wartosc, string kolumnaOpisu)
        {
            DataTable t = ds.Tables[tabela];
            DataRow w = t.NewRow();
            w[kolumnaWartosci] = wartosc;
            w[kolumnaOpisu] = "Wszystkie";
            t.Rows.InsertAt(w, 0);
            return ds;
        }
    }
}
