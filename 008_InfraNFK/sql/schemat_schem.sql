-- NFK: schematy dekretacji (SchematyDekretacji), generator poleceń księgowań (GeneratorPK), krąg kosztowy.
-- Kolejność kolumn jak w poleceniach "insert into FKSchemat... values (...)" kodu.
-- Klucze dekretów są "deferrable": przenumerowanie pozycji/dekretów (NrPozycjiKs = NrPozycjiKs + 1)
-- sprawdza unikalność po całym poleceniu, jak SQL Server.

create table if not exists FKSchematyWykaz (
    OkresO int not null,
    SySchematu varchar(20) not null,
    RdRejestru varchar(2) null,
    NzSchematu varchar(100) null,
    CzyOkresWaz boolean null,
    JakiOkresWaz char(1) null,
    DataWaznOd timestamp null,
    DataWaznDo timestamp null,
    SyRozrachTran varchar(2) null,
    CzySumaKonto boolean null,
    TrescSAlg varchar(20) null,
    TrescDoDekretu varchar(255) null,
    Opis255 varchar(255) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SySchematu)
);

create table if not exists FKSchematyDef (
    OkresO int not null,
    SySchematu varchar(20) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    RdRejestru varchar(2) null,
    DataWaznOd timestamp null,
    DataWaznDo timestamp null,
    KsRownolegle boolean null,
    KwotaAlg varchar(20) null,
    SyKlasyfPoz varchar(20) null,
    PozEwVat varchar(20) null,
    PozVat varchar(10) null,
    NzPozDok varchar(100) null,
    KwotaKod varchar(20) null,
    NzKwoty varchar(100) null,
    KwotaStala numeric(18,2) null,
    ProcKwoty numeric(9,4) null,
    KwotaZPozycji int null,
    KwotaZDekretu int null,
    KwotaZStrony varchar(2) null,
    ZnakWN char(1) null,
    KontoAlgWN varchar(20) null,
    KontoWN varchar(60) null,
    KontoObrazWN varchar(100) null,
    SyTabKonwWN varchar(20) null,
    CzyDefDUWN boolean null,
    ZnakMA char(1) null,
    KontoAlgMA varchar(20) null,
    KontoMA varchar(60) null,
    KontoObrazMA varchar(100) null,
    SyTabKonwMA varchar(20) null,
    CzyDefDUMA boolean null,
    TrescDAlg varchar(20) null,
    TrescDekretu varchar(255) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    JakKwotaOpiNie char(1) null,
    constraint PK_FKSchematyDef primary key (OkresO, SySchematu, NrPozycjiKs, NrDekretu) deferrable initially immediate
);

create table if not exists FKSchematyDefKont (
    OkresO int not null,
    SySchematu varchar(20) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    Poziom smallint not null,
    RdRejestru varchar(2) null,
    PoziomAlgWN varchar(20) null,
    PoziomKontoWN varchar(60) null,
    PoziomKontoObrazWN varchar(100) null,
    SySlowWN varchar(10) null,
    SyTabKonwWN varchar(20) null,
    PoziomAlgMA varchar(20) null,
    PoziomKontoMA varchar(60) null,
    PoziomKontoObrazMA varchar(100) null,
    SySlowMA varchar(10) null,
    SyTabKonwMA varchar(20) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    constraint PK_FKSchematyDefKont primary key (OkresO, SySchematu, NrPozycjiKs, NrDekretu, Poziom) deferrable initially immediate
);

create table if not exists FKSchematyDefDU (
    OkresO int not null,
    SySchematu varchar(20) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    LpDUSymbol smallint not null,
    SySlowWN varchar(10) null,
    SySlowMA varchar(10) null,
    RdRejestru varchar(2) null,
    DUSymbolWN varchar(40) null,
    DUSymbolAlgWN varchar(20) null,
    DUSymbolObrazWN varchar(100) null,
    ProcKwotyWN numeric(9,4) null,
    DUSymbolMA varchar(40) null,
    DUSymbolAlgMA varchar(20) null,
    DUSymbolObrazMA varchar(100) null,
    ProcKwotyMA numeric(9,4) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    constraint PK_FKSchematyDefDU primary key (OkresO, SySchematu, NrPozycjiKs, NrDekretu, LpDUSymbol) deferrable initially immediate
);

