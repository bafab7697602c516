-- Statusy decyzji gruntowych (operacje na decyzji): AA - decyzja aktywna, NA - decyzja nieaktywna
insert into FKGruntyOperacje (SymbolOperacji, NazwaOperacji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values
    ('AA', 'Decyzja aktywna', 'ADMIN', now(), 'ADMIN', now()),
    ('NA', 'Decyzja nieaktywna', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
