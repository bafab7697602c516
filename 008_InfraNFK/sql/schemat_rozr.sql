-- NFK rozrachunki: rozrachunki dekretów, ich rozliczenia (pary rozliczeń) i tabele, które czytają
-- Rozrachunki, Kartoteki, Kompensaty, Różnice kursowe (klucze jak w kodzie: smallint czytane GetInt16)

create table if not exists FKRDekrety (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(50) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    ZStrony varchar(2) not null,
    NrPozycjiRozr smallint not null,
    RodzOperRozr varchar(2) not null default '',
    StatusR char(1) null,
    SaldoRozlWN numeric(15,2) not null default 0,
    SaldoRozlMA numeric(15,2) not null default 0,
    SaldoRozlWalWN numeric(15,2) not null default 0,
    SaldoRozlWalMA numeric(15,2) not null default 0,
    StatusWalR char(1) null,
    SyWalRozl varchar(3) not null default 'PLN',
    KursRozl numeric(12,6) not null default 1,
    KursJednPrzelRozl smallint not null default 1,
    DataKursuRozl timestamp null,
    TKursuOkresO smallint null,
    TKursuBank varchar(8) null,
    TKursuNz varchar(35) not null default '',
    SyRozrachTran varchar(10) null,
    NrPary varchar(100) not null default '',
    NrParyArchiwum int null,
    RozlZatwierdzone boolean not null default false,
    DekretTermZapl timestamp null,
    DekretIloscDniZapl smallint not null default 0,
    DekretDtZaplaty timestamp null,
    RKursowa char(1) not null default ' ',
    WskNotyOds boolean not null default false,
    NrNoty varchar(15) not null default '',
    WskPrzelewu boolean not null default false,
    NrPrzelewu varchar(15) not null default '',
    Archiwum boolean not null default false,
    OstatnieKonto varchar(50) null,
    ArchiwumDataOd timestamp null,
    OstatniOkresO smallint null,
    KontoDataDo timestamp null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp not null default now(),
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr)
);

-- rozliczenie: strona klucza (OkresO … NrPozycjiRozr) i strona rozliczana (…Rozl)
create table if not exists FKRDekretyRozliczenia (
    OkresORozliczenia smallint not null,
    RokRozliczenia smallint not null,
    MiesRozliczenia smallint not null,
    NrRozliczenia varchar(100) not null,
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(50) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    ZStrony varchar(2) not null,
    NrPozycjiRozr smallint not null,
    OkresORozl smallint not null,
    RokRozl smallint not null,
    MiesRozl smallint not null,
    DowodNrRozl varchar(50) not null,
    NrPozycjiKsRozl smallint not null,
    NrDekretuRozl smallint not null,
    ZStronyRozl varchar(2) not null,
    NrPozycjiRozrRozl smallint not null,
    KwotaRozlWN numeric(15,2) not null default 0,
    KwotaRozlMA numeric(15,2) not null default 0,
    KwotaRozlWalWN numeric(15,2) not null default 0,
    KwotaRozlWalMA numeric(15,2) not null default 0,
    RodzajRozliczenia varchar(5) null,
    RozliczDtSporzadzenia timestamp null,
    RozliczDtOperacji timestamp null,
    KursWzajemny numeric(12,6) not null default 1,
    Archiwum boolean not null default false,
    ArchiwumDataOd timestamp null,
    KontoDataDo timestamp null,
    OstatniOkresO smallint null,
    OstatnieKonto varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia)
);

-- rozliczenia dowodu w edycji (OperTemp: operator edytujący), przenoszone do FKRDekretyRozliczenia przy zapisie dowodu
create table if not exists FKRDekretyRozliczeniaTemp (like FKRDekretyRozliczenia including defaults including constraints);
alter table FKRDekretyRozliczeniaTemp add column if not exists OperTemp varchar(40) null;

-- warstwy rozrachunków okresów i konta rozrachunków dekretów po zmianie planu kont (konwersja)
create table if not exists FKOkresyWarstwyRoz (
    OkresO int not null primary key,
    WarstwaRoz int not null,
    Oper varchar(40) null,
    DataCzas timestamp null
);

create table if not exists FKDekretyKonwersja (
    WarstwaRoz int not null,
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    DowodNr varchar(50) not null,
    NrPozycjiKs smallint not null,
    NrDekretu smallint not null,
    ZStrony varchar(2) not null,
    Konto varchar(50) not null,
    primary key (WarstwaRoz, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony)
);

-- FKRDekretyOkres(okres, [klucz rozrachunku: OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr]):
-- rozrachunki dekretów widoczne w okresie (konto do daty nie wcześniejszej niż początek okresu, nie zarchiwizowane
-- przed nim) z kontem w tym okresie (konto z konwersji, gdy po okresie jest inna warstwa rozrachunków)
create or replace function FKRDekretyOkres(p_OkresO int, p_OkresORDek int default null, p_Rok int default null,
    p_Mies int default null, p_DowodNr varchar default null, p_NrPozycjiKs int default null, p_NrDekretu int default null,
    p_ZStrony varchar default null, p_NrPozycjiRozr int default null)
