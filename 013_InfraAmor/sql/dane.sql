-- Słowniki środków trwałych na bieżący rok i jeden środek w kartotece (styczeń) z częściami składowymi
insert into AMRodzWNP (Rok, RodzWNP, Nazwa, Oper, DataCzas)
select extract(year from now()), k, n, 'ADMIN', now()
from (values ('LIC', 'Licencje'), ('OPR', 'Oprogramowanie')) v(k, n)
on conflict do nothing;
insert into AMSKRST (Rok, KRST, Nazwa, Oper, DataCzas)
select extract(year from now()), k, n, 'ADMIN', now()
from (values (491, 'Zestawy komputerowe'), (741, 'Samochody osobowe')) v(k, n)
on conflict do nothing;
insert into AMSZakl (Rok, Zaklad, Nazwa, Oper, DataCzas)
values (extract(year from now()), '01', 'Zakład główny', 'ADMIN', now())
on conflict do nothing;
insert into AMNKaSTra (Rok, Mies, KRST, NrInw, Nazwa, DataPrzyj, Wartosc, Oper, DataCzas)
values (extract(year from now()), 1, 491, 'ST/0001', 'Komputer biurowy', date_trunc('year', now()), 4200, 'ADMIN', now())
on conflict do nothing;
insert into AMCzSkl (Rok, KRST, NrInw, Lp, Nazwa, Wartosc)
select extract(year from now()), 491, 'ST/0001', lp, n, w
from (values (1, 'Jednostka centralna', 3000), (2, 'Monitor', 1200)) v(lp, n, w)
on conflict do nothing;
