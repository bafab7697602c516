-- Seed rows of the tables in schemat_rdzen.sql: the NBP rate-table bank (average rates) in every period.
insert into XTabKursowBanki (OkresO, TKursuBank, RodzajKursu, SyKth, BankNazwa, Kolejnosc, AdresInternetowy, SposobPobierania, Komentarz,
    OperZaloz, DataCzasZaloz, Oper, DataCzas)
select o.OkresO, 'NBP', '2', '', 'Narodowy Bank Polski', 1, 'https://www.nbp.pl', null, '', 'ADMIN', now(), 'ADMIN', now()
from XOkresy o
on conflict do nothing;
