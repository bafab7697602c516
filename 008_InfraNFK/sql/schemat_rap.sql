-- NFK raporty (zarządzanie raportami, dzienniki, obroty i salda): definicje wyboru kont, dowodów
-- i obiektów ewidencyjnych, wzorce wydruków rozrachunków, zestawy sortowania raportów

create table if not exists FKWyborKontWyk (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborKontSymbDef varchar(20) not null,
    WyborKontNzDef varchar(100) null,
    WyborKontDefOpis varchar(512) null,
    FKWyborKontNrKol smallint null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborKontSymbDef)
);

create table if not exists FKWyborKontDef (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborKontSymbDef varchar(20) not null,
    WyborKontLpDef smallint not null,
    WyborKontRodzDef char(1) null,
    WyborKontDzialanie char(1) null,
    WyborKontKluczMaska varchar(50) null,
    WyborKontPrzedzOd varchar(50) null,
    WyborKontPrzedzDo varchar(50) null,
    WyborKontKontoZTPK varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborKontSymbDef, WyborKontLpDef)
);

create table if not exists FKWyborDokWyk (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborDokSymbDef varchar(20) not null,
    WyborDokNzDef varchar(100) null,
    WyborDokDefOpis varchar(512) null,
    WyborDokWgJakie varchar(50) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborDokSymbDef)
);

create table if not exists FKWyborDokDef (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WyborDokSymbDef varchar(20) not null,
    WyborDokWg varchar(10) null,
    WyborDokLpDef smallint not null,
    WyborDokDzialanie char(1) null,
    WyborDokRodzDef char(1) null,
    WyborDokKlucz varchar(50) null,
    WyborDokKluczOd varchar(50) null,
    WyborDokKluczDo varchar(50) null,
    WyborDokKluczMaska varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WyborDokSymbDef, WyborDokLpDef)
);

create table if not exists FKWyborObEwWyk (
    OkresO smallint not null,
    OperDef varchar(40) not null,
    WyborObEwSymbDef varchar(20) not null,
    WyborObEwNzDef varchar(100) null,
    WyborObEwDefOpis varchar(512) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, OperDef, WyborObEwSymbDef)
);

create table if not exists FKWyborObEwDef (
    OkresO smallint not null,
    OperDef varchar(40) not null,
    WyborObEwSymbDef varchar(20) not null,
    WyborObEwLpGrupy smallint not null,
    NrPytania smallint not null,
    WyborObEwLpDef smallint not null,
    WyborObEwRodzDef char(1) null,
    WyborObEwDzialanie char(1) null,
    WyborObEwKlucz varchar(50) null,
    WyborObEwKluczOd varchar(50) null,
    WyborObEwKluczDo varchar(50) null,
    WyborObEwKluczMaska varchar(50) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, OperDef, WyborObEwSymbDef, WyborObEwLpGrupy, NrPytania, WyborObEwLpDef)
);

create table if not exists FKRozrachunkiWzorce (
    OkresO smallint not null,
    Operat varchar(40) not null,
    WzrRozrSymb varchar(20) not null,
    WzrRozrRodz varchar(10) not null,
    WzrRozrNazwa varchar(100) null,
    WzrRozrOpis varchar(512) null,
    WzrRozrAtrybut char(1) null,
    WzrRozrInfo char(1) null,
    WzrRozrIlZnakow int null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrRozrSymb, WzrRozrRodz)
);

create table if not exists XRaportySort (
    OkresO smallint not null,
    WDomSymbFun varchar(40) not null,
    LpZestawu int not null,
    Operator varchar(40) not null,
    WNzSortu varchar(100) null,
    KeyPrezentacja varchar(1000) null,
    KeySortZlozony varchar(1000) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, WDomSymbFun, LpZestawu, Operator)
);

-- wzorce wydruków obrotów i sald (WzrObrSaldaDla: K konta, O obiekty; RodzRap: K kolumny, W wiersze;
-- JakOkres: R okres raportu, K okres każdej kolumny) i ich kolumny (funkcje)
create table if not exists FKObrotySaldaWzorce (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WzrObrSaldaSymb varchar(30) not null,
    WzrObrSaldaDla char(1) null,
    WzrObrSaldaRodzRap char(1) null,
    WzrObrSaldaJakOkres char(1) null,
    WzrObrSaldaNz varchar(100) null,
    WzrObrSaldaOpis varchar(512) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WzrObrSaldaSymb)
);

