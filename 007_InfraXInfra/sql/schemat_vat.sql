-- Słownik formularzy podatkowych (Infra.XInfra.XSlFormularzePodatkowe): wzory formularzy PIT, CIT, VAT i JPK
create table if not exists XSlFormularzePodatkowe (
    SymbDeklaracji varchar(20) not null,
    Rok int not null,
    NumerWzoru int not null,
    NzFormularza varchar(200) null,
    OpisFormularza varchar(512) null,
    primary key (SymbDeklaracji, Rok, NumerWzoru)
);

-- Formy prawne (Infra.XInfra.XFormyPrawne): osoba prawna albo fizyczna (JPK: podmiot osoba fizyczna/niefizyczna)
create table if not exists XFormyPrawne (
    SyFormyPraw varchar(10) not null,
    Nazwa varchar(100) null,
    OsobaPrawna boolean not null default true,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (SyFormyPraw)
);
