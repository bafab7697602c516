-- Infra.XInfra (007): tabele klas Infra.XInfra używanych przez wiele części (parametry globalne, stawki odsetek i VAT,
-- sposoby zapłaty, kontrahenci i ich identyfikatory, dokumenty obce, …). Jedyny CREATE każdej z nich; uruchamiany po
-- schemat.sql tej części, przed schematami części 008 … 016.

-- Słownik miejscowości (CREATE w schemat.sql): klucz nazwy do szukania, komentarze, miasto/wieś
alter table XSlMiast add column if not exists NazwaKlucz varchar(50), add column if not exists KomentarzKodPoczt varchar(60),
    add column if not exists KomentarzSyWoj varchar(60), add column if not exists MiastoWies char(1);

-- Wykaz walut (CREATE w schemat.sql): liczba jednostek waluty, za które podaje się kurs
alter table XWykazWalut add column if not exists JePrzelicz int default 1;

-- Parametry globalne systemu w okresie (OkresO -1: parametr wszystkich okresów)
create table if not exists XParGlob (
    OkresO int not null,
    SyParam varchar(20) not null,
    TekstParam varchar(2000),
    Aktywna boolean,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (OkresO, SyParam)
);

-- Słownik stawek odsetek: stawka rodzaju (P, O, U, M, W, H) od dnia
create table if not exists XSlOdsetek (
    RodzajStawek char(1) not null,
    DataOd timestamp not null,
    Stawka numeric(10,2),
    primary key (RodzajStawek, DataOd)
);

-- Sposoby zapłaty (CzyTermin: z terminem zapłaty, np. przelew)
create table if not exists XSposobyZaplaty (
    SymbolZaplaty varchar(10) not null,
    Nazwa varchar(50),
    CzyTermin boolean,
    primary key (SymbolZaplaty)
);

-- Identyfikatory kontrahentów w systemach zewnętrznych (ExtId1 … ExtId4: po jednym na system)
create table if not exists XSlKthExtId (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    ExtId1 varchar(50),
    ExtId2 varchar(50),
    ExtId3 varchar(50),
    ExtId4 varchar(50),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SySlow, SyKth)
);

-- Kontrahenci z dokumentów obcych (spoza słownika kontrahentów)
create table if not exists XSlKthObcy (
    RdAnalityk varchar(10) not null,
    AnalitykaKlucz varchar(30) not null,
    NazwaSkr varchar(50),
    Nazwa1 varchar(35),
    Nazwa2 varchar(35),
    Nazwa3 varchar(35),
    Nazwa4 varchar(35),
    NIP varchar(20),
    Pesel varchar(11),
    Regon varchar(14),
    SyKraj varchar(3),
    KodPocztowy varchar(10),
    Miejscowosc varchar(50),
    Ulica varchar(50),
    Telefon varchar(30),
    Email varchar(50),
    Bank1 varchar(50),
    Bank2 varchar(50),
    KontoBankowe varchar(40),
    GrupaNumeracjiKth varchar(10),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (RdAnalityk, AnalitykaKlucz)
);

-- Kontrahenci słowników kontrahentów (TypKth: O odbiorca, D dostawca, W obaj)
create table if not exists XSlKth (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    TypKth char(1),
    SyKraj varchar(3),
    NaSkrKth varchar(50),
    NaKth1 varchar(35),
    NaKth2 varchar(35),
    NaKth3 varchar(35),
    NaKth4 varchar(35),
    NaKth5 varchar(35),
    NaKth6 varchar(35),
    KodPoczt varchar(10),
    IdPocztaMiejsc int,
    IdMiejscowosc int,
    Ulica varchar(50),
    NrDomu varchar(10),
    NrLokalu varchar(10),
    SyFormyPraw varchar(10),
    PlaciVAT boolean,
    NIP varchar(20),
    NIPKlucz varchar(20),
    NIPUE varchar(20),
    Pesel varchar(11),
    Regon varchar(14),
    OperOtw varchar(10),
    DataOtw timestamp,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SySlow, SyKth)
);

