-- Statusy decyzji gruntowych (operacje na decyzji): AA - decyzja aktywna, NA - decyzja nieaktywna
insert into FKGruntyOperacje (SymbolOperacji, NazwaOperacji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values
    ('AA', 'Decyzja aktywna', 'ADMIN', now(), 'ADMIN', now()),
    ('NA', 'Decyzja nieaktywna', 'ADMIN', now(), 'ADMIN', now())
on conflict do nothing;
-- Stawki odsetek rodzaju P (podatkowe: rodzaj pozycji pism, gdy kontrahent nie wskaże innego informacją 300OdsetkiDomys),
-- roczne w procentach od dnia
insert into XSlOdsetek (RodzajStawek, DataOd, Stawka)
values ('P', '2022-09-08', 16.50), ('P', '2023-09-07', 15.00), ('P', '2023-10-05', 14.50), ('P', '2025-05-08', 13.50),
       ('P', '2025-07-03', 13.00), ('P', '2025-09-04', 12.50), ('P', '2025-10-09', 12.00), ('P', '2025-11-06', 11.50)
on conflict do nothing;