create table if not exists FKObrotySaldaWzorceSzablony (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WzrObrSaldaSymb varchar(30) not null,
    WzrObrSaldaNrKolWiersza smallint not null,
    FunObrSaldaSymb varchar(40) not null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaNrKolWiersza)
);

-- funkcje kolumn obrotów i sald (słownik programu) i ich tłumaczenia
create table if not exists FKObrotySaldaFunkcje (
    FunObrSaldaSymb varchar(40) not null,
    FunObrSaldaNz varchar(100) null,
    FunObrSaldaNzRaport1 varchar(60) null,
    FunObrSaldaNzRaport2 varchar(60) null,
    FunObrSaldaRodzRap char(1) null,
    FunObrSaldaJakOkres char(1) null,
    FunObrSaldaLp smallint null,
    primary key (FunObrSaldaSymb)
);

create table if not exists FKObrotySaldaFunkcjeJez (
    FunObrSaldaSymb varchar(40) not null,
    SyJezyka varchar(10) not null,
    FunObrSaldaNzRaport1 varchar(60) null,
    FunObrSaldaNzRaport2 varchar(60) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (FunObrSaldaSymb, SyJezyka)
);

-- wzorce selekcji (zapisane zestawy parametrów funkcji raportu)
create table if not exists FKObrotySaldaSelekcjaWyk (
    OkresO smallint not null,
    Operator varchar(40) not null,
    SelekcjaSymbFun varchar(40) not null,
    SelekcjaObrSaldaSymb varchar(20) not null,
    SelekcjaNzDef varchar(100) null,
    SelekcjaObrSaldaOpis varchar(512) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, SelekcjaSymbFun, SelekcjaObrSaldaSymb)
);

create table if not exists FKObrotySaldaSelekcjaDef (
    OkresO smallint not null,
    Operator varchar(40) not null,
    SelekcjaSymbFun varchar(40) not null,
    SelekcjaObrSaldaSymb varchar(20) not null,
    SelekcjaObrSymbPar varchar(20) not null,
    SelekcjaObrWartPar varchar(4000) null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, SelekcjaSymbFun, SelekcjaObrSaldaSymb, SelekcjaObrSymbPar)
);

-- funkcje raportów z wartościami domyślnymi parametrów (globalnymi: WDomOperator '', operatora: login)
create table if not exists FKWartDomyslneFun (
    OkresO smallint not null,
    WDomSymbFun varchar(40) not null,
    WDomNzFun varchar(100) null,
    UprawnienieFun varchar(40) null,
    WDomGrupa varchar(40) null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, WDomSymbFun)
);

create table if not exists FKWartDomyslnePar (
    OkresO smallint not null,
    WDomSymbFun varchar(40) not null,
    WDomOperator varchar(40) not null,
    WDomSymbPar varchar(20) not null,
    WDomWartPar varchar(4000) null,
    WDomNzPar varchar(100) null,
    WDomOpisPar varchar(512) null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, WDomSymbFun, WDomOperator, WDomSymbPar)
);

-- okresy kolumn wzorca obrotów i sald definiowane dla każdej kolumny
create table if not exists FKWartDomObrotyOkresy (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WzrObrSaldaSymb varchar(30) not null,
    WzrObrSaldaNrKolWiersza smallint not null,
    FunObrSaldaSymb varchar(40) null,
    WzrObrSaldaOkresDomRokOd smallint null,
    WzrObrSaldaOkresDomMcOd smallint null,
    WzrObrSaldaOkresDomRokDo smallint null,
    WzrObrSaldaOkresDomMcDo smallint null,
    WzrObrSaldaDomDataDo timestamp null,
    WzrObrSaldaDomDataOd timestamp null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaNrKolWiersza)
);

-- wzorce wydruków dzienników (WzrDzRodz: DEKRETY, DOWODY, REJESTRY, RDREJESTRU), ich kolumny i funkcje
create table if not exists FKDziennikiWzorce (
    OkresO smallint not null,
    Operat varchar(40) not null,
    WzrDzSymb varchar(20) not null,
    WzrDzRodz varchar(20) not null,
    WzrDzNz varchar(100) null,
    WzrDzOpis varchar(512) null,
    CzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrDzSymb, WzrDzRodz)
);

create table if not exists FKDziennikiWzorceSzablony (
    OkresO smallint not null,
    Operat varchar(40) not null,
    WzrDzSymb varchar(20) not null,
    WzrDzRodz varchar(20) not null,
    NrKolWyd smallint not null,
    NrWierszaWyd smallint not null,
    NrFunkcji smallint not null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operat, WzrDzSymb, WzrDzRodz, NrKolWyd, NrWierszaWyd)
);

