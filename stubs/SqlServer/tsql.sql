-- Stands in for the built-in functions and behaviour of SQL Server (T-SQL) that the program's SQL
-- relies on, given to PostgreSQL 15, which replaces SQL Server here. Run once per database, as a
-- superuser (the casts on built-in types and the pg_cast change need one); running it again
-- changes nothing. The adapter (SqlServerNaPostgreSql) rewrites only what PostgreSQL cannot parse;
-- everything else the SQL text calls is defined here.
--   psql -h 127.0.0.1 -U infra -d infra -v ON_ERROR_STOP=1 -f stubs/SqlServer/tsql.sql

create schema if not exists dbo;

-- dbo.X and plain names both resolve: tables in public, T-SQL functions and the parts' dbo
-- functions in dbo. pg_catalog comes after dbo, so that dbo's text comparisons below take the
-- place of the built-in ones. Set for later sessions (database) and for the rest of this one.
do $$ begin
  execute format('alter database %I set search_path = public, dbo, pg_catalog', current_database());
end $$;
set search_path = public, dbo, pg_catalog;

-- ISNULL(a, b): the first value unless it is null. anycompatible finds the common type
-- (isnull(numeric_col, 0) is numeric, isnull(text_col, '') is text); the text overload settles
-- isnull(@param, '') and isnull(null, 'x'); a bit column (boolean here) is compared with 0/1 in
-- T-SQL, so isnull(bool_col, 0) has its own overload.
create or replace function dbo.isnull(a anycompatible, b anycompatible) returns anycompatible
  language sql immutable as 'select coalesce(a, b)';
create or replace function dbo.isnull(a text, b text) returns text
  language sql immutable as 'select coalesce(a, b)';
create or replace function dbo.isnull(a boolean, b integer) returns boolean
  language sql immutable as 'select coalesce(a, b <> 0)';
-- a text column with a number in its place (convert(int, isnull(TekstParam, 3))) stays text, as in T-SQL; (text, bigint)
-- matches no argument exactly, so isnull(varchar_col, 'x') and isnull(untyped parameter, 0) resolve as before
create or replace function dbo.isnull(a text, b bigint) returns text
  language sql immutable as 'select coalesce(a, b::text)';

-- GETDATE(): local date and time of the statement, without time zone (SQL Server datetime).
create or replace function dbo.getdate() returns timestamp
  language sql stable as 'select statement_timestamp()::timestamp';

-- LEN(s): length without trailing spaces.
create or replace function dbo.len(s text) returns integer
  language sql immutable as 'select length(rtrim(s))';

-- CHARINDEX(what, where[, start]): 1-based position, 0 when missing.
create or replace function dbo.charindex(szukany text, tekst text, od integer default 1) returns integer
  language sql immutable as
  'select case when od <= 1 then strpos(tekst, szukany)
               else case strpos(substr(tekst, od), szukany) when 0 then 0
                    else strpos(substr(tekst, od), szukany) + od - 1 end end';

-- REPLICATE(s, n).
create or replace function dbo.replicate(s text, n integer) returns text
  language sql immutable as 'select repeat(s, n)';

-- STR(number[, length[, decimals]]): the number rounded and right-aligned in length characters
-- (10 by default); '*' * length when it does not fit. A string argument is read as a number, as
-- SQL Server converts it.
create or replace function dbo.str(x numeric, dl integer default 10, dz integer default 0) returns text
  language sql immutable as
  'select case when length(s) > dl then repeat(''*'', dl) else lpad(s, dl) end
   from (select round(x, greatest(dz, 0))::text as s) t';
create or replace function dbo.str(x text, dl integer default 10, dz integer default 0) returns text
  language sql immutable as 'select dbo.str(x::numeric, dl, dz)';

-- YEAR/MONTH/DAY(d).
create or replace function dbo.year(d timestamp) returns integer
  language sql immutable as 'select extract(year from d)::integer';
create or replace function dbo.month(d timestamp) returns integer
  language sql immutable as 'select extract(month from d)::integer';
create or replace function dbo.day(d timestamp) returns integer
  language sql immutable as 'select extract(day from d)::integer';

-- NEWID().
create or replace function dbo.newid() returns uuid
  language sql volatile as 'select gen_random_uuid()';

-- ROUND(float, n): PostgreSQL rounds to n places only numeric.
create or replace function dbo.round(x double precision, n integer) returns double precision
  language sql immutable as 'select round(x::numeric, n)::double precision';

