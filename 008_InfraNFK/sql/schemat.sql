-- NFK (księgowość): słowniki i tabele, które czytają i zapisują funkcje części 008

create table if not exists FKGrupyDok (
    OkresO int not null,
    GrupaDok varchar(10) not null,
    LpPrezentacji int null,
    NzGrupyDok varchar(100) null,
    Komentarz512 varchar(512) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaDok)
);

-- kolejność kolumn jak w poleceniach "insert into FKFormatyNumDok values (...)"
create table if not exists FKFormatyNumDok (
    OkresO int not null,
    GrupaDok varchar(10) not null,
    SyFormatuNum varchar(20) not null,
    NzFormatuNum varchar(50) null,
    DlFormatuNum smallint null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaDok, SyFormatuNum)
);

create table if not exists FKEtykietyGrupy (
    GrupaEtykiet varchar(20) not null primary key,
    TypGrEtykiet char(1) null,
    NzGrupy varchar(150) null,
    OpisGrupy text null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null
);

create table if not exists FKWykazWzorceTPK (
    SymbolWzorca smallint not null primary key,
    NzWzorca varchar(100) null,
    Opis512 varchar(512) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null
);

create table if not exists FKTPKDefinicjaKontaWzorce (
    SymbolWzorca smallint not null,
    Konto varchar(40) not null,
    Poziom smallint null,
    RodzDefAnal char(1) null,
    RodzAktWgListy char(1) null,
    SySlow varchar(20) null,
    TypSymb char(1) null,
    DlSymb smallint null,
    Obraz varchar(100) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (SymbolWzorca, Konto)
);

create table if not exists FKWykazProjektyTPK (
    SymbolProjektu smallint not null primary key,
    NzProjektu varchar(100) null,
    Opis512 varchar(512) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null
);

create table if not exists FKTPKDefinicjaKontaProjekty (
    SymbolProjektu smallint not null,
    Konto varchar(40) not null,
    Poziom smallint null,
    RodzDefAnal char(1) null,
    RodzAktWgListy char(1) null,
    SySlow varchar(20) null,
    TypSymb char(1) null,
    DlSymb smallint null,
    Obraz varchar(100) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (SymbolProjektu, Konto)
);

-- konta planu kont przygotowywane w projektach TPK
create table if not exists XTPKProjekty (
    SymbolProjektu smallint not null,
    Konto varchar(40) not null,
    NzKonta varchar(150) null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (SymbolProjektu, Konto)
);

create table if not exists FKRozrachTran (
    OkresO int not null,
    SyRozrachTran varchar(2) not null,
    NzRozrachTran varchar(33) null,
    RozrachTran char(1) null,
    RozrachZaplata boolean null,
    DniDoZaplaty smallint null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyRozrachTran)
);

create table if not exists FKOpisyDekrety (
    SyRejestru varchar(10) not null,
    OpisTresc varchar(200) not null,
    OpisDowod boolean null,
    OpisDekret boolean null,
    OpisDokument boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (SyRejestru, OpisTresc)
);

create table if not exists FKRejestryRodzaje (
    OkresO int not null,
    RdRejestru varchar(2) not null,
    NzRodzRej varchar(50) null,
    LpPrezentacji int null,
    RdDziennika char(1) null,
    ObrazBin bytea null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, RdRejestru)
);

create table if not exists FKRejestryRodzajeJez (
    OkresO int not null,
    SyJezyka varchar(3) not null,
    RdRejestru varchar(2) not null,
    NazwaJez varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyJezyka, RdRejestru)
);

-- języki wersji językowych (Infra.XInfra.XJezyki)
create table if not exists XJezyki (
    SyJezyka varchar(3) not null primary key,
    NzJezyka varchar(50) null,
    Oper varchar(40) null,
    DataCzas timestamp null
);

create table if not exists FKFunKwVat (
    RokObOd smallint not null,
    McObOd smallint not null,
    SyFunKwVat varchar(10) not null,
    JakiVat char(1) null,
    NzFunkcji1 varchar(100) null,
    NzFunkcji2 varchar(100) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (RokObOd, McObOd, SyFunKwVat)
);

