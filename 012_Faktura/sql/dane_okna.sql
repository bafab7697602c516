-- Adres KSeF (tu: stand-in stubs/KSeF) i rejestry faktur operatora ADMIN
insert into FAParGlob (SyParam, NaParam, WartoscParam, LpPrezentacji, Oper, DataCzas) values
    ('KSEFADRES', 'Adres KSeF (Krajowy System e-Faktur)', 'http://127.0.0.1:8768/', 20, 'ADMIN', now())
on conflict do nothing;
insert into FAOper_Rejestr (Oper, RejestrFaktur) values ('ADMIN', 'SADM'), ('ADMIN', 'KSAD') on conflict do nothing;