create table if not exists FKDziennikiFunkcje (
    WzrDzRodz varchar(20) not null,
    NrFunkcji smallint not null,
    DzFunFunkcjaNz varchar(100) null,
    DzFunNzRaport1 varchar(60) null,
    DzFunNzRaport2 varchar(60) null,
    TypKol char(1) null,
    primary key (WzrDzRodz, NrFunkcji)
);

create table if not exists FKDziennikiFunkcjeJez (
    WzrDzRodz varchar(20) not null,
    NrFunkcji smallint not null,
    SyJezyka varchar(10) not null,
    DzFunNzRaport1 varchar(60) null,
    DzFunNzRaport2 varchar(60) null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (WzrDzRodz, NrFunkcji, SyJezyka)
);

-- wzorce wydruków kartotek kont, ich kolumny i funkcje kolumn (KartKol, KartWiersz)
create table if not exists FKKartotekiWzorce (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WzrKartSymb varchar(20) not null,
    WzrKartNazwa varchar(100) null,
    WzrKartOpis varchar(512) null,
    WzrKartIlZnakow smallint null,
    WzrCzyWpisInstalacyjny boolean null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WzrKartSymb)
);

create table if not exists FKKartotekiWzorceSzablony (
    OkresO smallint not null,
    Operator varchar(40) not null,
    WzrKartSymb varchar(20) not null,
    KartKol smallint not null,
    KartWiersz smallint not null,
    NrKolWyd smallint not null,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Operator, WzrKartSymb, KartKol, KartWiersz)
);

create table if not exists FKKartotekiFunkcje (
    KartKol smallint not null,
    KartWiersz smallint not null,
    KartKolNz varchar(100) null,
    KartKolNzRaport1 varchar(60) null,
    KartKolNzRaport2 varchar(60) null,
    KartKolNzRaport3 varchar(60) null,
    primary key (KartKol, KartWiersz)
);

-- pytania wyboru obiektów ewidencyjnych (kontrahentów) wg kolumny słownika XSlKth
create table if not exists FKWyborObEwPytania (
    NrPytania smallint not null,
    WyborWg1 varchar(100) null,
    WyborWg2 varchar(100) null,
    Grupa1Pytania varchar(100) null,
    KolumnaPytania varchar(40) null,
    primary key (NrPytania)
);

-- Konta planu kont (XTPKOpis) wybrane wg definicji wyboru kont (FKWyborKontDef) w kolejności LpDef: '+' dodaje,
-- '-' odejmuje konta spełniające warunek: M maska (* dowolne znaki, ? jeden znak, @ dowolny segment analityki,
-- $ segment analityki agregowany: klucz prezentacji ma w jego miejscu '$'), P przedział od-do (z analityką konta
-- końcowego), L konto z listy (z jego analityką). Do wybranych dochodzą konta nadrzędne (Dopisane).
-- Separator segmentów konta: parametr FK 10ZnakR.
create or replace function FKDajKontaWgDefWyboru(p_okreso int, p_sydef varchar, p_operator varchar, p_informacje varchar)
returns table (KontoTPK varchar, KontoPrezentacja varchar, ZDefinicji boolean, Dopisane boolean, Ksiegowalny boolean)
language plpgsql as $$
declare
    d record;
    sep varchar;
    wzor varchar;
    wzorPrez varchar;
    seg text;
    segmenty text[];
    i int;
