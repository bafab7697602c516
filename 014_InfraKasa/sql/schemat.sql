-- Kasa (014): raporty kasowe, dokumenty kasowe (KP, KW, …) z pozycjami, parametry kas, rodzaje dokumentów

-- Parametry kasy (rejestru kasowego) w okresie: ostatnie numery wspólnej numeracji KP i KW
create table if not exists KASAParametry (
    OkresO smallint not null,
    SyRejestru varchar(10) not null,
    NrOstatniKP int null,
    NrOstatniKW int null,
    primary key (OkresO, SyRejestru)
);

-- Słownik rodzajów dokumentów kasowych
create table if not exists KASASlowRodzajeDok (
    SyRodzDokumentu varchar(10) not null primary key,
    NazwaDokumentu varchar(100) null
);

-- Rodzaje dokumentów kasy w okresie: działanie (P przychód, R rozchód), własna numeracja, klasyfikacja pozycji
create table if not exists KASARodzajeDok (
    OkresO smallint not null,
    SyRejestru varchar(10) not null,
    SyRodzDokumentu varchar(10) not null,
    Dzialanie char(1) not null,
    NumeracjaWlasna boolean not null default false,
    NrOstatniDokumentu int null,
    CzySchematDekDoPozycji boolean not null default false,
    primary key (OkresO, SyRejestru, SyRodzDokumentu)
);

-- Raporty kasowe: numer kolejny w kasie, podrejestr (słownik i analityka), daty, waluta, saldo początkowe, obroty
create table if not exists KASARaportyObroty (
    OkresO smallint not null,
    SyRejestru varchar(10) not null,
    NrKolejnyRK int not null,
    SySlowObEw varchar(10) not null default '',
    SyAnalObEw varchar(30) not null default '',
    DataOtwarcia timestamp null,
    DataZamkniecia timestamp null,
    SyWaluty varchar(3) null,
    SaldoPoczatkowe numeric(15,2) null,
    ObrotyWn numeric(15,2) null,
    ObrotyMa numeric(15,2) null,
    primary key (OkresO, SyRejestru, NrKolejnyRK, SySlowObEw, SyAnalObEw)
);

-- Dokumenty kasowe: pozycja w raporcie, rodzaj i numer, komu, kwoty, kurs, wpłacający, kasjer
create table if not exists KASADokumentyNaglowki (
    OkresO smallint not null,
    SyRejestru varchar(10) not null,
    NrKolejnyRK int not null,
    LpPozycjiRaportu int not null,
    SySlowObEw varchar(10) null,
    SyAnalObEw varchar(30) null,
    SyRodzDokumentu varchar(10) null,
    NrDokumentu int null,
    DataOperacji timestamp null,
    Dzialanie char(1) null,
    SySlowKthOsoby varchar(10) null,
    SyKth varchar(20) null,
    NrEwidOsoby int null,
    NazwaKthOsoby varchar(300) null,
    AdresKthOsoby varchar(300) null,
    KwotaWn numeric(15,2) null,
    KwotaMa numeric(15,2) null,
    WskaznikDekretacji boolean null,
    WskaznikDrukowania boolean null,
    KursWaluty numeric(12,6) null,
    DataKursuWaluty timestamp null,
    KwotaOperacjiPLN numeric(15,2) null,
    NazwiskoImieKlienta varchar(100) null,
    RodzDokIdKlienta varchar(30) null,
    NrDokIdKlienta varchar(30) null,
    OrganWydajacyDokId varchar(100) null,
    OperKasjer varchar(20) null,
    NazwiskoImieKasjera varchar(100) null,
    BlokadaEdycji boolean null,
    primary key (OkresO, SyRejestru, NrKolejnyRK, LpPozycjiRaportu)
);

-- Pozycje (operacje) dokumentów kasowych
create table if not exists KASADokumentyPozycje (
    OkresO smallint not null,
    SyRejestru varchar(10) not null,
    NrKolejnyRK int not null,
    LpPozycjiRaportu int not null,
    LpOperacji smallint not null,
    KwotaWn numeric(15,2) null,
    KwotaMa numeric(15,2) null,
    TrescOperacji varchar(255) null,
    SyDokRozrach varchar(10) null,
    NrDokumentuKth varchar(60) null,
    InfoDotyczy varchar(100) null,
    SySlowDotyczy varchar(10) null,
    SyAnalDotyczy varchar(30) null,
    OperKasjer varchar(20) null,
    NazwiskoImieKasjera varchar(100) null,
    SyKlasyfPoz varchar(20) null,
    primary key (OkresO, SyRejestru, NrKolejnyRK, LpPozycjiRaportu, LpOperacji)
);

-- Klasyfikacje pozycji rodzajów dokumentów kasy i ich schematy dekretacji
create table if not exists KASAPozycjeSchematy (
    OkresO smallint not null,
    SyRejestru varchar(10) not null,
    SyRodzDokumentu varchar(10) not null,
    SyKlasyfPoz varchar(20) not null,
    SySchematu varchar(20) null,
    Oper varchar(20) null,
    DataCzas timestamp null,
    primary key (OkresO, SyRejestru, SyRodzDokumentu, SyKlasyfPoz)
);
