-- Invoice markers (Faktura.FAFaktNagZnaczniki in nfk): marker group and symbol of an invoice header (Lp 0) or line (Lp > 0)
create table if not exists FAFaktNagZnaczniki (
    RejestrFaktur varchar(10) not null,
    NrFaktury int not null,
    RokSprzedazy int not null,
    MiesiacSprzedazy int not null,
    Lp int not null default 0,
    ZnacznikiGrupa varchar(20) not null,
    ZnacznikiSymb varchar(20) not null,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, ZnacznikiGrupa, ZnacznikiSymb, Lp)
);