-- Media (kontakty) obiektów słowników: e-maile, telefony; SyKlucz: klucz obiektu (kontrahent: SyKth, pracownik: NrEwid, …)
create table if not exists XMedia (
    SySlow varchar(10) not null,
    SyKlucz varchar(20) not null,
    IdMedia varchar(10) not null,
    GrMedia varchar(10),
    SyMedia varchar(10),
    Zawartosc varchar(100),
    SyKth varchar(20),
    Imie varchar(30),
    Nazwisko varchar(40),
    NaMedia varchar(60),
    Opis varchar(200),
    KategoriaM varchar(10),
    Stanowisko varchar(60),
    OperPoufny varchar(10),
    Poufny boolean,
    NrBanku varchar(10),
    NrEwid varchar(20),
    NrUS varchar(10),
    SyPodm varchar(10),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SySlow, SyKlucz, IdMedia)
);

-- Informacje dodatkowe kontrahentów (symbol informacji i jej wartości)
create table if not exists XSlKthInfo (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    SyInfo varchar(20) not null,
    Info1War varchar(100),
    Info2War varchar(100),
    GrupaInfo varchar(30),
    Opis varchar(100),
    Tabela varchar(30),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SySlow, SyKth, SyInfo)
);

-- Adresy korespondencyjne kontrahentów (grupa, np. "Adres dostawy"; domyślny)
create table if not exists XSlKthKoresp (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    NrKol int not null,
    Grupa varchar(30),
    Domyslny boolean,
    NaSkrKth varchar(50),
    NaKth1 varchar(35),
    NaKth2 varchar(35),
    NaKth3 varchar(35),
    NaKth4 varchar(35),
    NaKth5 varchar(35),
    NaKth6 varchar(35),
    SyKraj varchar(3),
    KodPoczt varchar(10),
    IdPocztaMiejsc int,
    IdMiejscowosc int,
    Ulica varchar(50),
    NrDomu varchar(10),
    NrLokalu varchar(10),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SySlow, SyKth, NrKol)
);

-- Grupy kontrahentów i ich podgrupy (wiersz grupy: SyGrKth2 = SyGrKth)
create table if not exists XGrKthNag (
    SyGrKth varchar(10) not null,
    SyGrKth2 varchar(10) not null,
    NzGrKth varchar(60),
    primary key (SyGrKth, SyGrKth2)
);

-- Przydziały kontrahentów do podgrup grup kontrahentów
create table if not exists XGrSyKth (
    SyGrKth varchar(10) not null,
    SyGrKth2 varchar(10) not null,
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SyGrKth, SyGrKth2, SySlow, SyKth)
);

-- Kursy średnie walut banku (np. NBP) od dnia, w okresie
create table if not exists XTabKursowWalut (
    OkresO int not null,
    TKursuBank varchar(10) not null,
    SyWaluty varchar(3) not null,
    DataObOd timestamp not null,
    KursSredni numeric(19,6),
    JePrzelicz int,
    NrTabeli varchar(30),
    primary key (OkresO, TKursuBank, SyWaluty, DataObOd)
);

-- Wzorce e-maili modułów i funkcji
create table if not exists XWzoryMaile (
    IdWzoru int generated by default as identity,
    Modul varchar(10),
    Funkcja varchar(10),
    Nazwa varchar(100),
    Tresc text,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (IdWzoru)
);

-- Tabela stawek VAT okresu: pozycja ("23%", "ZW", "NO-S"), procent (ZW -1, NO-S -2), czynna w sprzedaży / zakupie
create table if not exists XTabVat (
    OkresO smallint not null,
    PozVat varchar(10) not null,
    ProcVat double precision,
    PozAktywnaSprzedaz boolean default true,
    PozAktywnaZakup boolean default true,
    primary key (OkresO, PozVat)
);

