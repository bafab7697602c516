-- Infra.XInfra (007): tabele klas Infra.XInfra, które czytają kadry i płace (006) i inne części: kartoteka osobowa,
-- dane kadrowe osoby, parametry globalne KP, słownik składników płacowych, tablice stażowe, wersje obiektów bazy.

-- Kartoteka osobowa: SySlow (kartoteka, 'XKP' pracownicy), NrEwid; adresy stały (AdSt…), tymczasowy (AdT…), do korespondencji (AdK…)
create table if not exists XKOP (
    SySlow varchar(3) not null,
    NrEwid int not null,
    Nazwisko varchar(40) not null default '', Imie1 varchar(30) not null default '', Imie2 varchar(30) not null default '', NazwaSkr varchar(40) not null default '',
    PESEL varchar(11) not null default '', NIP varchar(20) not null default '', DataUrodz timestamp, Plec varchar(1) not null default '', NrAkt varchar(20) not null default '',
    NrUS varchar(10) not null default '', Status varchar(1) not null default 'P',
    AdStKraj varchar(3) not null default 'PL', AdStNrMiasta int not null default 0, AdStNrPoczta int not null default 0, AdStKod varchar(10) not null default '',
    AdStUlica varchar(60) not null default '', AdStNrDomu varchar(10) not null default '', AdStNrMiesz varchar(10) not null default '',
    AdTKraj varchar(3) not null default '', AdTNrMiasta int not null default 0, AdTNrPoczta int not null default 0, AdTKod varchar(10) not null default '',
    AdTUlica varchar(60) not null default '', AdTNrDomu varchar(10) not null default '', AdTNrMiesz varchar(10) not null default '',
    AdKKraj varchar(3) not null default '', AdKNrMiasta int not null default 0, AdNrKPoczta int not null default 0, AdKKod varchar(10) not null default '',
    AdKUlica varchar(60) not null default '', AdKNrDomu varchar(10) not null default '', AdKNrMiesz varchar(10) not null default '',
    Oper varchar(10), DataCzas timestamp,
    primary key (SySlow, NrEwid)
);

-- Dane kadrowe osoby: operatorzy kadr i płac, nazwisko rodowe, obywatelstwo, kody słowników KPSlRozne
create table if not exists KPKOP (
    SySlow varchar(3) not null,
    NrEwid int not null,
    OperKadr varchar(10), OperPlac varchar(10),
    NazRodowe varchar(40) not null default '', ObywKraj varchar(3) not null default '', Narodowosc varchar(10) not null default '',
    StanCyw varchar(1) not null default '', TytulNauk varchar(20) not null default '', KodWykszt varchar(10) not null default '',
    KodZawoduWyucz varchar(10) not null default '', KodZawoduWykon varchar(10) not null default '',
    primary key (SySlow, NrEwid)
);

-- Słownik składników płacowych i absencji: SySlowSkPl ('A' absencje, 'Z' zasiłki, 'S' składki), KodSkl; miara (RodzMiEw 'W' kwota,
-- 'G' godziny, 'D' dni), kody świadczenia/przerwy ZUS, rodzaj przychodu, zaokrąglenie, kolejność obliczania, numer tablicy
create table if not exists XSlSkPl (
    SySlowSkPl varchar(3) not null,
    KodSkl varchar(10) not null,
    NazwaSkr varchar(40),
    TypSkPl varchar(3),
    RodzMiEw varchar(1) not null default 'W',
    KodZusP varchar(3) not null default '', KodZusPKorekta varchar(3) not null default '', KodPrzych varchar(5) not null default '',
    Dokladnosc numeric(9,4), MetodaZaokr varchar(1), KolejnoscOblicz int not null default 0, NrTablicy int not null default 0,
    SyWaluty varchar(3) not null default '', KolejnoscPotrac int not null default 0,
    primary key (SySlowSkPl, KodSkl)
);

-- Parametry globalne kadr i płac (OkresO 0: wszystkie okresy)
create table if not exists KPParGlob (
    OkresO int not null,
    SyParam varchar(30) not null,
    TekstParam varchar(2000), Oper varchar(10), DataCzas timestamp, TypParam varchar(1), OpisParam varchar(200), SyGrupy varchar(20),
    OpisGrupy varchar(200), OpisWartosci varchar(500), WartosciDozwolone varchar(200), WartoscDomyslna varchar(200), Aktywny boolean,
    primary key (OkresO, SyParam)
);

