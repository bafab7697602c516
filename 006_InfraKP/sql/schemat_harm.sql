-- Harmonogramy, ewidencja i bilans czasu pracy (Kadry/KPEKP), kalendarze pracy, plany urlopów, praca zdalna.
-- Godziny i czasy dnia jako liczby GG.MM (numeric), daty i daty z godziną jako timestamp.

-- Kalendarze pracy: słownik, dni (rodzaj dnia R roboczy, W wolny, N niedziela, S święto; godziny nominalne dnia),
-- normy okresów (okres rozliczeniowy OkresR, norma dobowa, początki zmian i pory nocnej), normy roczne
create table if not exists KPSlKalen (
    NrKal int not null,
    NazwaSkr varchar(20),
    Nazwa varchar(60),
    OdDnia timestamp,
    DoDnia timestamp,
    SystemCzasuPracy varchar(1),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrKal)
);

create table if not exists KPKalenDaty (
    NrKal int not null,
    DataDD timestamp not null,
    RodzajDnia varchar(1),
    GodzNom numeric(5,2),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrKal, DataDD)
);

create table if not exists KPKalenNorOkres (
    NrKal int not null,
    OkresNOd timestamp not null,
    OkresNDo timestamp not null,
    OkresR smallint not null default 1,
    NormaDobowa numeric(5,2),
    GodzNom numeric(7,2),
    DniNom int,
    GRoz1Zm numeric(5,2),
    GRoz2Zm numeric(5,2),
    GRoz3Zm numeric(5,2),
    GRozNoc numeric(5,2),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrKal, OkresNOd)
);

create table if not exists KPKalenNorRok (
    NrKal int not null,
    Rok smallint not null,
    GodzNom numeric(7,2),
    DniNom int,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrKal, Rok)
);

-- Harmonogram czasu pracy umowy: jeden wiersz na dzień
create table if not exists KPHarmCzP (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    DataDD timestamp not null,
    PodstDodat varchar(1),
    NrKal int,
    OkresR smallint,
    RodzajDnia varchar(1),
    NrZmiany int,
    PlanRozpPracy timestamp,
    GodzNomin numeric(5,2),
    KodAbsencji varchar(10),
    NrAbsencji int,
    Zamkniety boolean not null default false,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, DataDD)
);

-- Ewidencja (karta) czasu pracy: zapisy umowy numerowane LpZapisu
create table if not exists KPCzPEwid (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    LpZapisu int not null,
    PodstDodat varchar(1),
    DataDD timestamp not null,
    RodzajDnia varchar(1),
    NrZmiany int,
    KodGodzin varchar(10),
    RodzGodz varchar(1),
    DataRozp timestamp,
    GodzRozp numeric(5,2),
    DataZak timestamp,
    GodzZak numeric(5,2),
    GodzPracy numeric(5,2),
    GodzNocne numeric(5,2),
    GodzSWiN numeric(5,2),
    Przelicznik numeric(5,2),
    TypZapisu varchar(1),
    AbsCzy int not null default 0,
    NrAbsencji int,
    RCP int not null default 0,
    RCPZEW int not null default 0,
    Uwagi varchar(200),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, LpZapisu)
);

-- Odbiór czasu wolnego za godziny nadliczbowe zapisu ewidencji (LpZapisu)
create table if not exists KPCzPOdbiorWolnego (
    NrEwid int not null,
    LpPoz int not null,
    TypUmowy varchar(1),
    NrUmowy varchar(20),
    LpZapisu int,
    DataOdbioru timestamp,
    GodzinaOdbioru timestamp,
    CzasWolny numeric(5,2),
    Przelicznik numeric(5,2),
    NrAbsencji int,
    DecyzjaPracodawcy boolean not null default false,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, LpPoz)
);

-- Bilans czasu pracy umowy za miesiąc w okresie rozliczeniowym kalendarza
create table if not exists KPCzPBilans (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    PodstDodat varchar(1) not null,
    Rok int not null,
    Miesiac int not null,
    OkresR smallint not null,
    NrKal smallint not null,
    GodzNom numeric(7,2),
    GodzPracy numeric(7,2),
    GodzNomOkresR numeric(7,2),
    GodzPracyOkresR numeric(7,2),
    GodzPracyOkresRPrzel numeric(7,2),
    GodzNadl50 numeric(7,2),
    GodzNadl100 numeric(7,2),
    GodzDoOdbioru numeric(7,2),
    GodzOdebrane numeric(7,2),
    Zamkniety boolean not null default false,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, PodstDodat, Rok, Miesiac, OkresR, NrKal)
);

-- Plan urlopów; NrAbsencji: absencja, którą plan zrealizowano
create table if not exists KPPlanUrlopu (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    PodstDodat varchar(1) not null,
    OkresOd timestamp not null,
    OkresDo timestamp,
    KodAbsencji varchar(10),
    NrAbsencji int,
    Uwagi varchar(200),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, PodstDodat, OkresOd)
);

-- Wnioski o pracę zdalną i plan pracy zdalnej na dni
create table if not exists KPWnioskiPracaZdalna (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    PodstDodat varchar(1) not null,
    DataWniosku timestamp not null,
    NumerWniosku varchar(20),
    OdDnia timestamp not null,
    DoDnia timestamp,
    DataZakonczenia timestamp,
    TrybUdzielenia varchar(1),
    ZlecajacyStrona varchar(1),
    ZlecajacyNazwa varchar(100),
    AdresPracyZdalnej varchar(200),
    Akceptacja boolean not null default false,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, PodstDodat, DataWniosku)
);

create table if not exists KPPlanPracaZdalna (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    GrupaUmow varchar(1) not null,
    NrUmowy varchar(20) not null,
    DataPracy timestamp not null,
    IloscGodzin numeric(5,2),
    OdGodz timestamp,
    ZlecajacyStrona varchar(1),
    Zlecajacy varchar(100),
    AdresPracyZdalnej varchar(200),
    CzyPracaZdalna boolean,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, GrupaUmow, NrUmowy, DataPracy)
);

-- Podział kosztów czasu pracy umowy w miesiącu (TypP: P umowa o pracę, C inna)
create table if not exists KPCZPPodzKosz (
    NrEwid int not null,
    Rok int not null,
    Miesiac int not null,
    TypP varchar(1) not null,
    NrUmowy varchar(20) not null,
    GrupaUmow varchar(1) not null,
    Lp int not null,
    KodKosztu varchar(20),
    OpisKosztu varchar(100),
    Procent numeric(7,2),
    Godziny numeric(7,2),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, Rok, Miesiac, TypP, NrUmowy, GrupaUmow, Lp)
);
