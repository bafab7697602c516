-- 015 Mandaty: tables and dbo functions that its jobs and screens read and write.

create table if not exists MDTDluznicy (
    Symbol int not null primary key,
    NzSkr varchar(100) null,
    Nz1 varchar(100) null,
    Nz2 varchar(100) null,
    Nz3 varchar(100) null,
    Ulica varchar(100) null,
    NrDomu varchar(10) null,
    NrLokalu varchar(10) null,
    Kod varchar(10) null,
    Poczta varchar(60) null,
    NrMiasta int null,
    NIP varchar(20) null,
    SyAnal varchar(20) null,
    RodzPlat char(1) null
);

-- Dłużnicy decyzji WITD: the one debtor list, seen under the name the WITD queries use.
create or replace view GetMDTDluznicyWITD as select * from MDTDluznicy;

create table if not exists MDTKaucje (
    Decyzja varchar(30) null,
    DecyzjaZ varchar(30) null,
    DataWplaty timestamp null,
    DokumentWplaty varchar(30) null,
    WB varchar(30) null,
    NumerProtokolu varchar(30) not null primary key,
    Kwota numeric(10,2) null,
    DataPrzeksiegowania timestamp null,
    KwotaPrzeksiegowania numeric(10,2) null,
    DataPrzeksiegowaniaZ timestamp null,
    KwotaPrzeksiegowaniaZ numeric(10,2) null,
    DataPrzeksiegowaniaN timestamp null,
    KwotaPrzeksiegowaniaN numeric(10,2) null,
    Dluznik int null,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTParGlob (
    SyParam varchar(20) not null primary key,
    Typ char(1) null,
    NaParam varchar(100) null,
    SyGrupy varchar(20) null,
    NaGrupy varchar(100) null,
    TekstParam varchar(2000) null,
    DodOpisParam varchar(500) null,
    Status varchar(10) null,
    Aktywna boolean null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

-- Decyzje: fines' decisions and what follows them (appeal to GITD, court, instalments, enforcement title).
create table if not exists MDTDecyzje (
    NrDec varchar(30) not null primary key,
    NrPorz varchar(10) null,
    Dluznik int null,
    DataWystawienia timestamp null,
    DataOtrzymania timestamp null,
    DataWprowadzenia timestamp null,
    TerminPlatnosci timestamp null,
    KwotaDecyzji numeric(10,2) null,
    NrPary varchar(30) null,
    NrKonta varchar(40) null,
    WskOdsetki boolean not null default false,
    WskGITD boolean not null default false,
    DataWplGITD timestamp null,
    DataRozstGITD timestamp null,
    DataGITD timestamp null,
    DataOtrzGITD timestamp null,
    WynikGITD varchar(100) not null default '',
    NrDecGITD varchar(40) not null default '',
    KwotaGITD numeric(10,2) null,
    WskSad boolean not null default false,
    DataSad timestamp null,
    DataRozstSad timestamp null,
    WynikSad varchar(100) not null default '',
    KwotaSad numeric(10,2) null,
    NrPostSad varchar(40) null,
    WskWstrzymaj boolean not null default false,
    WskRaty boolean not null default false,
    DataWplywuRaty timestamp null,
    DataRozstRaty timestamp null,
    WynikRaty varchar(100) not null default '',
    KwotaRaty numeric(10,2) null,
    WskTytul boolean not null default false,
    KwotaTytul numeric(10,2) null,
    DataTytul timestamp null,
    NrTyt varchar(40) null,
    DataKoniecOdsetek timestamp null,
    DataPrzedawnienia timestamp null,
    DataUmorzenia timestamp null,
    DataSkutCzyn timestamp null,
    Uwagi varchar(1000) null,
    UwagiUpom varchar(1000) null,
    UwagiGITD varchar(1000) null,
    UwagiSad varchar(1000) null,
    UwagiUlga varchar(1000) null,
    UwagiTytul varchar(1000) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTRaty (
    NrDec varchar(30) not null,
    NrRaty int not null,
    DataRaty timestamp not null,
    KwotaRaty numeric(10,2) not null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrRaty)
);

create table if not exists MDTWplaty (
    NrDec varchar(30) not null,
    NrKol int not null,
    Data timestamp null,
    DataKsieg timestamp null,
    Rodzaj varchar(1) null,
    Kwota numeric(10,2) not null default 0,
    OplataKomornicza numeric(10,2) not null default 0,
    ProwizjaBankowa numeric(10,2) not null default 0,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrKol)
);

-- How a payment was split: RodzWplaty G decision, R instalment, U reminder cost, O interest,
-- N overpayment, 1/2/3 bailiff's fee on the decision/interest/reminder.
create table if not exists MDTWplatySzczegoly (
    NrDec varchar(30) not null,
    NrWplaty int not null,
    NrSzczegolu int not null,
    NrRaty int null,
    NrUpomnienia varchar(30) null,
    RodzWplaty varchar(1) not null,
    Naleznosc numeric(10,2) not null default 0,
    TerminPlatnosci timestamp null,
    Opis varchar(200) null,
    Stawka numeric(10,2) null,
    IloscDni int null,
    DataOd timestamp null,
    DataDo timestamp null,
    Odsetki numeric(10,2) not null default 0,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrWplaty, NrSzczegolu)
);

