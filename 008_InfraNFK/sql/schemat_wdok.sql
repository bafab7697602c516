-- Dowody księgowe (obsługa dowodów, 008 WprowadzanieDokumentow): nagłówki, dokumenty, pozycje, VAT, dekrety,
-- okresy sprawozdawcze, zarządzanie dowodami, numeracja i bieżące obroty kont. PostgreSQL.

-- Nagłówek dowodu księgowego: kluczem jest okres obrachunkowy, rok, miesiąc i numer dowodu; status dowodu (N niezbilansowany, B/BW/BZ zbilansowany, BK zaksięgowany, Z/ZW zamknięty), numer z numeracji rejestru, daty i operatorzy rejestracji, zatwierdzenia i księgowania, blokada edycji (TrybEdycji, OperEdycji)
create table if not exists FKDowNag (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    SyDanych varchar(40),
    OkresStatusRej smallint,
    DowodStatus varchar(40),
    SyRejestru varchar(40),
    SyDokumentu varchar(40),
    DowodLpDz int default 0,
    DowodLpDzKolWpr int,
    DowodDtSporzadzenia timestamp,
    DowodDtOperacji timestamp,
    DowodDtWpisuWKsiegach timestamp,
    DowodTresc varchar(255),
    DowodOpis varchar(255) default '',
    DowodObWN numeric(19,4),
    DowodObMA numeric(19,4),
    OperRejestrujacy varchar(40),
    DowodDtrejestracji timestamp,
    OperZatwierdzajacy varchar(40),
    DowodDtZatwierdzenia timestamp,
    OperKsiegujacy varchar(40),
    DowodDtKsiegowania timestamp,
    TrybEdycji boolean,
    OperEdycji varchar(40),
    DowodDtEdycji timestamp,
    Korekta boolean,
    DowKorOkresO smallint,
    DowKorMies smallint,
    DowKorRok smallint,
    DowKorDowodNr varchar(60),
    DowodNrStos int,
    BzBo boolean,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr)
);

-- Dekret dowodu księgowego (pozycja księgowania NrPozycjiKs, dekret NrDekretu): konta i kwoty strony Wn i Ma, dokument źródłowy, numer zapisu dziennika (DekretLpDz)
create table if not exists FKDekrety (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    DokLp smallint,
    DekretLpDz int default 0,
    DekretDokNr varchar(60),
    DekretDokDtWys timestamp,
    DekretTresc varchar(255),
    DekretOpis varchar(255) default '',
    KontoWN varchar(255),
    DekretKwotaWN numeric(19,4),
    KontoMA varchar(255),
    DekretKwotaMA numeric(19,4),
    DekretySySchematu varchar(255),
    PodatekWN varchar(1),
    DataZobPodWN timestamp,
    PodatekMA varchar(1),
    DataZobPodMA timestamp,
    RKursowaWN varchar(1),
    RKursowaMA varchar(1),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    NrKsef varchar(255),
    primary key (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu)
);

-- Walutowa część dekretu: kwoty w walucie, kursy i tabele kursów strony Wn i Ma, waluta i kurs rozliczenia
create table if not exists FKDekretyWaluta (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    DekretKwotaWalWN numeric(19,4),
    SyWalWN varchar(40),
    DekretDataKursuWN timestamp,
    KursWN real,
    KursJednPrzelWN smallint,
    TKursuBankWN varchar(255),
    TKursuNzWN varchar(40),
    DekretKwotaWalMA numeric(19,4),
    SyWalMA varchar(40),
    DekretDataKursuMA timestamp,
    KursMA real,
    KursJednPrzelMA smallint,
    TKursuBankMA varchar(255),
    TKursuNzMA varchar(40),
    DekretKwotaWalRozlWN numeric(19,4),
    SyWalRozlWN varchar(40),
    KursRozlWN real,
    KursJednPrzelRozlWN smallint,
    DekretKwotaWalRozlMA numeric(19,4),
    SyWalRozlMA varchar(40),
    KursRozlMA real,
    KursJednPrzelRozlMA smallint,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu)
);

-- Stały klucz dekretu (FKDekretKlucz): wskazuje dekret także po przenumerowaniu pozycji i dekretów dowodu
create table if not exists FKDekretyKlucz (
    FKDekretKlucz varchar(255) not null,
    OkresO smallint,
    Rok smallint,
    Mies smallint,
    DowodNr varchar(60),
    NrPozycjiKs smallint,
    NrDekretu smallint,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (FKDekretKlucz)
);

