-- Dziennik zdarzeń programu (XLog: źródło, typ, grupa wpisów, wiadomość, operator), np. wpisy alertów naprawczych NFK. PostgreSQL.
create table if not exists XLog (
    Id serial primary key,
    Zrodlo varchar(50),
    Typ varchar(20),
    Grupa varchar(100),
    Wiadomosc text,
    OperPrac varchar(40),
    DataCzas timestamp
);
