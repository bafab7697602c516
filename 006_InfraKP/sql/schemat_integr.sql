-- Log of the exports to UnisRCP (time attendance): file, start and end of the export, message (RCPEksportLog)
create table if not exists RCPEksportLog (
    Plik varchar(260) not null,
    DataStart timestamp not null,
    DataKoniec timestamp,
    Komunikat varchar(500),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (Plik, DataStart)
);