-- Dokument (faktura, nota, …) dowodu księgowego: rodzaj i numer dokumentu, kontrahent (obiekt ewidencyjny SySlow i analityka), daty wystawienia, sprzedaży, wpływu i zapłaty, rozrachunek, numer pary, korekta
create table if not exists FKDokNag (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    SyDokumentu varchar(40),
    DokNr varchar(60),
    NrKsef varchar(255),
    RodzajKsef varchar(255),
    KluczObcy varchar(255),
    SySlow varchar(40),
    Analityka varchar(255),
    DokDtWys timestamp,
    DokDtSp timestamp,
    DokDtWp timestamp,
    DokDtOdprCelnej timestamp,
    DokTermZapl timestamp,
    DokIloscDniZapl int,
    DokKwotaTranKsiegiPln numeric(19,4),
    RozrachTran varchar(1),
    NrPary varchar(40),
    DokTresc varchar(255),
    DokOpis varchar(255),
    RodzajFaktury varchar(255),
    SySchematu varchar(40),
    JakKth varchar(1),
    DokDtWysFW timestamp,
    DokNrFW varchar(60),
    DokDtSpFW timestamp,
    BezFaktKthFW boolean,
    JakLiczycVat varchar(1),
    PozWaluta boolean,
    DokKorekta boolean,
    DokKorOkresO smallint,
    DokKorMies smallint,
    DokKorRok smallint,
    DokKorDowodNr varchar(60),
    DokKorDokLp smallint,
    DokKorDokNr varchar(60),
    SyKrajBanku varchar(40),
    NrBanku varchar(255),
    NrKonta varchar(255),
    CzyVatWgPozycji boolean,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp)
);

-- Walutowa część dokumentu dowodu: waluta i kwota transakcji, kursy księgi, VAT i rozliczenia
create table if not exists FKDokNagWaluta (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    SyWalTran varchar(40),
    DokKwotaWalTran numeric(19,4),
    KursJednPrzelTran smallint,
    DataKursTranKsiegi timestamp,
    KursTranKsiegi real,
    SyWalRozl varchar(40),
    KursTranRozl real,
    KursJednPrzelRozl smallint,
    DokKwotaWalRozl numeric(19,4),
    DataKursTranVAT timestamp,
    KursTranVAT real,
    DokKwotaTranVATPln numeric(19,4),
    TKursuBankVAT varchar(255),
    KursNzVAT varchar(40),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp)
);

-- Dane kontrahenta zapisane z dokumentem dowodu (nazwy, adres, NIP, rachunek)
create table if not exists FKDokKontrahenci (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    SyKraj varchar(40),
    NaSkrKth varchar(255),
    NaKth1 varchar(255),
    NaKth2 varchar(255),
    NaKth3 varchar(255),
    NaKth4 varchar(255),
    KodPoczt varchar(255),
    NMiasta varchar(255),
    NrMiasta int,
    Ulica varchar(255),
    NrDomu varchar(255),
    NrLokalu varchar(255),
    NIP varchar(255),
    NIPKlucz varchar(255),
    NrKonta varchar(255),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp)
);

-- Pozycja dokumentu dowodu: kwoty netto, VAT i brutto według stawki (ProcVat), pozycja ewidencji VAT, klasyfikacja, okresy VAT należnego i naliczonego
create table if not exists FKDokPoz (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    DokLpPoz smallint not null,
    PozVat varchar(255),
    PozEwVat varchar(255),
    SyKlasyfPoz varchar(40),
    RdRejestru varchar(40),
    ProcVat int,
    KwotaPozBrutto numeric(19,4),
    KwotaPozNetto numeric(19,4),
    KwotaPozVat numeric(19,4),
    ProcentR real,
    KwotaPozBruttoR numeric(19,4),
    KwotaPozNettoR numeric(19,4),
    KwotaPozVatR numeric(19,4),
    TrescPozycji varchar(255),
    SyFunKwVat varchar(40),
    RokVatNalezny smallint,
    MiesiacVatNalezny smallint,
    DataObVatNalezny timestamp,
    CzyVatNalezny boolean,
    RokVatNaliczony smallint,
    MiesiacVatNaliczony smallint,
    DataObVatNaliczony timestamp,
    CzyVatNaliczony boolean,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz)
);

-- Walutowa część pozycji dokumentu: kwoty w walucie VAT, w złotych według kursu VAT i według kursu księgi
create table if not exists FKDokPozWaluta (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    DokLpPoz smallint not null,
    SyWalVAT varchar(40),
    KursJednPrzelVAT smallint,
    DataKursVAT timestamp,
    KursVAT real,
    KwotaPozBruttoWal numeric(19,4),
    KwotaPozNettoWal numeric(19,4),
    KwotaPozVATWal numeric(19,4),
    KwotaPozBruttoRWal numeric(19,4),
    KwotaPozNettoRWal numeric(19,4),
    KwotaPozVATRWal numeric(19,4),
    KwotaPozBruttoPlnVAT numeric(19,4),
    KwotaPozNettoPlnVAT numeric(19,4),
    KwotaPozPlnVAT numeric(19,4),
    KwotaPozBruttoRPlnVAT numeric(19,4),
    KwotaPozNettoRPlnVAT numeric(19,4),
    KwotaPozRPlnVAT numeric(19,4),
    KwotaPozBruttoPlnKsiegi numeric(19,4),
    KwotaPozNettoPlnKsiegi numeric(19,4),
    KwotaPozVATPlnKsiegi numeric(19,4),
    TKursuBankVAT varchar(255),
    KursNzVAT varchar(40),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz)
);

