-- Infra.XInfra: historia sprawdzeń kont bankowych na białej liście podatników VAT (XBialeKontaRaport)
create table if not exists XBialeKontaRaport (
    Id serial primary key,
    Data timestamp not null,
    NIP varchar(20) not null,
    KontoBankowe varchar(40) not null,
    WynikSprawdzenia varchar(20) null,
    DataSprawdzenia timestamp null,
    SySlow varchar(3) null,
    SyKth varchar(20) null,
    Oper varchar(40) null,
    DataCzas timestamp null
);

-- Infra.XInfra: dyspozycje przelewów (home banking) i pozycje rozrachunków FK, które opłacają
create table if not exists HBDyspozycjePrzelewu (
    OkresO int not null,
    System varchar(3) not null,
    NrPrzelewu int not null,
    SySlow varchar(3) null,
    SyKth varchar(20) null,
    KontoNasze varchar(40) not null,
    BankNasz varchar(30) null,
    KontoKth varchar(40) null,
    KthBank varchar(30) null,
    Kwota numeric(15,2) not null default 0,
    KwotaNetto numeric(15,2) not null default 0,
    KwotaVAT numeric(15,2) not null default 0,
    KwotaReal numeric(15,2) not null default 0,
    WskSP boolean not null default false,
    WskFK boolean not null default false,
    TerminZaplaty timestamp null,
    Tytulem varchar(255) null,
    NrDokumentu varchar(60) not null default '',
    KlasyfikBudzet varchar(40) null,
    Status boolean not null default false,
    Skopiowany boolean not null default false,
    KontoBledne boolean not null default false,
    DataWyst timestamp null,
    OperDysp varchar(40) null,
    DataCzasDysp timestamp null,
    NrWysylki int not null default 0,
    OperWysylki varchar(40) null,
    DataCzasWysylki timestamp null,
    KodProgWys varchar(20) null,
    primary key (OkresO, System, NrPrzelewu)
);
create table if not exists HBPozycjePrzelewu (
    System varchar(3) not null,
    OkresO int not null,
    NrPrzelewu varchar(15) not null,
    OkresOFK int not null,
    RokFK int not null,
    MiesFK int not null,
    DowodNr varchar(50) not null,
    NrPozycjiKs int not null,
    NrDekretu int not null,
    ZStrony varchar(2) not null,
    NrPozycjiRozr int not null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (System, OkresO, NrPrzelewu, OkresOFK, RokFK, MiesFK, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr)
);
-- Rachunki bankowe osób kartoteki osobowej (XKOP): numer, właściciel, waluta, stała kwota / procent wypłaty, ważność
create table if not exists XKOPBank (
    SySlow varchar(3) not null,
    NrEwid int not null,
    Lp int not null,
    Rachunek varchar(40) not null,
    NazwaRach varchar(100) not null default '',
    NrBanku varchar(10) not null default '',
    SyWaluty varchar(3) not null default 'PLN',
    ZlStKwota numeric(15,2) not null default 0,
    ZlStProc numeric(7,2) not null default 0,
    OdDnia timestamp null,
    DoDnia timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (SySlow, NrEwid, Lp)
);
