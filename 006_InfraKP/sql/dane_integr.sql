-- UnisRCP export: absences from the first day of the current year (DATA_RCP, read by the web server's UnisRCP/Absencje),
-- files into the folder KATALOG_RCP (relative: under the working folder of the program)
insert into KPParGlob (OkresO, SyParam, TekstParam, Oper, DataCzas) values
    (0, 'DATA_RCP', to_char(date_trunc('year', now()), 'YYYY-MM-DD'), 'ADMIN', now()),
    (0, 'KATALOG_RCP', 'UnisRCP', 'ADMIN', now())
on conflict do nothing;