returns table (OkresO smallint, Rok smallint, Mies smallint, DowodNr varchar, NrPozycjiKs smallint, NrDekretu smallint,
    ZStrony varchar, NrPozycjiRozr smallint, OstatnieKonto varchar)
language sql stable as $$
    select rd.OkresO, rd.Rok, rd.Mies, rd.DowodNr, rd.NrPozycjiKs, rd.NrDekretu, rd.ZStrony, rd.NrPozycjiRozr,
        case when nast.WarstwaRoz is not null and konw.Konto is not null then konw.Konto else rd.OstatnieKonto end
    from FKRDekrety rd
    left join FKOkresyWarstwyRoz biez on biez.OkresO = p_OkresO
    left join lateral (select w.WarstwaRoz from FKOkresyWarstwyRoz w
        where w.OkresO > p_OkresO and w.WarstwaRoz <> biez.WarstwaRoz order by w.OkresO limit 1) nast on true
    left join FKDekretyKonwersja konw on konw.WarstwaRoz = biez.WarstwaRoz and konw.OkresO = rd.OkresO and konw.Rok = rd.Rok
        and konw.Mies = rd.Mies and konw.DowodNr = rd.DowodNr and konw.NrPozycjiKs = rd.NrPozycjiKs
        and konw.NrDekretu = rd.NrDekretu and konw.ZStrony = rd.ZStrony
    where rd.KontoDataDo >= (select x.DataOd from XOkresy x where x.OkresO = p_OkresO)
      and (rd.Archiwum = false or rd.ArchiwumDataOd < (select x.DataOd from XOkresy x where x.OkresO = p_OkresO))
      and (p_OkresORDek is null or rd.OkresO = p_OkresORDek) and (p_Rok is null or rd.Rok = p_Rok)
      and (p_Mies is null or rd.Mies = p_Mies) and (p_DowodNr is null or rd.DowodNr = p_DowodNr)
      and (p_NrPozycjiKs is null or rd.NrPozycjiKs = p_NrPozycjiKs) and (p_NrDekretu is null or rd.NrDekretu = p_NrDekretu)
      and (p_ZStrony is null or rd.ZStrony = p_ZStrony) and (p_NrPozycjiRozr is null or rd.NrPozycjiRozr = p_NrPozycjiRozr)
$$;

-- cechy rozrachunków kont (reguły: NrWyjatku 0 – domyślna, wyższe – dla konta / analityki) i grupy rozliczeniowe
create table if not exists FKRozrachunkiCechy (
    OkresO smallint not null,
    NrWyjatku smallint not null,
    Konto varchar(50) null,
    AlgRoz varchar(10) null,
    MetRoz varchar(5) null,
    AutoRoz boolean not null default false,
    AutoRozJak varchar(10) null,
    SySlow varchar(20) null,
    Analityka varchar(30) null,
    GrupaRoz smallint null,
    SyAnal varchar(30) null,
    SyKth varchar(30) null,
    NrEwid smallint null,
    NrUs varchar(10) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, NrWyjatku)
);

create table if not exists FKRozrachunkiGrupy (
    OkresO smallint not null,
    GrupaRoz smallint not null,
    NzGrupy varchar(100) null,
    AlgRoz varchar(10) null,
    MetRoz varchar(5) null,
    AutoRoz boolean not null default false,
    AutoRozJak varchar(10) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, GrupaRoz)
);

-- reguła (NrWyjatku) konta: najdłuższe konto reguły, od którego zaczyna się konto (z analityką konta, gdy reguła ją
-- podaje); brak – reguła domyślna 0
create or replace function dbo.NrWyjatkuKonta(p_OkresO int, p_Konto varchar) returns int
language plpgsql stable as $$
declare wynik int;
begin
    select c.NrWyjatku into wynik
    from FKRozrachunkiCechy c
    where c.OkresO = p_OkresO and c.NrWyjatku > 0
      and (coalesce(c.Konto, '') = '' or p_Konto like c.Konto || '%')
      and (coalesce(c.Analityka, '') = '' or c.Analityka = (select t.Analityka from XTPKOpis t where t.OkresO = p_OkresO and t.Konto = p_Konto))
    order by length(coalesce(c.Konto, '')) desc, case when coalesce(c.Analityka, '') = '' then 1 else 0 end, c.NrWyjatku
    limit 1;
    return coalesce(wynik, 0);
end $$;