-- Dokumenty obce przekazane do księgowania (FK): nagłówek z kwotami wg stawek VAT, klucz: rok, rodzaj dokumentów, numer systemu, numer
create table if not exists XIDokDoD (
    Rok int not null,
    RodzajDokumentow varchar(1) not null,
    NrSystemu varchar(1) not null,
    NrDokumentu varchar(30) not null,
    Analityka varchar(30),
    BankKursu varchar(30),
    CzyZaksFK boolean,
    DataSprzedazyWplywu timestamp,
    DataWystawienia timestamp,
    TerminZaplaty timestamp,
    DataKursu timestamp,
    Info1 varchar(100),
    Info2 varchar(100),
    Info3 varchar(100),
    Info4 varchar(100),
    Info5 varchar(100),
    Info6 varchar(100),
    KluczGlowny varchar(30),
    KontoMA varchar(30),
    KontoWN varchar(30),
    Kurs numeric(19,6),
    Kwota1 numeric(19,4),
    Kwota2 numeric(19,4),
    Kwota3 numeric(19,4),
    Kwota4 numeric(19,4),
    Kwota5 numeric(19,4),
    Kwota6 numeric(19,4),
    Kwota7 numeric(19,4),
    Kwota8 numeric(19,4),
    Kwota9 numeric(19,4),
    KwotaBrutto numeric(19,4),
    KwotaBruttoWal numeric(19,4),
    Netto1 numeric(19,4),
    Netto2 numeric(19,4),
    Netto3 numeric(19,4),
    Netto4 numeric(19,4),
    Netto5 numeric(19,4),
    Netto6 numeric(19,4),
    Netto7 numeric(19,4),
    Netto8 numeric(19,4),
    Netto9 numeric(19,4),
    NrDowodu varchar(30),
    NrPartiiFK int,
    NrPary varchar(30),
    ProcVAT1 int,
    ProcVAT2 int,
    ProcVAT3 int,
    ProcVAT4 int,
    ProcVAT5 int,
    ProcVAT6 int,
    ProcVAT7 int,
    ProcVAT8 int,
    ProcVAT9 int,
    Vat1 numeric(19,4),
    Vat2 numeric(19,4),
    Vat3 numeric(19,4),
    Vat4 numeric(19,4),
    Vat5 numeric(19,4),
    Vat6 numeric(19,4),
    Vat7 numeric(19,4),
    Vat8 numeric(19,4),
    Vat9 numeric(19,4),
    PrzelicznikKursu int,
    SyRejestru varchar(10),
    Tresc varchar(100),
    WyekspDoTekstu int,
    TrescDod varchar(100),
    SyFunKwVAT varchar(10),
    TypDokumentuVat varchar(10),
    NrKsef varchar(50),
    SyWal varchar(3),
    Oper varchar(10),
    DataCzas timestamp,
    DataPrzekroczGranicy timestamp,
    DataWplywu timestamp,
    DataKsiegowa timestamp,
    DataObVATNalezny timestamp,
    DataObVATNaliczony timestamp,
    RodzajKsef varchar(20),
    primary key (Rok, RodzajDokumentow, NrSystemu, NrDokumentu)
);

-- Pozycje dokumentów obcych przekazanych do księgowania
create table if not exists XIPozDoD (
    Rok int not null,
    RodzajDokumentow varchar(1) not null,
    NrSystemu varchar(1) not null,
    NrDokumentu varchar(30) not null,
    LpPozDok int not null,
    CzyZaksFK boolean,
    DataCzas timestamp,
    DataDostawy timestamp,
    Indeks varchar(30),
    Info1 varchar(100),
    Info2 varchar(100),
    Info3 varchar(100),
    KontoMA varchar(30),
    KontoWN varchar(30),
    Kurs numeric(19,6),
    Kwota1 numeric(19,4),
    Kwota2 numeric(19,4),
    Kwota3 numeric(19,4),
    Kwota4 numeric(19,4),
    Kwota5 numeric(19,4),
    Kwota6 numeric(19,4),
    Kwota7 numeric(19,4),
    Kwota8 numeric(19,4),
    Kwota9 numeric(19,4),
    Kwota10 numeric(19,4),
    Kwota11 numeric(19,4),
    KwotaPozNettoWal numeric(19,4),
    NrPartii int,
    NrPary varchar(30),
    Oper varchar(10),
    PozVat varchar(10),
    ProcVat double precision,
    SyRejestru varchar(10),
    SyFunKwVAT varchar(10),
    Tresc1 varchar(40),
    Tresc2 varchar(40),
    KluczGlowny varchar(30),
    Analityka varchar(30),
    DataKursu timestamp,
    DataObVATNalezny timestamp,
    DataObVATNaliczony timestamp,
    primary key (Rok, RodzajDokumentow, NrSystemu, NrDokumentu, LpPozDok)
);
