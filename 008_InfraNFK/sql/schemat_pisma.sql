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
