-- 003 CRM: tabele słowników i zleceń modułu CRM (tylko kolumny, których używa kod)
create table if not exists CRMGrupyKolorow (
    Kod varchar(20) not null primary key,
    Nazwa varchar(100) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists CRMKolory (
    KodGrupy varchar(20) not null,
    Kod varchar(20) not null,
    Nazwa varchar(100) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (KodGrupy, Kod)
);

create table if not exists CRMGrupyProduktow (
    Kod varchar(20) not null primary key,
    Nazwa varchar(100) null,
    LpPrezentacji int null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists CRMProdukty (
    KodGrupy varchar(20) not null,
    KodProduktu varchar(20) not null,
    Nazwa varchar(200) null,
    JednMiary varchar(10) null,
    OkresOVat int null,
    PozVat varchar(10) null,
    NzPozVat varchar(60) null,
    SWW varchar(20) null,
    WyliczCene boolean not null default false,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (KodGrupy, KodProduktu)
);

create table if not exists CRMProduktyPar (
    KodGrupy varchar(20) not null,
    KodProduktu varchar(20) not null,
    Kod varchar(20) not null,
    Nazwa varchar(100) null,
    Typ char(1) null,
    LpPrezentacji int null,
    NazwaJezyk varchar(100) null,
    Precyzja int null,
    TypWartosci char(1) null,
    Wyrazenie varchar(2000) null,
    KodSlownika varchar(20) null,
    DoFaktury boolean not null default false,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (KodGrupy, KodProduktu, Kod)
);

create table if not exists CRMProduktyParJez (
    KodGrupy varchar(20) not null,
    KodProduktu varchar(20) not null,
    Kod varchar(20) not null,
    Jezyk varchar(3) not null,
    Nazwa varchar(100) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (KodGrupy, KodProduktu, Kod, Jezyk)
);
