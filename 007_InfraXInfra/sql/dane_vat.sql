-- Formy prawne: osoba fizyczna (F) i spółki
insert into XFormyPrawne (SyFormyPraw, Nazwa, OsobaPrawna) values
    ('F', 'Osoba fizyczna', false), ('SC', 'Spółka cywilna', true), ('SPZOO', 'Spółka z ograniczoną odpowiedzialnością', true),
    ('SA', 'Spółka akcyjna', true)
on conflict do nothing;
