-- Funkcje serwisowe NFK (okno funkcji serwisowych): grupy funkcji i funkcje grupy (symbol funkcji wskazuje funkcję okna). PostgreSQL.
create table if not exists FEldaNoGrupy (
    FunSerwGrupa varchar(40) not null primary key,
    FunRodz varchar(40),
    FunSerwGrupaNz varchar(255),
    FunSerwGrupaOpis varchar(255),
    Oper varchar(40),
    DataCzas timestamp
);

create table if not exists FEldaNoFunkcje (
    FunSerwGrupa varchar(40) not null,
    FunSerwSymbol varchar(40) not null,
    FunSerwTyt varchar(255),
    FunSerwOpis varchar(255),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (FunSerwGrupa, FunSerwSymbol)
);

-- Okno obiektów ewidencyjnych okresu: komentarz, blokada, założenie i atrybuty analityk budowanych z planu kont (kategoria R, konstrukcja P)
alter table FKObEw add column if not exists Komentarz512 varchar(512);
alter table FKObEw add column if not exists Blokada boolean;
alter table FKObEw add column if not exists OperZaloz varchar(40);
alter table FKObEw add column if not exists DataCzasZaloz timestamp;
alter table FKObEw add column if not exists WgZespolu varchar(100);
alter table FKObEw add column if not exists FormatAnal char(1);
alter table FKObEw add column if not exists Poziom int;
alter table FKObEw add column if not exists CzyZnakiRozdz boolean;

-- Nazwy kategorii słowników (XNagObEw.Kategoria) w językach; SyJezyka 'PL' - nazwa polska
create table if not exists XNagKategoriaJez (
    SyJezyka varchar(3) not null,
    Kategoria char(1) not null,
    NazwaJez varchar(100),
    primary key (SyJezyka, Kategoria)
);

-- Tabele kopiowane przy otwarciu okresu (OkresyObrachunkowe/NFKTabelaDoKopiowania), kolumny wg klas, które je czytają i zapisują
create table if not exists FKOkresyStatusyRejestracji (
    OkresO smallint not null,
    OkresStatusRej smallint not null,
    OpisStatusRej varchar(100),
    SymbolModulu varchar(10),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, OkresStatusRej)
);
create table if not exists FKDokumentyJez (
    OkresO smallint not null,
    SyJezyka varchar(3) not null,
    SyDokumentu varchar(10) not null,
    NazwaJez varchar(100),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SyJezyka, SyDokumentu)
);
create table if not exists FKGeneratorPKRodzaj (
    OkresO smallint not null,
    PKRodzaj varchar(20) not null,
    NzRodzaj varchar(100),
    OpisRodzaj varchar(255),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, PKRodzaj)
);
create table if not exists FKRozrachunkiWzorceJez (
    OkresO smallint not null,
    Operat varchar(40) not null,
    WzrRozrSymb varchar(20) not null,
    WzrRozrRodz varchar(10) not null,
    SyJezyka varchar(3) not null,
    WzrRozrNazwaJez varchar(100),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Operat, WzrRozrSymb, WzrRozrRodz, SyJezyka)
);
create table if not exists FKVatSymbOperacji (
    OkresO smallint not null,
    VatSymbOperacji varchar(10) not null,
    NzOperacji varchar(100),
    CzyWpisInstalacyjny boolean,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, VatSymbOperacji)
);
create table if not exists FKKragKosztowyRejestry (
    OkresO smallint not null,
    SyKregu varchar(10) not null,
    SyRejestru varchar(10) not null,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SyKregu, SyRejestru)
);
create table if not exists FKGeneratorPKAlgorytmy (
    OkresO smallint not null,
    Algorytm varchar(20) not null,
    NzAlgorytmu varchar(100),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Algorytm)
);
create table if not exists FKZnacznikiGrupa (
    OkresO smallint not null,
    ZnacznikiGrupa varchar(20) not null,
    ZnacznikiGrupaNz varchar(100),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, ZnacznikiGrupa)
);
