-- Tabele, które czytają i zapisują funkcje 006 (Infra.KP, kadry i płace); typy jak je czyta kod

-- Umowy osób: TypUmowy '1' umowa o pracę; PodstDodat 'P' podstawowa, 'D' dodatkowa
create table if not exists KPKUPiC (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    PodstDodat varchar(1),
    KodUmowy varchar(10),
    DataUmowyOd timestamp,
    DataUmowyDo timestamp,
    DataZakoncz timestamp,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy)
);

-- Absencje; z wniosku e-usługi: SyDokumentu 'EU', NrDokumentu numer wniosku, akceptacja WniosekAkceptacja 'T'/'N'
create table if not exists KPAbsenc (
    TypUmowy varchar(1) not null,
    NrEwid int not null,
    NrAbsencji int not null,
    NrUmowy varchar(20),
    PodstDodat varchar(1),
    KodAbsencji varchar(10),
    DataOd timestamp,
    DataDo timestamp,
    DniKalend numeric(9,2),
    DniRobocze numeric(9,2),
    TrybUdzielenia varchar(1),
    Opis10 varchar(10),
    Zawiesza varchar(1),
    LLMMDD varchar(6),
    Anulowanie varchar(1),
    DataAnul timestamp,
    NrAbsAnul int,
    NrDokumentu varchar(20),
    SyDokumentu varchar(5),
    WniosekAkceptacja varchar(1),
    WniosekDataAkcept timestamp,
    WniosekData timestamp,
    WniosekOperAkcept varchar(10),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (TypUmowy, NrEwid, NrAbsencji)
);

-- Tabele Infra.XInfra, które czyta 006 (zakłada je ta część, która pierwsza ich potrzebuje; kolumny dopisuje każda)
create table if not exists XSlSkPl (
    SySlowSkPl varchar(3) not null,
    KodSkl varchar(10) not null,
    primary key (SySlowSkPl, KodSkl)
);
alter table XSlSkPl add column if not exists NazwaSkr varchar(40) null, add column if not exists TypSkPl varchar(1) null;

create table if not exists XKOP (
    SySlow varchar(3) not null,
    NrEwid int not null,
    primary key (SySlow, NrEwid)
);
alter table XKOP add column if not exists Nazwisko varchar(40) null, add column if not exists Imie1 varchar(30) null,
    add column if not exists PESEL varchar(11) null, add column if not exists DataUrodz timestamp null,
    add column if not exists Plec varchar(1) null, add column if not exists NIP varchar(20) null;

-- Zmiany (historia) umów: TypZmiany 'U' umowa, 'A' aneks, 'P' zmiana płacowa
create table if not exists KPKHP (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    DataZmiany timestamp not null,
    TypZmiany varchar(1),
    DataUmowy timestamp,
    KodUmowy varchar(10),
    Zaklad varchar(10),
    Komorka varchar(10),
    StanowPr varchar(10),
    SysWynagr varchar(10),
    MiejsceWypl varchar(10),
    MiejscePracy varchar(10),
    Kalendarz int,
    Etat varchar(10),
    DataWazn timestamp,
    NzSysWynagr varchar(40),
    NzMiejsceWypl varchar(40),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, DataZmiany)
);

-- Przydział umowy do kosztów od dnia
create table if not exists KPKUPiCStKosz (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    DataZmiany timestamp not null,
    SyZak varchar(10),
    SyStan varchar(10),
    KontoKosztow varchar(30),
    SyZlec varchar(20),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, DataZmiany)
);
