-- Faktura (012): rejestry, parametry modułu (dane firmy, miasto 1 i urząd 1471 z danych 007), stawki VAT okresu 1, kontrahenci i trzy dokumenty
-- sprzedaży ze stycznia bieżącego roku (dwie faktury i korekta), dla pliku JPK_FA i integracji MDF
insert into FARejFakt (RejestrFaktur, Nazwa, FormatNumeruFaktury, ZnakRozdzielenia, SposobNumeracji, RejWalut, RejKorekt, RejSprzedazy, Oper, DataCzas) values
    ('SADM', 'Sprzedaż - administracja', 'NMR', '/', 'M', false, false, true, 'ADMIN', now()),
    ('KSAD', 'Korekty sprzedaży - administracja', 'NMR', '/', 'M', false, true, true, 'ADMIN', now())
on conflict do nothing;
insert into FARejNrSyst (RejestrFaktur, NrSystemu, Oper, DataCzas) values ('SADM', '5', 'ADMIN', now()) on conflict do nothing;
insert into FAParGlob (SyParam, NaParam, WartoscParam, LpPrezentacji, Oper, DataCzas) values
    ('MDFLOGIN', 'Logowanie do MDF: MDFUser|MDFUserPassword|MDFAPIUser|MDFAPIUserPassword', 'firma|haslo|api|apihaslo', 1, 'ADMIN', now()),
    ('MDFADRES', 'Adres usługi MDF (WebAPI.asmx)', 'http://127.0.0.1:8765/WebAPI.asmx', 2, 'ADMIN', now()),
    ('FKDOKTRESC', 'Treść dokumentu przekazanego do FK', '1', 3, 'ADMIN', now()),
    ('MIEJSCEFAK', 'Miejsce wystawienia faktury', 'Warszawa', 4, 'ADMIN', now()),
    ('SPOSZAPSTART', 'Sposób zapłaty na nowej fakturze', 'P', 5, 'ADMIN', now())
on conflict do nothing;

insert into XSlMiast (NrMiasta, NMiasta, SyKraj, LpGmina, KodPoczt, Oper, DataCzas) values (2, 'Piaseczno', 'PL', 14651, '05-500', 'ADMIN', now())
on conflict do nothing;
insert into XTabVat (OkresO, PozVat, ProcVat) values
    (1, '23%', 23), (1, '8%', 8), (1, '5%', 5), (1, '4%', 4), (1, '0%', 0), (1, 'ZW', -1), (1, 'NO-S', -2)
on conflict do nothing;
insert into XSposobyZaplaty (SymbolZaplaty, Nazwa, CzyTermin) values ('P', 'Przelew', true), ('G', 'Gotówka', false) on conflict do nothing;

insert into XNagObEw (SySlow, NzSlow, Kategoria, Klasa, TypSymb, DlSymbUzyt) values ('KA', 'Odbiorcy', 'K', 'Infra.XInfra.XSlKth', 'A', 7) on conflict do nothing;
insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, NaKth5, NaKth6,
    KodPoczt, Ulica, NrDomu, NrLokalu, NIP, IdPocztaMiejsc, IdMiejscowosc) values
    ('KA', '0000001', 'F', 'PL', 'Kowalski Jan', 'Jan Kowalski', '', '', '', '', '', '00-001', 'Lipowa', '1', '2', '', 1, 1),
    ('KA', '0000002', 'P', 'PL', 'Beta', 'Beta Handel', ' Sp. z o.o.', '', '', '', '', '05-500', 'Leśna', '7', '', '526-000-12-46', 1, 2)
on conflict do nothing;
insert into XSlKthExtId (SySlow, SyKth, ExtId1) values ('KA', '0000001', '101'), ('KA', '0000002', '102')
on conflict do nothing;

insert into FAFaktNag (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, FormatNumeruFaktury, ZnakRozdzielajacy,
    DataSprzedazy, DataWystawienia, MiejsceWystawienia, SposobZaplaty, NazwaSposobuZaplaty, TypZaplaty, TerminZaplaty,
    WalutaSymbol, WalutaKwota, WalutaPrzelwZl, PrzetranDoFK, PlatnikSySlow, PlatnikSyKth, PlatnikTypKth, PlatnikSyKraj,
    PlatnikNaSkrKth, PlatnikNaKth1, PlatnikNaKth2, PlatnikKodPoczt, PlatnikMiejscowosc, PlatnikUlica, PlatnikNrDomu, PlatnikNIP,
    Oper, DataCzas)
