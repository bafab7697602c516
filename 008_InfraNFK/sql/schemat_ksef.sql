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
