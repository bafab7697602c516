-- NFK raporty (zarządzanie raportami, dzienniki, obroty i salda): definicje wyboru kont, dowodów
-- i obiektów ewidencyjnych, wzorce wydruków rozrachunków, zestawy sortowania raportów

create table if not exists FKWyborKontWyk (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborKontSymbDef varchar(20) not null,
    WyborKontNzDef varchar(100) null,
    WyborKontDefOpis varchar(512) null,
    FKWyborKontNrKol smallint null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborKontSymbDef)
);

create table if not exists FKWyborKontDef (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborKontSymbDef varchar(20) not null,
    WyborKontLpDef smallint not null,
    WyborKontRodzDef char(1) null,
    WyborKontDzialanie char(1) null,
    WyborKontKluczMaska varchar(50) null,
    WyborKontPrzedzOd varchar(50) null,
    WyborKontPrzedzDo varchar(50) null,
    WyborKontKontoZTPK varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborKontSymbDef, WyborKontLpDef)
);

create table if not exists FKWyborDokWyk (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborDokSymbDef varchar(20) not null,
    WyborDokNzDef varchar(100) null,
    WyborDokDefOpis varchar(512) null,
    WyborDokWgJakie varchar(50) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborDokSymbDef)
);

create table if not exists FKWyborDokDef (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborDokSymbDef varchar(20) not null,
    WyborDokWg varchar(10) null,
    WyborDokLpDef smallint not null,
    WyborDokDzialanie char(1) null,
    WyborDokRodzDef char(1) null,
    WyborDokKlucz varchar(50) null,
    WyborDokKluczOd varchar(50) null,
    WyborDokKluczDo varchar(50) null,
    WyborDokKluczMaska varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborDokSymbDef, WyborDokLpDef)
);

create table if not exists FKWyborObEwWyk (
    OkresO smallint not null,
    OperDef varchar(40) not null,
    WyborObEwSymbDef varchar(20) not null,
    WyborObEwNzDef varchar(100) null,
    WyborObEwDefOpis varchar(512) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, OperDef, WyborObEwSymbDef)
);

create table if not exists FKWyborObEwDef (
    OkresO smallint not null,
    OperDef varchar(40) not null,
    WyborObEwSymbDef varchar(20) not null,
    WyborObEwLpGrupy smallint not null,
    NrPytania smallint not null,
    WyborObEwLpDef smallint not null,
    WyborObEwRodzDef char(1) null,
    WyborObEwDzialanie char(1) null,
    WyborObEwKlucz varchar(50) null,
    WyborObEwKluczOd varchar(50) null,
    WyborObEwKluczDo varchar(50) null,
    WyborObEwKluczMaska varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, OperDef, WyborObEwSymbDef, WyborObEwLpGrupy, NrPytania, WyborObEwLpDef)
);

create table if not exists FKRozrachunkiWzorce (
    OkresO smallint not null,
    Operat varchar(40) not null,
    WzrRozrSymb varchar(20) not null,
    WzrRozrRodz varchar(10) not null,
    WzrRozrNazwa varchar(100) null,
    WzrRozrOpis varchar(512) null,
    WzrRozrAtrybut char(1) null,
    WzrRozrInfo char(1) null,
    WzrRozrIlZnakow int null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrRozrSymb, WzrRozrRodz)
);

create table if not exists XRaportySort (
    OkresO smallint not null,
    WDomSymbFun varchar(40) not null,
    LpZestawu int not null,
    Operator varchar(40) not null,
    WNzSortu varchar(100) null,
    KeyPrezentacja varchar(1000) null,
    KeySortZlozony varchar(1000) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, WDomSymbFun, LpZestawu, Operator)
);
