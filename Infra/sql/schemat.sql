-- Użytkownicy systemu i ich uprawnienia (logowanie: Infra.Bezpieczenstwo.Logowanie)
create table if not exists XUzytkownicy (
    Login varchar(10) not null primary key,
    Opis varchar(100) null,
    Haslo varchar(64) not null,        -- SHA-256 z 'LOGIN:hasło', szesnastkowo
    Aktywny boolean not null default true
);

create table if not exists XUprawnienia (
    Login varchar(10) not null references XUzytkownicy(Login),
    Uprawnienie varchar(100) not null, -- człony rozdzielone '-', '*' pasuje do każdego, np. 'FK-SLOW-*'
    DataWaznosci timestamp null,
    Nadane boolean not null default true,
    Opis varchar(200) null,
    primary key (Login, Uprawnienie)
);
