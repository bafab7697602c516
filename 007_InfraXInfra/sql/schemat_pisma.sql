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

-- Dane kontrahenta do znaczników pism (XKTH): działalność PKD, notatki, kategorie kontaktów, programy bankowości, grupy zleceń
create table if not exists XPKDPodmiot (
    SySlow varchar(10) not null,
    SyKth varchar(30) not null,
    Rok int not null,
    SyPKD varchar(10) not null,
    OpisPKD varchar(300),
    Aktywna boolean default true,
    Oper varchar(30),
    DataCzas timestamp,
    primary key (SySlow, SyKth, Rok, SyPKD)
);
create table if not exists XNotatnik (
    SySlow varchar(10) not null,
    SyKth varchar(30) not null,
    GrNotatek varchar(10) not null,
    SyNotatki varchar(20) not null,
    Notatka1 varchar(250),
    Notatka2 varchar(250),
    Notatka3 varchar(250),
    DataOtw timestamp,
    Aktywna boolean default true,
    Oper varchar(30),
    DataCzas timestamp,
    primary key (SySlow, SyKth, GrNotatek, SyNotatki)
);
create table if not exists XMediaKategorie (
    KategoriaM varchar(10) not null primary key,
    Opis varchar(100)
);
create table if not exists XSlHBProgram (
    HBProgram varchar(20) not null primary key,
    Opis varchar(100)
);
create table if not exists XSZlecGrupy (
    OkresO int not null,
    SyGrZlec varchar(20) not null,
    NaGrZlec varchar(100),
    primary key (OkresO, SyGrZlec)
);
-- zlecenie kontrahenta (zleceniodawcy): grupa, zakład, stanowisko kosztów, termin wykonania, status
alter table XSZlec add column if not exists SySlow varchar(10);
alter table XSZlec add column if not exists SyKth varchar(30);
alter table XSZlec add column if not exists SyGrZlec varchar(20);
alter table XSZlec add column if not exists Dawca boolean;
alter table XSZlec add column if not exists SyZak varchar(20);
alter table XSZlec add column if not exists SyStan varchar(20);
alter table XSZlec add column if not exists DzTerminWyk timestamp;
alter table XSZlec add column if not exists Status varchar(10);
alter table XSZlec add column if not exists OperOtw varchar(30);
alter table XSZlec add column if not exists DataOtw timestamp;