create table if not exists MDTUpomnienia (
    NrUpomnienia varchar(30) not null primary key,
    NrDec varchar(30) not null,
    DataWyst timestamp null,
    DataOtrz timestamp null,
    DataPlat timestamp null,
    Koszt numeric(10,2) null,
    Aktywne boolean not null default true,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTUpomnieniaAnulowane (
    NrUpomnienia varchar(30) not null primary key,
    NrDec varchar(30) not null,
    DataWyst timestamp null,
    DataOtrz timestamp null,
    DataPlat timestamp null,
    Koszt numeric(10,2) null,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTUpomnieniaOdsetki (
    NrDec varchar(30) not null,
    NrUpomnienia varchar(30) not null,
    Lp int not null,
    Naleznosc numeric(10,2) not null default 0,
    Termin timestamp null,
    Opis varchar(200) null,
    Stawka numeric(10,2) null,
    IloscDni int null,
    DataOd timestamp null,
    DataDo timestamp null,
    Odsetki numeric(10,2) not null default 0,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrUpomnienia, Lp)
);

-- Kwota decyzji po zmianach na dzień: the amount in force on that day. The latest change in force
-- counts (enforcement title, then instalments, then court, then GITD appeal), each only when its
-- flag is set, its amount is given and its date (title, instalment ruling, court ruling, GITD
-- ruling) is unknown or not later than the day; otherwise the decision's own amount.
create or replace function dbo.MDTDecAktualnaKwotaNaDzien(nr varchar, dzien timestamp) returns numeric
  language sql stable as $$
  select coalesce(
    case when d.WskTytul and d.KwotaTytul is not null and (d.DataTytul is null or d.DataTytul <= dzien) then d.KwotaTytul end,
    case when d.WskRaty and d.KwotaRaty is not null and (d.DataRozstRaty is null or d.DataRozstRaty <= dzien) then d.KwotaRaty end,
    case when d.WskSad and d.KwotaSad is not null and (d.DataRozstSad is null or d.DataRozstSad <= dzien) then d.KwotaSad end,
    case when d.WskGITD and d.KwotaGITD is not null and (d.DataRozstGITD is null or d.DataRozstGITD <= dzien) then d.KwotaGITD end,
    d.KwotaDecyzji, 0)
  from MDTDecyzje d where d.NrDec = nr $$;

-- Kwota decyzji po zmianach (today's amount).
create or replace function dbo.MDTDecAktualnaKwota(nr varchar) returns numeric
  language sql stable as $$ select dbo.MDTDecAktualnaKwotaNaDzien(nr, 'infinity'::timestamp) $$;

-- Zapłacono na dzień: every payment to the decision made up to the day (amount, bailiff's fee and
-- bank charge), 0 when none.
create or replace function dbo.MDTDecZaplaconoNaDzien(nr varchar, dzien timestamp) returns numeric
  language sql stable as $$
  select coalesce(sum(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa), 0)
  from MDTWplaty w where w.NrDec = nr and (w.Data is null or w.Data <= dzien) $$;

-- Zapłacono: every payment to the decision so far.
create or replace function dbo.MDTDecZaplacono(nr varchar) returns numeric
  language sql stable as $$ select dbo.MDTDecZaplaconoNaDzien(nr, 'infinity'::timestamp) $$;

-- DecyzjeW: fines' decisions and what follows them (appeal to GITD, court, instalments, enforcement title).
create table if not exists MDTDecyzjeW (
    NrDec varchar(30) not null primary key,
    NrPorz varchar(10) null,
    Dluznik int null,
    DataWystawienia timestamp null,
    DataOtrzymania timestamp null,
    DataWprowadzenia timestamp null,
    TerminPlatnosci timestamp null,
    KwotaDecyzji numeric(10,2) null,
    NrPary varchar(30) null,
    NrKonta varchar(40) null,
    WskOdsetki boolean not null default false,
    WskGITD boolean not null default false,
    DataWplGITD timestamp null,
    DataRozstGITD timestamp null,
    DataGITD timestamp null,
    DataOtrzGITD timestamp null,
    WynikGITD varchar(100) not null default '',
    NrDecGITD varchar(40) not null default '',
    KwotaGITD numeric(10,2) null,
    WskSad boolean not null default false,
    DataSad timestamp null,
    DataRozstSad timestamp null,
    WynikSad varchar(100) not null default '',
    KwotaSad numeric(10,2) null,
    NrPostSad varchar(40) null,
    WskWstrzymaj boolean not null default false,
    WskRaty boolean not null default false,
    DataWplywuRaty timestamp null,
    DataRozstRaty timestamp null,
    WynikRaty varchar(100) not null default '',
    KwotaRaty numeric(10,2) null,
    WskTytul boolean not null default false,
    KwotaTytul numeric(10,2) null,
    DataTytul timestamp null,
    NrTyt varchar(40) null,
    DataKoniecOdsetek timestamp null,
    DataPrzedawnienia timestamp null,
    DataUmorzenia timestamp null,
    DataSkutCzyn timestamp null,
    Uwagi varchar(1000) null,
    UwagiUpom varchar(1000) null,
    UwagiGITD varchar(1000) null,
    UwagiSad varchar(1000) null,
    UwagiUlga varchar(1000) null,
    UwagiTytul varchar(1000) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTRatyW (
    NrDec varchar(30) not null,
    NrRaty int not null,
    DataRaty timestamp not null,
    KwotaRaty numeric(10,2) not null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrRaty)
);

create table if not exists MDTWplatyW (
    NrDec varchar(30) not null,
    NrKol int not null,
    Data timestamp null,
    DataKsieg timestamp null,
    Rodzaj varchar(1) null,
    Kwota numeric(10,2) not null default 0,
    OplataKomornicza numeric(10,2) not null default 0,
    ProwizjaBankowa numeric(10,2) not null default 0,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrKol)
);

-- How a payment was split: RodzWplaty G decision, R instalment, U reminder cost, O interest,
-- N overpayment, 1/2/3 bailiff's fee on the decision/interest/reminder.
create table if not exists MDTWplatySzczegolyW (
    NrDec varchar(30) not null,
    NrWplaty int not null,
    NrSzczegolu int not null,
    NrRaty int null,
    NrUpomnienia varchar(30) null,
    RodzWplaty varchar(1) not null,
    Naleznosc numeric(10,2) not null default 0,
    TerminPlatnosci timestamp null,
    Opis varchar(200) null,
    Stawka numeric(10,2) null,
    IloscDni int null,
    DataOd timestamp null,
    DataDo timestamp null,
    Odsetki numeric(10,2) not null default 0,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrWplaty, NrSzczegolu)
);

