-- 002: the user the web server's controllers log in as (RSAquaIntegrationController.Sync logs in as IWS with the password it holds)
insert into XUzytkownicy (Login, Opis, Haslo, Aktywny)
values ('IWS', 'Serwer WWW (integracje)', encode(sha256(convert_to('IWS:IWS_PASSWORD_PLACEHOLDER', 'UTF8')), 'hex'), true)
on conflict do nothing;
insert into XUprawnienia (Login, Uprawnienie, Nadane) values ('IWS', '*-*-*', true), ('IWS', '*-*-*-*', true) on conflict do nothing;
