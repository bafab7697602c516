-- Słownik formularzy podatkowych (Infra.XInfra.XSlFormularzePodatkowe): wzory formularzy PIT, CIT, VAT i JPK
create table if not exists XSlFormularzePodatkowe (
    SymbDeklaracji varchar(20) not null,
    Rok int not null,
    NumerWzoru int not null,
    NzFormularza varchar(200) null,
    OpisFormularza varchar(512) null,
    primary key (SymbDeklaracji, Rok, NumerWzoru)
);
