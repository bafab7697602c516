-- Tabele list płac i ubezpieczeń ZUS, które czytają i zapisują funkcje 006 (eksport dokumentów i raportów ZUS, zestawienie DRA,
-- listy płac); typy jak je czyta kod

-- Tytuły ubezpieczenia umów: status ubezpieczonego, okres do, tytuł podstawowy/dodatkowy, kod przerwy, NFZ, zgłoszenie, wyrejestrowanie
alter table KPKUPiCUZUS add column if not exists OkresDo timestamp, add column if not exists StatusUb varchar(1) not null default '0',
    add column if not exists UbPodstDodat varchar(1) not null default 'P', add column if not exists KodZUSPrzerwy varchar(3) not null default '',
    add column if not exists KodNFZ varchar(3) not null default '', add column if not exists DataDokZglosz timestamp,
    add column if not exists KodWyrej varchar(3) not null default '';

-- Listy płac: rejestr 'P' (umowy o pracę) / 'C' (cywilnoprawne), rok i miesiąc obrachunkowy, numer (0 - robocza), data wypłaty, należny
create table if not exists KPWyplatyRejestr (
    OkresO int not null, RejestrLP varchar(1) not null, RokObrach int not null, McObrach int not null, NrListy int not null,
    TytulListy varchar(100) not null default '', DataWyplaty timestamp, WalutaLP varchar(3) not null default 'PLN', RokNalezny int, McNalezny int,
    Oper varchar(10), DataCzas timestamp, Etap varchar(2) not null default '', DataZamkniecia timestamp,
    primary key (OkresO, RejestrLP, RokObrach, McObrach, NrListy)
);

-- Osoby na liście płac (umowa wypłaty, podstawowa/dodatkowa, etap obliczeń, data wypłaty osoby)
create table if not exists KPWyplatyOsoby (
    OkresO int not null, RejestrLP varchar(1) not null, RokObrach int not null, McObrach int not null, NrListy int not null,
    NrEwid int not null, NrUmowyWyplaty varchar(20) not null, TypUmowy varchar(1) not null default '1', PodsDodat varchar(1) not null default 'P',
    DataWyplaty timestamp, Etap varchar(2) not null default '',
    primary key (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty)
);

-- Składniki wypłat: kod (XSlSkPl), wartości (w mierze składnika, bilansowa, w walucie listy), godziny absencji, absencja i jej okres
create table if not exists KPWyplatySkladniki (
    OkresO int not null, RejestrLP varchar(1) not null, RokObrach int not null, McObrach int not null, NrListy int not null,
    NrEwid int not null, NrUmowyWyplaty varchar(20) not null, KodSkPl varchar(10) not null, Lp int not null default 1,
    TypUmowy varchar(1) not null default '1', NrUmowy varchar(20) not null default '', PodstDodat varchar(1) not null default 'P', IndeksK int not null default 0,
    WartoscLP numeric(14,2) not null default 0, WartoscBilansowa numeric(14,2) not null default 0, WartoscWalutyLP numeric(14,2) not null default 0,
    GodzRobAbsencji numeric(9,2) not null default 0, NrAbsencji int, OkresAbsOd timestamp, OkresAbsDo timestamp,
    OpisPozycji varchar(100) not null default '', PochodzenieEtap varchar(2) not null default '',
    RokNalezny int, McNalezny int, KwartalNalezny int, KursDoWalutyBilansowej numeric(12,6) not null default 0, KursDoWalutyLP numeric(12,6) not null default 0,
    KolejnoscObliczania int not null default 0, KolejnoscPotracania int not null default 0, IloscDniPracy numeric(9,2) not null default 0,
    DniRobAbsencji numeric(9,2) not null default 0, NrDokumZrodlo varchar(30) not null default '', NrZasilku int, SymbDokPlac varchar(10) not null default '',
    SyWaluty varchar(3) not null default '', IdPozycjiLP int not null default 0, DataCzas timestamp,
    primary key (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, Lp)
);

