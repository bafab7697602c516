/*
 * Declares the data-access contract for working-time schedules, time records and balances,
 * together with the leave plans, time-off pickups, calendars and pay components they use. Many
 * read methods fill a typed DataTable from DSHarmonogramy that the caller passes in, while
 * single-row reads return model objects such as KPHarmCzP, KPCzPEwid or KPCzPBilans. Contracts are
 * identified either by a StrukturyDanychKP.UmowaIdentyfikator or by a separate nrEwid, typUmowy
 * string and nrUmowy string. OtworzTransakcje and ZamknijTransakcje form a pair that callers must
 * match themselves, because no other method takes a transaction argument.
 */
namespace Infra.KP.Kadry.KPEKP.DostepDoDanych {
    using System;
    using Infra.KP.Dziedzinowa;
    using Infra.KP.Kadry.KPEKP.Model;
    using Infra.Typy;
    using Infra.XInfra;
    using StrukturyDanychKP = Infra.XInfra.XKP.StrukturyDanychKP;
    using XKPSlowniki = Infra.XInfra.XKPSlowniki;

    /// <summary>
    /// Dostęp do danych harmonogramów, ewidencji i bilansu czasu pracy
    /// </summary>
    public interface IDaneHarmonogramy {

        /// <summary>
        /// Only a bool comes back, and the contract does not define what false means, so the caller
        /// has to check the result before going on.
        /// </summary>
        bool OtworzTransakcje();

        /// <summary>
        /// The return type is void, so zatwierdzic is the caller's only input here and no success
        /// flag comes back.
        /// </summary>
        void ZamknijTransakcje(bool zatwierdzic);

        /// <summary>
        /// Fills dt rather than returning rows. The contract is passed as nrEwid plus the typUmowy
        /// and nrUmowy strings, not as an UmowaIdentyfikator.
        /// </summary>
        void DajKPKalenDaty(DSHarmonogramy.KPKalenDatyDataTable dt, int nrKal, DateTime DataDD, string typUmowy, string nrUmowy, int nrEwid);

        void DopiszHarmonogram(KPHarmCzP harmonogram);

        /// <summary>
        /// nrKal may be null, while rok and miesiac are always required. komorki is an array, and
        /// typUmowy is the enum form here, unlike the string form used by OtworzHarmonogram.
        /// </summary>
        void DajDaneHarCzPOtworzZamknijMC(DSHarmonogramy.HarCzPOtwZamkMCDataTable dt, int? nrKal, int rok, int miesiac, string[] komorki, StrukturyDanychKP.TypUmowyOPraceEnum typUmowy);

        /// <summary>
        /// The month is given as separate rok and miesiac ints rather than a RokMiesiac, and the
        /// contract as the string triple.
        /// </summary>
        void OtworzHarmonogram(string typUmowy, int nrEwid, string nrUmowy, int rok, int miesiac);

        /// <summary>
        /// Takes exactly the same argument list as OtworzHarmonogram.
        /// </summary>
        void ZamknijHarmonogram(string typUmowy, int nrEwid, string nrUmowy, int rok, int miesiac);

