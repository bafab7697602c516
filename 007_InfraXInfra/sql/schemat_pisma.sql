-- Opcje wydruków (XWydrukiPar)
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
