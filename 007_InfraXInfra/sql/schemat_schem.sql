-- Infra.XInfra dla schematów dekretacji i generatora PK (008): tablice konwersji obiekt - analityka/konto, wskaźniki

create table if not exists XTabKonwWyk (
    OkresO int not null,
    SyTabKonw varchar(20) not null,
    NzTabKonw varchar(100) null,
    SySlow varchar(10) null,
    SySlowAnal varchar(10) null,
    OkresODocelowy int null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyTabKonw)
);

create table if not exists XTabKonwSymbole (
    OkresO int not null,
    SyTabKonw varchar(20) not null,
    Symbol varchar(40) not null,
    Analityka varchar(40) null,
    Konto varchar(60) null,
    OkresODocelowy int null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyTabKonw, Symbol)
);

create table if not exists XTabWskWyk (
    OkresO int not null,
    SyTabWsk varchar(20) not null,
    NzTabWsk varchar(100) null,
    RodzajWsk varchar(20) null,
    GrupaEtykiet varchar(20) null,
    KodFunkcjiEtykiet varchar(20) null,
    WartDoPodzialu numeric(18,2) null,
    ProcDoPodzialu numeric(9,4) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyTabWsk)
);

create table if not exists XTabWskWart (
    OkresO int not null,
    SyTabWsk varchar(20) not null,
    LpWartWsk int not null,
    ObowOd timestamp not null,
    WartWsk numeric(18,2) null,
    ProcWsk numeric(9,4) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyTabWsk, ObowOd, LpWartWsk)
);

create table if not exists XTabWskSymbole (
    OkresO int not null,
    SyTabWsk varchar(20) not null,
    LpWartWsk int not null,
    Lp int not null,
    ObowOd timestamp not null,
    RodzajSymb varchar(20) null,
    SySlow varchar(10) null,
    Analityka varchar(40) null,
    Konto varchar(60) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyTabWsk, ObowOd, LpWartWsk, Lp)
);
