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

-- wzorzec uzgadniania rejestrów VAT ze zbiorówką (wspólny, rodzaj KontaRej): kolumna 1 - wartość brutto rejestru z obrotami
-- Wn konta 201, kolumna 2 - wartość netto z obrotami Ma konta 700 (okno uzgadniania go wybiera; program nie ma okna, które
-- wzorce uzgadniania dopisuje)
insert into FKVATWzorce (OkresO, Operat, WzrVatSymb, WzrVatRodz, WzrVatNazwa, WzrVatOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
values (1, '', 'UZG-SPRZ', 'KontaRej', 'Sprzedaż: brutto - 201 Wn, netto - 700 Ma', '', true, 'INFRA', now(), 'INFRA', now())
on conflict do nothing;
insert into FKVatWzorceSzablonyUzgadnianie (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values
    (1, '', 'UZG-SPRZ', 'KontaRej', 1, 150, 'INFRA', now(), 'INFRA', now()),
    (1, '', 'UZG-SPRZ', 'KontaRej', 2, 155, 'INFRA', now(), 'INFRA', now())
on conflict do nothing;
insert into FKVatWzorceSzablonyUzgadnianieKonta (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, Konto, ZStrony, OperZaloz, DataCzasZaloz, Oper, DataCzas) values
    (1, '', 'UZG-SPRZ', 'KontaRej', 1, '201', 'WN', 'INFRA', now(), 'INFRA', now()),
    (1, '', 'UZG-SPRZ', 'KontaRej', 2, '700', 'MA', 'INFRA', now(), 'INFRA', now())
on conflict do nothing;

-- funkcje (kolumny) rejestrów VAT: dokumenty (VatFaktury), sumy rejestrów (VatRej) i rodzajów rejestrów (VatRdRej);
-- kwoty netto, VAT i brutto wszystkich stawek i wg stawek tabeli VAT
insert into FKVatFunkcje (WzrVatRodz, NrFunkcji, VatFunFunkcjaNz, IloscZnakow, LpPrezentacji, CzyDoWyboru, CzyDoUporzadkowania, CzyDoSumowania, TypKol, RodzajKwoty, PozVat) values
    ('VatFaktury', 1, 'Lp.', 5, 1, true, false, false, 'N', null, null),
    ('VatFaktury', 2, 'Rejestr VAT', 10, 2, true, true, false, 'T', null, null),
    ('VatFaktury', 3, 'Rodzaj rejestru VAT', 6, 3, true, true, false, 'T', null, null),
    ('VatFaktury', 4, 'Okres obrachunkowy', 8, 4, true, true, false, 'T', null, null),
    ('VatFaktury', 5, 'Okres podatkowy', 8, 5, true, true, false, 'T', null, null),
    ('VatFaktury', 10, 'Numer dowodu', 15, 6, true, true, false, 'T', null, null),
    ('VatFaktury', 11, 'Numer dokumentu', 20, 7, true, true, false, 'T', null, null),
    ('VatFaktury', 12, 'Data wystawienia', 10, 8, true, true, false, 'D', null, null),
    ('VatFaktury', 13, 'Data sprzedaży', 10, 9, true, true, false, 'D', null, null),
    ('VatFaktury', 14, 'Data wpływu', 10, 10, true, true, false, 'D', null, null),
    ('VatFaktury', 15, 'Data obowiązku VAT', 10, 11, true, true, false, 'D', null, null),
    ('VatFaktury', 20, 'Kontrahent', 15, 12, true, true, false, 'T', null, null),
    ('VatFaktury', 21, 'Nazwa kontrahenta', 40, 13, true, true, false, 'T', null, null),
    ('VatFaktury', 22, 'NIP', 13, 14, true, true, false, 'T', null, null),
    ('VatFaktury', 30, 'Treść', 40, 15, true, true, false, 'T', null, null),
    ('VatFaktury', 31, 'Funkcja kwalifikacji VAT', 8, 16, true, true, false, 'T', null, null),
    ('VatFaktury', 150, 'Wartość brutto', 15, 17, true, true, true, 'N', 'B', null),
    ('VatFaktury', 155, 'Wartość netto', 15, 18, true, true, true, 'N', 'N', null),
    ('VatFaktury', 156, 'Kwota VAT', 15, 19, true, true, true, 'N', 'V', null),
    ('VatFaktury', 201, 'Netto 23%', 15, 20, true, false, true, 'N', 'N', '23%'),
    ('VatFaktury', 202, 'VAT 23%', 15, 21, true, false, true, 'N', 'V', '23%'),
    ('VatFaktury', 211, 'Netto 8%', 15, 22, true, false, true, 'N', 'N', '8%'),
    ('VatFaktury', 212, 'VAT 8%', 15, 23, true, false, true, 'N', 'V', '8%'),
    ('VatFaktury', 221, 'Netto 5%', 15, 24, true, false, true, 'N', 'N', '5%'),
    ('VatFaktury', 222, 'VAT 5%', 15, 25, true, false, true, 'N', 'V', '5%'),
    ('VatFaktury', 231, 'Netto 0%', 15, 26, true, false, true, 'N', 'N', '0%'),
    ('VatFaktury', 241, 'Netto zwolnione', 15, 27, true, false, true, 'N', 'N', 'ZW'),
    ('VatFaktury', 251, 'Netto nie podlega', 15, 28, true, false, true, 'N', 'N', 'NO-S'),
    ('VatRej', 1, 'Lp.', 5, 1, true, false, false, 'N', null, null),
    ('VatRej', 2, 'Rejestr VAT', 10, 2, true, true, false, 'T', null, null),
    ('VatRej', 3, 'Rodzaj rejestru VAT', 6, 3, true, true, false, 'T', null, null),
    ('VatRej', 4, 'Okres obrachunkowy', 8, 4, true, true, false, 'T', null, null),
    ('VatRej', 5, 'Okres podatkowy', 8, 5, true, true, false, 'T', null, null),
    ('VatRej', 150, 'Wartość brutto', 15, 6, true, true, true, 'N', 'B', null),
    ('VatRej', 155, 'Wartość netto', 15, 7, true, true, true, 'N', 'N', null),
    ('VatRej', 156, 'Kwota VAT', 15, 8, true, true, true, 'N', 'V', null),
    ('VatRej', 201, 'Netto 23%', 15, 9, true, false, true, 'N', 'N', '23%'),
    ('VatRej', 202, 'VAT 23%', 15, 10, true, false, true, 'N', 'V', '23%'),
    ('VatRej', 211, 'Netto 8%', 15, 11, true, false, true, 'N', 'N', '8%'),
    ('VatRej', 212, 'VAT 8%', 15, 12, true, false, true, 'N', 'V', '8%'),
    ('VatRej', 221, 'Netto 5%', 15, 13, true, false, true, 'N', 'N', '5%'),
    ('VatRej', 222, 'VAT 5%', 15, 14, true, false, true, 'N', 'V', '5%'),
    ('VatRej', 231, 'Netto 0%', 15, 15, true, false, true, 'N', 'N', '0%'),
    ('VatRej', 241, 'Netto zwolnione', 15, 16, true, false, true, 'N', 'N', 'ZW'),
    ('VatRej', 251, 'Netto nie podlega', 15, 17, true, false, true, 'N', 'N', 'NO-S'),
    ('VatRdRej', 1, 'Lp.', 5, 1, true, false, false, 'N', null, null),
    ('VatRdRej', 3, 'Rodzaj rejestru VAT', 6, 2, true, true, false, 'T', null, null),
    ('VatRdRej', 4, 'Okres obrachunkowy', 8, 3, true, true, false, 'T', null, null),
    ('VatRdRej', 5, 'Okres podatkowy', 8, 4, true, true, false, 'T', null, null),
    ('VatRdRej', 150, 'Wartość brutto', 15, 5, true, true, true, 'N', 'B', null),
    ('VatRdRej', 155, 'Wartość netto', 15, 6, true, true, true, 'N', 'N', null),
    ('VatRdRej', 156, 'Kwota VAT', 15, 7, true, true, true, 'N', 'V', null),
    ('VatRdRej', 201, 'Netto 23%', 15, 8, true, false, true, 'N', 'N', '23%'),
    ('VatRdRej', 202, 'VAT 23%', 15, 9, true, false, true, 'N', 'V', '23%'),
    ('VatRdRej', 211, 'Netto 8%', 15, 10, true, false, true, 'N', 'N', '8%'),
    ('VatRdRej', 212, 'VAT 8%', 15, 11, true, false, true, 'N', 'V', '8%'),
    ('VatRdRej', 221, 'Netto 5%', 15, 12, true, false, true, 'N', 'N', '5%'),
    ('VatRdRej', 222, 'VAT 5%', 15, 13, true, false, true, 'N', 'V', '5%'),
    ('VatRdRej', 231, 'Netto 0%', 15, 14, true, false, true, 'N', 'N', '0%'),
    ('VatRdRej', 241, 'Netto zwolnione', 15, 15, true, false, true, 'N', 'N', 'ZW'),
    ('VatRdRej', 251, 'Netto nie podlega', 15, 16, true, false, true, 'N', 'N', 'NO-S')
on conflict do nothing;
