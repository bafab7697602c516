-- Tables of Infra.XInfra classes written for several parts of 008 (rdzen).

-- Chart of accounts of a period (XTPKOpis, XTPKOpisSkrot). Column order as the programme's positional
-- inserts give it (the closing of a period copies the chart with INSERT ... SELECT naming each column in
-- order; KSeF sets up its accounts with as many values); the columns they do not name come last.
create table if not exists XTPKOpis (
    OkresO int not null,
    Poziom smallint,
    SySlow varchar(10),
    Konto varchar(100) not null,
    NzKonta varchar(255),
    NzPelnaKonta varchar(512),
    KontoParent varchar(100),
    Analityka varchar(100),
    StatusDopisaniaInt int default 0,
    Ksiegowalny boolean default false,
    TpKonta varchar(2),
    RdKonta varchar(2),
    StronaSalda varchar(2),
    TypSalda varchar(2),
    JakieSaldo varchar(2),
    Walutowe boolean default false,
    KartotekaRozr varchar(1),
    Rozrachunkowe boolean default false,
    RodzRozrach char(1),
    Blokada boolean default false,
    Komentarz512 varchar(512),
    OperZaloz varchar(30),
    DataCzasZaloz timestamp,
    Nieczynne varchar(1),
    Oper varchar(30),
    DataCzas timestamp,
    Znacznik varchar(2),
    SyWaluty varchar(10),
    Info varchar(255),
    primary key (OkresO, Konto)
);
-- KartotekaRozr is a one-letter code (P, N, G …); an older database had it boolean.
do $$ begin
  if exists (select 1 from information_schema.columns where table_name = 'xtpkopis' and column_name = 'kartotekarozr' and data_type = 'boolean') then
    alter table XTPKOpis alter column KartotekaRozr drop default;
    alter table XTPKOpis alter column KartotekaRozr type varchar(1) using null;
  end if;
end $$;
create index if not exists XTPKOpis_Parent on XTPKOpis (OkresO, KontoParent);

-- Own analytics of the dictionaries of category I (XSlAnal), per period.
create table if not exists XSlAnal (
    OkresO int not null,
    SySlow varchar(10) not null,
    SyAnal varchar(50) not null,
    NazwaSkr varchar(100),
    NzPelna varchar(255),
    StatusDopisaniaInt int default 0,
    SyKth varchar(20),
    RodzRozrach char(1),
    Komentarz512 varchar(512),
    Zablokowany boolean default false,
    OperZaloz varchar(30),
    DataCzasZaloz timestamp,
    Oper varchar(30),
    DataCzas timestamp,
    primary key (OkresO, SySlow, SyAnal)
);

-- Dictionary headers: automatic numbering of the objects' symbols, construction of the list (P: from the chart of accounts).
alter table XNagObEw add column if not exists NrAuto boolean default false;
alter table XNagObEw add column if not exists KonstrukcjaWykazu char(1);

-- Banks (XSlBank), titles of bank accounts (XTytulKonta) and bank accounts of dictionary objects (XKontaBankowe):
-- the company (SySlow XFC), contractors and persons.
create table if not exists XSlBank (
    NrBanku varchar(20) not null primary key,
    SyKraj varchar(3),
    NzBank1 varchar(100),
    NzBank2 varchar(100),
    NazwaSkr varchar(50),
    WzorKonta varchar(40),
    KodSwift varchar(20),
    KodPoczt varchar(10),
    NrMiasta int,
    Ulica varchar(100),
    NrDomu varchar(20),
    Oper varchar(30),
    DataCzas timestamp
);
create table if not exists XTytulKonta (
    KodTytuluKonta varchar(10) not null primary key,
    Opis varchar(100),
    Oper varchar(30),
    DataCzas timestamp
);
create table if not exists XKontaBankowe (
    SySlow varchar(10) not null,
    SyKlucz varchar(30) not null,
    SyKraj varchar(3) not null,
    NrBanku varchar(20) not null,
    NrKonta varchar(40) not null,
    KodTytuluKonta varchar(10),
    KontoIBAN boolean default true,
    SyWaluty varchar(3),
    CzyGlowne boolean default false,
    HBProgram varchar(20),
    Aktywny boolean default true,
    SyKth varchar(30),
    SyPodm varchar(30),
    DoDnia timestamp,
    WBFormat varchar(20),
    Oper varchar(30),
    DataCzas timestamp,
    primary key (SySlow, SyKlucz, SyKraj, NrBanku, NrKonta)
);

-- Banks of the exchange-rate tables of a period (XTabKursowBanki): symbol as in XTabKursowWalut.TKursuBank, name, rate kind (2: average).
create table if not exists XTabKursowBanki (
    OkresO int not null,
    TKursuBank varchar(10) not null,
    RodzajKursu char(1),
    SyKth varchar(20),
    BankNazwa varchar(100),
    Kolejnosc int,
    AdresInternetowy varchar(255),
    SposobPobierania char(1),
    Komentarz varchar(512),
    OperZaloz varchar(30),
    DataCzasZaloz timestamp,
    Oper varchar(30),
    DataCzas timestamp,
    primary key (OkresO, TKursuBank)
);

-- Headers of imported bank statements (HBWBImpNag): year, account key (number without dashes and spaces), statement number;
-- the voucher the statement was posted in (FKRok, FKMc, FKNrDowodu of period OkresO; FKStatus 0 not posted, 1 posted).
create table if not exists HBWBImpNag (
    Rok smallint not null,
    KontoKlucz varchar(50) not null,
    ImpNrWb bigint not null,
    OkresO smallint,
    ImpWaluta varchar(3),
    ImpDataWB timestamp,
    ImpSaldoOtwDebet numeric(19,2) default 0,
    ImpSaldoOtwCredit numeric(19,2) default 0,
    ImpSaldoZamDebet numeric(19,2) default 0,
    ImpSaldoZamCredit numeric(19,2) default 0,
    ImpPrzychodyWB numeric(19,2) default 0,
    ImpRozchodyWB numeric(19,2) default 0,
    ImpIlTran int default 0,
    FKStatus char(1) default '0',
    FKRok smallint,
    FKMc smallint,
    FKNrDowodu varchar(30),
    FKRejestr varchar(10),
    FKData timestamp,
    FKOperator varchar(30),
    Oper varchar(30),
    DataCzas timestamp,
    primary key (Rok, KontoKlucz, ImpNrWb)
);
create index if not exists HBWBImpNag_Dowod on HBWBImpNag (OkresO, FKRok, FKMc, FKNrDowodu);
