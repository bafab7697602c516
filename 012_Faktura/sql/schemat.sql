-- Faktura (012): rejestry i parametry modułu, faktury i korekty z pozycjami oraz ich informacje dodatkowe,
-- pozycje cennika, podstawy zwolnienia z VAT
create table if not exists FARejFakt (
    RejestrFaktur varchar(10) not null primary key,
    Nazwa varchar(100) null,
    FormatNumeruFaktury varchar(10) null,
    ZnakRozdzielenia varchar(1) null,
    SposobNumeracji varchar(1) null,
    RejWalut boolean null,
    RejKorekt boolean null,
    RejSprzedazy boolean null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists FARejNrSyst (
    RejestrFaktur varchar(10) not null primary key,
    NrSystemu varchar(1) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists FAParGlob (
    SyParam varchar(20) not null primary key,
    NaParam varchar(100) null,
    WartoscParam varchar(250) null,
    LpPrezentacji int null,
    Oper varchar(10) null,
    DataCzas timestamp null
);

create table if not exists FAFaktNag (
    RejestrFaktur varchar(10) not null,
    NrFaktury int not null,
    RokSprzedazy int not null,
    MiesiacSprzedazy int not null,
    FormatNumeruFaktury varchar(10) null,
    ZnakRozdzielajacy varchar(1) null,
    DataSprzedazy timestamp null,
    DataWystawienia timestamp null,
    MiejsceWystawienia varchar(50) null,
    SposobZaplaty varchar(10) null,
    NazwaSposobuZaplaty varchar(50) null,
    TypZaplaty varchar(1) null,
    TerminZaplaty timestamp null,
    WystawilUpowazniony varchar(50) null,
    Wydrukowano boolean null,
    ZamowienieOferta varchar(50) null,
    SrodekTransportu varchar(50) null,
    Pole30 varchar(30) null,
    TekstDodatkowy varchar(500) null,
    WalutaSymbol varchar(3) null,
    WalutaKwota numeric(19,4) null,
    WalutaPrzelwZl numeric(19,4) null,
    NrTabeliKursow varchar(30) null,
    NrParag int null,
    NrKasyFis varchar(30) null,
    PrzetranDoFK boolean null,
    PlatnikSySlow varchar(10) null, PlatnikSyKth varchar(20) null, PlatnikTypKth varchar(1) null,
    PlatnikSyKraj varchar(3) null, PlatnikNaSkrKth varchar(50) null,
    PlatnikNaKth1 varchar(100) null, PlatnikNaKth2 varchar(100) null, PlatnikNaKth3 varchar(100) null,
    PlatnikNaKth4 varchar(100) null, PlatnikNaKth5 varchar(100) null, PlatnikNaKth6 varchar(100) null,
    PlatnikKodPoczt varchar(10) null, PlatnikPoczta varchar(50) null, PlatnikMiejscowosc varchar(50) null,
    PlatnikUlica varchar(50) null, PlatnikNrDomu varchar(10) null, PlatnikNrLokalu varchar(10) null,
    PlatnikNIP varchar(20) null,
    OdbiorcaSySlow varchar(10) null, OdbiorcaSyKth varchar(20) null, OdbiorcaTypKth varchar(1) null,
    OdbiorcaSyKraj varchar(3) null, OdbiorcaNaSkrKth varchar(50) null,
    OdbiorcaNaKth1 varchar(100) null, OdbiorcaNaKth2 varchar(100) null, OdbiorcaNaKth3 varchar(100) null,
    OdbiorcaNaKth4 varchar(100) null, OdbiorcaNaKth5 varchar(100) null, OdbiorcaNaKth6 varchar(100) null,
    OdbiorcaKodPoczt varchar(10) null, OdbiorcaPoczta varchar(50) null, OdbiorcaMiejscowosc varchar(50) null,
    OdbiorcaUlica varchar(50) null, OdbiorcaNrDomu varchar(10) null, OdbiorcaNrLokalu varchar(10) null,
    OdbiorcaNIP varchar(20) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy)
);

create table if not exists FAFaktPoz (
    RejestrFaktur varchar(10) not null,
    NrFaktury int not null,
    RokSprzedazy int not null,
    MiesiacSprzedazy int not null,
    Lp int not null,
    KodCennika varchar(10) null,
    NazwaCennika varchar(30) null,
    KodPozycjiCennikowej varchar(20) null,
    NazwaPozycji1 varchar(100) null, NazwaPozycji2 varchar(100) null, NazwaPozycji3 varchar(100) null,
    NazwaPozycji4 varchar(100) null, NazwaPozycji5 varchar(100) null,
    JednostkaMiary varchar(10) null,
    Ilosc numeric(19,5) null,
    CenaJednostkowa numeric(19,4) null,
    UpustProcent numeric(19,4) null,
    UpustWartosc numeric(19,4) null,
    CenaPoUpuscie numeric(19,4) null,
    NettoWartosc numeric(19,4) null,
    PozVat varchar(10) null,
    VatProcent numeric(9,2) null,
    VatWartosc numeric(19,4) null,
    SWW varchar(20) null,
    SyZak int null,
    SyMag int null,
    SyMat varchar(20) null,
    WyrCen int null,
    PozycjaZaliczkowa boolean null,
    CenIleMiejscDzies int null,
    NrLinii int null,
    Tekst varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp)
);

