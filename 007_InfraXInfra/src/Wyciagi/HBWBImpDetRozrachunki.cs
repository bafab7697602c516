/*
 * Maps rows of the HBWBImpDetRozrachunki table to objects and back, using one static DostepBd that
 * every method shares, so SetBaza must run before any query, insert or delete. The Kolumny
 * constant drives both the selects and the insert, and Wartosci yields the parameters in that same
 * order, numbered @0 to @17. Reads fill a table of the caller's DataSet, filtered by the statement
 * key (Rok, KontoKlucz, ImpNrWB) and optionally narrowed to one position by InfraLpWB. Deletion
 * uses the same narrowed key, so it clears every rozrachunek of one statement position at once.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Rozrachunek rozliczany pozycją wyciągu bankowego (tabela HBWBImpDetRozrachunki): pozycja wyciągu (Rok, KontoKlucz, ImpNrWB,
    /// InfraLpWB) i rozrachunek (FKRDekrety: okres, rok, miesiąc, dowód, pozycja, dekret, strona, pozycja rozrachunku), jego numer
    /// pary i konto, kwota rozliczenia w PLN i w walucie.
    /// </summary>
    [InitDb]
    public partial class HBWBImpDetRozrachunki
    {
        /// <summary>
        /// Shared by all instances and static methods; it stays null until SetBaza is called, and
        /// every call made before then fails on it.
        /// </summary>
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "Rok, KontoKlucz, ImpNrWB, InfraLpWB, OkresO, RokR, MiesR, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, " +
            "NrPozycjiRozr, NrPary, KontoKsiegowe, KwotaRozlWyciagu, KwotaRozlWyciaguWal, Oper, DataCzas";

        public int? rok;
        public string kontoKlucz;
        public long? impNrWB;
        public int? infraLpWB;
        public int? okresO;
        public int? rokR;
        public int? miesR;
        public string dowodNr;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public string zStrony;
        public int? nrPozycjiRozr;
        public string nrPary;
        public string kontoKsiegowe;
        public decimal? kwotaRozlWyciagu;
        public decimal? kwotaRozlWyciaguWal;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Obiekt z wiersza tabeli HBWBImpDetRozrachunki (kolumn, których wiersz nie ma, nie ustawia)</summary>
        public static HBWBImpDetRozrachunki DataRow2HBWBImpDetRozrachunki(DataRow dr)
        {
            return new HBWBImpDetRozrachunki
            {
                rok = Kol.I(dr, "Rok"), kontoKlucz = Kol.T(dr, "KontoKlucz"), impNrWB = ParWB.L(dr, "ImpNrWB"),
                infraLpWB = Kol.I(dr, "InfraLpWB"), okresO = Kol.I(dr, "OkresO"), rokR = Kol.I(dr, "RokR"),
                miesR = Kol.I(dr, "MiesR"), dowodNr = Kol.T(dr, "DowodNr"), nrPozycjiKs = Kol.I(dr, "NrPozycjiKs"),
                nrDekretu = Kol.I(dr, "NrDekretu"), zStrony = Kol.T(dr, "ZStrony"), nrPozycjiRozr = Kol.I(dr, "NrPozycjiRozr"),
                nrPary = Kol.T(dr, "NrPary"), kontoKsiegowe = Kol.T(dr, "KontoKsiegowe"), kwotaRozlWyciagu = Kol.D(dr, "KwotaRozlWyciagu"),
                kwotaRozlWyciaguWal = Kol.D(dr, "KwotaRozlWyciaguWal"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        /// <summary>
        /// Builds the 18 insert values in Kolumny order. DataCzas always gets the current time, not
        /// the dataCzas field, so a row read and then inserted again gets a new timestamp.
        /// </summary>
        object[] Wartosci() => Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB), Par.S(infraLpWB), Par.S(okresO), Par.S(rokR), Par.S(miesR), Par.T(dowodNr),
            Par.I(nrPozycjiKs), Par.I(nrDekretu), Par.T(zStrony), Par.I(nrPozycjiRozr), Par.T(nrPary), Par.T(kontoKsiegowe),
            Par.D(kwotaRozlWyciagu), Par.D(kwotaRozlWyciaguWal), Par.T(oper), Par.Dt(DateTime.Now));

        const string Klucz = "Rok = @0 and KontoKlucz = @1 and ImpNrWB = @2 and InfraLpWB = @3 and OkresO = @4 and RokR = @5 and MiesR = @6 and DowodNr = @7 and NrPozycjiKs = @8 and NrDekretu = @9 and ZStrony = @10 and NrPozycjiRozr = @11";

        /// <summary>Dopisuje wiersz</summary>
        public void Dopisz()
        {
            // Inserts one row per call without first checking whether a row with the same key
            // already exists.
            baza.PolBezW("insert into HBWBImpDetRozrachunki (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17)", Wartosci());
        }

        const string KluczPozycji = "Rok = @0 and KontoKlucz = @1 and ImpNrWB = @2";

        /// <summary>Rozrachunki wszystkich pozycji wyciągu do tabeli HBWBImpDetRozrachunki zbioru</summary>
        public static DataSet DajWszystkoDlaNaglowka(int rok, string kontoKlucz, long impNrWB, DataSet ds)
        {
            // Sorting by InfraLpWB first keeps the rozrachunki of each statement position
            // together, ordered by NrPozycjiRozr within the position.
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBImpDetRozrachunki where " + KluczPozycji + " order by InfraLpWB, NrPozycjiRozr",
                "HBWBImpDetRozrachunki", ds, Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB)));
        }

        /// <summary>Rozrachunki pozycji wyciągu do tabeli HBWBImpDetRozrachunki zbioru</summary>
        public static DataSet DajWszystkoDlaPozycjiWyciagu(int rok, string kontoKlucz, long impNrWB, int infraLpWB, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBImpDetRozrachunki where " + KluczPozycji + " and InfraLpWB = @3 order by NrPozycjiRozr",
                "HBWBImpDetRozrachunki", ds, Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB), Par.S(infraLpWB)));
        }

        /// <summary>Usuwa rozrachunki pozycji wyciągu</summary>
        public static void UsunWszystkoDlaPozycjiWyciagu(int rok, string kontoKlucz, long impNrWB, int infraLpWB)
        {
            // Removes every rozrachunek of one statement position, whatever its NrPozycjiRozr or
            // its FKRDekrety reference.
            baza.PolBezW("delete from HBWBImpDetRozrachunki where " + KluczPozycji + " and InfraLpWB = @3",
                Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB), Par.S(infraLpWB)));
        }
    }
}
