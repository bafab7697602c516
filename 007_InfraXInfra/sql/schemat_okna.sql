-- UtilParams (007 schemat.sql): kto i kiedy zapisał parametr (klasa Infra.XInfra.UtilParams)
alter table UtilParams add column if not exists Oper varchar(20);
alter table UtilParams add column if not exists DataCzas timestamp;