begin
    select coalesce(left(TekstParam, 1), '-') into sep from FKParGlob where OkresO = p_okreso and SyParam = '10ZnakR';
    sep := coalesce(sep, '-');
    create temp table if not exists fkwk_wybor (konto varchar primary key, prezentacja varchar) on commit drop;
    delete from fkwk_wybor;
    -- konta definicyjne planu (StatusDopisaniaInt -1: wzorce analityk ze słowników) nie są kontami do wyboru
    for d in select * from FKWyborKontDef w where w.OkresO = p_okreso and w.WyborKontSymbDef = p_sydef and w.Operator = coalesce(p_operator, '')
             order by w.WyborKontLpDef loop
        if d.WyborKontRodzDef = 'M' then
            -- maska na wyrażenie regularne, segment po segmencie ('$' zapamiętany dla prezentacji)
            segmenty := string_to_array(coalesce(d.WyborKontKluczMaska, ''), sep);
            wzor := '';
            for i in 1 .. coalesce(array_length(segmenty, 1), 0) loop
                seg := segmenty[i];
                if i > 1 then wzor := wzor || regexp_replace(sep, '([^A-Za-z0-9])', '\\\1', 'g'); end if;
                if seg = '@' or seg = '$' then
                    wzor := wzor || '[^' || regexp_replace(sep, '([^A-Za-z0-9])', '\\\1', 'g') || ']+';
                else
                    wzor := wzor || replace(replace(regexp_replace(seg, '([^A-Za-z0-9*?])', '\\\1', 'g'), '*', '.*'), '?', '.');
                end if;
            end loop;
            if d.WyborKontDzialanie = '-' then
                delete from fkwk_wybor w where w.konto ~ ('^' || wzor || '$');
            else
                insert into fkwk_wybor
                select t.Konto,
                       (select string_agg(case when m.s = '$' then '$' else k.s end, sep order by k.n)
                          from unnest(string_to_array(t.Konto, sep)) with ordinality k(s, n)
                          left join unnest(segmenty) with ordinality m(s, n) on m.n = k.n)
                from XTPKOpis t where t.OkresO = p_okreso and t.Konto ~ ('^' || wzor || '$') and coalesce(t.StatusDopisaniaInt, 0) <> -1
                on conflict do nothing;
            end if;
        elsif d.WyborKontRodzDef = 'P' then
            if d.WyborKontDzialanie = '-' then
                delete from fkwk_wybor w where w.konto >= d.WyborKontPrzedzOd and (w.konto <= d.WyborKontPrzedzDo or w.konto like d.WyborKontPrzedzDo || sep || '%');
            else
                insert into fkwk_wybor select t.Konto, t.Konto from XTPKOpis t where t.OkresO = p_okreso and coalesce(t.StatusDopisaniaInt, 0) <> -1
                    and t.Konto >= d.WyborKontPrzedzOd and (t.Konto <= d.WyborKontPrzedzDo or t.Konto like d.WyborKontPrzedzDo || sep || '%')
                on conflict do nothing;
            end if;
        else
            if d.WyborKontDzialanie = '-' then
                delete from fkwk_wybor w where w.konto = d.WyborKontKontoZTpk or w.konto like d.WyborKontKontoZTpk || sep || '%';
            else
                insert into fkwk_wybor select t.Konto, t.Konto from XTPKOpis t where t.OkresO = p_okreso and coalesce(t.StatusDopisaniaInt, 0) <> -1
                    and (t.Konto = d.WyborKontKontoZTpk or t.Konto like d.WyborKontKontoZTpk || sep || '%')
                on conflict do nothing;
            end if;
        end if;
    end loop;
    return query
    with recursive wybrane as (
        select w.konto::varchar as konto, w.prezentacja::varchar as prezentacja, true as zdef from fkwk_wybor w
    ), nadrzedne as (
        select t.KontoParent::varchar as konto from wybrane w join XTPKOpis t on t.OkresO = p_okreso and t.Konto = w.konto where t.KontoParent is not null
        union
        select t.KontoParent::varchar from nadrzedne n join XTPKOpis t on t.OkresO = p_okreso and t.Konto = n.konto where t.KontoParent is not null
    )
    select w.konto, w.prezentacja, true, false, coalesce(t.Ksiegowalny, false)
    from wybrane w left join XTPKOpis t on t.OkresO = p_okreso and t.Konto = w.konto
    union all
    select n.konto, n.konto, false, true, coalesce(t.Ksiegowalny, false)
    from (select distinct konto from nadrzedne) n left join XTPKOpis t on t.OkresO = p_okreso and t.Konto = n.konto
    where not exists (select 1 from wybrane w where w.konto = n.konto);
end $$;

-- obroty kont zamkniętych miesięcy (naliczane przy zamknięciu miesiąca) i ich części walutowe
create table if not exists FKTPKObroty (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    Konto varchar(50) not null,
    ObrotyWN numeric(19,4) not null default 0,
    ObrotyMA numeric(19,4) not null default 0,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Rok, Mies, Konto)
);

create table if not exists FKTPKObrotyWaluta (
    OkresO smallint not null,
    Rok smallint not null,
    Mies smallint not null,
    Konto varchar(50) not null,
    SyWaluty varchar(3) not null,
    ObrotyWN numeric(19,4) not null default 0,
    ObrotyMA numeric(19,4) not null default 0,
    ObrotyWalWN numeric(19,4) not null default 0,
    ObrotyWalMA numeric(19,4) not null default 0,
    OperZaloz varchar(40) null,
    DataCzasZaloz timestamp null,
    Oper varchar(40) null,
    DataCzas timestamp null,
    primary key (OkresO, Rok, Mies, Konto, SyWaluty)
);
