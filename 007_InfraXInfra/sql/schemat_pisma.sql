-- Opcje wydruków (XWydrukiPar) i schematy rejestrów dokumentów obcych (XIDokObceRejestrySchematy); rejestr FK grupy dokumentów obcych
create table if not exists XWydrukiPar (
    SyJezyka varchar(3) not null,
    SymbolModulu varchar(10) not null,
    SymbolWydruku varchar(50) not null,
    Operator varchar(20) not null,
    Typ char(1),
    SyGrupy varchar(20),
    NaGrupy varchar(200),
    SyParam varchar(30) not null,
    NaParam varchar(200),
    TekstParam varchar(512),
    TekstParamInstal varchar(512),
    DodOpisParam varchar(512),
    Status varchar(10),
    Aktywna boolean,
    OperZal varchar(20),
    DataCzasZal timestamp,
    Oper varchar(20),
    DataCzas timestamp,
    primary key (SyJezyka, SymbolModulu, SymbolWydruku, Operator, SyParam)
);

create table if not exists XIDokObceRejestrySchematy (
    OkresO int not null,
    GrupaDokRodzSystemu char(1) not null,
    PodgrupaNrSystemu char(1) not null,
    OdDnia timestamp not null,
    Info1 varchar(50) not null,
    Info2 varchar(50),
    Info3 varchar(50),
    SyRejestruFK varchar(10),
    SySchematu varchar(20),
    primary key (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, Info1)
);

alter table XIDokObceGrupy add column if not exists SyRejestru varchar(10);
