-- Rejestry faktur operatorów: operator wystawia i wysyła do KSeF dokumenty tylko rejestrów tu przypisanych
create table if not exists FAOper_Rejestr (
    Oper varchar(20) not null,
    RejestrFaktur varchar(10) not null,
    primary key (Oper, RejestrFaktur)
);
