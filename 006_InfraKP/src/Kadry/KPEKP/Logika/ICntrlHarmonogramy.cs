/*
 * Declares, without implementation, the operations callers use on schedules, working-time records,
 * leave plans, time-off takeback, balance printouts, cost splits and remote-work requests. Most
 * members identify a contract either by a UmowaIdentyfikator or by separate nrEwid, typUmowy and
 * nrUmowy values, and a period by a RokMiesiac, a DateTime pair or a PrzedzialCzasu. Void members
 * that receive a DSHarmonogramy table and return nothing can deliver results only through that
 * table or other state, so the caller creates the table and reads it after the call. Long-running
 * members take an IRaportPostepu for progress.
 */
using System;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Wspolne.Model;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Typy;

namespace Infra.KP.Kadry.KPEKP.Logika
{
   public interface ICntrlHarmonogramy
   {
      /// <summary>
      /// Works at month granularity through RokMiesiac, while the next member takes an explicit
      /// dataOd and dataDo pair.
      /// </summary>
      bool CzyEwidencjaCzasuPracyOtwartaWMiesiacu(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

      bool CzyHarmonogramZamknietyWMiesiacu(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo);

      /// <summary>
      /// Receives a whole schedule table rather than one row, so the answer covers every row the
      /// caller has loaded.
      /// </summary>
      bool CzyMozliwaEdycjaHarmonogramu(DSHarmonogramy.KPHarmCzPDataTable dt);

      bool CzyHarmonogramOtwarty(DSHarmonogramy.KPHarmCzPDataTable dt);

      /// <summary>
      /// nrZmiany is a char here, while both DajNrZmiany overloads return an int, so a caller
      /// passing one to the other must convert.
      /// </summary>
      bool CzyOkresPracyINrZmianyZgodnyZHarmLubKal(PrzedzialCzasu okresPracy, char nrZmiany, DateTime data, UmowaIdentyfikator umowaId);

      /// <summary>
      /// C# requires every implementation to assign kolizja before returning normally, so callers
      /// may read it after either result.
      /// </summary>
      bool CzyPlanOkresuPoprawny(int nrEwid, DateTime dataOd, DateTime dataDo, out PrzedzialCzasu kolizja);

      /// <summary>
      /// nrKal is nullable, so callers without a calendar number can pass null.
      /// </summary>
      bool CzyPracownikMaHarmonogramLubPracejeWgKal(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int? nrKal);

      void DajDaneEwidencjaCzasuPracy(DSHarmonogramy.KPCzPEwidDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

      KPCzPEwidWydrukDaneNaglowkowe DajDaneNaglowkoweKPCzPEwidWydruk(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

      /// <summary>
      /// The nullable return lets an implementation report that no value exists instead of
      /// returning a default.
      /// </summary>
      WymiarCzasuHMS? DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(UmowaIdentyfikator umowaId, DateTime dataDD);

      /// <summary>
      /// Takes the contract as three separate values, unlike the UmowaIdentyfikator used by most
      /// members.
      /// </summary>
      DaneHarmZKalen DajDaneZKalendarzaDlaHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataDD);

      DateTime? DajGodzZakoncz(DSHarmonogramy.KPHarmCzPRow row);

      /// <summary>
      /// calyOkres is optional and is false when omitted.
      /// </summary>
      void DajHarmonogramDlaUmowyMiesiaca(
         DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, bool calyOkres = false);

      SymbolOpis[] DajKodyUrlopuDoPlanu();

      string DajNazweKalendarza(short nrKal);

      KPKanelNorOkresIdentyfikator[] DajNormyKalendarzaBezGRoz1ZmGRozNoc(DateTime dataOd, DateTime dataDo);

      int DajNrZmiany(UmowaIdentyfikator umowaId, DateTime dataDD);

      /// <summary>
      /// Overloads differ only by the extra godzina argument, so the argument count selects the
      /// overload.
      /// </summary>
      int DajNrZmiany(UmowaIdentyfikator idUmowy, DateTime dataDD, WymiarCzasuHMS godzina);

      /// <summary>
      /// lpZapisuDoPominiecia is nullable, so null is a permitted argument.
      /// </summary>
      PrzedzialCzasu DajOkresNakladajasySieEwidencjiCzasuPracy(UmowaIdentyfikator umowaId, PrzedzialCzasu okresPracy, int? lpZapisuDoPominiecia);

      void DajOsobyDoOtwarciaZamknieciaHarmonogramu(DSHarmonogramy.HarCzPOtwZamkMCDataTable dt, WarunkiAkcjiGrupowej warunki);

      KPPlanUrlopu DajPlanUrlopu(int nrEwid, string podstDodat, DateTime odDnia);

      void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, int nrEwid, TypUmowyOPraceEnum typUmowyOPrace, int? rok);

      /// <summary>
      /// One overload selects by person, contract kind and an optional year, the other by a date
      /// range only.
      /// </summary>
      void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, DateTime okresOd, DateTime okresDo);

