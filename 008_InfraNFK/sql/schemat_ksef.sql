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