-- Klucze podliczenia list płac: składniki klucza
create table if not exists KPOpisKlZal (KodKlucza varchar(10) not null, KodSkl varchar(10) not null, primary key (KodKlucza, KodSkl));

-- Rodzaje przychodu: rejestr list i typ podatku ('Z' - skala)
create table if not exists KPSlRodzPrzy (KodPrzych varchar(5) not null, RejestrLP varchar(1) not null, TypPodatku varchar(1) not null default 'Z',
    primary key (KodPrzych, RejestrLP));

-- Słownik składek ZUS: kod tytułu ("300000" - wspólny), status ubezpieczonego, rodzaj składki, od dnia; obowiązek ubezpieczonego i płatnika
create table if not exists KPSlSklZUS (KodUbZUS varchar(6) not null, StatusUb varchar(1) not null, TypSkladki varchar(2) not null, DataZmiany timestamp not null,
    ObowUbezp varchar(1) not null default 'N', ObowPlatnik varchar(1) not null default 'N', primary key (KodUbZUS, StatusUb, TypSkladki, DataZmiany));

-- Definicje składek tytułu: klucz podstawy i składniki składki ubezpieczonego i płatnika
create table if not exists KPSlTytUZUSDef (KodUbZUS varchar(6) not null, TypSkladki varchar(2) not null, DataOd timestamp not null,
    KluczPodstawy varchar(10) not null default '', KodSklUbezp varchar(10) not null default '', KodSklPlatnik varchar(10) not null default '',
    KodProcSklUbezp varchar(10) not null default '', KodProcSklPlatnik varchar(10) not null default '',
    primary key (KodUbZUS, TypSkladki, DataOd));

-- Składki ZUS ustawione w umowie (wyjątki od słownika)
create table if not exists KPKUPiCSklZUS (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, KodUbZUS varchar(6) not null,
    OkresOd timestamp not null, TypSkladki varchar(2) not null, DataOd timestamp not null, ObowUbezp varchar(1) not null default 'N',
    ObowPlatnik varchar(1) not null default 'N', primary key (NrEwid, TypUmowy, NrUmowy, KodUbZUS, OkresOd, TypSkladki, DataOd));

-- Dokumenty zgłoszeniowe ZUS wysłane za osobę (i członków rodziny)
create table if not exists KPZUSDokZglosz (SyForm varchar(5) not null, DataDok timestamp not null, NrEwid int not null, LpCzR int not null default 0,
    Pesel varchar(11) not null default '', NIPZUS varchar(10) not null default '', DokumentZUS varchar(20) not null default '',
    NazwiskoZUS varchar(40) not null default '', Imie1ZUS varchar(30) not null default '', DataUrodz timestamp, KodPokrewZUS varchar(2) not null default '',
    CzyUtrzymOsUbezp varchar(1) not null default 'N', CzyWspolneGospDom varchar(1) not null default 'N', KodStNiepelnospr varchar(1) not null default '0',
    Oper varchar(10), DataCzas timestamp, primary key (SyForm, DataDok, NrEwid, LpCzR));

-- Praca w szczególnych warunkach lub o szczególnym charakterze: okres i kod pracy
-- (wyliczone z warunków stanowisk: rok, stanowisko, kod warunku, liczba dni, opis, metoda obliczania dni)
create table if not exists KPKOPWarunkiSzczegolne (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, OdDnia timestamp not null,
    DoDnia timestamp, KodZUS varchar(10) not null default '', Rok int, PodstDodat varchar(1), StanowPr varchar(10) not null default '',
    KodWarunku varchar(10) not null default '', LiczbaDni int, Opis varchar(80), MetodaObliczDni varchar(1), Oper varchar(10), DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, OdDnia, KodWarunku));

-- Warunki szczególne stanowisk pracy: grupa warunków ('S'), stanowisko, pozycja słownika różnych (kod ZUS i opis), okres, metoda obliczania dni
create table if not exists KPSlWarSzczeg_StanowSl (GrupaWar varchar(1) not null, KodStPr varchar(10) not null, SymbSlow varchar(5) not null, Kod varchar(10) not null,
    OdDnia timestamp not null, DoDnia timestamp, MetodaObliczDni varchar(1) not null default 'K', primary key (GrupaWar, KodStPr, SymbSlow, Kod, OdDnia));

