-- Tabele, które czytają i zapisują funkcje 006 (Infra.KP, kadry i płace); typy jak je czyta kod

-- Umowy osób: TypUmowy '1' umowa o pracę; PodstDodat 'P' podstawowa, 'D' dodatkowa
create table if not exists KPKUPiC (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    PodstDodat varchar(1),
    KodUmowy varchar(10),
    DataUmowyOd timestamp,
    DataUmowyDo timestamp,
    DataZakoncz timestamp,
    NrUmSwiadPr varchar(20) not null default '',
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy)
);

-- Absencje; z wniosku e-usługi: SyDokumentu 'EU', NrDokumentu numer wniosku, akceptacja WniosekAkceptacja 'T'/'N'
create table if not exists KPAbsenc (
    TypUmowy varchar(1) not null,
    NrEwid int not null,
    NrAbsencji int not null,
    NrUmowy varchar(20),
    PodstDodat varchar(1),
    KodAbsencji varchar(10),
    DataOd timestamp,
    DataDo timestamp,
    DniKalend numeric(9,2),
    DniRobocze numeric(9,2),
    TrybUdzielenia varchar(1),
    Opis10 varchar(10),
    Zawiesza varchar(1),
    LLMMDD varchar(6),
    Anulowanie varchar(1),
    DataAnul timestamp,
    NrAbsAnul int,
    NrDokumentu varchar(20),
    SyDokumentu varchar(5),
    WniosekAkceptacja varchar(1),
    WniosekDataAkcept timestamp,
    WniosekData timestamp,
    WniosekOperAkcept varchar(10),
    DCiagAbsencji timestamp,
    Oper varchar(10),
    DataCzas timestamp,
    primary key (TypUmowy, NrEwid, NrAbsencji)
);

-- Zmiany (historia) umów: TypZmiany 'U' umowa, 'A' aneks, 'P' zmiana płacowa
create table if not exists KPKHP (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    DataZmiany timestamp not null,
    TypZmiany varchar(1) not null default '',
    DataUmowy timestamp,
    KodUmowy varchar(10) not null default '',
    Zaklad varchar(10) not null default '',
    Komorka varchar(10) not null default '',
    StanowPr varchar(10) not null default '',
    SysWynagr varchar(10) not null default '',
    MiejsceWypl varchar(10) not null default '',
    MiejscePracy varchar(10) not null default '',
    Kalendarz int not null default 0,
    Etat varchar(10) not null default '',
    PracaNaOdleglosc varchar(1) not null default 'N',
    DataWazn timestamp,
    NzSysWynagr varchar(40) not null default '',
    NzMiejsceWypl varchar(40) not null default '',
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, DataZmiany)
);

-- Przydział umowy do kosztów od dnia
create table if not exists KPKUPiCStKosz (
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    DataZmiany timestamp not null,
    SyZak varchar(10),
    SyStan varchar(10),
    KontoKosztow varchar(30),
    SyZlec varchar(20),
    Oper varchar(10),
    DataCzas timestamp,
    primary key (NrEwid, TypUmowy, NrUmowy, DataZmiany)
);

-- Zaświadczenia lekarskie e-ZLA pobrane z plików ZUS i umowy, do których je przypisano (NrAbsencji: zarejestrowana absencja)
create table if not exists KPImportZLA (
    Seria varchar(5) not null,
    Numer varchar(20) not null,
    Pesel varchar(11) not null,
    Imie varchar(30) not null default '', Nazwisko varchar(60) not null default '', Ubezpieczony varchar(100) not null default '',
    Paszport varchar(20) not null default '', DataUrodz timestamp,
    KodPoczt varchar(10) not null default '', Miejscowosc varchar(60) not null default '', Ulica varchar(60) not null default '',
    NrDomu varchar(10) not null default '', NrLokalu varchar(10) not null default '',
    OdDnia timestamp not null, DoDnia timestamp not null, SzpiOdDnia timestamp, SzpiDoDnia timestamp,
    Wskazanie varchar(1) not null default '', Kodch1 varchar(1) not null default '', Kodch2 varchar(1) not null default '',
    Kodch3 varchar(1) not null default '', Kodch4 varchar(1) not null default '', NrStatCh varchar(10) not null default '',
    Pokrew varchar(2) not null default '', DataUrodzCzR timestamp, RodzIdPlatnika varchar(10) not null default '', IdPlatnika varchar(20) not null default '',
    PrzychNazwa varchar(200) not null default '', PrzychKodPoczt varchar(10) not null default '', PrzychMiasto varchar(60) not null default '',
    PrzychUlica varchar(60) not null default '', PrzychNrDomu varchar(10) not null default '', PrzychNrLokalu varchar(10) not null default '',
    NrLekarza int not null default 0, ImieLekarza varchar(30) not null default '', NazwiskoLekarza varchar(60) not null default '', DataWystawienia timestamp,
    OperPobiera varchar(10) not null default '', DataPobrania timestamp, NrEwid int, NrBledu int, TrescBledu varchar(200),
    primary key (Seria, Numer, Pesel)
);