-- Dodatkowa kwota dokumentu dowodu (kwota z kodem, klasyfikacja pozycji)
create table if not exists FKDokPozDodatkowe (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    DokLpPozDod smallint not null,
    SyKlasyfPoz varchar(40),
    RdRejestru varchar(40),
    Kwota numeric(19,4),
    KwotaKod varchar(40),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp, DokLpPozDod)
);

-- Dane VAT dokumentu dowodu: rejestr VAT, funkcja kwalifikacji, okresy i daty obowiązku VAT należnego i naliczonego, korekta deklaracji
create table if not exists FKDokVat (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    SyRejestru varchar(40),
    SyRejestruVat varchar(40),
    SyFunKwVat varchar(40),
    StatusVat varchar(40),
    CzyVatNalezny boolean,
    RokVatNalezny smallint,
    MiesiacVatNalezny smallint,
    DataObVatNalezny timestamp,
    DataGranicznaVatNalezny timestamp,
    CzyVatNaliczony boolean,
    RokVatNaliczony smallint,
    MiesiacVatNaliczony smallint,
    DataObVatNaliczony timestamp,
    DataGranicznaVatNaliczony timestamp,
    KorDekRok smallint,
    KorDekMc smallint,
    ObrotKrajowy boolean,
    TranTrojstronna boolean,
    Zaplacona boolean,
    VatOpis varchar(255),
    TTSySlow varchar(255),
    TTAnalityka varchar(255),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp)
);

-- Obiekty ewidencyjne (słownik i analityka) zadekretowane w dowodzie
create table if not exists FKDowObEw (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    SySlow varchar(40) not null,
    Analityka varchar(255) not null,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, SySlow, Analityka)
);

-- Obiekty ewidencyjne pozycji dokumentu dowodu
create table if not exists FKDokPozObEw (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    DokLpPoz smallint not null,
    SySlow varchar(40) not null,
    Analityka varchar(255),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, SySlow)
);

-- Znaczniki (grupa i symbol) dokumentu dowodu
create table if not exists FKDokZnaczniki (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    DokLp smallint not null,
    ZnacznikiGrupa varchar(255) not null,
    ZnacznikiSymb varchar(255) not null,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, DokLp, ZnacznikiGrupa, ZnacznikiSymb)
);

-- Okres sprawozdawczy (miesiąc) okresu obrachunkowego modułu: 0 - bilans otwarcia, 1-12 - miesiące, 90/91 - zamknięcia; status N (nieotwarty), O (otwarty), Z (zamknięty); operatorzy i daty otwarcia, zamknięcia, ponownego otwarcia i blokady
create table if not exists FKOkresySprawozdawcze (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    SymbolModulu varchar(40),
    Status varchar(40),
    CzyPonowneOtwarcie boolean,
    Blokada boolean,
    OperOtw varchar(40),
    DataOtw timestamp,
    DataOstOper timestamp,
    OperZamkn varchar(40),
    DataZamkn timestamp,
    OperPonowneOtw varchar(40),
    DataPonowneOtw timestamp,
    OperBlokada varchar(40),
    DataBlokada timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies)
);

-- Dziennik zmian okresów sprawozdawczych
create table if not exists FKOkresySprawozdawcze_LOG (
    OkresO smallint,
    Rok smallint,
    Mies smallint,
    SymbolModulu varchar(40),
    Status varchar(40),
    CzyPonowneOtwarcie boolean,
    Blokada boolean,
    OperOtw varchar(40),
    DataOtw timestamp,
    DataOstOper timestamp,
    OperZamkn varchar(40),
    DataZamkn timestamp,
    OperPonowneOtw varchar(40),
    DataPonowneOtw timestamp,
    OperBlokada varchar(40),
    DataBlokada timestamp,
    Akcja varchar(255),
    Oper varchar(40),
    DataCzas timestamp
);