-- Klucze podliczenia listy płac (składniki klucza: KPOpisKlZal)
create table if not exists KPSlKlZal (KodKlucza varchar(10) not null primary key, Nazwa varchar(60) not null default '');

-- Statystyka zatrudnienia miesiąca modułu: okresy umów wg historii (stanowisko od dnia zmiany, dni trwania) i chwila naliczenia
create table if not exists KPStZatrS (Modul varchar(5) not null, Rok int not null, Mc int not null, NrEwid int not null, TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null, PodstDodat varchar(1) not null default 'P', DataZmiany timestamp not null, StanowPr varchar(10) not null default '',
    Komorka varchar(10) not null default '', DniEtatoPrac numeric(9,2) not null default 0, primary key (Modul, Rok, Mc, NrEwid, TypUmowy, NrUmowy, DataZmiany));
create table if not exists KPStNaliczenie (Modul varchar(5) not null, Rok int not null, Mc int not null, Oper varchar(10), DataCzas timestamp not null,
    primary key (Modul, Rok, Mc));

-- Oświadczenia roczne osoby (rodzaj '2': kod przekroczenia rocznej podstawy do RCA)
create table if not exists KPKOPOswiadczRok (NrEwid int not null, Rodzaj varchar(1) not null, Rok int not null, Lp int not null, Tekst varchar(100) not null default '',
    primary key (NrEwid, Rodzaj, Rok, Lp));

-- Limity zatrudnienia niepełnosprawnych w miesiącu (100 * rok + miesiąc)
create table if not exists KPLimityZUSNiepelnosp (RokMc int not null primary key, StanZatrAllEtatyMcReal numeric(9,2) not null default 0,
    StanZatrAllEtatyMcLimit numeric(9,2) not null default 0, WskZatrInwalMcReal numeric(9,2) not null default 0, WskZatrInwalMcLimit numeric(9,2) not null default 0);

-- Oświadczenia podatkowe na rok: zaniechanie poboru, ulga dla seniorów (PIT-0)
create table if not exists KPPodatkiOswiadczRok (NrEwid int not null, Rok int not null, DataOdZaniechaniaPodatku timestamp, DataDoZaniechaniaPodatku timestamp,
    PIT0Senior boolean, PIT0SeniorOdDnia timestamp, PIT0SeniorDoDnia timestamp, primary key (NrEwid, Rok));

-- Słowniki różne kadr (101 obywatelstwo, 102 wykształcenie, 103 zawody)
create table if not exists KPSlRozne (SymbSlow varchar(5) not null, Kod varchar(10) not null, Nazwa varchar(100) not null default '', KodGUS varchar(10) not null default '',
    KodZus varchar(10) not null default '', Opis varchar(250) not null default '', primary key (SymbSlow, Kod));

-- Algorytmy list płac: składnik wyniku i podstawy, kontrola wyniku
create table if not exists KPAlgorytmy (NrAlgorytmu int not null, KodSkladn varchar(10) not null, KodSklPodstawy varchar(10) not null default '',
    KontrolujWynik boolean not null default false, OkresKontrolny varchar(1), SklZakresuWyniku varchar(10), WagaWyrazenie varchar(200),
    primary key (NrAlgorytmu, KodSkladn, KodSklPodstawy));

-- Zapisy podatkowe osób (z list płac)
create table if not exists KPPodatki (NrEwid int not null, LpZapisu int not null, RejestrLp varchar(1), RokObrach int, McObrach int, NrListy int, TypPodatku varchar(1),
    DataPrzychodu timestamp, KodPrzych varchar(5), KosztyKategoria varchar(2), UlgaKategoria varchar(2), SyZak varchar(10), TypZapisu varchar(1),
    Przychod numeric(14,2), KosztyUzyskania numeric(14,2), KosztyKorekta numeric(14,2), SkladkiZUS numeric(14,2), SkladkiUZ numeric(14,2), SkladkiUZOdlicz numeric(14,2),
    StopaPodatku numeric(9,4), SumaOdliczOdPrzych numeric(14,2), SumaOdliczOdPodat numeric(14,2), PodatekPobrany numeric(14,2), PodatekRozliczenie numeric(14,2),
    PodatekZaniechany numeric(14,2), Ulga numeric(14,2), UlgaKorekta numeric(14,2), primary key (NrEwid, LpZapisu));