        /// <summary>
        /// Pobiera harmonogramy dla umowy w danym miesiącu
        /// </summary>
        void DajHarmonogramyUmowyZData(DSHarmonogramy.KPHarmCzPDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

        /// <summary>
        /// Unlike DajHarmonogramyUmowyZData, the range is an explicit dataOd–dataDo pair rather
        /// than a whole month.
        /// </summary>
        void DajHarmonogramyUmowyZOkresu(DSHarmonogramy.KPHarmCzPDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo);

        /// <summary>
        /// Same as the previous overload, with an extra okresR argument.
        /// </summary>
        void DajHarmonogramyUmowyZOkresu(DSHarmonogramy.KPHarmCzPDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, int okresR);

        /// <summary>
        /// Zwraca dane o normie dla umowy w skali roku i miesiąca
        /// </summary>
        /// <param name="umowaId">Identyfikator umowy u pracodawcy (nie pracownika!)</param>
        /// <param name="rokMiesiac">Rok i miesiąc</param>
        /// <param name="dniRobNorma">Norma dni roboczych dla umowy</param>
        /// <param name="godzRobNorma">Norma godzin roboczych dla umowy</param>
        /// <returns> TRUE jeżeli norma otrzymano</returns>
        bool DajDaneNormyDlaUmowy(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, out int dniRobNorma, out decimal godzRobNorma);

        /// <summary>
        /// Zwraca dane o normie dla okresu r
        /// </summary>
        /// <param name="umowaId">Identyfikator umowy u pracodawcy (nie pracownika!)</param>
        /// <param name="okresR">Okres r </param>
        /// <param name="dataOd">Data od której obliczon</param>
        /// <param name="dataDo">Data do której obliczon</param>
        /// <param name="dniRobNorma">Norma dni roboczych dla umowy</param>
        /// <param name="godzRobNorma">Norma godzin roboczych dla umowy</param>
        /// <returns> TRUE jeżeli norma otrzymano</returns>
        bool DajDaneNormyDlaUmowy(StrukturyDanychKP.UmowaIdentyfikator umowaId, int okresR, DateTime dataOd, DateTime dataDo, out int dniRobNorma, out decimal godzRobNorma);

        /// <summary>
        /// Daje informację o harmonogramie czasu pracy 
        /// </summary>
        /// <param name="nrEwid">Nr ewidencji w EKP</param>
        /// <param name="typUmowy">Typ umowy</param>
        /// <param name="nrUmowy">Nr umowy</param>
        /// <param name="dataDD">Data</param>
        /// <returns>KPHarmCzP</returns>
        KPHarmCzP DajWierszHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataDD);

        /// <summary>
        /// Range form of DajWierszHarmonogramu. It returns an array instead of a single KPHarmCzP.
        /// </summary>
        KPHarmCzP[] DajWierszeHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo);

        /// <summary>
        /// Takes a whole KPHarmCzP, so the row's key comes from the object itself.
        /// </summary>
        void ZmienWierszHarmonogramu(KPHarmCzP wiersz);

        /// <summary>
        /// nrKal may be null here, unlike CzyPracownikPracujeZKalendarzem below, where it is a
        /// plain int.
        /// </summary>
        bool CzyIstniejeHarmonogramDlaKal(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int? nrKal);

        bool CzyPracownikPracujeZKalendarzem(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int nrKal);

        XSwieta DajSwietoDlaDaty(DateTime dataDD);

