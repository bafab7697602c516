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

-- funkcje uzgadniania rejestrów VAT ze zbiorówką (kwoty rejestru porównywane z obrotami kont);
-- 165 i 170 liczy się dla stawki VAT wybranej we wzorcu
insert into FKVatFunkcje (WzrVatRodz, NrFunkcji, VatFunFunkcjaNz, IloscZnakow, LpPrezentacji, CzyDoWyboru, CzyDoUporzadkowania, CzyDoSumowania) values
    ('KontaRej', 150, 'Wartość brutto', 15, 1, true, false, true),
    ('KontaRej', 155, 'Wartość netto', 15, 2, true, false, true),
    ('KontaRej', 156, 'Kwota VAT', 15, 3, true, false, true),
    ('KontaRej', 165, 'Wartość netto wg stawki VAT', 15, 4, true, false, true),
    ('KontaRej', 170, 'Kwota VAT wg stawki VAT', 15, 5, true, false, true),
    ('KontaFak', 150, 'Wartość brutto', 15, 1, true, false, true),
    ('KontaFak', 155, 'Wartość netto', 15, 2, true, false, true),
    ('KontaFak', 156, 'Kwota VAT', 15, 3, true, false, true),
    ('KontaFak', 165, 'Wartość netto wg stawki VAT', 15, 4, true, false, true),
    ('KontaFak', 170, 'Kwota VAT wg stawki VAT', 15, 5, true, false, true)
on conflict do nothing;
