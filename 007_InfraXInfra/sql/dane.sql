-- Dane startowe słowników 007
insert into XWykazWalut (SyWaluty, NaWaluty, Aktywna, Oper, DataCzas) values
    ('PLN', 'Złoty polski', true, 'ADMIN', now()), ('EUR', 'Euro', true, 'ADMIN', now())
on conflict do nothing;
insert into XPanstwa (SyKraj, NaPL, ISO, SyWaluty, CzyUE, Kontynent, WTO, LDC, EFTA, DEV, Oper, DataCzas) values
    ('PL', 'Polska', 616, 'PLN', true, 'EUR', true, false, false, true, 'ADMIN', now())
on conflict do nothing;
