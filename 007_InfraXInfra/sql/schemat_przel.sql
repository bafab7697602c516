-- Infra.XInfra: historia sprawdzeń kont bankowych na białej liście podatników VAT (XBialeKontaRaport)
create table if not exists XBialeKontaRaport (
    Id serial primary key,
    Data timestamp not null,
    NIP varchar(20) not null,
    KontoBankowe varchar(40) not null,
    WynikSprawdzenia varchar(20) null,
    DataSprawdzenia timestamp null,
    SySlow varchar(3) null,
    SyKth varchar(20) null,
    Oper varchar(40) null,
    DataCzas timestamp null
);