create table if not exists MDTUpomnieniaW (
    NrUpomnienia varchar(30) not null primary key,
    NrDec varchar(30) not null,
    DataWyst timestamp null,
    DataOtrz timestamp null,
    DataPlat timestamp null,
    Koszt numeric(10,2) null,
    Aktywne boolean not null default true,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTUpomnieniaAnulowaneW (
    NrUpomnienia varchar(30) not null primary key,
    NrDec varchar(30) not null,
    DataWyst timestamp null,
    DataOtrz timestamp null,
    DataPlat timestamp null,
    Koszt numeric(10,2) null,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTUpomnieniaOdsetkiW (
    NrDec varchar(30) not null,
    NrUpomnienia varchar(30) not null,
    Lp int not null,
    Naleznosc numeric(10,2) not null default 0,
    Termin timestamp null,
    Opis varchar(200) null,
    Stawka numeric(10,2) null,
    IloscDni int null,
    DataOd timestamp null,
    DataDo timestamp null,
    Odsetki numeric(10,2) not null default 0,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrUpomnienia, Lp)
);

-- Kwota decyzji po zmianach na dzień: the amount in force on that day. The latest change in force
-- counts (enforcement title, then instalments, then court, then GITD appeal), each only when its
-- flag is set, its amount is given and its date (title, instalment ruling, court ruling, GITD
-- ruling) is unknown or not later than the day; otherwise the decision's own amount.
create or replace function dbo.MDTDecAktualnaKwotaNaDzienW(nr varchar, dzien timestamp) returns numeric
  language sql stable as $$
  select coalesce(
    case when d.WskTytul and d.KwotaTytul is not null and (d.DataTytul is null or d.DataTytul <= dzien) then d.KwotaTytul end,
    case when d.WskRaty and d.KwotaRaty is not null and (d.DataRozstRaty is null or d.DataRozstRaty <= dzien) then d.KwotaRaty end,
    case when d.WskSad and d.KwotaSad is not null and (d.DataRozstSad is null or d.DataRozstSad <= dzien) then d.KwotaSad end,
    case when d.WskGITD and d.KwotaGITD is not null and (d.DataRozstGITD is null or d.DataRozstGITD <= dzien) then d.KwotaGITD end,
    d.KwotaDecyzji, 0)
  from MDTDecyzjeW d where d.NrDec = nr $$;

-- Kwota decyzji po zmianach (today's amount).
create or replace function dbo.MDTDecAktualnaKwotaW(nr varchar) returns numeric
  language sql stable as $$ select dbo.MDTDecAktualnaKwotaNaDzienW(nr, 'infinity'::timestamp) $$;

-- Zapłacono na dzień: every payment to the decision made up to the day (amount, bailiff's fee and
-- bank charge), 0 when none.
create or replace function dbo.MDTDecZaplaconoNaDzienW(nr varchar, dzien timestamp) returns numeric
  language sql stable as $$
  select coalesce(sum(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa), 0)
  from MDTWplatyW w where w.NrDec = nr and (w.Data is null or w.Data <= dzien) $$;

-- Zapłacono: every payment to the decision so far.
create or replace function dbo.MDTDecZaplaconoW(nr varchar) returns numeric
  language sql stable as $$ select dbo.MDTDecZaplaconoNaDzienW(nr, 'infinity'::timestamp) $$;

-- DecyzjeWITD: fines' decisions and what follows them (appeal to GITD, court, instalments, enforcement title).
create table if not exists MDTDecyzjeWITD (
    NrDec varchar(30) not null primary key,
    NrPorz varchar(10) null,
    Dluznik int null,
    DataWystawienia timestamp null,
    DataOtrzymania timestamp null,
    DataWprowadzenia timestamp null,
    TerminPlatnosci timestamp null,
    KwotaDecyzji numeric(10,2) null,
    NrPary varchar(30) null,
    NrKonta varchar(40) null,
    WskOdsetki boolean not null default false,
    WskGITD boolean not null default false,
    DataWplGITD timestamp null,
    DataRozstGITD timestamp null,
    DataGITD timestamp null,
    DataOtrzGITD timestamp null,
    WynikGITD varchar(100) not null default '',
    NrDecGITD varchar(40) not null default '',
    KwotaGITD numeric(10,2) null,
    WskSad boolean not null default false,
    DataSad timestamp null,
    DataRozstSad timestamp null,
    WynikSad varchar(100) not null default '',
    KwotaSad numeric(10,2) null,
    NrPostSad varchar(40) null,
    WskWstrzymaj boolean not null default false,
    WskRaty boolean not null default false,
    DataWplywuRaty timestamp null,
    DataRozstRaty timestamp null,
    WynikRaty varchar(100) not null default '',
    KwotaRaty numeric(10,2) null,
    WskTytul boolean not null default false,
    KwotaTytul numeric(10,2) null,
    DataTytul timestamp null,
    NrTyt varchar(40) null,
    DataKoniecOdsetek timestamp null,
    DataPrzedawnienia timestamp null,
    DataUmorzenia timestamp null,
    DataSkutCzyn timestamp null,
    Uwagi varchar(1000) null,
    UwagiUpom varchar(1000) null,
    UwagiGITD varchar(1000) null,
    UwagiSad varchar(1000) null,
    UwagiUlga varchar(1000) null,
    UwagiTytul varchar(1000) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTRatyWITD (
    NrDec varchar(30) not null,
    NrRaty int not null,
    DataRaty timestamp not null,
    KwotaRaty numeric(10,2) not null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrRaty)
);

create table if not exists MDTWplatyWITD (
    NrDec varchar(30) not null,
    NrKol int not null,
    Data timestamp null,
    DataKsieg timestamp null,
    Rodzaj varchar(1) null,
    Kwota numeric(10,2) not null default 0,
    OplataKomornicza numeric(10,2) not null default 0,
    ProwizjaBankowa numeric(10,2) not null default 0,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrKol)
);

-- How a payment was split: RodzWplaty G decision, R instalment, U reminder cost, O interest,
-- N overpayment, 1/2/3 bailiff's fee on the decision/interest/reminder.
create table if not exists MDTWplatySzczegolyWITD (
    NrDec varchar(30) not null,
    NrWplaty int not null,
    NrSzczegolu int not null,
    NrRaty int null,
    NrUpomnienia varchar(30) null,
    RodzWplaty varchar(1) not null,
    Naleznosc numeric(10,2) not null default 0,
    TerminPlatnosci timestamp null,
    Opis varchar(200) null,
    Stawka numeric(10,2) null,
    IloscDni int null,
    DataOd timestamp null,
    DataDo timestamp null,
    Odsetki numeric(10,2) not null default 0,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrDec, NrWplaty, NrSzczegolu)
);

