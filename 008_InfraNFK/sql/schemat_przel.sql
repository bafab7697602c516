-- NFK: przelewy (home banking) i wyciągi bankowe. Kolejność kolumn jak w poleceniach "insert into HB... values (...)" kodu.

-- Parametry modułu INFRA HOMEBANK w okresie (grupy parametrów: pliki, klasyfikacja budżetowa, przelewy)
create table if not exists HBParGlob (
    OkresO int not null,
    SyParam varchar(30) not null,
    Typ char(1) null,
    NaParam varchar(100) null,
    SyGrupy varchar(20) null,
    NaGrupy varchar(60) null,
    TekstParam varchar(255) null,
    DodOpisParam varchar(255) null,
    TabelaListaWartosci varchar(60) null,
    Status varchar(10) null,
    Aktywna boolean null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyParam)
);