create table if not exists KPImportZLAUmowy (
    Seria varchar(5) not null,
    Numer varchar(20) not null,
    Pesel varchar(11) not null,
    NrUmowy varchar(20) not null,
    TypUmowy varchar(1),
    PodstDodat varchar(1),
    Zakonczona boolean,
    DataRejestracji timestamp,
    OperRejestruje varchar(10),
    NrAbsencji int,
    primary key (Seria, Numer, Pesel, NrUmowy)
);

-- Raport weryfikacji danych kadrowych (alerty KP) i dane, które sprawdza
create table if not exists KPKUPiCKontrola (
    DataZapisu timestamp not null,
    NrEwid int not null,
    TypUmowy varchar(1) not null,
    NrUmowy varchar(20) not null,
    NrProcedury int not null,
    PodstDodat varchar(1),
    Komentarz256 varchar(256),
    IloscDni int,
    Oper varchar(10), OperKadr varchar(10), OperPlac varchar(10),
    DataCzas timestamp
);
create table if not exists KPLimityAbsPrac (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, KodSkl varchar(10) not null, DataUprawn timestamp not null,
    primary key (NrEwid, TypUmowy, NrUmowy, KodSkl, DataUprawn));
create table if not exists KPKOPBadania (NrEwid int not null, TypUmowy varchar(1) not null default '1', NrUmowy varchar(20) not null default '', KodBadania varchar(10) not null,
    DataBadania timestamp not null, KodNastBad varchar(10) not null default '', DataNastBad timestamp, primary key (NrEwid, KodBadania, DataBadania));
create table if not exists KPKOPKursBHP (NrEwid int not null, TypUmowy varchar(1) not null default '1', NrUmowy varchar(20) not null default '', KodKursu varchar(10) not null,
    DataKursu timestamp not null, DataNastKursu timestamp, primary key (NrEwid, KodKursu, DataKursu));
create table if not exists KPKOPUprZawod (NrEwid int not null, KodUprZawod varchar(10) not null, DataNabycia timestamp not null, DataWaznosci timestamp,
    primary key (NrEwid, KodUprZawod, DataNabycia));
create table if not exists KPUPStaz (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, RodzStazu int not null, NrTablicySt int not null default 0,
    DataCiagl timestamp, primary key (NrEwid, TypUmowy, NrUmowy, RodzStazu));
create table if not exists KPKUPlace (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, DataZmiany timestamp not null, KodSkladn varchar(10) not null,
    DataWazn timestamp, primary key (NrEwid, TypUmowy, NrUmowy, DataZmiany, KodSkladn));
create table if not exists KPKUPiCUZUS (NrEwid int not null, TypUmowy varchar(1) not null, NrUmowy varchar(20) not null, OkresOd timestamp not null, KodUbZUS varchar(6),
    primary key (NrEwid, TypUmowy, NrUmowy, OkresOd));
create table if not exists KPSlUmowy (TypUmowy varchar(1) not null, Kod varchar(10) not null, Nazwa varchar(60), LimitIlosc int not null default 0, primary key (TypUmowy, Kod));
create table if not exists KPParOper (SyParam varchar(30) not null, Oper varchar(10) not null, TekstParam varchar(200), primary key (SyParam, Oper));

-- Dokumenty pracownicze umowy (informacja, umowa, aneks, zmiana płac, zakończenie, staż, rachunek) wystawione z wzorca:
-- numer w dzienniku pism (symbol dziennika, rok, kolejny numer)
create table if not exists KPDokPrac (NrEwid int not null, TypUmowy varchar(1) not null default '', NrUmowy varchar(20) not null default '',
    TypDok varchar(2) not null, DataDok timestamp not null, SymbolDok varchar(20) not null default '', SymbolDziennika varchar(7) not null default '',
    RokDok int not null, NrDok int not null, Kategoria varchar(10) not null default '', Oper varchar(10), DataCzas timestamp,
    primary key (SymbolDziennika, RokDok, NrDok));

-- Wzorce dokumentów pracowniczych dla rodzaju i kodu umowy (puste: każdy) i typu dokumentu, z systemem wynagradzania (pusty: każdy)
create table if not exists KPZDokU (TypUmowy varchar(1) not null default '', KodUmowy varchar(10) not null default '', TypDok varchar(2) not null,
    SymbolDok varchar(20) not null, Opis varchar(100) not null default '', SysWynagr varchar(10) not null default '', primary key (TypUmowy, KodUmowy, TypDok, SymbolDok));

-- Absencje godzinowe: znacznik, godziny robocze absencji (godziny.minuty), godzina rozpoczęcia i zakończenia; rodzaj godzin pracy absencji
alter table KPAbsenc add column if not exists Godzinowa boolean not null default false, add column if not exists GodzRobocze numeric(9,2),
    add column if not exists GodzRozpocz timestamp, add column if not exists GodzZakoncz timestamp, add column if not exists RodzGodz varchar(1) not null default '';