-- Globalne ustawienie zarządzania dowodami okresu (akcja o symbolu SymbolAkcji w grupie i funkcji, aktywna lub nie, z wartością); operator może mieć własne (FKZarzadzanieDowOper)
create table if not exists FKZarzadzanieDowGlob (
    OkresO smallint not null,
    SymbolAkcji varchar(40) not null,
    SyGrupa varchar(40),
    SyFunkcja varchar(40),
    OpisAkcja1 varchar(255),
    OpisAkcja2 varchar(255),
    EdycjaGlob boolean,
    EdycjaIndyw boolean,
    Aktywny boolean,
    Akcja varchar(255),
    WartoscNum double precision,
    WartoscChr varchar(255),
    WartoscBit boolean,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SymbolAkcji)
);

-- Ustawienie zarządzania dowodami operatora (ma pierwszeństwo przed ustawieniem okresu FKZarzadzanieDowGlob)
create table if not exists FKZarzadzanieDowOper (
    OkresO smallint not null,
    OperDef varchar(40) not null,
    SymbolAkcji varchar(40) not null,
    Aktywny boolean,
    Akcja3 varchar(255),
    WartoscNum double precision,
    WartoscChr varchar(255),
    WartoscBit boolean,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, OperDef, SymbolAkcji)
);

-- Klucze akcji operatora, np. rejestry, do których operator wprowadza dowody (akcja 20ZDOW(WPRD))
create table if not exists FKZarzadzanieDowOperKlucze (
    OkresO smallint not null,
    OperDef varchar(40) not null,
    SymbolAkcji varchar(40) not null,
    SyRejestru varchar(40) not null,
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, OperDef, SymbolAkcji, SyRejestru)
);

-- Funkcje i grupy ustawień zarządzania dowodami
create table if not exists FKZarzadzanieDowGrupy (
    OkresO smallint not null,
    SyFunkcja varchar(40) not null,
    SyGrupa varchar(40) not null,
    OpisFunkcja varchar(255),
    OpisGrupa varchar(255),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, SyFunkcja, SyGrupa)
);

-- Bieżące obroty konta w miesiącu okresu (z zaksięgowanych dowodów)
create table if not exists FKTPKObrotyBiezace (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    Konto varchar(255) not null,
    ObrotyWN numeric(19,4),
    ObrotyMA numeric(19,4),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, Konto)
);

-- Bieżące obroty walutowe konta w miesiącu okresu
create table if not exists FKTPKObrotyBiezaceWaluta (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    Konto varchar(255) not null,
    SyWaluty varchar(40) not null,
    ObrotyWN numeric(19,4),
    ObrotyMA numeric(19,4),
    OperZaloz varchar(40),
    DataCzasZaloz timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, Konto, SyWaluty)
);
-- Dane uzupełniające strony dekretu (obiekt ewidencyjny: słownik i analityka strony Wn albo Ma)
create table if not exists FKDekretyDU (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(60) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    ZStrony varchar(255) not null,
    SySlow varchar(40) not null,
    Analityka varchar(255),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, SySlow)
);


-- Rejestr: jakie dokumenty VAT przyjmuje (S - sprzedaż, Z - zakup, R - oba); czytane z rejestrami operatora
alter table FKRejestry add column if not exists JakieDokVat varchar(1);
-- Rejestr zakupu: czy przyjmuje zakupy do sprzedaży opodatkowanej i nieopodatkowanej (pozycje ewidencji VAT OpiNie)
alter table FKRejestry add column if not exists CzyZakupOpiNie boolean not null default false;

-- Pozycje ewidencji VAT okresu (rodzaj S - sprzedaż, Z - zakup; OpiNie - zakup do sprzedaży opodatkowanej i nieopodatkowanej)
create table if not exists FKPozEwidencjiVat (
    OkresO smallint not null,
    PozEwVat varchar(20) not null,
    PozEwVatSkrot varchar(40),
    NzPozEwVat varchar(255),
    RdPozEwVat varchar(1),
    OpiNie boolean not null default false,
    DataObowOd timestamp,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, PozEwVat)
);

-- Wykaz znaczników dokumentów okresu (grupa, np. PROC_Z - procedury zakupu; symbol, nazwa; archiwalny)
create table if not exists FKZnacznikiWykaz (
    OkresO smallint not null,
    ZnacznikiGrupa varchar(255) not null,
    ZnacznikiSymb varchar(255) not null,
    ZnacznikiSymbNz varchar(255),
    Archiwum boolean not null default false,
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, ZnacznikiGrupa, ZnacznikiSymb)
);

-- Wskaźniki (proporcje) odliczenia VAT okresu: procent R i jego nazwa (pozycje zakupu do sprzedaży opodatkowanej i nieopodatkowanej)
create table if not exists FKWskVatOpod (
    OkresO integer not null,
    ProcentR double precision not null,
    NzProcentR varchar(60),
    Oper varchar(40),
    DataCzas timestamp,
    primary key (OkresO, ProcentR)
);