alter table KPPodatkiOswiadczRok add column if not exists KwotaZaniechaniaPodatku numeric(14,2), add column if not exists RodzajOdliczOdPrzych varchar(5) not null default '',
    add column if not exists KwotaOdliczOdPrzych numeric(14,2), add column if not exists RodzajOdliczOdPodatk varchar(5) not null default '',
    add column if not exists KwotaOdliczOdPodat numeric(14,2);
alter table KPSlRodzPrzy add column if not exists Nazwa varchar(100) not null default '', add column if not exists DrukujKoszty boolean not null default true;

-- Pola przychodów formularzy PIT w roku: kod przychodu → numer pola
create table if not exists KPTPrzychPIT (SymbDeklaracji varchar(20) not null, Rok int not null, KodPrzych varchar(5) not null, NrPolaPrzych int not null default 0,
    primary key (SymbDeklaracji, Rok, KodPrzych));

-- Stałe składniki płacowe umowy (np. własne progi podatkowe): wartość od dnia do dnia (bez końca: bezterminowo)
create table if not exists KPStaleSkladniki (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, KodSkPl varchar(10) not null,
    DataOd timestamp not null, DataDo timestamp, Wartosc numeric(14,2), Kategor varchar(10) not null default '', primary key (NrEwid, TypUmowy, NrUmowy, KodSkPl, DataOd));

-- Przelewy wypłat osób z listy płac na ich rachunki (XKOPBank): odbiorca, kwota w walucie listy, dane przelewu, przekazanie do HB
create table if not exists KPWyplatyPrzelewy (OkresO int not null, RejestrLP varchar(1) not null, RokObrach int not null, McObrach int not null,
    NrListy int not null, NrEwid int not null, NrUmowyWyplaty varchar(20) not null, TypUmowy varchar(1) not null default '1', Lp int not null,
    KodSkPl varchar(10) not null default '', RachunekOdbiorcy varchar(40) not null default '', BankOdbiorcy varchar(10) not null default '',
    NazwaOdbiorcy varchar(100) not null default '', Kwota numeric(14,2) not null default 0, SyWaluty varchar(3) not null default 'PLN', DataPrzelewu timestamp,
    TytulPrzelewu varchar(140) not null default '', RachunekPlatnika varchar(40) not null default '', BankPlatnika varchar(10) not null default '',
    KlasyfBudzet varchar(20) not null default '', PrzekazanyDoHB boolean not null default false, Oper varchar(10), DataCzas timestamp,
    primary key (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, Lp));

-- Kursy walut listy płac: kurs waluty do waluty bilansowej na liście
create table if not exists KPWyplatyKursyWalut (OkresO int not null, RejestrLP varchar(1) not null, RokObrach int not null, McObrach int not null, NrListy int not null,
    SyWaluty varchar(3) not null, KursDoWalutyBilansowej numeric(12,6) not null default 0, primary key (OkresO, RejestrLP, RokObrach, McObrach, NrListy, SyWaluty));

-- Raport listy płac: wpisy etapów obliczeń i ich wycofań (etap, opis, osoba, kwota, operator)
create table if not exists KPWyplatyRaport (IdRaportu serial primary key, RejestrLP varchar(1) not null, RokObrach int not null, McObrach int not null,
    NrListy int not null, DataRaportu timestamp not null, Etap int not null default 0, Opis varchar(500) not null default '', NrEwid int not null default 0,
    Kwota numeric(14,2) not null default 0, Oper varchar(10), DataCzas timestamp);

