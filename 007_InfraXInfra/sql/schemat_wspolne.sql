-- Infra.XInfra (007): tabele klas Infra.XInfra używanych przez wiele części (parametry globalne, stawki odsetek i VAT,
-- sposoby zapłaty, kontrahenci i ich identyfikatory, dokumenty obce, …). Jedyny CREATE każdej z nich; uruchamiany po
-- schemat.sql tej części, przed schematami części 008 … 016.

-- Słownik miejscowości (CREATE w schemat.sql): klucz nazwy do szukania, komentarze, miasto/wieś
alter table XSlMiast add column if not exists NazwaKlucz varchar(50), add column if not exists KomentarzKodPoczt varchar(60),
    add column if not exists KomentarzSyWoj varchar(60), add column if not exists MiastoWies char(1);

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
