-- Stand-in for the document-template module ObInfDOK: its templates and its stored (filled) documents,
-- kept as text in the database that Start.UstawSrodowisko names.
create table if not exists DOKWzorce (
    Kategoria varchar(20) not null,
    Typ varchar(20) not null,
    Kod varchar(50) not null,
    Nazwa varchar(200) null,
    Tresc text null,
    DataCzas timestamp null,
    primary key (Kategoria, Typ, Kod)
);

create table if not exists DOKDokumenty (
    Kategoria varchar(20) not null,
    Typ varchar(20) not null,
    Id varchar(100) not null,
    Tresc text null,
    DataCzas timestamp null,
    primary key (Kategoria, Typ, Id)
);
