/*
 * Maps the XModuly table of registered business modules through a static database handle that
 * SetBaza must set before any other call. Static members read the module list into a dataset or
 * test whether a symbol exists, and an instance built with the constructor is inserted by Dopisz.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Moduły biznesowe systemu (tabela XModuly)
    /// </summary>
    [InitDb]
    public class XModuly
    {
        static DostepBd baza;

        public string modul;
        public int priorytet;
        public int priorytetOkres;
        public string nazwaSkrocona;
        public int zamykajAuto;
        public int nrWydruku;
        public char podkatalog;
        public DateTime data;

        public XModuly(string modul, int priorytet, int priorytetOkres, string nazwaSkrocona, int zamykajAuto, int nrWydruku, char podkatalog, DateTime data)
        {
            this.modul = modul;
            this.priorytet = priorytet;
            this.priorytetOkres = priorytetOkres;
            this.nazwaSkrocona = nazwaSkrocona;
            this.zamykajAuto = zamykajAuto;
            this.nrWydruku = nrWydruku;
            this.podkatalog = podkatalog;
            this.data = data;
        }

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wczytuje wszystkie moduły do zbioru danych</summary>
        public static void DajWszystko(DSXOkresy ds)
        {
            // Only the symbol and the name are loaded into the XModuly table of the given dataset.
            baza.PolDajDS_DA("select SymbolModulu, Nazwa from XModuly order by SymbolModulu", "XModuly", ds);
        }

        /// <summary>Czy moduł o symbolu jest zarejestrowany</summary>
        public static bool CzyIstnieje(string modul)
        {
            // The row count turns existence into a number, and any count above zero means the
            // module exists.
            return baza.PolDajInt("select count(*) from XModuly where SymbolModulu=@0", modul, DbType.AnsiString, 10) > 0;
        }

        /// <summary>Rejestruje moduł (nazwa skrócona jest jego nazwą; podkatalog '\0' to brak podkatalogu)</summary>
        public void Dopisz()
        {
            // Parameters follow @0 to @7 as value, type and size triples. The short name goes into
            // the Nazwa column. The character '\0' is stored as an empty string in the
            // one-character column, and any other character is stored as itself.
            baza.PolBezW("insert into XModuly (SymbolModulu, Nazwa, Priorytet, PriorytetOkres, ZamykajAuto, NrWydruku, Podkatalog, Data) values (@0, @1, @2, @3, @4, @5, @6, @7)",
                modul, DbType.AnsiString, 10, nazwaSkrocona, DbType.AnsiString, 100, priorytet, DbType.Int32, 4, priorytetOkres, DbType.Int32, 4,
                zamykajAuto, DbType.Int32, 4, nrWydruku, DbType.Int32, 4, podkatalog == '\0' ? "" : podkatalog.ToString(), DbType.AnsiString, 1,
                data, DbType.DateTime, 8);
        }
    }
}
