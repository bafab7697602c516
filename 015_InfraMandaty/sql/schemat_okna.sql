-- Tytuł wykonawczy decyzji: zapisany dokument tytułu (PDF albo nagłówek "eTW" e-formularza TW-1), kto i kiedy go zapisał
alter table MDTTytuly add column if not exists Dokument bytea null;
alter table MDTTytuly add column if not exists Oper varchar(20) null;
alter table MDTTytuly add column if not exists DataCzas timestamp null;

-- Tytuł wykonawczy decyzji WITD
create table if not exists MDTTytulyWITD (
    NrDec varchar(30) not null primary key,
    NrTyt varchar(40) null,
    DataTytul timestamp null,
    KwotaTytul numeric(10,2) null,
    Dokument bytea null,
    Oper varchar(20) null,
    DataCzas timestamp null
);
