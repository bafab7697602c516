-- Wieczyste użytkowanie gruntów: parametry, rejestr decyzji, opłaty, statusy, klasyfikacje, operacje
create table if not exists FKParGrunty (
    OkresO int not null,
    SyParam varchar(30) not null,
    NaParam varchar(200),
    TekstParam varchar(512),
    DodOpisParam varchar(512),
    Status varchar(10),
    Aktywna boolean,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SyParam)
);

create table if not exists FKGruntyRejestr (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    NumerDecyzji varchar(30) not null,
    LpRejestru int,
    DataDecyzji timestamp,
    StatusDecyzji varchar(2),
    DataStatusOd timestamp,
    SymbolKlasyfikacji varchar(5),
    OperZaloz varchar(18),
    DataCzasZaloz timestamp,
    Oper varchar(18),
    DataCzas timestamp,
    primary key (SySlow, SyKth, NumerDecyzji)
);

create table if not exists FKGruntyOplaty (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    NumerDecyzji varchar(30) not null,
    RokOplatyOd smallint not null,
    KwotaOplaty numeric(12,2),
    KwotaNetto numeric(12,2),
    KwotaVat numeric(12,2),
    PozVat varchar(10),
    ProcVat smallint,
    TerminZaplaty timestamp,
    OperZaloz varchar(18),
    DataCzasZaloz timestamp,
    Oper varchar(18),
    DataCzas timestamp,
    primary key (SySlow, SyKth, NumerDecyzji, RokOplatyOd)
);

create table if not exists FKGruntyStatusy (
    SySlow varchar(10) not null,
    SyKth varchar(20) not null,
    NumerDecyzji varchar(30) not null,
    StatusDecyzji varchar(2),
    DataStatusOd timestamp,
    OperZaloz varchar(18),
    DataCzasZaloz timestamp,
    Oper varchar(18),
    DataCzas timestamp
);

create table if not exists FKGruntyKlasyfikacja (
    SymbolKlasyfikacji varchar(5) not null primary key,
    NazwaKlasyfikacji varchar(100),
    OperZaloz varchar(18),
    DataCzasZaloz timestamp,
    Oper varchar(18),
    DataCzas timestamp
);

create table if not exists FKGruntyOperacje (
    SymbolOperacji varchar(10) not null primary key,
    NazwaOperacji varchar(100),
    OperZaloz varchar(18),
    DataCzasZaloz timestamp,
    Oper varchar(18),
    DataCzas timestamp
);

-- Pisma, wezwania, noty: rejestry (symbole) pism, nagłówki pism i ich pozycje
create table if not exists FKDokPismaRejestry (
    TypDok varchar(10) not null,
    SymbDok varchar(20) not null,
    RodzSySlow char(1) not null,
    Opis varchar(200),
    ObowDo timestamp,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    StalaNum varchar(20),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (TypDok, SymbDok, RodzSySlow)
);

create table if not exists FKDokPismaWyk (
    OkresO int not null,
    TypDok varchar(10) not null,
    SymbDok varchar(20) not null,
    NrDok varchar(30) not null,
    SySlow varchar(10),
    SyKth varchar(20),
    KorespNrKol int,
    DataDok timestamp,
    DataUtworz timestamp,
    StanNaDzien timestamp,
    OpisDok varchar(200),
    Komentarz varchar(512),
    KodWzorca varchar(30),
    OperAkcept varchar(40),
    DataAkcept timestamp,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, TypDok, SymbDok, NrDok)
);

create table if not exists FKDokPismaPoz (
    OkresO int not null,
    GrupaDok varchar(10) not null,
    SymbDok varchar(20) not null,
    NrDok varchar(30) not null,
    NrKol int not null,
    RodzajInf varchar(10),
    Opis varchar(200),
    Algorytm varchar(1),
    FKDekretKluczPodst varchar(255),
    ZStronyPodst varchar(2),
    SyRozrachTranPodst varchar(10),
    OkresORozlicz int,
    RokRozlicz int,
    MiesRozlicz int,
    NrRozlicz varchar(30),
    KwotaPodst numeric(18,2),
    DataDokPodst timestamp,
    NrDokPodst varchar(60),
    TerminPlatnosci timestamp,
    DataNalicz timestamp,
    CzyZaksieg varchar(1),
    OkresOKsieg int,
    RdRejestru varchar(10),
    KwotaKod varchar(20),
    SyKlasyfPoz varchar(20),
    FKDekretKluczKsieg varchar(255),
    ZStronyKsieg varchar(2),
    NrPozycjiRozrPodst int,
    NrPozRozrKsieg int,
    KwotaDok numeric(18,2),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, GrupaDok, SymbDok, NrDok, NrKol)
);

-- Konta urzędów skarbowych: bank i waluta konta (znaczniki pism)
alter table XSlUSKontaB add column if not exists NrBanku varchar(10);
alter table XSlUSKontaB add column if not exists SyWaluty varchar(3);