-- Tablice stażowe: przedziały stażu od StazMin do StazMax (lata.miesiące) tablicy od dnia zmiany i wymiar za staż w przedziale
create table if not exists KPStazTWymiary (RodzStazu int not null, NrTablicySt int not null, DataZmiany timestamp not null, StazMin numeric(6,2) not null,
    StazMax numeric(6,2) not null default 99, Wymiar numeric(8,2) not null default 0, primary key (RodzStazu, NrTablicySt, DataZmiany, StazMin));

-- Wersja i data aktualizacji obiektu bazy ('KPALERT': dzień ostatniej weryfikacji danych kadrowych)
create table if not exists XWersjaDb (Symbol varchar(20) not null, WersjaA int, WersjaB int, Oper varchar(10), DataAktual timestamp, primary key (Symbol));

-- Dokumenty tożsamości osoby: rodzaj ('1' dowód osobisty, '2' paszport), numer, data wydania
create table if not exists XKOPDokId (SySlow varchar(3) not null, NrEwid int not null, TypDokum varchar(1) not null, NrDokum varchar(20) not null,
    DataWyd timestamp, primary key (SySlow, NrEwid, TypDokum, NrDokum));

-- Członkowie rodziny osoby: dane, pokrewieństwo, utrzymanie i wspólne gospodarstwo ('T'/'N'), niepełnosprawność, okres ubezpieczenia przy osobie
create table if not exists XKOPRodzina (SySlow varchar(3) not null, NrEwid int not null, LpCzR int not null, Pesel varchar(11) not null default '',
    NIP varchar(10) not null default '', Nazwisko varchar(40) not null default '', Imie1 varchar(30) not null default '', DataUrodz timestamp,
    KodPokrew varchar(2) not null default '', CzyUtrzymOsUbezp varchar(1) not null default 'N', CzyWspGospDom varchar(1) not null default 'N',
    KodStNiepelnospr varchar(1) not null default '0', DataUbezpOd timestamp, DataUbezpDo timestamp, primary key (SySlow, NrEwid, LpCzR));

-- Zakłady firmy w okresie (słownik "XSZ")
create table if not exists XSZakl (OkresO int not null, SySlow varchar(3) not null default 'XSZ', SyZak varchar(10) not null, NaZak varchar(60),
    primary key (OkresO, SySlow, SyZak));

-- Limity miesięczne kadr i płac od dnia (pozycja 12: składka minimalna na Fundusz Pracy, 13: na FGŚP)
create table if not exists KPLimityMc (LposL int not null, DataOd timestamp not null, MinMc numeric(14,2) not null default 0, MaxMc numeric(14,2) not null default 0,
    Kategor varchar(10) not null default '', primary key (LposL, DataOd, Kategor));

-- Rodzaje stażu (nagłówki tablic stażowych): numer rodzaju, nazwa skrócona i pełna
create table if not exists KPStazNaglowki (RodzStazu int not null, NazwaSkr varchar(20) not null default '', Nazwa varchar(60) not null default '', primary key (RodzStazu));
-- dodatek za staż na liście płac: jego składnik i składnik podstawy
alter table KPStazNaglowki add column if not exists KodSkPl varchar(10) not null default '', add column if not exists KodSklPodstawy varchar(10) not null default '';

-- Limity roczne kadr i płac od dnia (pozycja LposL, np. 1 - próg podatkowy: kwota progu i stopa podatku)
create table if not exists KPLimityRok (LposL int not null, DataOd timestamp not null, Kwota numeric(14,2) not null default 0, Stopa numeric(9,4) not null default 0,
    Lp int not null default 1, primary key (LposL, DataOd, Lp));

-- Indeksy kosztów: numer nadany zestawowi zakład, stanowisko kosztów, konto kosztów, zlecenie (składniki list płac niosą numer)
create table if not exists XIndeksKosztow (
    IndeksK int not null primary key,
    SyZak varchar(10) not null default '', SyStan varchar(10) not null default '', KontoKosztow varchar(30) not null default '', SyZlec varchar(20) not null default ''
);

-- Składnik wpływa na oświadczenie o świętach (absencje liczone w dniach kalendarzowych)
alter table XSlSkPl add column if not exists ZaliczacSwieta boolean not null default false;
