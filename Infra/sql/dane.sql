-- Użytkownik ADMIN (hasło: admin) ze wszystkimi uprawnieniami
insert into XUzytkownicy (Login, Opis, Haslo, Aktywny)
values ('ADMIN', 'Administrator', encode(sha256(convert_to('ADMIN:admin', 'UTF8')), 'hex'), true)
on conflict do nothing;
insert into XUprawnienia (Login, Uprawnienie, Nadane) values ('ADMIN', '*-*-*', true), ('ADMIN', '*-*-*-*', true)
on conflict do nothing;