create table if not exists MDTUpomnieniaWITD (
    NrUpomnienia varchar(30) not null primary key,
    NrDec varchar(30) not null,
    DataWyst timestamp null,
    DataOtrz timestamp null,
    DataPlat timestamp null,
    Koszt numeric(10,2) null,
    Aktywne boolean not null default true,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTUpomnieniaAnulowaneWITD (
    NrUpomnienia varchar(30) not null primary key,
    NrDec varchar(30) not null,
    DataWyst timestamp null,
    DataOtrz timestamp null,
    DataPlat timestamp null,
    Koszt numeric(10,2) null,
    Uwagi varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists MDTUpomnieniaOdsetkiWITD (
    NrDec varchar(30) not null,
    NrUpomnienia varchar(30) not null,
    Lp int not null,
    Naleznosc numeric(10,2) not null default 0,
    Termin timestamp null,
    Opis varchar(200) null,
    Stawka numeric(10,2) null,
    IloscDni int null,
    DataOd timestamp null,
    DataDo timestamp null,
    Odsetki numeric(10,2) not null default 0,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrUpomnienia, Lp)
);

-- Kwota decyzji po zmianach na dzień: the amount in force on that day. The latest change in force
-- counts (enforcement title, then instalments, then court, then GITD appeal), each only when its
-- flag is set, its amount is given and its date (title, instalment ruling, court ruling, GITD
-- ruling) is unknown or not later than the day; otherwise the decision's own amount.
create or replace function dbo.MDTDecAktualnaKwotaNaDzienWITD(nr varchar, dzien timestamp) returns numeric
  language sql stable as $$
  select coalesce(
    case when d.WskTytul and d.KwotaTytul is not null and (d.DataTytul is null or d.DataTytul <= dzien) then d.KwotaTytul end,
    case when d.WskRaty and d.KwotaRaty is not null and (d.DataRozstRaty is null or d.DataRozstRaty <= dzien) then d.KwotaRaty end,
    case when d.WskSad and d.KwotaSad is not null and (d.DataRozstSad is null or d.DataRozstSad <= dzien) then d.KwotaSad end,
    case when d.WskGITD and d.KwotaGITD is not null and (d.DataRozstGITD is null or d.DataRozstGITD <= dzien) then d.KwotaGITD end,
    d.KwotaDecyzji, 0)
  from MDTDecyzjeWITD d where d.NrDec = nr $$;

-- Kwota decyzji po zmianach (today's amount).
create or replace function dbo.MDTDecAktualnaKwotaWITD(nr varchar) returns numeric
  language sql stable as $$ select dbo.MDTDecAktualnaKwotaNaDzienWITD(nr, 'infinity'::timestamp) $$;

-- Zapłacono na dzień: every payment to the decision made up to the day (amount, bailiff's fee and
-- bank charge), 0 when none.
create or replace function dbo.MDTDecZaplaconoNaDzienWITD(nr varchar, dzien timestamp) returns numeric
  language sql stable as $$
  select coalesce(sum(w.Kwota + w.OplataKomornicza + w.ProwizjaBankowa), 0)
  from MDTWplatyWITD w where w.NrDec = nr and (w.Data is null or w.Data <= dzien) $$;

-- Zapłacono: every payment to the decision so far.
create or replace function dbo.MDTDecZaplaconoWITD(nr varchar) returns numeric
  language sql stable as $$ select dbo.MDTDecZaplaconoNaDzienWITD(nr, 'infinity'::timestamp) $$;

-- Dane dodatkowe dłużnika (nazwa - wartość) i kolejne tytuły wykonawcze decyzji WITD.
create table if not exists MDTDaneDodatkowe (
    Dluznik int not null,
    Lp int not null,
    Nazwa varchar(100) null,
    Wartosc varchar(500) null,
    primary key (Dluznik, Lp)
);

create table if not exists MDTKolejneTytulyWITD (
    NrDec varchar(30) not null,
    Lp int not null,
    NrTyt varchar(40) null,
    DataTytul timestamp null,
    KwotaTytul numeric(10,2) null,
    Uwagi varchar(500) null,
    primary key (NrDec, Lp)
);

-- Korespondencja decyzji, kolejne tytuły wykonawcze i tytuł wykonawczy decyzji.
create table if not exists MDTKorespondencja (
    NrDec varchar(30) not null,
    Lp int not null,
    Data timestamp null,
    Opis varchar(500) null,
    primary key (NrDec, Lp)
);

create table if not exists MDTKolejneTytuly (
    NrDec varchar(30) not null,
    Lp int not null,
    NrTyt varchar(40) null,
    DataTytul timestamp null,
    KwotaTytul numeric(10,2) null,
    Uwagi varchar(500) null,
    primary key (NrDec, Lp)
);

create table if not exists MDTTytuly (
    NrDec varchar(30) not null primary key,
    NrTyt varchar(40) null,
    DataTytul timestamp null,
    KwotaTytul numeric(10,2) null
);

-- Zarządcy dróg (decyzje ważenia), korespondencja i kolejne tytuły decyzji ważenia.
create table if not exists MDTZarzDrog (
    IDPodm int not null primary key,
    Nazwa varchar(200) null
);
alter table MDTDecyzjeW add column if not exists ZarzDrogi int null;

create table if not exists MDTKorespondencjaW (
    NrDec varchar(30) not null,
    Lp int not null,
    Data timestamp null,
    Opis varchar(500) null,
    primary key (NrDec, Lp)
);

create table if not exists MDTKolejneTytulyW (
    NrDec varchar(30) not null,
    Lp int not null,
    NrTyt varchar(40) null,
    DataTytul timestamp null,
    KwotaTytul numeric(10,2) null,
    Uwagi varchar(500) null,
    primary key (NrDec, Lp)
);