-- Lista płac: operator zamknięcia, przekazanie do FK (data i operator; wycofanie: data pusta, operator '')
alter table KPWyplatyRejestr add column if not exists OperZamyka varchar(10) not null default '', add column if not exists DataPrzekazFK timestamp,
    add column if not exists OperPrzekazFK varchar(10) not null default '';

-- Rachunki do umów cywilnoprawnych: numer i data rachunku umowy, wskaźnik wypłaty na liście płac (numer rachunku - dokument źródłowy składnika)
create table if not exists KPUCRachunki (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, NrRachunku int not null,
    DataRachunku timestamp not null, WskWyplaty boolean not null default false, primary key (NrEwid, TypUmowy, NrUmowy, NrRachunku, DataRachunku));

-- Wzorce list płac: jak etap 10 zbiera dane na listę ('0' wcale, '1' wszystkie, '2' składniki wzorca) i składniki wzorca
create table if not exists KPWyplatyWzorce (WzorzecLP varchar(10) not null primary key, JakZSS_typU varchar(1) not null default '0',
    JakZSS_typS varchar(1) not null default '0', JakZSA varchar(1) not null default '0', JakZSZ varchar(1) not null default '0',
    JakZSE varchar(1) not null default '0', JakZSU varchar(1) not null default '0', JakZSP varchar(1) not null default '0');
create table if not exists KPWyplatyWzorceSkladniki (WzorzecLP varchar(10) not null, KodSkPl varchar(10) not null, primary key (WzorzecLP, KodSkPl));

-- Słowniki komórek organizacyjnych i systemów wynagradzania (KPKHP.Komorka, KPKHP.SysWynagr)
create table if not exists KPSlKOrg (Kod varchar(10) not null primary key, Nazwa varchar(60) not null default '');
create table if not exists KPSlSysPl (Kod varchar(10) not null primary key, Nazwa varchar(60) not null default '');

-- Zasiłki chorobowe: absencja i umowa, okres, korekta, podstawa i procent, składnik wypłaty; lista, na której je rozliczono
create table if not exists KPZasChor (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null default '',
    PodstDodat varchar(1) not null default 'P', NrAbsencji int not null, NrZasilku int not null, OkrZasOd timestamp not null, OkrZasDo timestamp not null,
    CzyKorekta boolean not null default false, DniKorekty int not null default 0, PodstawaZas numeric(14,2) not null default 0,
    ProcentZas numeric(6,2) not null default 0, KodSkPl varchar(10) not null default '', NrListyAbs int not null default 0, RokMcLPAbs varchar(6) not null default '',
    primary key (NrEwid, TypUmowy, NrAbsencji, NrZasilku));

-- Składniki płacowe umowy: wartość (stawka) składnika
alter table KPKUPlace add column if not exists Wartosc numeric(14,2) not null default 0;

-- Rachunki do umów cywilnoprawnych: kwota rachunku i składnik, którym wypłaca się ją na liście płac
alter table KPUCRachunki add column if not exists Kwota numeric(14,2) not null default 0, add column if not exists KodSkPl varchar(10) not null default '';

-- Program pożyczek (parametr KP ProgPS; baza ProgPS_ConnStr albo ta): dyspozycje spłat i raty osób z listą płac, na której je pobrano
create table if not exists RdPotrPM (Rok int not null, NrDyspozycji int not null, DataSplatyOd timestamp, primary key (Rok, NrDyspozycji));
create table if not exists KdPotrPM (Rok int not null, NrDyspozycji int not null, NrEwid int not null, Lp int not null, Skl_KwotaRaty varchar(10) not null default '',
    Skl_KwotaOdsetek varchar(10) not null default '', NrParyFK varchar(20) not null default '', KwotaRaty numeric(14,2) not null default 0,
    KwotaOdsetek numeric(14,2) not null default 0, RokObrach int, MiesiacObrach int, NrListy int, DataListyPlac varchar(8), OperatorPlac varchar(10),
    primary key (Rok, NrDyspozycji, NrEwid, Lp));
