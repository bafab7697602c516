-- Moduły biznesowe, okresy obrachunkowe firmy i stan modułów w okresach
create table if not exists XModuly (
    SymbolModulu varchar(10) not null primary key,
    Nazwa varchar(100) null
);
alter table XModuly add column if not exists Priorytet int null, add column if not exists PriorytetOkres int null,
    add column if not exists ZamykajAuto int null, add column if not exists NrWydruku int null,
    add column if not exists Podkatalog varchar(1) null, add column if not exists Data timestamp null;

create table if not exists XOkresy (
    OkresO int not null primary key,
    DataOd timestamp not null,
    DataDo timestamp not null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists XOkresyModuly (
    SymbolModulu varchar(10) not null,
    OkresO int not null,
    Rok int null,
    Mies int null,
    Status char(1) null,
    OperOtw varchar(10) null,
    DataOtw timestamp null,
    DataZamkn timestamp null,
    OperZamkn varchar(10) null,
    DataZamknWst timestamp null,
    OperZamknWst varchar(10) null,
    DataOstOper timestamp null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (SymbolModulu, OkresO)
);
