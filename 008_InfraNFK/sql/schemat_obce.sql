-- Dowody przygotowane przez system MAGIC do zaksięgowania w FK ("Dekretacja z tabel MAGIC"): nagłówki i dekrety w kształcie
-- FKDowNag i FKDekrety; Oper: operator, dla którego dowód przygotowano. Po zaksięgowaniu wiersze są usuwane.
create table if not exists MagicDowNag (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    SyDanych varchar(40),
    OkresStatusRej smallint,
    DowodStatus varchar(40),
    SyRejestru varchar(40),
    SyDokumentu varchar(40),
    DowodLpDz int,
    DowodLpDzKolWpr int,
    DowodDtSporzadzenia timestamp,
    DowodDtOperacji timestamp,
    DowodDtWpisuWKsiegach timestamp,
    DowodTresc varchar(255),
    DowodOpis varchar(255),
    DowodObWN numeric(19,4),
    DowodObMA numeric(19,4),
    OperRejestrujacy varchar(40),
    DowodDtrejestracji timestamp,
    OperZatwierdzajacy varchar(40),
    DowodDtZatwierdzenia timestamp,
    OperKsiegujacy varchar(40),
    DowodDtKsiegowania timestamp,
    TrybEdycji boolean,
    OperEdycji varchar(40),
    DowodDtEdycji timestamp,
    Korekta boolean,
    DowKorOkresO smallint,
    DowKorMies smallint,
    DowKorRok smallint,
    DowKorDowodNr varchar(60),
    DowodNrStos int,
    BzBo boolean,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr)
);

create table if not exists MagicDekrety (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    DokLp smallint,
    DekretLpDz int,
    DekretDokNr varchar(60),
    DekretDokDtWys timestamp,
    DekretTresc varchar(255),
    DekretOpis varchar(255),
    KontoWN varchar(255),
    DekretKwotaWN numeric(19,4),
    KontoMA varchar(255),
    DekretKwotaMA numeric(19,4),
    PodatekWN varchar(1),
    DataZobPodWN timestamp,
    PodatekMA varchar(1),
    DataZobPodMA timestamp,
    RKursowaWN varchar(1),
    RKursowaMA varchar(1),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu)
);

-- Błąd ostatniej próby zaksięgowania dowodu MAGIC
alter table MagicDowNag add column if not exists ErrorInfo varchar(4000);
-- Jak VAT rodzaju rejestru ('2' - naliczony, inny - należny), czytany przy dekretacji dokumentów obcych systemów
alter table FKRejestryRodzaje add column if not exists JakVat varchar(1);
-- Bank tabeli kursów rejestru: symbol jak XTabKursowBanki.TKursuBank
alter table FKRejestry alter column TKursuBank type varchar(10) using TKursuBank::varchar;
