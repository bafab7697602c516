-- Tabele, które czytają i zapisują klasy 007 (Infra.XInfra); typy jak je czyta kod

-- Wykaz walut
create table if not exists XWykazWalut (
    SyWaluty varchar(3) not null,
    NaWaluty varchar(40),
    Aktywna boolean,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SyWaluty)
);

-- Słownik państw
create table if not exists XPanstwa (
    SyKraj varchar(3) not null,
    NaPL varchar(60),
    ISO int,
    SyWaluty varchar(3),
    CzyUE boolean not null,
    Kontynent varchar(3),
    WTO boolean not null,
    LDC boolean not null,
    EFTA boolean not null,
    DEV boolean not null,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (SyKraj)
);
