-- Słownik rodzajów dokumentów kasowych
insert into KASASlowRodzajeDok (SyRodzDokumentu, NazwaDokumentu) values
    ('KP', 'Kasa przyjmie'),
    ('KW', 'Kasa wypłaci')
on conflict do nothing;
