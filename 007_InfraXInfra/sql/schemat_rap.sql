-- Wykaz wydruków modułów w językach (Wydruki.Podstawy.XWydrukiWykJez): tytuły wydruku w wersji PL i ich tłumaczenia
create table if not exists XWydrukiWykJez (
    SyJezyka varchar(3) not null,
    SymbolModulu varchar(10) not null,
    SymbolWydruku varchar(50) not null,
    Tytul1 varchar(200),
    Tytul2 varchar(200),
    Tytul3 varchar(200),
    Tytul4 varchar(200),
    TytulSkrot varchar(200),
    WersjaOd varchar(20),
    Opis512 varchar(512),
    PlikDLL varchar(200),
    SciezkaKlasy varchar(200),
    NazwaMetody varchar(100),
    CzyWydrukZListy boolean,
    CzyTlumacz boolean,
    KluczUprawnienie varchar(100),
    DataCzasZaloz timestamp,
    DataCzas timestamp,
    primary key (SyJezyka, SymbolModulu, SymbolWydruku)
);

-- Nazwy kont planu kont w innych językach (Infra.XInfra.XTPKOpisJez)
create table if not exists XTPKOpisJez (
    OkresO int not null,
    Konto varchar(100) not null,
    SyJezyka varchar(3) not null,
    NzKonta varchar(255),
    NzPelnaKonta varchar(512),
    Oper varchar(30),
    DataCzas timestamp,
    primary key (OkresO, Konto, SyJezyka)
);

-- Konta przeciwstawne kont planu kont (Infra.XInfra.XTPKPrzeciwstawne): dla zestawu SyParam (grupa 110KPrzec
-- parametrów FKParGlob) i konta - konta przeciwstawne, których kwoty kartoteki i dzienniki pokazują przy dekrecie
create table if not exists XTPKPrzeciwstawne (
    OkresO int not null,
    SyParam varchar(30) not null,
    Konto varchar(100) not null,
    KontoPrzeciwstawne varchar(100) not null,
    Oper varchar(30),
    DataCzas timestamp,
    primary key (OkresO, SyParam, Konto, KontoPrzeciwstawne)
);