-- kwoty dokumentów, które dekretuje schemat (kod kwoty: numer, rodzaj rejestru i rodzaj kwoty, np. 10KA(KD))
create table if not exists FKKwotyDoDekretacji (
    OkresO int not null,
    KwotaKod varchar(20) not null,
    RdRejestru varchar(2) null,
    NzKwoty varchar(60) null,
    NzKwotySkrot varchar(20) null,
    CzyPozVat boolean null,
    Blokada boolean null,
    DataObowOd timestamp null,
    Opis255 varchar(255) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, KwotaKod)
);

create table if not exists FKKlasyfikatoryPozDok (
    OkresO int not null,
    RdRejestru varchar(2) not null,
    SyKlasyfPoz varchar(20) not null,
    NaPozDok varchar(35) null,
    Opis255 varchar(255) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, RdRejestru, SyKlasyfPoz)
);

-- kolejność kolumn jak w "insert into FKTPKDefinicjaKonta values (...)"
create table if not exists FKTPKDefinicjaKonta (
    OkresO int not null,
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
    primary key (OkresO, Konto)
);

create table if not exists FKKontaDU (
    OkresO int not null,
    Konto varchar(40) not null,
    SySlow varchar(10) not null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Konto, SySlow)
);

-- kolory części okien FK (ARGB)
create table if not exists FKParKolory (
    OkresO int not null,
    SyParam varchar(20) not null,
    NaParam varchar(100) null,
    KolorDomyslny int null,
    KolorStosowany int null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyParam)
);

-- funkcje etykiet (kwoty grup etykiet generatora PK i CAS) z parametrami
create table if not exists FKEtykietyFunkcjeWyk (
    OkresO int not null,
    GrupaEtykiet varchar(20) not null,
    KodFunkcjiEtykiet varchar(20) not null,
    NzFunkcjiEtykiet varchar(150) null,
    TypFunkcji char(1) null,
    Precyzja smallint null,
    WyborKontSymbDef varchar(40) null,
    WyborKontOperator varchar(40) null,
    WyborDokSymbDef varchar(40) null,
    WyborDokOperator varchar(40) null,
    WyborObEwSymbDef varchar(40) null,
    WyborObEwOperator varchar(40) null,
    FunkcjaObrotySalda varchar(40) null,
    WzrRozrRodz varchar(40) null,
    NrFunkcjiRozrach int null,
    WzrVatRodz varchar(40) null,
    NrFunkcjiVat int null,
    WzrPismRodz varchar(40) null,
    NrFunkcjiPism int null,
    Wyrazenie varchar(2000) null,
    ProcKwoty numeric(9,4) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaEtykiet, KodFunkcjiEtykiet)
);

create table if not exists FKEtykietyFunkcjeParam (
    OkresO int not null,
    GrupaEtykiet varchar(20) not null,
    KodFunkcjiEtykiet varchar(20) not null,
    TypFunkcji char(1) not null,
    SymbParam varchar(20) not null,
    WartParam varchar(2000) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, TypFunkcji, SymbParam)
);

-- kręgi kosztowe i ich definicje (grupy kont z akcją)
create table if not exists FKKragKosztowyWyk (
    OkresO int not null,
    SyKregu varchar(20) not null,
    NzKregu varchar(100) null,
    KontoAnalR varchar(1) null,
    Opis255 varchar(255) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyKregu)
);

create table if not exists FKKragKosztowyDef (
    OkresO int not null,
    SyKregu varchar(20) not null,
    KragAlg char(1) null,
    KragGrupa varchar(10) not null,
    KragNzGrupy varchar(100) null,
    KragAkcja char(1) not null,
    KontoMaska varchar(60) not null,
    KontoOpis varchar(100) null,
    Konto varchar(60) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SyKregu, KragGrupa, KragAkcja, KontoMaska)
);

