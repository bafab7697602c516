-- Dane instalacyjne NFK okresu obrachunkowego @0 ("Zapisz wartości instalacyjne",
-- Infra.Narzedzia.DaneInstalacyjne.DopiszDaneNFKOkresO): dopisuje tylko brakujące wpisy.

-- grupa dokumentów "dowody księgowe" (numeracja dowodów rejestrów)
insert into FKGrupyDok (OkresO, GrupaDok, LpPrezentacji, NzGrupyDok, Komentarz512, OperZaloz, DataCzasZaloz, Oper, DataCzas)
select @0, 'DOW', 1, 'Dowody księgowe', '', 'INFRA', getdate(), 'INFRA', getdate()
where not exists (select 1 from FKGrupyDok g where g.OkresO = @0 and g.GrupaDok = 'DOW');

-- rodzaje rejestrów
insert into FKRejestryRodzaje (OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
select @0, w.rd, w.nz, w.lp, w.dz, cast(1 as bit), 'INFRA', getdate(), 'INFRA', getdate()
from (values ('BO', 'Bilans otwarcia', 1, 'O'),
             ('PK', 'Polecenia księgowania', 2, 'O'),
             ('KA', 'Raporty kasowe', 3, 'K'),
             ('BA', 'Wyciągi bankowe', 4, 'B'),
             ('SP', 'Sprzedaż', 5, 'S'),
             ('ZK', 'Zakup', 6, 'Z')) w (rd, nz, lp, dz)
where not exists (select 1 from FKRejestryRodzaje r where r.OkresO = @0 and r.RdRejestru = w.rd);

-- rodzaje transakcji rozrachunkowych: N - należność, Z - zobowiązanie, R - zapłata
insert into FKRozrachTran (OkresO, SyRozrachTran, NzRozrachTran, RozrachTran, RozrachZaplata, DniDoZaplaty, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)
select @0, w.sy, w.nz, w.rt, cast(w.zap as bit), w.dni, cast(1 as bit), 'INFRA', getdate(), 'INFRA', getdate()
from (values ('NA', 'Należność', 'N', 0, 14),
             ('ZO', 'Zobowiązanie', 'Z', 0, 14),
             ('ZR', 'Zapłata rachunku', 'R', 1, 0)) w (sy, nz, rt, zap, dni)
where not exists (select 1 from FKRozrachTran t where t.OkresO = @0 and t.SyRozrachTran = w.sy);