      RodzajDnia DajRodzajDniaZHarmLubKal(UmowaIdentyfikator umowaId, DateTime dataDD);

      RodzajDnia DajRodzajDniaZKalen(UmowaIdentyfikator umowaId, DateTime dataDD);

      SymbolOpis[] DajSkladnikiPlac(TypSkladnikaPlacy typSkladnika);

      KPHarmCzP DajWierszHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataDD);

      KPHarmCzP[] DajWierszeHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo);

      KPCzPEwid DajWierszKPCzPEwid(UmowaIdentyfikator umowaId, int lpZapisu);

      /// <summary>
      /// When omitted, okresR is -1 and calyOkres is false.
      /// </summary>
      WskaznikiHarmonogramu DajWskaznikiDlaHarmonogramu(
         DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int okresR = -1, bool calyOkres = false);

      WskaznikiHarmonogramu DajWskaznikiDlaKartyCzasuPracy(DSHarmonogramy.KPCzPEwidDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

      void DopiszEwidencjeCzasuPracy(KPCzPEwid kpCzPEwid);

      void DopiszPlanUrlopu(KPPlanUrlopu kPPlanUrlopu);

      void KPEKP_CZEWID_Generuj(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, string kodGodzin, IRaportPostepu reporter);

      /// <summary>
      /// Same parameters as KPEKP_CZEWID_Generuj, so callers can switch between the two without
      /// changing arguments.
      /// </summary>
      void KPEKP_CZEWID_Aktualizuj(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, string kodGodzin, IRaportPostepu reporter);

      /// <summary>
      /// The symulacja flag travels with the table and the month, and results can come back only
      /// through dt.
      /// </summary>
      void KPEKP_CZEWID_Zamknij_ALG(DSHarmonogramy.KPCzEwidZamknijDataTable dt, RokMiesiac rokMiesiac, bool symulacja, IRaportPostepu reporter);

      void KPEKP_HARCZP_Generuj(int nrEwid, string typUmowy, string nrUmowy, int rokH, int miesiacH);

      /// <summary>
      /// Three adjacent optional bools default to true, false and true, so named arguments keep a
      /// call readable when only one is changed.
      /// </summary>
      KPHarmCzP[] KPEKP_HARCZP_Generuj_Daty(
         int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo, bool zapiszDoBazy = true, bool bladGdyIstniejeHarm = false, bool bladGdyNieMaKalendarza = true);

      /// <summary>
      /// nrKal and okresR are short here, while DajDaneOkresuR takes int, so int values need an
      /// explicit cast before this call.
      /// </summary>
      void KPEKP_KPRACY_Wylicz_BZOR(
         UmowaIdentyfikator umowaId, TypUmowyOPraceEnum podstDodat, short nrKal, short okresR, PrzedzialCzasu przedzialOkresR);

      /// <summary>
      /// Takes rows of the table filled by DajOsobyDoOtwarciaZamknieciaHarmonogramu, whereas
      /// ZamknijHarmonogramDlaOsob takes UmowaIdentyfikator values.
      /// </summary>
      void OtworzHarmonogramDlaOsob(DSHarmonogramy.HarCzPOtwZamkMCRow[] osoby, RokMiesiac rokMiesiac);

      void DajGodzineRozpIZakPracyZHarmLubKal(
         DateTime data, UmowaIdentyfikator umowaId,
         out char nrZmiany, out PrzedzialCzasu czasPracy);

      /// <summary>
      /// Like the overload above, but the caller supplies DniGodzRobocze and a KPKalenNorOkres it
      /// already holds; both out parameters must be assigned by any implementation.
      /// </summary>
      void DajGodzineRozpIZakPracyZHarmLubKal(
         DateTime data, UmowaIdentyfikator umowaId,
         DniGodzRobocze dniGodzRobocze, KPKalenNorOkres kalendarzNorma,
         out char nrZmiany, out PrzedzialCzasu czasPracy);

      string UstalRodzajDniaDlaHarmonogramow(decimal godzNom, DateTime dataDD);

      void UsunEwidencjeCzasuPracy(UmowaIdentyfikator umowaId, int lpZapisu);

      void UsunPlanUrlopu(int nrEwid, TypUmowyOPraceEnum typUmowyOPrace, DateTime odDnia);

      WymiarCzasuHMS WyliczGodzinyNocne(UmowaIdentyfikator umowaId, PrzedzialCzasu okresPracy);

      /// <summary>
      /// Same result type as the overload above, with the work period given as a date, a start and
      /// a duration instead of a PrzedzialCzasu.
      /// </summary>
      WymiarCzasuHMS WyliczGodzinyNocne(
         UmowaIdentyfikator umowaId, DateTime data, WymiarCzasuHMS godzRozpPracy, WymiarCzasuHMS czasPracy);

      /// <summary>
      /// godzinyNocne is passed together with the flag, so a caller has to provide a value even
      /// when pomniejszacOGodzinyNocne is false.
      /// </summary>
      WymiarCzasuHMS WyliczGodzinySwiatINiedziel(short nrKal, PrzedzialCzasu okresPracy, bool pomniejszacOGodzinyNocne, WymiarCzasuHMS godzinyNocne);

      KPKalenNorRok DajKPKalenNorRok(int nrKal, int rok);

      /// <summary>
      /// ileDniOtoczenia defaults to 2 when omitted.
      /// </summary>
      PrzedzialCzasu[] DajNiedzieleISwietaWOtaczeniuDnia(short nrKal, DateTime dataSpr, int ileDniOtoczenia = 2);

      void ZamknijHarmonogramDlaOsob(UmowaIdentyfikator[] osoby, RokMiesiac rokMiesiac);

      void ZapiszZmianyHarmonogramu(KPHarmCzP[] wiersze, bool poprawAbsencje, bool poprawKartePracy);

      /// <summary>
      /// The single-row overload takes the same two flags as the array overload.
      /// </summary>
      void ZapiszZmianyHarmonogramu(KPHarmCzP wiersz, bool poprawAbsencje, bool poprawKartePracy);

      void ZmienEwidencjeCzasuPracy(KPCzPEwid kpCzPEwid);

      void DajOsobeDoZamknieciaKartyPracy(DSHarmonogramy.KPCzEwidZamknijDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac miesiac);

      /// <summary>
      /// Receives the source record and a retained duration, and returns a KPCzPEwid.
      /// </summary>
      KPCzPEwid PodzielKPCzPEwid(KPCzPEwid zrodlo, WymiarCzasuHMS czasPracyZachowany);

      //DŁUGI ZESTAW DoOdbioruWolnego
      bool CzyDostepyOdbiorWolnego(UmowaIdentyfikator umowaId, int rok);

      void DajDaneCzPEwidDoOdbioruWolnego(
         DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt, UmowaIdentyfikator umowaId, int rok);

      WskaznikiOdbioruWolnego DajWskaznikiDoOdbioruWolnego(DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt);

      /// <summary>
      /// godzinaOdbioru is nullable, while dataOdbioru is required.
      /// </summary>
      WymiarCzasuHMS KPCZPOdbiorWolnego(
         WymiarCzasuHMS czasWolny, DateTime dataOdbioru, DateTime? godzinaOdbioru, KPCzPEwid czEwid, decimal przelicznik,
         bool decyzjaPracodawcy);

      //DŁUGI ZESTAW OdwolajWolne
      void DajDaneCzPOdwolajWolne(
         DSHarmonogramy.KPCzPOdwolajWolneDataTable dt, UmowaIdentyfikator umowaId, int rok);

      KPCzPOdbiorWolnego DajWierszKPCzPOdbiorWolnego(int nrEwid, int lpPoz);

      /// <summary>
      /// Returns a bool rather than throwing through the signature, so callers must check the
      /// result.
      /// </summary>
      bool OdwolajWolne(KPCzPOdbiorWolnego wierszDoOdwolania);

      bool CzyDostepeOdwolanieWolnego(UmowaIdentyfikator umowaId, int rok);

      bool CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(UmowaIdentyfikator umowaId, int lpZapisu);

      void ZrealizujPlanUrlopu(KPPlanUrlopu plan);

      void OtworzEwidencjeCzasuPracy(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, IRaportPostepu reporter);

      KPCzPEwidWydrukDanePracy[] DajDaneDoWydrukuKPCzPEwid(
            UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, DSHarmonogramy.KPCzPEwidDataTable daneKPCzPEwid);

      /// <summary>
      /// Has the same parameters and return type as DajDaneDoWydrukuKPCzPEwid, so callers can use
      /// either one's output the same way.
      /// </summary>
      KPCzPEwidWydrukDanePracy[] DajDaneDoWydrukuKPCzPEwidZPodzialemWgAbsencji(
            UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, DSHarmonogramy.KPCzPEwidDataTable daneKPCzPEwid);

      /// <summary>
      /// Consumes the array returned by either of the two print-data members above.
      /// </summary>
      KPCzPEwidWydrukSumaDanychPrac WyliczSumeDanychPracyWydrukKPCzPEwid(KPCzPEwidWydrukDanePracy[] dane);

      WymiarCzasuHMS WyliczIloscGodzinPracy2ZmMinusNoc(
        DateTime dataDD, PrzedzialCzasu okresPracy, KPKalenNorOkres normaDataPop, KPKalenNorOkres normaDataDD, KPKalenNorOkres normaDataNast);

      WymiarCzasuHMS WyliczIloscGodzinPracy3ZmMinusNoc(
         DateTime dataDD, PrzedzialCzasu okresPracy, KPKalenNorOkres normaDataPop, KPKalenNorOkres normaDataDD, KPKalenNorOkres normaDataNast);

      /// <summary>
      /// Also takes the array produced by the print-data members, so one result can feed both this
      /// and the summing member.
      /// </summary>
      KPCzPEwidWydrukZestawienieWgSklanikow WyliczGodzinyPracySkladnikowKPCzpEwidWydruk(KPCzPEwidWydrukDanePracy[] danePracy);

      /// <summary>
      /// Fills the KPCzPBilansDataTable that the balance members below take as input, so this call
      /// comes first in that chain.
      /// </summary>
      void DajDaneOBilansieCzasuPracyWydruk(
            DSHarmonogramy.KPCzPBilansDataTable dt, PrzedzialCzasu okresCzasu, TypUmowyOPraceEnum grupaUmow);

      BilCzPWydrukDane[] WyliczDaneOBilansieCzasuPracyWydrukOgolemStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      BilCzPWydrukKomorkaDane[] WyliczDaneOBilansieCzasuPracyWydrukWgKomStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      BilCzPWydrukPracDane[] WyliczDaneOBilansieCzasuPracyWydrukOgolemImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      BilCzPWydrukKomorkaPracDane[] WyliczDaneOBilansieCzasuPracyWydrukWgKomImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      /// <summary>
      /// Accepts any sequence of BilCzPWydrukDane, such as the array returned by the general
      /// statistical or named variant.
      /// </summary>
      BilCzPWydrukDane SumujZbiorDanychBilCzPWydruk(System.Collections.Generic.IEnumerable<BilCzPWydrukDane> dane);

      BilGodzNadlWydrukDane[] WyliczDaneOBilansieGodzNadlWydrukOgolemStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      BilGodzNadlWydrukKomorkaDane[] WyliczDaneOBilansieGodzNadlWydrukWgKomStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      BilGodzNadlWydrukDane[] WyliczDaneOBilansieGodzNadlWydrukOgolemImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      BilGodzNadlWydrukKomorkaDane[] WyliczDaneOBilansieGodzNadlWydrukWgKomImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane);
      /// <summary>
      /// Accepts the BilGodzNadlWydrukDane arrays returned by the two general overtime-balance
      /// variants.
      /// </summary>
      BilGodzNadlWydrukDane SumujZbiorDanychBilGodzNadlWydruk(System.Collections.Generic.IEnumerable<BilGodzNadlWydrukDane> dane);

      DaneOkresuR DajDaneOkresuR(PrzedzialCzasu przedzialOkresR);
      /// <summary>
      /// Overloads take either a ready PrzedzialCzasu or the int values okresR, nrKal and rok.
      /// </summary>
      DaneOkresuR DajDaneOkresuR(int okresR, int nrKal, int rok);
      XSlSkPl DajSkladnikPlac(string kodSkl);
      KPKalenNorOkres DajNormeDobowaNaDzien(int nrKal, DateTime data);

      int KPKOPWarunkiSzcezgolne_WyliczS(int rok, int mc, string kluczOdlicz);

      /// <summary>
      /// Fills a DSEKPOpisKosztowy dataset rather than a DSHarmonogramy table.
      /// </summary>
      void DajDaneKPCZPPodzKosz(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, DSEKPOpisKosztowy ds);

      void DopiszKPCZPPodzKosz(KPCZPPodzKosz podzKosz);

      void ZmienKPCZPPodzKosz(KPCZPPodzKosz podzKosz);

      /// <summary>
      /// Add, change and delete all take the same KPCZPPodzKosz object.
      /// </summary>
      void UsunKPCZPPodzKosz(KPCZPPodzKosz podzKosz);

      void DajDaneKPWnioskiPracaZdalna(
         UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, bool tylkoZaakceptowane, DSHarmonogramy.KPWnioskiPracaZdalnaDataTable dt);

      /// <summary>
      /// Returns a count of days, with trybUdzielenia given as a string.
      /// </summary>
      int DajIloscDniKPWnioskiPracaZdalna(
         int nrEwid, DateTime dataOd, DateTime dataDo, string trybUdzielenia, bool tylkoZaakceptowane);

      void DopiszKPWnioskiPracaZdalna(KPWnioskiPracaZdalna wniosek);

      void ZmienKPWnioskiPracaZdalna(KPWnioskiPracaZdalna wniosek);

      void UsunKPWnioskiPracaZdalna(KPWnioskiPracaZdalna wniosek);

      void DajLubWygenerujDaneKPPlanPracaZdalnaDlaWniosku(
         KPWnioskiPracaZdalna wniosek, DateTime dataOd, DateTime dataDo, DSHarmonogramy.KPPlanPracaZdalnaDataTable dt);

      /// <summary>
      /// Pairs with DajLubWygenerujDaneKPPlanPracaZdalnaDlaWniosku: the same request and date
      /// range, with plan rows passed as an array instead of a table.
      /// </summary>
      void ZapiszDaneKPPlanPracaZdalnaDlaWniosku(KPWnioskiPracaZdalna wniosek, DateTime dataOd, DateTime dataDo, KPPlanPracaZdalna[] danePlanu);

      /// <summary>
      /// Takes only the year.
      /// </summary>
      string DajDomyslnyNumerWnioskuPracaZdalna(int rok);
   }
}