-- DATEPART/DATEADD/DATEDIFF: the adapter turns the unit word into a string ('year', 'day', ...);
-- the short forms are accepted here too. Weeks and weekdays count from Monday (SET DATEFIRST 1,
-- the Polish setting); DATEDIFF(week) counts Sunday boundaries as SQL Server always does.
create or replace function dbo.tsql_jednostka(j text) returns text
  language sql immutable as
  $$select case lower(j)
     when 'yy' then 'year' when 'yyyy' then 'year'
     when 'qq' then 'quarter' when 'q' then 'quarter'
     when 'mm' then 'month' when 'm' then 'month'
     when 'dy' then 'dayofyear' when 'y' then 'dayofyear'
     when 'dd' then 'day' when 'd' then 'day'
     when 'wk' then 'week' when 'ww' then 'week'
     when 'dw' then 'weekday' when 'w' then 'weekday'
     when 'hh' then 'hour' when 'mi' then 'minute' when 'n' then 'minute'
     when 'ss' then 'second' when 's' then 'second' when 'ms' then 'millisecond'
     else lower(j) end$$;

create or replace function dbo.datepart(jednostka text, d timestamp) returns integer
  language sql immutable as
  $$select case dbo.tsql_jednostka(jednostka)
     when 'year' then extract(year from d)
     when 'quarter' then extract(quarter from d)
     when 'month' then extract(month from d)
     when 'dayofyear' then extract(doy from d)
     when 'day' then extract(day from d)
     when 'week' then floor((extract(doy from d) - 1
                      + extract(isodow from date_trunc('year', d)) - 1) / 7) + 1
     when 'weekday' then extract(isodow from d)
     when 'hour' then extract(hour from d)
     when 'minute' then extract(minute from d)
     when 'second' then floor(extract(second from d))
     when 'millisecond' then floor(extract(milliseconds from d)) - floor(extract(second from d)) * 1000
     end::integer$$;

create or replace function dbo.dateadd(jednostka text, n integer, d timestamp) returns timestamp
  language sql immutable as
  $$select case dbo.tsql_jednostka(jednostka)
     when 'year' then d + make_interval(years => n)
     when 'quarter' then d + make_interval(months => 3 * n)
     when 'month' then d + make_interval(months => n)
     when 'week' then d + make_interval(days => 7 * n)
     when 'hour' then d + make_interval(hours => n)
     when 'minute' then d + make_interval(mins => n)
     when 'second' then d + make_interval(secs => n)
     when 'millisecond' then d + make_interval(secs => n / 1000.0)
     else d + make_interval(days => n) end$$;  -- day, dayofyear, weekday

create or replace function dbo.datediff(jednostka text, od timestamp, "do" timestamp) returns integer
  language sql immutable as
  $$select case dbo.tsql_jednostka(jednostka)
     when 'year' then extract(year from "do") - extract(year from od)
     when 'quarter' then (extract(year from "do") * 4 + extract(quarter from "do"))
                       - (extract(year from od) * 4 + extract(quarter from od))
     when 'month' then (extract(year from "do") * 12 + extract(month from "do"))
                     - (extract(year from od) * 12 + extract(month from od))
     when 'week' then ((("do"::date - extract(dow from "do")::integer)
                      - (od::date - extract(dow from od)::integer)) / 7)
     when 'hour' then (extract(epoch from date_trunc('hour', "do"))
                     - extract(epoch from date_trunc('hour', od))) / 3600
     when 'minute' then (extract(epoch from date_trunc('minute', "do"))
                       - extract(epoch from date_trunc('minute', od))) / 60
     when 'second' then extract(epoch from date_trunc('second', "do"))
                      - extract(epoch from date_trunc('second', od))
     when 'millisecond' then floor(extract(epoch from "do") * 1000) - floor(extract(epoch from od) * 1000)
     else "do"::date - od::date end::integer$$;  -- day, dayofyear, weekday

-- '+' between strings is concatenation (null when either side is null, as in SQL Server).
-- A string and a whole number add up as numbers, as SQL Server converts the string.
create or replace function dbo.tsql_tekst_plus_int(a text, b integer) returns integer
  language sql immutable as 'select a::integer + b';
create or replace function dbo.tsql_int_plus_tekst(a integer, b text) returns integer
  language sql immutable as 'select a + b::integer';
create or replace function dbo.tsql_tekst_plus_bigint(a text, b bigint) returns bigint
  language sql immutable as 'select a::bigint + b';
