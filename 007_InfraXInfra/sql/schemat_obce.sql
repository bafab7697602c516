-- Dokumenty obcych systemów do dekretacji w FK: rejestry i schematy, kwoty i obiekty (pola Info) definicji grup
-- (XIDokObceGrupy) oraz zadekretowane / czekające dokumenty (XIDokNagDoD)
create table if not exists XIDokObceRejestrySchematy (
    OkresO int not null,
    GrupaDokRodzSystemu char(1) not null,
    PodgrupaNrSystemu char(1) not null,
    OdDnia timestamp not null,
    Info1 varchar(100) not null,
    Info2 varchar(100) not null,
    Info3 varchar(100) not null,
    SyRejestruFK varchar(10),
    SySchematu varchar(10),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, Info1, Info2, Info3)
);

create table if not exists XIDokObceKwoty (
    OkresO int not null,
    GrupaDokRodzSystemu char(1) not null,
    PodgrupaNrSystemu char(1) not null,
    OdDnia timestamp not null,
    NaglCzyPozycja char(1) not null,
    NrKwoty int not null,
    OpisKwoty varchar(100),
    KwotaDoDekretacjiFK varchar(30),
    SyKlasyfikacjiKwotyFK varchar(10),
    PozEwVat varchar(10),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, NaglCzyPozycja, NrKwoty)
);

create table if not exists XIDokObceObiekty (
    OkresO int not null,
    GrupaDokRodzSystemu char(1) not null,
    PodgrupaNrSystemu char(1) not null,
    OdDnia timestamp not null,
    NrPolaInfo int not null,
    OpisPolaInfo varchar(100),
    SySlow varchar(10),
    CzyRejFK boolean,
    CzyDokFK boolean,
    CzyJestSlownikiemInnymNiz boolean,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, NrPolaInfo)
);

create table if not exists XIDokNagDoD (
    OkresO int not null,
    Rok int not null,
    Mies int not null,
    SyDokumentu varchar(10) not null,
    SyRejestru varchar(10) not null,
    DokNr varchar(30) not null,
    DowodNr varchar(30) not null,
    DataDok timestamp,
    OpisDok varchar(200),
    SySlow varchar(10) not null,
    Analityka varchar(30) not null,
    OperOtw varchar(10),
    DataOtw timestamp,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, SyDokumentu, SyRejestru, DokNr, DowodNr, SySlow, Analityka)
);

-- Konwersja symbolu słownika obcego systemu na słownik analityk programu
create table if not exists XTabKonwXNagObEw (
    SySlowWe varchar(10) not null,
    NaSlowWe varchar(100),
    TypSlowWe char(1),
    OpisWe varchar(100),
    SySlowWy varchar(10),
    TypSlowWy char(1),
    TabelaWy varchar(30),
    OpisWy varchar(100),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SySlowWe)
);

-- Obiekty ewidencyjne (słownik, analityka) pozycji dokumentów obcych systemów (klucz pozycji XIPozDoD)
create table if not exists XIPozDoDObEw (
    Rok smallint not null,
    RodzajDokumentow varchar(1) not null,
    NrSystemu varchar(1) not null,
    CzyZaksFK boolean not null,
    Info1 varchar(40) not null,
    Info2 varchar(40) not null,
    Info3 varchar(40) not null,
    NrDokumentu varchar(60) not null,
    Indeks varchar(60) not null,
    LpPozDok int not null,
    KluczGlowny varchar(60),
    Analityka varchar(60),
    SySlow varchar(40) not null,
    SyAnal varchar(60),
    Oper varchar(40),
    DataCzas timestamp
);