        /// <summary>
        /// rok is nullable, and the employee is given only by nrEwid and the enum contract group.
        /// </summary>
        void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, int nrEwid, StrukturyDanychKP.TypUmowyOPraceEnum typUmowyOPrace, int? rok);

        /// <summary>
        /// This overload has no employee filter, only the okresOd–okresDo range.
        /// </summary>
        void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, DateTime okresOd, DateTime okresDo);

        StrukturyDanychKP.SymbolOpis[] DajKodyUrlopuDoPlanu();

        void DopiszPlanUrlopu(KPPlanUrlopu kPPlanUrlopu);

        /// <summary>
        /// The row is identified by nrEwid, the enum contract group and odDnia. DajPlanUrlopu takes
        /// the same three keys but passes podstDodat as a string.
        /// </summary>
        void UsunPlanUrlopu(int nrEwid, StrukturyDanychKP.TypUmowyOPraceEnum typUmowyOPrace, DateTime odDnia);

        /// <summary>
        /// The result is a PrzedzialCzasu rather than a bool, so the caller receives the colliding
        /// period itself.
        /// </summary>
        PrzedzialCzasu DajKolidujacyPlanUrlopu(int nrEwid, DateTime dataOd, DateTime dataDo);

        void DajCzasPracyDlaUmowyIOkresu(DSHarmonogramy.KPCzPEwidCzasPracyDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, StrukturyDanychKP.TypZapisuEnum typZapisu, DateTime dataOd, DateTime dataDo);

        void UsunWpisyCzasuPracyDlaUmowyITypieZapisu(StrukturyDanychKP.UmowaIdentyfikator umowaId, StrukturyDanychKP.TypZapisuEnum typZapisu, DateTime dataOd, DateTime dataDo);

        /// <summary>
        /// lpZapisu values are always paired with an UmowaIdentyfikator in DajWierszKPCzPEwid,
        /// UsunEwidencjeCzasuPracy and DajSumeOddanegoCzasuWolnego, so the number returned here is
        /// scoped to one contract.
        /// </summary>
        int DajKolejnyLPZapisuCzPEwid(StrukturyDanychKP.UmowaIdentyfikator umowaId);

        KPHarmCzP DajHarmonogramDlaDnia(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataDD);

        XKPSlowniki.KPKalenNorOkres DajKPKalenNorOkresNaDzien(int nrKal, DateTime data);

        XKPSlowniki.KPKalenNorRok DajKPKalenNorRok(int nrKal, int rok);

        void DopiszEwidencjeCzasuPracy(KPCzPEwid czpEwid);

        KPPlanUrlopu DajPlanUrlopu(int nrEwid, string podstDodat, DateTime odDnia);

        StrukturyDanychKP.KPKanelNorOkresIdentyfikator[] DajNormyKalendarzaBezGRoz1ZmGRozNoc(DateTime dataOd, DateTime dataDo);

        void DajDaneEwidencjaCzasuPracy(DSHarmonogramy.KPCzPEwidDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

        /// <summary>
        /// The return type is nullable WymiarCzasuHMS?, so "no value" is a possible result that
        /// callers must handle.
        /// </summary>
        StrukturyDanychKP.WymiarCzasuHMS? DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataDD);

        /// <summary>
        /// nrKal is a short here, while many other calendar methods take an int.
        /// </summary>
        string DajNazweKalendarza(short nrKal);

        bool CzyHarmonogramZamknietyWMiesiacu(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo);

        bool CzyBilansCzasuPracyZamknietyWMiesiacu(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

        StrukturyDanychKP.SymbolOpis[] DajSkladnikiPlac(StrukturyDanychKP.TypSkladnikaPlacy typSkladnika);

        StrukturyDanychKP.SymbolOpis DajSkladnikPlacSkrot(string kodSkl);

        int? DajNrZmianyZHarmonogramu(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataDD);

        string DajRodzajDniaZHarm(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dataDD);

        string DajRodzajDniaZKalen(short nrKal, DateTime dataDD);

        void ZmienWierszEwidencjiCzasuPracy(KPCzPEwid kpCzPEwid);

        KPCzPEwid DajWierszKPCzPEwid(StrukturyDanychKP.UmowaIdentyfikator umowaId, int lpZapisu);

        void UsunEwidencjeCzasuPracy(StrukturyDanychKP.UmowaIdentyfikator umowaId, int lpZapisu);

        /// <summary>
        /// lpZapisuDoPominiecia is nullable, which lets the caller leave one existing entry out of
        /// the overlap check; null leaves no entry out.
        /// </summary>
        PrzedzialCzasu DajOkresNakladajasySieEwidencjiCzasuPracy(StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okresPracy, int? lpZapisuDoPominiecia);

        int DajLiczbeSwiatObnizajacychWymiar(DateTime dataOd, DateTime dataDo);

        void ZmienWierszKPCzPBilans(KPCzPBilans bilans);

        /// <summary>
        /// The row key combines the contract, the month, the enum group, okresR and nrKal, with the
        /// last two passed as shorts.
        /// </summary>
        KPCzPBilans DajWierszKPCzPBilans(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, StrukturyDanychKP.TypUmowyOPraceEnum podstDodat, short okresR, short nrKal);

        /// <summary>
        /// All three results come back through out parameters, so every one of them is assigned
        /// even though the method returns void.
        /// </summary>
        void DajSumeGodzinPracyOkresBilansCzP(StrukturyDanychKP.UmowaIdentyfikator umowaId, short rok, StrukturyDanychKP.TypUmowyOPraceEnum podstDodat, short okresR, short nrKal, out StrukturyDanychKP.WymiarCzasuHMS godzPracyOkresR, out StrukturyDanychKP.WymiarCzasuHMS godzNom, out StrukturyDanychKP.WymiarCzasuHMS godzPracyOkresRPrzel);

        void DajOsobeDoZamknieciaKartyPracy(DSHarmonogramy.KPCzEwidZamknijDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac miesiac);

        PrzedzialCzasu DajPoczatekIKoniecOkresuR(int rok, int nrKal, int okresR);

        /// <summary>
        /// The four sum methods from here to DajSumeCzasPracyZEwidencjiDlaRodzGodz take identical
        /// parameters. The caller chooses the variant by method name, not by a flag.
        /// </summary>
        StrukturyDanychKP.WymiarCzasuHMS DajSumeCzasPracyZEwidencjiDlaRodzGodzPrzel1(StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okres, StrukturyDanychKP.RodzajGodzinPracyEnum rodzajGodzin);

        StrukturyDanychKP.WymiarCzasuHMS DajSumeCzasPracyZEwidencjiDlaRodzGodzPrzelNie1(StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okres, StrukturyDanychKP.RodzajGodzinPracyEnum rodzajGodzin);

        StrukturyDanychKP.WymiarCzasuHMS DajSumeIloczynCzasPracyPrzelZEwidencjiDlaRodzGodz(StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okres, StrukturyDanychKP.RodzajGodzinPracyEnum rodzajGodzin);

        StrukturyDanychKP.WymiarCzasuHMS DajSumeCzasPracyZEwidencjiDlaRodzGodz(StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okres, StrukturyDanychKP.RodzajGodzinPracyEnum rodzajGodzin);

        /// <summary>
        /// Both absence readers fill the same AbsencjeDataTable type with the same arguments and
        /// differ only in which absences they select.
        /// </summary>
        void DajAbsencjeWOkresieOTypieNieNiNieGW(DSHarmonogramy.AbsencjeDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okres);

        void DajAbsencjeWOkresieOTypieGW(DSHarmonogramy.AbsencjeDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, PrzedzialCzasu okres);

        void DopiszBilansCzasuPracy(KPCzPBilans bilans);

        /// <summary>
        /// The parameters include no okresR or nrKal, so the rows are selected by contract, month
        /// and enum group only.
        /// </summary>
        void UsunWierszeKPCzPBilansNiezamkniete(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, StrukturyDanychKP.TypUmowyOPraceEnum podstDodat);

        short DajOkresRDlaDaty(DateTime data, short nrKal);

        /// <summary>
        /// This sum is keyed by contract and lpZapisu. DajSumeRozliczonegoCzasuWolnego is keyed by
        /// nrEwid, TypUmowyEnum and nrAbsencji instead.
        /// </summary>
        StrukturyDanychKP.WymiarCzasuHMS DajSumeOddanegoCzasuWolnego(StrukturyDanychKP.UmowaIdentyfikator umowaId, int lpZapisu);

        StrukturyDanychKP.WymiarCzasuHMS DajSumeRozliczonegoCzasuWolnego(int nrEwid, StrukturyDanychKP.TypUmowyEnum typUmowy, int nrAbsencji);

        bool CzyDostepyOdbiorWolnego(StrukturyDanychKP.UmowaIdentyfikator umowaId, int rok);

        void DajDaneCzPEwidDoOdbioruWolnego(DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, int rok);

        /// <summary>
        /// Takes only nrEwid, unlike DajKolejnyLPZapisuCzPEwid, which takes a full contract.
        /// DajWierszKPCzPOdbiorWolnego reads rows back by nrEwid and lpPoz.
        /// </summary>
        int DajKolejnyLPPozOdbiorWolnego(int nrEwid);

        void DopiszOdbiorWolnego(KPCzPOdbiorWolnego odbior);

        void DajDaneCzPOdwolajWolne(DSHarmonogramy.KPCzPOdwolajWolneDataTable dt, StrukturyDanychKP.UmowaIdentyfikator umowaId, int rok);

        /// <summary>
        /// This method and the two removals below identify an absence by nrEwid, TypUmowyEnum and
        /// nrAbsencji, using TypUmowyEnum rather than TypUmowyOPraceEnum.
        /// </summary>
        bool CzyAbsencjaPowiazanaWOdbiorzeWolnego(int nrEwid, StrukturyDanychKP.TypUmowyEnum typUmowy, int nrAbsencji);

        void UsunOdbiorWolnegoZwiazanyZAbsencja(int nrEwid, StrukturyDanychKP.TypUmowyEnum typUmowy, int nrAbsencji);

        void UsunAbsencjeZHarmonogramu(int nrEwid, StrukturyDanychKP.TypUmowyEnum typUmowy, int nrAbsencji);

        KPCzPOdbiorWolnego DajWierszKPCzPOdbiorWolnego(int nrEwid, int lpPoz);

        void UsunWierszOdbioruWolnego(KPCzPOdbiorWolnego wiersz);

        bool CzyDostepeOdwolanieWolnego(StrukturyDanychKP.UmowaIdentyfikator umowaId, int rok);

        bool CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(StrukturyDanychKP.UmowaIdentyfikator umowaId, int lpZapisu);

        void ZmienWierszPlanUrlopu(KPPlanUrlopu plan);

        bool CzyKartaCzasuPracyWygenerowanaWMiesiacu(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

        /// <summary>
        /// The month is given as a RokMiesiac, as in CzyBilansCzasuPracyZamknietyWMiesiacu.
        /// </summary>
        void OtworzBilansEwidencjiCzasuPracy(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

        string DajOperatoraTworzacegoKPCzPBilans(StrukturyDanychKP.UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac);

        StrukturyDanychKP.SymbolOpis DajKomorkePracownikaNaDzien(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dzien);

        StrukturyDanychKP.SymbolOpis DajStanowiskoPracyPracNaDzien(StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dzien);

        /// <summary>
        /// Returns identifiers rather than filling a table, so callers can loop over them and call
        /// the per-contract methods.
        /// </summary>
        StrukturyDanychKP.UmowaIdentyfikator[] DajUmowyZOtwartaKartaPracy(RokMiesiac rokMiesiac, StrukturyDanychKP.TypUmowyOPraceEnum grupaUmow);

        void DajDaneBilansuCzasuPracyZOkresu(DSHarmonogramy.KPCzPBilansDataTable dt, PrzedzialCzasu okresCzasu, StrukturyDanychKP.TypUmowyOPraceEnum grupaUmow);

        XSlSkPl DajSkladnikPlac(string kodSkl);

        /// <summary>
        /// The parameterless overload returns every row. The overload below returns one
        /// KPParNiedziela for a given date.
        /// </summary>
        XKPSlowniki.KPParNiedziela[] DajPoczatekNiedzieliISwiat();

        XKPSlowniki.KPParNiedziela DajPoczatekNiedzieliISwiat(DateTime data);

        /// <summary>
        /// The contract here is the string triple with an explicit date range.
        /// </summary>
        void DajDaneKPPlanPracaZdalna(DSHarmonogramy.KPPlanPracaZdalnaDataTable dt, int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo);

        /// <summary>
        /// Takes the same five arguments as DajDaneKPPlanPracaZdalna, so the range that was read
        /// can be passed unchanged to remove the same span.
        /// </summary>
        void UsunDaneKPPlanPracaZdalna(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo);
    }
}
