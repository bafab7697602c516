-- Moduły i pierwszy okres obrachunkowy: bieżący rok kalendarzowy, z otwartymi modułami
insert into XModuly (SymbolModulu, Nazwa) values
    ('NFK', 'Finanse i księgowość'), ('NKP', 'Kadry i płace'), ('CZM', 'Czynsze'), ('CRM', 'CRM'),
    ('MDT', 'Mandaty'), ('AMOR', 'Środki trwałe'), ('FAKT', 'Fakturowanie'), ('KASA', 'Kasa')
on conflict do nothing;
insert into XOkresy (OkresO, DataOd, DataDo, Oper, DataCzas)
select 1, date_trunc('year', now()), date_trunc('year', now()) + interval '1 year' - interval '1 day', 'ADMIN', now()
where not exists (select 1 from XOkresy);
insert into XOkresyModuly (SymbolModulu, OkresO, Rok, Mies, Status, OperOtw, DataOtw, Oper, DataCzas)
select m.SymbolModulu, o.OkresO, extract(year from o.DataOd), 1, 'O', 'ADMIN', now(), 'ADMIN', now()
from XModuly m cross join XOkresy o
where o.OkresO = 1 and not exists (select 1 from XOkresyModuly x where x.SymbolModulu = m.SymbolModulu and x.OkresO = o.OkresO);