create or replace function dbo.tsql_bigint_plus_tekst(a bigint, b text) returns bigint
  language sql immutable as 'select a + b::bigint';

-- bit columns are boolean here; T-SQL compares and sets them with 0/1.
create or replace function dbo.tsql_bool_rowne_int(a boolean, b integer) returns boolean
  language sql immutable as 'select a = (b <> 0)';
create or replace function dbo.tsql_int_rowne_bool(a integer, b boolean) returns boolean
  language sql immutable as 'select (a <> 0) = b';
create or replace function dbo.tsql_bool_rozne_int(a boolean, b integer) returns boolean
  language sql immutable as 'select a <> (b <> 0)';
create or replace function dbo.tsql_int_rozne_bool(a integer, b boolean) returns boolean
  language sql immutable as 'select (a <> 0) <> b';
create or replace function dbo.tsql_bool_rowne_smallint(a boolean, b smallint) returns boolean
  language sql immutable as 'select a = (b <> 0)';
create or replace function dbo.tsql_smallint_rowne_bool(a smallint, b boolean) returns boolean
  language sql immutable as 'select (a <> 0) = b';
create or replace function dbo.tsql_bool_rozne_smallint(a boolean, b smallint) returns boolean
  language sql immutable as 'select a <> (b <> 0)';
create or replace function dbo.tsql_smallint_rozne_bool(a smallint, b boolean) returns boolean
  language sql immutable as 'select (a <> 0) <> b';
-- varchar_col = 401, varchar_col in (401, 402): T-SQL compares the text as a number.
create or replace function dbo.tsql_tekst_rowne_int(a text, b integer) returns boolean
  language sql immutable as $f$select case when a ~ '^\s*[-+]?[0-9]+\s*$' then a::numeric = b else a = b::text end$f$;
-- varchar_col > 0: T-SQL compares the text as a number (text that is no number: unknown).
create or replace function dbo.tsql_tekst_wieksze_int(a text, b integer) returns boolean
  language sql immutable as $f$select case when a ~ '^\s*[-+]?[0-9]+(\.[0-9]+)?\s*$' then a::numeric > b end$f$;
create or replace function dbo.tsql_smallint_na_bool(a smallint) returns boolean
  language sql immutable as 'select a <> 0';
create or replace function dbo.tsql_bigint_na_bool(a bigint) returns boolean
  language sql immutable as 'select a <> 0';

-- Text compares without regard to case, as under SQL Server's default collation ('k' = 'K',
-- 'abc' LIKE 'A%'): = <> < <= > >= and [NOT] LIKE between text (varchar, literals, parameters)
-- and between char(n) values. The built-in operator inside each is named, not looked up.
create or replace function dbo.tsql_tekst_rowne(a text, b text) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.=) lower(b)';
create or replace function dbo.tsql_tekst_rozne(a text, b text) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.<>) lower(b)';
create or replace function dbo.tsql_tekst_mniejsze(a text, b text) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.<) lower(b)';
create or replace function dbo.tsql_tekst_mniejsze_rowne(a text, b text) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.<=) lower(b)';
create or replace function dbo.tsql_tekst_wieksze(a text, b text) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.>) lower(b)';
create or replace function dbo.tsql_tekst_wieksze_rowne(a text, b text) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.>=) lower(b)';
create or replace function dbo.tsql_tekst_like(a text, b text) returns boolean
  language sql immutable as 'select a operator(pg_catalog.~~*) b';
create or replace function dbo.tsql_tekst_not_like(a text, b text) returns boolean
  language sql immutable as 'select a operator(pg_catalog.!~~*) b';
create or replace function dbo.tsql_znaki_rowne(a bpchar, b bpchar) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.=) lower(b)';
create or replace function dbo.tsql_znaki_rozne(a bpchar, b bpchar) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.<>) lower(b)';
create or replace function dbo.tsql_znaki_mniejsze(a bpchar, b bpchar) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.<) lower(b)';
create or replace function dbo.tsql_znaki_mniejsze_rowne(a bpchar, b bpchar) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.<=) lower(b)';
create or replace function dbo.tsql_znaki_wieksze(a bpchar, b bpchar) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.>) lower(b)';
create or replace function dbo.tsql_znaki_wieksze_rowne(a bpchar, b bpchar) returns boolean
  language sql immutable as 'select lower(a) operator(pg_catalog.>=) lower(b)';