-- schematy generatora poleceń księgowań (PK) i ich definicje
create table if not exists FKGeneratorPKWykaz (
    OkresO int not null,
    PKSymbol varchar(20) not null,
    Nazwa varchar(100) null,
    Kolejnosc smallint null,
    OkresOEtykiet int null,
    GrupaEtykiet varchar(20) null,
    Algorytm varchar(20) null,
    CzyOkresWazn boolean null,
    JakiOkresWazn varchar(1) null,
    DataWaznOd timestamp null,
    DataWaznDo timestamp null,
    Opis255 varchar(255) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    CzySumaKonto boolean not null default false,
    primary key (OkresO, PKSymbol)
);

create table if not exists FKGeneratorPKDef (
    OkresO int not null,
    PKSymbol varchar(20) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    Kolejnosc smallint null,
    OkresOEtykiety int null,
    GrupaEtykiet varchar(20) null,
    KodFunkcjiEtykiet varchar(20) null,
    KwotaAlg varchar(20) null,
    KwotaStala numeric(18,2) null,
    ZnakWN char(1) null,
    PKPozycjaWN varchar(20) null,
    PKKontoWN varchar(60) null,
    PKPodatekWN varchar(20) null,
    PKPodatekAlgWN varchar(20) null,
    PKDataZobPodWN timestamp null,
    ZnakMA char(1) null,
    PKPozycjaMA varchar(20) null,
    PKKontoMA varchar(60) null,
    PKPodatekMA varchar(20) null,
    PKPodatekAlgMA varchar(20) null,
    PKDataZobPodMA timestamp null,
    PKAlgTrescdekret varchar(20) null,
    PKTrescDekret varchar(255) null,
    PKAlgOpisDekret varchar(20) null,
    PKOpisDekret varchar(255) null,
    PKAlgDokNr varchar(20) null,
    PKAlgDokDtWys varchar(20) null,
    CzySumaKonto boolean null,
    DataWaznOd timestamp null,
    DataWaznDo timestamp null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, PKSymbol, NrPozycjiKs, NrDekretu)
);

create table if not exists FKEtykietyFunkcjeJakKonta (
    OkresO int not null,
    GrupaEtykiet varchar(20) not null,
    KodFunkcjiEtykiet varchar(20) not null,
    Lp int not null,
    KontoPodstawy varchar(40) null,
    OkresODocelowy int null,
    KontoDocelowe varchar(40) null,
    ProcKwoty numeric(9,4) null,
    Opis varchar(150) null,
    Wskaznik char(1) null,
    SyTabWsk varchar(20) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, Lp)
);

-- tłumaczenie słowników kont podstawy na słowniki kont docelowych funkcji etykiet (generator PK)
create table if not exists FKEtykietyFunkcjeJakSlowniki (
    OkresO int not null,
    GrupaEtykiet varchar(20) not null,
    KodFunkcjiEtykiet varchar(20) not null,
    Lp int not null,
    SySlowPodstawy varchar(20) null,
    AlgZmian varchar(20) null,
    OkresODocelowy int null,
    SySlowDocelowy varchar(20) null,
    SyTabKonw varchar(20) null,
    SyTabWsk varchar(20) null,
    Analityka varchar(40) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, Lp)
);

-- gdzie funkcja etykiet może księgować: rodzaj informacji R (rodzaj konta B/T/P), S (słownik), K (konto)
create table if not exists FKEtykietyFunkcjeGdzie (
    OkresO int not null,
    GrupaEtykiet varchar(20) not null,
    KodFunkcjiEtykiet varchar(20) not null,
    RodzajInf char(1) not null,
    Lp int not null,
    OkresODocelowy int null,
    SySlow varchar(20) null,
    Konto varchar(40) null,
    Opcje varchar(20) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, RodzajInf, Lp)
);
