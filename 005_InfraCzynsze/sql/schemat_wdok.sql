-- Czynsze (005): rejestr dopłat (dotacji mieszkaniowych) lokatorów: lokator (lokal i lp lokatora, najemca), okres, w którym
-- dopłata przysługuje, miesięczna kwota i numer decyzji. PostgreSQL.
create table if not exists CZDoplaty (
    NrDoplaty int not null primary key,
    KodBudynku varchar(10) not null,
    NrDomu varchar(10) not null,
    NrLokalu varchar(10) not null,
    LpLokatora int not null,
    NajemcaSySlow varchar(10) null,
    NajemcaSyKth varchar(20) null,
    DataOd timestamp not null,
    DataDo timestamp null,
    KwotaDoplaty numeric(19,2) not null,
    NrDecyzji varchar(40) null,
    Uwagi varchar(255) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);