create table if not exists FKFunKwVatJez (
    RokObOd smallint not null,
    McObOd smallint not null,
    SyJezyka varchar(3) not null,
    JakiVat char(1) null,
    SyFunKwVat varchar(10) not null,
    NzFunkcjiJez1 varchar(100) null,
    NzFunkcjiJez2 varchar(100) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (SyJezyka, SyFunKwVat)
);

create table if not exists FKDowUstawieniaOperator (
    OkresO int not null,
    Login varchar(40) not null,
    GrupaKth varchar(20) null,
    CzyGrupaKth boolean null,
    SyDokumentu varchar(20) null,
    CzySyDokumentu boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Login)
);

create table if not exists FKTresciDekrety (
    GrupaTresci char(1) not null,
    Tresc varchar(200) not null,
    Opis255 varchar(255) null,
    TrescDowod boolean null,
    TrescDekret boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (GrupaTresci, Tresc)
);

-- rejestry księgowe; kolejność kolumn jak w poleceniach "insert into FKRejestry values (...)"
create table if not exists FKRejestry (
    OkresO int not null,
    RdRejestru varchar(2) null,
    SyRejestru varchar(10) not null,
    RdDziennika char(1) null,
    NzRejestru varchar(60) null,
    LpRejestru int null,
    SySlow varchar(10) null,
    JakWaluta char(1) null,
    SyWaluty varchar(3) null,
    JakDataVat varchar(20) null,
    TKursuBank smallint null,
    CzyDokVat boolean null,
    JakKsDokument char(1) null,
    SyAutoDekret varchar(20) null,
    JakNumeracja char(1) null,
    JakOkresNum char(1) null,
    SyFormatuNum varchar(20) null,
    Obraz bytea null,
    GrupaDok varchar(10) null,
    Opis varchar(512) null,
    CzyAktywny boolean null,
    RdVat char(1) null,
    SyRejestruVat varchar(10) null,
    SyFunKwVat varchar(10) null,
    SyStawkiVat varchar(10) null,
    DekretTermZapl varchar(20) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyRejestru)
);

create table if not exists FKStosNumDok (
    OkresO int not null,
    GrupaDok varchar(10) not null,
    Rok smallint not null,
    Mies smallint not null,
    KluczNumeracji varchar(20) not null,
    Numer int null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaDok, Rok, Mies, KluczNumeracji)
);

create table if not exists FKDokumenty (
    OkresO int not null,
    SyDokumentu varchar(10) not null,
    NzDokumentu varchar(60) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyDokumentu)
);

create table if not exists FKRejestryDokumenty (
    OkresO int not null,
    SyRejestru varchar(10) not null,
    SyDokumentu varchar(10) not null,
    CzyWpisInstalacyjny boolean null,
    Blokada boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyRejestru, SyDokumentu)
);

-- obiekty ewidencyjne FK okresu (nazwy w XNagObEw)
create table if not exists FKObEw (
    OkresO int not null,
    SySlow varchar(10) not null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SySlow)
);

create table if not exists FKRejestryObEw (
    OkresO int not null,
    SyRejestru varchar(10) not null,
    SySlow varchar(10) not null,
    CzyWpisInstalacyjny boolean null,
    Blokada boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyRejestru, SySlow)
);

create table if not exists FKRejestryJez (
    OkresO int not null,
    SyJezyka varchar(3) not null,
    SyRejestru varchar(10) not null,
    NzRejestruJez varchar(60) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyJezyka, SyRejestru)
);

create table if not exists FKRejestryKonta (
    OkresO int not null,
    SyRejestru varchar(10) not null,
    Konto varchar(40) null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyRejestru)
);

create table if not exists FKZrodloDanych (
    OkresO int not null,
    SyDanych varchar(10) not null,
    NzZrodlaDanych varchar(60) null,
    Komentarz512 varchar(512) null,
    Infra boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyDanych)
);

create table if not exists FKParGlob (
    OkresO int not null,
    SyParam varchar(30) not null,
    Typ char(1) null,
    NaParam varchar(200) null,
    SyGrupy varchar(20) null,
    NaGrupy varchar(100) null,
    TekstParam varchar(512) null,
    DodOpisParam varchar(512) null,
    Status varchar(10) null,
    Aktywna boolean null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyParam)
);
