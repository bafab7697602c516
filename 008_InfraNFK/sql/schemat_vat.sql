-- NFK, ewidencja VAT i formularze podatkowe: wzorce wydruków ewidencji VAT, sumy zbiorcze VAT
-- i definicje pozycji formularzy podatkowych

-- wzorce wydruków ewidencji VAT (operat '' - wzorzec wspólny, inaczej wzorzec operatora)
create table if not exists FKVATWzorce (
    OkresO int not null,
    Operat varchar(40) not null,
    WzrVatSymb varchar(20) not null,
    WzrVatRodz varchar(20) not null,
    WzrVatNazwa varchar(100) null,
    WzrVatOpis varchar(512) null,
    WzrVatInfo char(1) null,
    WzrVatAtrybut char(1) null,
    WzrVatIlZnakow int null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrVatSymb, WzrVatRodz)
);

-- funkcje (kolumny) wzorca wydruku ewidencji VAT
create table if not exists FKVatWzorceSzablony (
    OkresO int not null,
    Operat varchar(40) not null,
    WzrVatSymb varchar(20) not null,
    WzrVatRodz varchar(20) not null,
    NrKolWyd int not null,
    NrWierszaWyd int not null,
    NrFunkcji int null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrWierszaWyd)
);

-- wzorzec uzgadniania rejestrów VAT ze zbiorówką: funkcja rejestru (i stawka) w kolumnie wydruku
create table if not exists FKVatWzorceSzablonyUzgadnianie (
    OkresO int not null,
    Operat varchar(40) not null,
    WzrVatSymb varchar(20) not null,
    WzrVatRodz varchar(20) not null,
    NrKolWyd int not null,
    NrFunkcji int null,
    PozVat varchar(10) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd)
);

-- konta (strona WN/MA), których obroty uzgadnia się z kolumną wzorca
create table if not exists FKVatWzorceSzablonyUzgadnianieKonta (
    OkresO int not null,
    Operat varchar(40) not null,
    WzrVatSymb varchar(20) not null,
    WzrVatRodz varchar(20) not null,
    NrKolWyd int not null,
    Konto varchar(40) not null,
    ZStrony varchar(2) not null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, Konto, ZStrony)
);

-- wzorce sum zbiorczych VAT (od roku i miesiąca)
create table if not exists FKVatSumyWzorzec (
    OkresO int not null,
    RokObOd int not null,
    McObOd int not null,
    WzorzecSumyVat varchar(20) not null,
    NzWzorca varchar(100) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, RokObOd, McObOd, WzorzecSumyVat)
);

-- sumy zbiorcze VAT wzorca
create table if not exists FKVatSumy (
    OkresO int not null,
    RokObOd int not null,
    McObOd int not null,
    WzorzecSumyVat varchar(20) not null,
    SySumyVat varchar(20) not null,
    JakiVat char(1) null,
    LpSumyKolPrezent int null,
    NzSumy varchar(200) null,
    WyborDokWgJakie varchar(40) null,
    JakSumyWgStawekVat varchar(10) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, RokObOd, McObOd, WzorzecSumyVat, SySumyVat)
);

-- wybór dokumentów sumy zbiorczej (wg rodzaju rejestru, rejestru, pozycji ewidencji VAT, stawki)
create table if not exists FKRejVatSumy (
    OkresO int not null,
    RokObOd int not null,
    McObOd int not null,
    WzorzecSumyVat varchar(20) not null,
    SySumyVat varchar(20) not null,
    LpWyborDok int not null,
    WyborDokWg varchar(10) null,
    WyborDokRodzDef varchar(1) null,
    WyborDokKlucz varchar(200) null,
    WyborDokKluczOd varchar(40) null,
    WyborDokKluczDo varchar(40) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpWyborDok)
);

-- podsumowania sumy zbiorczej wg wybranych stawek VAT ('23%|8%')
create table if not exists FKRejVatSumyStawki (
    OkresO int not null,
    RokObOd int not null,
    McObOd int not null,
    WzorzecSumyVat varchar(20) not null,
    SySumyVat varchar(20) not null,
    LpSumyWgStawek int not null,
    WybraneStawkiVat varchar(200) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpSumyWgStawek)
);

-- definicje pozycji (pól) formularzy podatkowych: skąd pole bierze wartość
create table if not exists FKFormularzePodatkowePozDef (
    OkresO int not null,
    SymbDeklaracji varchar(20) not null,
    Rok int not null,
    NumerWzoru int not null,
    NazwaPola varchar(40) not null,
    NumerPola varchar(20) null,
    OpisPola varchar(512) null,
    TypWartosci char(1) null,
    RdWartosci char(1) null,
    RokObOd int null,
    McObOd int null,
    WzorzecSumyVat varchar(20) null,
    SySumyVat varchar(20) null,
    LpSumyWgStawek int null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, SymbDeklaracji, Rok, NumerWzoru, NazwaPola)
);

-- funkcje (kolumny) ewidencji VAT wg rodzaju wydruku: nazwa i nagłówek wydruku w dwóch wierszach; TypKol 'N' liczba, 'D' data,
-- 'T' tekst; kwoty: RodzajKwoty 'N' netto, 'V' VAT, 'B' brutto, PozVat - tylko pozycje tej stawki
create table if not exists FKVatFunkcje (
    WzrVatRodz varchar(20) not null,
    NrFunkcji smallint not null,
    VatFunFunkcjaNz varchar(100) null,
    IloscZnakow int null,
    LpPrezentacji int null,
    CzyDoWyboru boolean null,
    CzyDoUporzadkowania boolean null,
    CzyDoSumowania boolean null,
    VatFunNzRaport1 varchar(60) null,
    VatFunNzRaport2 varchar(60) null,
    TypKol char(1) null,
    RodzajKwoty char(1) null,
    PozVat varchar(10) null,
    primary key (WzrVatRodz, NrFunkcji)
);

-- nazwa stawki VAT (zestawienia ewidencji VAT i uzgadnianie pokazują stawkę jej nazwą)
alter table XTabVat add column if not exists NzPozVat varchar(60) generated always as (PozVat) stored;
