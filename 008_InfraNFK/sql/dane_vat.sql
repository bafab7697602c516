-- NFK, formularze podatkowe: wzory formularzy, które tworzy katalog formularzy FK (Infra.NFK.FormularzePodatkowe.Katalog)
insert into XSlFormularzePodatkowe (SymbDeklaracji, Rok, NumerWzoru, NzFormularza) values
    ('JPK_V7M', 2020, 1, 'Ewidencja VAT z deklaracją VAT-7 - miesięczna'),
    ('JPK_V7M', 2022, 2, 'Ewidencja VAT z deklaracją VAT-7 - miesięczna'),
    ('JPK_V7M', 2026, 3, 'Ewidencja VAT z deklaracją VAT-7 - miesięczna'),
    ('JPK_V7K', 2020, 1, 'Ewidencja VAT z deklaracją VAT-7K - kwartalna'),
    ('JPK_V7K', 2022, 2, 'Ewidencja VAT z deklaracją VAT-7K - kwartalna'),
    ('JPK_V7K', 2026, 3, 'Ewidencja VAT z deklaracją VAT-7K - kwartalna'),
    ('JPK_VAT', 2016, 1, 'Jednolity plik kontrolny - ewidencja VAT'),
    ('JPK_VAT', 2016, 2, 'Jednolity plik kontrolny - ewidencja VAT'),
    ('JPK_VAT', 2017, 3, 'Jednolity plik kontrolny - ewidencja VAT'),
    ('JPK_KR', 2016, 1, 'Jednolity plik kontrolny - księgi rachunkowe'),
    ('VAT-7', 2019, 19, 'Deklaracja dla podatku od towarów i usług'),
    ('VAT-7', 2020, 20, 'Deklaracja dla podatku od towarów i usług'),
    ('VAT-UE', 2017, 4, 'Informacja podsumowująca o dokonanych wewnątrzwspólnotowych transakcjach'),
    ('VAT-UE', 2020, 5, 'Informacja podsumowująca o dokonanych wewnątrzwspólnotowych transakcjach')
on conflict do nothing;
