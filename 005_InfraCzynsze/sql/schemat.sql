-- Czynsze (005): słowniki czynszowe (formy własności, grupy składników, składniki, cenniki budynków, ulice, budynki,
-- lokale, lokatorzy), naliczenia miesięczne, dopłaty i parametry modułu
create table if not exists CZParGlob (
    SyParam varchar(20) not null primary key,
    NaParam varchar(100) null,
    WartoscParam varchar(200) null
);

create table if not exists CZFormyWlasnosci (
    KodFormy varchar(5) not null primary key,
    NazwaFormy varchar(60) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists CZGrupySkladnikow (
    TypGrupy varchar(1) not null,
    GrupaSkladnikow varchar(5) not null,
    NzGrupy varchar(60) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (TypGrupy, GrupaSkladnikow)
);

create table if not exists CZSkladniki (
    KodSkladnika varchar(5) not null primary key,
    NazwaSkladnika varchar(60) null,
    NrCennika int null,
    JednostkaNaliczenia varchar(1) null,
    ProcVat int null,
    GrupaOplatDoFaktury varchar(5) null,
    GrupaOplatDoKosztow varchar(5) null,
    GrupaOplatDoZawiad varchar(5) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists CZCennikiBudynki (
    NrCennika int not null,
    KodBudynku varchar(10) not null,
    KodSkladnika varchar(5) not null,
    DataCeny timestamp not null,
    Cena numeric(19,4) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (NrCennika, KodBudynku, KodSkladnika, DataCeny)
);

create table if not exists CZSlUlic (
    NrMiasta int not null,
    KodUlicy int not null,
    Ulica varchar(60) null,
    primary key (NrMiasta, KodUlicy)
);

create table if not exists CZBudynki (
    KodBudynku varchar(10) not null primary key,
    KodMiasta int null,
    KodUlicy int null,
    NazwaBudynku varchar(60) null
);

create table if not exists CZLokale (
    KodBudynku varchar(10) not null,
    NrDomu varchar(10) not null,
    NrLokalu varchar(10) not null,
    Powierzchnia numeric(10,2) null,
    LiczbaOsob int null,
    primary key (KodBudynku, NrDomu, NrLokalu)
);

create table if not exists CZLokaleZmiany (
    KodBudynku varchar(10) not null,
    NrDomu varchar(10) not null,
    NrLokalu varchar(10) not null,
    DataZmiany timestamp not null,
    OpisZmiany varchar(200) null,
    Oper varchar(10) null,
    primary key (KodBudynku, NrDomu, NrLokalu, DataZmiany)
);

create table if not exists CZLokatorzy (
    KodBudynku varchar(10) not null,
    NrDomu varchar(10) not null,
    NrLokalu varchar(10) not null,
    LpLokatora int not null,
    NajemcaSySlow varchar(10) null,
    NajemcaSyKth varchar(20) null,
    NrUmowy varchar(20) null,
    KodFormy varchar(5) null,
    DataOd timestamp null,
    DataDo timestamp null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (KodBudynku, NrDomu, NrLokalu, LpLokatora)
);

create table if not exists CZNaliczeniaMc (
    Rok int not null,
    Mc int not null,
    KodBudynku varchar(10) not null,
    NrDomu varchar(10) not null,
    NrLokalu varchar(10) not null,
    LpLokatora int not null,
    KodSkladnika varchar(5) not null,
    NrDowodu varchar(20) not null,
    RodzajDokumentu varchar(2) null,
    CzyDokumentKorekty boolean null,
    CzyPozKorygowana boolean null,
    DataWystawienia timestamp null,
    TerminZap timestamp null,
    OdDnia timestamp null,
    DoDnia timestamp null,
    Ilosc numeric(19,4) null,
    CenaNetto numeric(19,4) null,
    CenaBrutto numeric(19,4) null,
    WartoscNetto numeric(19,4) null,
    WartoscVat numeric(19,4) null,
    WartoscBrutto numeric(19,4) null,
    ProcVat int null,
    PozVat varchar(10) null,
    KodObliczen varchar(1) null,
    McKorygowany int null,
    RokKorygowany int null,
    NrDowKoryg varchar(20) null,
    RodzajNaleznosci varchar(5) null,
    RodzajPoboru varchar(5) null,
    SySlowPlatnika varchar(10) null,
    SyKthPlatnika varchar(20) null,
    SyRejestru varchar(10) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (Rok, Mc, KodBudynku, NrDomu, NrLokalu, LpLokatora, KodSkladnika, NrDowodu)
);