select r.RejestrFaktur, k.Nr, extract(year from now())::int, 1, 'NMR', '/', make_date(extract(year from now())::int, 1, k.Dzien),
    make_date(extract(year from now())::int, 1, k.Dzien), 'Warszawa', 'P', 'Przelew', 'T', make_date(extract(year from now())::int, 1, 28),
    'PLN', k.Brutto, 1, false, 'KA', k.SyKth, k.Typ, 'PL', k.Skr, k.Nazwa1, k.Nazwa2, k.Kod, k.Miasto, k.Ulica, k.Dom, k.NIP, 'ADMIN', now()
from (values (1, 10, 177.00, '0000001', 'F', 'Kowalski Jan', 'Jan Kowalski', '', '00-001', 'Warszawa', 'Lipowa', '1', ''),
             (2, 12, 246.00, '0000002', 'P', 'Beta', 'Beta Handel', ' Sp. z o.o.', '05-500', 'Piaseczno', 'Leśna', '7', '5260001246'))
    as k(Nr, Dzien, Brutto, SyKth, Typ, Skr, Nazwa1, Nazwa2, Kod, Miasto, Ulica, Dom, NIP)
cross join (select 'SADM'::varchar as RejestrFaktur) r
on conflict do nothing;
insert into FAFaktPoz (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, KodCennika, NazwaPozycji1, NazwaPozycji2,
    NazwaPozycji3, NazwaPozycji4, NazwaPozycji5, JednostkaMiary, Ilosc, CenaJednostkowa, CenaPoUpuscie, NettoWartosc, PozVat,
    VatProcent, VatWartosc, NrLinii, Oper, DataCzas)
select 'SADM', p.Nr, extract(year from now())::int, 1, p.Lp, 'SADM', p.Nazwa, '', '', '', '', p.Jm, p.Ilosc, p.Cena, p.Cena,
    p.Netto, p.PozVat, p.Proc, p.Vat, p.Lp, 'ADMIN', now()
from (values (1, 1, 'Woda', 'm3', 10.0, 5.00, 50.00, '8%', 8.00, 4.00),
             (1, 2, 'Wymiana wodomierza', 'szt', 1.0, 100.00, 100.00, '23%', 23.00, 23.00),
             (2, 1, 'Przyłącze', 'szt', 1.0, 200.00, 200.00, '23%', 23.00, 46.00))
    as p(Nr, Lp, Nazwa, Jm, Ilosc, Cena, Netto, PozVat, Proc, Vat)
on conflict do nothing;
insert into FAKorNag (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, FormatNumeruKorekty, ZnakRozdzielajacy,
    RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, DataKorekty, PrzyczynaKorekty, PrzetranDoFK,
    PlatnikSySlow, PlatnikSyKth, PlatnikSyKraj, PlatnikNaSkrKth, PlatnikNaKth1, PlatnikNaKth2, PlatnikMiejscowosc, PlatnikUlica, PlatnikNIP, Oper, DataCzas)
values ('KSAD', 1, extract(year from now())::int, 1, 'NMR', '/', 'SADM', 2, extract(year from now())::int, 1,
    make_date(extract(year from now())::int, 1, 20), 'Rabat za opóźnienie', false,
    'KA', '0000002', 'PL', 'Beta', 'Beta Handel', ' Sp. z o.o.', 'Piaseczno', 'Leśna', '5260001246', 'ADMIN', now())
on conflict do nothing;
insert into FAKorPoz (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, Lp, KodCennika, NazwaPozycji1, NazwaPozycji2,
    NazwaPozycji3, NazwaPozycji4, NazwaPozycji5, JednostkaMiary, Ilosc, Cena, NettoWartosc, PozVat, VatProcent, VatWartosc, Oper, DataCzas)
values ('KSAD', 1, extract(year from now())::int, 1, 1, 'SADM', 'Przyłącze', '', '', '', '', 'szt', 0.0, -20.00, -20.00, '23%', 23.00, -4.60, 'ADMIN', now())
on conflict do nothing;