create or replace function dbo.tsql_znaki_like(a bpchar, b text) returns boolean
  language sql immutable as 'select a operator(pg_catalog.~~*) b';
create or replace function dbo.tsql_znaki_not_like(a bpchar, b text) returns boolean
  language sql immutable as 'select a operator(pg_catalog.!~~*) b';

do $$
declare
  o record;
begin
  for o in select * from (values
      ('+', 'text', 'text', 'pg_catalog.textcat'),
      ('+', 'text', 'integer', 'dbo.tsql_tekst_plus_int'),
      ('+', 'integer', 'text', 'dbo.tsql_int_plus_tekst'),
      ('+', 'text', 'bigint', 'dbo.tsql_tekst_plus_bigint'),
      ('+', 'bigint', 'text', 'dbo.tsql_bigint_plus_tekst'),
      ('=', 'text', 'integer', 'dbo.tsql_tekst_rowne_int'),
      ('>', 'text', 'integer', 'dbo.tsql_tekst_wieksze_int'),
      ('=', 'boolean', 'integer', 'dbo.tsql_bool_rowne_int'),
      ('=', 'integer', 'boolean', 'dbo.tsql_int_rowne_bool'),
      ('<>', 'boolean', 'integer', 'dbo.tsql_bool_rozne_int'),
      ('<>', 'integer', 'boolean', 'dbo.tsql_int_rozne_bool'),
      ('=', 'boolean', 'smallint', 'dbo.tsql_bool_rowne_smallint'),
      ('=', 'smallint', 'boolean', 'dbo.tsql_smallint_rowne_bool'),
      ('<>', 'boolean', 'smallint', 'dbo.tsql_bool_rozne_smallint'),
      ('<>', 'smallint', 'boolean', 'dbo.tsql_smallint_rozne_bool'),
      ('=', 'text', 'text', 'dbo.tsql_tekst_rowne'),
      ('<>', 'text', 'text', 'dbo.tsql_tekst_rozne'),
      ('<', 'text', 'text', 'dbo.tsql_tekst_mniejsze'),
      ('<=', 'text', 'text', 'dbo.tsql_tekst_mniejsze_rowne'),
      ('>', 'text', 'text', 'dbo.tsql_tekst_wieksze'),
      ('>=', 'text', 'text', 'dbo.tsql_tekst_wieksze_rowne'),
      ('~~', 'text', 'text', 'dbo.tsql_tekst_like'),
      ('!~~', 'text', 'text', 'dbo.tsql_tekst_not_like'),
      ('=', 'bpchar', 'bpchar', 'dbo.tsql_znaki_rowne'),
      ('<>', 'bpchar', 'bpchar', 'dbo.tsql_znaki_rozne'),
      ('<', 'bpchar', 'bpchar', 'dbo.tsql_znaki_mniejsze'),
      ('<=', 'bpchar', 'bpchar', 'dbo.tsql_znaki_mniejsze_rowne'),
      ('>', 'bpchar', 'bpchar', 'dbo.tsql_znaki_wieksze'),
      ('>=', 'bpchar', 'bpchar', 'dbo.tsql_znaki_wieksze_rowne'),
      ('~~', 'bpchar', 'text', 'dbo.tsql_znaki_like'),
      ('!~~', 'bpchar', 'text', 'dbo.tsql_znaki_not_like'))
    as t(op, l, r, f)
  loop
    if not exists (select 1 from pg_operator p join pg_namespace n on n.oid = p.oprnamespace
                   where n.nspname = 'dbo' and p.oprname = o.op
                     and p.oprleft = o.l::regtype and p.oprright = o.r::regtype) then
      execute format('create operator dbo.%s (leftarg = %s, rightarg = %s, function = %s)',
                     o.op, o.l, o.r, o.f);
    end if;
  end loop;

  -- set bit_col = 0, insert ... values (1): an integer is stored into a boolean column.
  update pg_cast set castcontext = 'a'
   where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype and castcontext = 'e';
  if not exists (select 1 from pg_cast where castsource = 'smallint'::regtype
                 and casttarget = 'boolean'::regtype) then
    create cast (smallint as boolean) with function dbo.tsql_smallint_na_bool(smallint) as assignment;
  end if;
  -- CAST(COUNT(*) AS BIT)
  if not exists (select 1 from pg_cast where castsource = 'bigint'::regtype
                 and casttarget = 'boolean'::regtype) then
    create cast (bigint as boolean) with function dbo.tsql_bigint_na_bool(bigint) as assignment;
  end if;
end $$;
