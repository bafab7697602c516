-- Funkcje serwisowe NFK: grupy i funkcje okna funkcji serwisowych
insert into FEldaNoGrupy (FunSerwGrupa, FunRodz, FunSerwGrupaNz, FunSerwGrupaOpis, Oper, DataCzas) values
    ('OBROTY', 'N', 'Obroty kont', 'Naliczanie obrotów kont od nowa', 'ADMIN', now()),
    ('PLANKONT', 'S', 'Plan kont', 'Sprawdzenie planu kont', 'ADMIN', now()),
    ('LPDZ', 'N', 'Lp dziennika', 'Nadawanie Lp dziennika dekretom od nowa', 'ADMIN', now())
on conflict do nothing;
insert into FEldaNoFunkcje (FunSerwGrupa, FunSerwSymbol, FunSerwTyt, FunSerwOpis, Oper, DataCzas) values
    ('OBROTY', 'OBROTYCAS', 'Naliczenie obrotów do CAS', 'Obroty wszystkich miesięcy okresu dla celów sprawozdawczości', 'ADMIN', now()),
    ('OBROTY', 'OBROTYZK', 'Obroty miesięcy zamkniętych', 'Obroty wybranych miesięcy zamkniętych końcowo dla celów sprawozdawczości', 'ADMIN', now()),
    ('OBROTY', 'OBROTYWSZ', 'Obroty wszystkich miesięcy zamkniętych', 'Obroty wszystkich miesięcy zamkniętych końcowo dla celów sprawozdawczości', 'ADMIN', now()),
    ('OBROTY', 'OBROTYBIEZ', 'Obroty bieżące', 'Bieżące obroty kont wszystkich miesięcy okresu', 'ADMIN', now()),
    ('PLANKONT', 'SPOJNOSCPK', 'Spójność planu kont', 'Konta analityczne bez kont nadrzędnych', 'ADMIN', now()),
    ('LPDZ', 'LPDZMIES', 'Lp dziennika - numeracja miesięczna', 'Lp dziennika dekretów wybranych miesięcy', 'ADMIN', now()),
    ('LPDZ', 'LPDZCIAG', 'Lp dziennika - numeracja ciągła', 'Lp dziennika dekretów całego okresu', 'ADMIN', now())
on conflict do nothing;

insert into XNagKategoriaJez (SyJezyka, Kategoria, NazwaJez) values ('PL', 'K', 'Kontrahenci'), ('PL', 'O', 'Osoby'), ('PL', 'S', 'Segmenty struktury'),
    ('PL', 'R', 'Analityki z planu kont') on conflict do nothing;