-- scenariusze automatycznego uzgadniania (kolejno wg NrScenariusza; Scenariusz: dekret, pozks, korDok, korPara, rkurs, …;
-- RozrachTranFK1/FK2: rodzaj transakcji N, Z, R lub W – dowolny; ZnakRozl: ZMNIEJSZ, ZWIEKSZ, NIEDOTYCZY)
create table if not exists FKRozrachunkiScenariusze (
    OkresO smallint not null,
    NrScenariusza int not null,
    Scenariusz varchar(20) not null,
    RozrachTranFK1 varchar(1) not null,
    RozrachTranFK2 varchar(1) not null,
    ZnakRozl varchar(10) not null,
    Opis varchar(200) null,
    primary key (OkresO, NrScenariusza)
);

-- szablony wzorców wydruków rozrachunków: funkcja (NrFunkcji) w kolumnie i wierszu wydruku wzorca operatora
create table if not exists FKRozrachunkiWzorceSzablony (
    OkresO smallint not null,
    Operat varchar(40) not null,
    WzrRozrSymb varchar(30) not null,
    WzrRozrRodz varchar(10) not null,
    NrKolWyd smallint not null,
    NrWierszaWyd smallint not null,
    NrFunkcji smallint null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrRozrSymb, WzrRozrRodz, NrKolWyd, NrWierszaWyd)
);

-- funkcje (kolumny) wzorców wydruków rozrachunków wg rodzaju raportu (RAP_FAKTUR, RAP_ZAPLAT, RAPORT, KSIEGOWO, WIEKOWANIE, …):
-- nazwa, typ kolumny (K: kwota, T: tekst, D: data, …), szerokość; czy sumowana, czy do uporządkowania, czy do wyboru
create table if not exists FKRozrachunkiFunkcje (
    WzrRozrRodz varchar(20) not null,
    NrFunkcji smallint not null,
    RozrFunFunkcjaNz varchar(100) null,
    TypKol char(1) null,
    IloscZnakow int null,
    CzyKluczSumy boolean not null default false,
    CzySumowana boolean not null default false,
    CzyUporzadkowanie boolean not null default false,
    CzyWybor boolean not null default true,
    primary key (WzrRozrRodz, NrFunkcji)
);
-- nagłówek kolumny funkcji na wydruku (dwa wiersze)
alter table FKRozrachunkiFunkcje add column if not exists RozrFunNzRaport1 varchar(100) null;
alter table FKRozrachunkiFunkcje add column if not exists RozrFunNzRaport2 varchar(100) null;

-- Zapłaty dla systemu RSAqua (Integracje/RSAquaIntegration): kolejka do przekazania i historia przekazanych
create table if not exists FKRSAquaZaplaty (
    FKDekretKlucz varchar(255) not null,
    NrPozycjiRozr int not null,
    LpZap bigint not null primary key,
    OkresORozliczenia int null,
    RokRozliczenia int null,
    MiesRozliczenia int null,
    NrRozliczenia varchar(100) null,
    Status varchar(1) not null,
    Opis varchar(255) null,
    KwotaZap numeric(15,2) not null default 0,
    KwotaOds numeric(15,2) not null default 0,
    DataZap timestamp null,
    IdFaktury varchar(100) null,
    Numeracja_id bigint not null default -99,
    Numer_raportu_id bigint not null default -99,
    IdKth bigint not null default -99,
    Przekazano boolean not null default false,
    SySlowERP varchar(40) null,
    SyKthERP varchar(255) null,
    Oper varchar(30) null,
    DataCzas timestamp null
);
create index if not exists FKRSAquaZaplaty_Pozycja on FKRSAquaZaplaty (FKDekretKlucz, NrPozycjiRozr);

-- Obiekty rozrachunkowe okresu (kartoteka rozrachunków): analityki kont planu kont ze słownikiem (SySlow, SyAnal)
-- z danymi kontrahenta słownika XSlKth (nazwa pełna, NIP, adres)
create or replace view FKViewObiektyRozrachunkowe as
select distinct tpk.OkresO, tpk.SySlow, tpk.Analityka as SyAnal,
       trim(concat_ws(' ', k.NaKth1, k.NaKth2, k.NaKth3)) as NzPelna, k.NIP, m.NMiasta as NzMiejscowosc,
       p.NMiasta as NzPocztaMiejsc, k.KodPoczt, k.Ulica, k.NrDomu, k.NrLokalu
from XTPKOpis tpk
join XSlKth k on k.SySlow = tpk.SySlow and k.SyKth = tpk.Analityka
left join XSlMiast m on m.NrMiasta = k.IdMiejscowosc
left join XSlMiast p on p.NrMiasta = k.IdPocztaMiejsc
where tpk.SySlow is not null and tpk.Analityka is not null;

-- liczba znaków kolumny funkcji kartoteki kont na wydruku (szerokość kolumn kwot i dat, Kartoteki/Wydruk/RptKartoteki)
alter table FKKartotekiFunkcje add column if not exists IloscZnakow int null;