create table if not exists FAFaktNagDodInfo (
    RejestrFaktur varchar(10) not null,
    NrFaktury int not null,
    RokSprzedazy int not null,
    MiesiacSprzedazy int not null,
    RozliczonaZaliczka boolean null,
    CzynszKlucz varchar(30) null,
    CzynszAdres varchar(100) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy)
);

create table if not exists FAFaktPozDodInfo (
    RejestrFaktur varchar(10) not null,
    NrFaktury int not null,
    RokSprzedazy int not null,
    MiesiacSprzedazy int not null,
    Lp int not null,
    RejestrFakturZal varchar(10) null,
    NrFakturyZal int null,
    RokSprzedazyZal int null,
    MiesiacSprzedazyZal int null,
    LpZal int null,
    RozliczonaZaliczka boolean null,
    KluczInfo varchar(30) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp)
);

create table if not exists FAKorNag (
    RejestrKorekt varchar(10) not null,
    NrKorekty int not null,
    RokKorekty int not null,
    MiesiacKorekty int not null,
    FormatNumeruKorekty varchar(10) null,
    ZnakRozdzielajacy varchar(1) null,
    RejestrFaktur varchar(10) null,
    NrFaktury int null,
    RokSprzedazy int null,
    MiesiacSprzedazy int null,
    DataKorekty timestamp null,
    SposobZaplaty varchar(10) null,
    NazwaSposobuZaplaty varchar(50) null,
    TypZaplaty varchar(1) null,
    TerminZaplaty timestamp null,
    WystawilUpowazniony varchar(50) null,
    Wydrukowano boolean null,
    PrzyczynaKorekty varchar(250) null,
    PrzetranDoFK boolean null,
    PlatnikSySlow varchar(10) null, PlatnikSyKth varchar(20) null, PlatnikTypKth varchar(1) null,
    PlatnikSyKraj varchar(3) null, PlatnikNaSkrKth varchar(50) null,
    PlatnikNaKth1 varchar(100) null, PlatnikNaKth2 varchar(100) null, PlatnikNaKth3 varchar(100) null,
    PlatnikNaKth4 varchar(100) null, PlatnikNaKth5 varchar(100) null, PlatnikNaKth6 varchar(100) null,
    PlatnikKodPoczt varchar(10) null, PlatnikPoczta varchar(50) null, PlatnikMiejscowosc varchar(50) null,
    PlatnikUlica varchar(50) null, PlatnikNrDomu varchar(10) null, PlatnikNrLokalu varchar(10) null,
    PlatnikNIP varchar(20) null,
    Pole60 varchar(60) null,
    TekstDodatkowy varchar(500) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty)
);

create table if not exists FAKorPoz (
    RejestrKorekt varchar(10) not null,
    NrKorekty int not null,
    RokKorekty int not null,
    MiesiacKorekty int not null,
    Lp int not null,
    KodCennika varchar(10) null,
    NazwaCennika varchar(30) null,
    KodPozycjiCennikowej varchar(20) null,
    NazwaPozycji1 varchar(100) null, NazwaPozycji2 varchar(100) null, NazwaPozycji3 varchar(100) null,
    NazwaPozycji4 varchar(100) null, NazwaPozycji5 varchar(100) null,
    JednostkaMiary varchar(10) null,
    Ilosc numeric(19,5) null,
    Cena numeric(19,4) null,
    NettoWartosc numeric(19,4) null,
    PozVat varchar(10) null,
    VatProcent numeric(9,2) null,
    VatWartosc numeric(19,4) null,
    SWW varchar(20) null,
    SyZak int null,
    SyMag int null,
    SyMat varchar(20) null,
    WyrCen int null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, Lp)
);

create table if not exists FAKorNagDodInfo (
    RejestrKorekt varchar(10) not null,
    NrKorekty int not null,
    RokKorekty int not null,
    MiesiacKorekty int not null,
    ExtKlucz varchar(30) null,
    ExtInfo varchar(250) null,
    NrKSeF varchar(50) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty)
);

create table if not exists FAKorPozDodInfo (
    RejestrKorekt varchar(10) not null,
    NrKorekty int not null,
    RokKorekty int not null,
    MiesiacKorekty int not null,
    Lp int not null,
    ExtKlucz varchar(30) null,
    ExtInfo varchar(250) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, Lp)
);

create table if not exists FAPozCen (
    KodCennika varchar(10) not null,
    KodPozycjiCennikowej varchar(20) not null,
    NazwaPozycji1 varchar(100) null, NazwaPozycji2 varchar(100) null, NazwaPozycji3 varchar(100) null,
    NazwaPozycji4 varchar(100) null, NazwaPozycji5 varchar(100) null,
    JednostkaMiary varchar(10) null,
    VatProcent numeric(9,2) null,
    SWW varchar(20) null,
    WyrCen int null,
    CenaJednostkowa numeric(19,4) null,
    SyZak int null,
    SyMag int null,
    CenaZakupu numeric(19,4) null,
    Marza numeric(19,4) null,
    Oper varchar(10) null,
    DataCzas timestamp null,
    primary key (KodCennika, KodPozycjiCennikowej)
);

create table if not exists FAPodstZwVAT (
    PodstawaZwVAT varchar(20) not null primary key,
    Opis varchar(250) null,
    Oper varchar(10) null,
    DataCzas timestamp null
);
