/*
 * Declares data access for contracts and their work history, with transaction control, lookups of
 * single contracts and lists of contract summaries. Callers open a transaction through a bool
 * result and end it with a flag telling whether to commit.
 */
using System;
using Infra.Typy;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;
using Infra.KP.Dziedzinowa;
using Infra.KP.Wspolne.Model;

namespace Infra.KP.Kadry.KPZATR.DostepDoDanych
{
   public interface IDaneZatrudnienie
   {
      // operacje na transakcjach

      bool OtworzTransakcje();
      /// <summary>
      /// zatwierdzic selects between committing and discarding when the transaction ends.
      /// </summary>
      void ZamknijTransakcje(bool zatwierdzic);

      // operacje na obiektach

      KPKHP DajWierszHistoriaPracy(UmowaIdentyfikator umowaId, DateTime dataZmiany);

      void ZmienHistoriePracy(KPKHP khp);

      void DopiszHistoriePracy(KPKHP khp);

      //DŁUGI ZESTAW funkcji z 1 rekordami umowy
      KPKUPiC DajUmowe(UmowaIdentyfikator umowaId);

      KrotkieDaneUmowy DajUmoweKrotkieDane(UmowaIdentyfikator umowaId);

      UmowaIdentyfikator DajUmoweWaznaNaDzien(UmowaIdentyfikator umowaZrodlowa, DateTime dzien); /// szuka identyfikatora umowy umowaZrodlowa wznowionej na dzien

      /// <summary>
      /// Overload taking the person number, both contract-kind enums and the day instead of a
      /// source identifier.
      /// </summary>
      UmowaIdentyfikator DajUmoweWaznaNaDzien(int nrEwid, TypUmowyEnum typUmowy, TypUmowyOPraceEnum podstDodat, DateTime dzien);

      UmowaIdentyfikator DajPoprzedniaUmowe(UmowaIdentyfikator umowaWzorcowa);

      UmowaIdentyfikator DajNastepnaUmowe(UmowaIdentyfikator umowaWzorcowa);
      UmowaIdentyfikator DajPierwszaUmoweWCiaglosci(UmowaIdentyfikator umowaWzorcowa);

      UmowaIdentyfikator DajOstatniaUmoweWRoku(int nrEwid, TypUmowyEnum typUmowy, TypUmowyOPraceEnum podstDodat, int rok);
      //koniec

      KrotkieDaneUmowy DajPropozycjeUmowy(WarunkiPropozycjiUmowy warunki);
      /// <summary>
      /// Each filter is nullable, so a caller may pass null for any of them.
      /// </summary>
      KrotkieDaneUmowy[] DajDomyslneUmowy(
         TypUmowyEnum? typUmowyFiltr, TypUmowyOPraceEnum? typUmowyOPraceFiltr, PrzedzialCzasu przedzialCzasuFiltr);

      //DŁUGI ZESTAW funkcji z wieloma rekordami umowy
      KrotkieDaneUmowy[] DajWykazUmowKrotkieDane(
         int nrEwid, PrzedzialCzasu przedzialCzasuFiltr, TypUmowyOPraceEnum? typUmowyOPraceFiltr, TypUmowyEnum? typUmowyFiltr);

      /// <summary>
      /// The filter order differs from the overload taking nrEwid, but the two enum filters have
      /// different types, so swapped non-null arguments fail to compile.
      /// </summary>
      KrotkieDaneUmowy[] DajWykazUmowKrotkieDane(
         PrzedzialCzasu przedzialCzasuFiltr, TypUmowyOPraceEnum? typUmowyOPraceFiltr, TypUmowyEnum? typUmowyFiltr);

      //koniec

      bool CzyOsobaMaUmowe(int nrEwid);
      /// <summary>
      /// Takes one PrzedzialCzasu and returns contract identifiers only.
      /// </summary>
      UmowaIdentyfikator[] DajUmowyOplacajaceSkladkiEmerytalne(PrzedzialCzasu okresWaznosciUmow);

   }
}
