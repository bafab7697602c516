-- Znaczniki dokumentów obcych przekazanych do księgowania (XIDokDoDZnaczniki): klucz dokumentu XIDokDoD, grupa i symbol znacznika
create table if not exists XIDokDoDZnaczniki (
    Rok int not null,
    RodzajDokumentow varchar(1) not null,
    NrSystemu varchar(1) not null,
    CzyZaksFK boolean not null default false,
    Info1 varchar(100) not null default '',
    Info2 varchar(100) not null default '',
    Info3 varchar(100) not null default '',
    NrDokumentu varchar(30) not null,
    Analityka varchar(30) not null default '',
    KluczGlowny varchar(30) not null default '',
    ZnacznikiGrupa varchar(10) not null,
    ZnacznikiSymb varchar(10) not null,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (Rok, RodzajDokumentow, NrSystemu, CzyZaksFK, Info1, Info2, Info3, NrDokumentu, Analityka, KluczGlowny, ZnacznikiGrupa, ZnacznikiSymb)
);

-- Dziennik zdarzeń programu (XLog: źródło, typ, grupa wpisów, wiadomość, operator), np. wpisy alertów naprawczych NFK. PostgreSQL.
create table if not exists XLog (
    Id serial primary key,
    Zrodlo varchar(50),
    Typ varchar(20),
    Grupa varchar(100),
    Wiadomosc text,
    OperPrac varchar(40),
    DataCzas timestamp
);

-- Słowniki kopiowane przy otwarciu okresu NFK (008 OkresyObrachunkowe/NFKTabelaDoKopiowania)
create table if not exists XSlAnalJez (
    OkresO smallint not null,
    SySlow varchar(10) not null,
    SyAnal varchar(40) not null,
    SyJezyka varchar(3) not null,
    NazwaJez varchar(255),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SySlow, SyAnal, SyJezyka)
);
create table if not exists XSlObiektyDekretacjiKP (
    OkresO smallint not null,
    SyObiektu varchar(20) not null,
    Konto varchar(40),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SyObiektu)
);
create table if not exists XSlObiektyDekretacjiKP2 (
    OkresO smallint not null,
    SyObiektu varchar(20) not null,
    Konto varchar(40),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SyObiektu)
);
