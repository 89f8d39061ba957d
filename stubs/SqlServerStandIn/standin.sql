-- PostgreSQL side of the SQL Server stand-in (development and tests only).
-- Applied by start-db.sh as the superuser in the application's database; safe to run again.
-- Schema "standin": citext, SQL Server's functions and conversions; schema "sys": the catalog
-- views the application reads.

CREATE SCHEMA IF NOT EXISTS standin;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE EXTENSION IF NOT EXISTS citext SCHEMA standin;

DO $$ BEGIN CREATE DOMAIN standin.tbit AS smallint; EXCEPTION WHEN duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE DOMAIN standin.tinyint AS smallint; EXCEPTION WHEN duplicate_object THEN NULL; END $$;

-- Names as the DDL wrote them (PostgreSQL folds them to lower case); tbl '' col '' rows are unused.
CREATE TABLE IF NOT EXISTS standin.names (tbl text NOT NULL, col text NOT NULL, name text NOT NULL, PRIMARY KEY (tbl, col));
-- Named DEFAULT constraints (PostgreSQL keeps defaults without names).
CREATE TABLE IF NOT EXISTS standin.defaults (name text PRIMARY KEY, tbl text NOT NULL, col text NOT NULL);
CREATE TABLE IF NOT EXISTS standin.server (installed timestamp(3) NOT NULL);
INSERT INTO standin.server SELECT localtimestamp(3) WHERE NOT EXISTS (SELECT 1 FROM standin.server);
CREATE TABLE IF NOT EXISTS standin.spt_values (name text, number int, type char(3), low int, high int, status int);
INSERT INTO standin.spt_values (name, number, type, low, high, status)
  SELECT NULL, g, 'P', NULL, NULL, 0 FROM generate_series(0, 2047) g WHERE NOT EXISTS (SELECT 1 FROM standin.spt_values);

-- ---------- conversions (SQL Server converts '' to 0 and 1900-01-01, 'true' to 1) ----------

CREATE OR REPLACE FUNCTION standin.tsql_num(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN $1 IS NULL THEN NULL
              WHEN btrim($1) = '' THEN 0
              WHEN lower(btrim($1)) = 'true' THEN 1
              WHEN lower(btrim($1)) = 'false' THEN 0
              ELSE numeric_in(textout(btrim($1)), 0, -1) END $$;
CREATE OR REPLACE FUNCTION standin.tsql_int(text) RETURNS int LANGUAGE sql IMMUTABLE AS
  $$ SELECT int4(trunc(standin.tsql_num($1))) $$;
CREATE OR REPLACE FUNCTION standin.tsql_bigint(text) RETURNS bigint LANGUAGE sql IMMUTABLE AS
  $$ SELECT int8(trunc(standin.tsql_num($1))) $$;
CREATE OR REPLACE FUNCTION standin.tsql_bit(text) RETURNS smallint LANGUAGE sql IMMUTABLE AS
  $$ SELECT CASE WHEN $1 IS NULL THEN NULL WHEN standin.tsql_num($1) <> 0 THEN 1::smallint ELSE 0::smallint END $$;
CREATE OR REPLACE FUNCTION standin.tsql_float(text) RETURNS float8 LANGUAGE sql IMMUTABLE AS
  $$ SELECT float8(standin.tsql_num($1)) $$;
CREATE OR REPLACE FUNCTION standin.tsql_real(text) RETURNS real LANGUAGE sql IMMUTABLE AS
  $$ SELECT float4(standin.tsql_num($1)) $$;

-- Dates as SQL Server (us_english, mdy) reads them; style 103/104/105 are day first.
CREATE OR REPLACE FUNCTION standin.tsql_datetime(s text, style int) RETURNS timestamp LANGUAGE plpgsql STABLE AS $$
DECLARE v text := btrim(s);
BEGIN
  IF v IS NULL THEN RETURN NULL; END IF;
  IF v = '' THEN RETURN timestamp '1900-01-01'; END IF;
  IF style IN (3, 103, 4, 104, 5, 105, 13, 113) THEN
    BEGIN RETURN to_timestamp(v, CASE WHEN length(v) > 10 THEN 'DD/MM/YYYY HH24:MI:SS' ELSE 'DD/MM/YYYY' END)::timestamp; EXCEPTION WHEN others THEN NULL; END;
  END IF;
  BEGIN RETURN timestamp_in(textout(v), 0, -1); EXCEPTION WHEN others THEN NULL; END;
  BEGIN RETURN timestamp_in(textout('01-' || v), 0, -1); EXCEPTION WHEN others THEN NULL; END;
  IF v ~ '^\d{8}$' THEN RETURN to_timestamp(v, 'YYYYMMDD')::timestamp; END IF;
  RAISE EXCEPTION USING ERRCODE = '22007', MESSAGE = 'invalid input syntax for type timestamp: "' || v || '"';
END $$;
CREATE OR REPLACE FUNCTION standin.tsql_datetime(s text) RETURNS timestamp LANGUAGE sql STABLE AS
  $$ SELECT standin.tsql_datetime(s, 0) $$;
CREATE OR REPLACE FUNCTION standin.tsql_date(s text, style int) RETURNS date LANGUAGE sql STABLE AS
  $$ SELECT standin.tsql_datetime(s, style)::date $$;
CREATE OR REPLACE FUNCTION standin.tsql_date(s text) RETURNS date LANGUAGE sql STABLE AS
  $$ SELECT standin.tsql_datetime(s, 0)::date $$;
CREATE OR REPLACE FUNCTION standin.tsql_time(s text) RETURNS time LANGUAGE plpgsql STABLE AS $$
BEGIN
  IF s IS NULL THEN RETURN NULL; END IF;
  IF btrim(s) = '' THEN RETURN time '00:00'; END IF;
  BEGIN RETURN time_in(textout(btrim(s)), 0, -1); EXCEPTION WHEN others THEN NULL; END;
  RETURN standin.tsql_datetime(s)::time;
END $$;

-- CONVERT(varchar, x, style) / CAST(x AS varchar)
CREATE OR REPLACE FUNCTION standin.tsql_str(x timestamp, style int) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT CASE coalesce(style, 0)
    WHEN 1 THEN to_char(x, 'MM/DD/YY') WHEN 101 THEN to_char(x, 'MM/DD/YYYY')
    WHEN 2 THEN to_char(x, 'YY.MM.DD') WHEN 102 THEN to_char(x, 'YYYY.MM.DD')
    WHEN 3 THEN to_char(x, 'DD/MM/YY') WHEN 103 THEN to_char(x, 'DD/MM/YYYY')
    WHEN 4 THEN to_char(x, 'DD.MM.YY') WHEN 104 THEN to_char(x, 'DD.MM.YYYY')
    WHEN 5 THEN to_char(x, 'DD-MM-YY') WHEN 105 THEN to_char(x, 'DD-MM-YYYY')
    WHEN 6 THEN to_char(x, 'DD Mon YY') WHEN 106 THEN to_char(x, 'DD Mon YYYY')
    WHEN 7 THEN to_char(x, 'Mon DD, YY') WHEN 107 THEN to_char(x, 'Mon DD, YYYY')
    WHEN 8 THEN to_char(x, 'HH24:MI:SS') WHEN 108 THEN to_char(x, 'HH24:MI:SS') WHEN 24 THEN to_char(x, 'HH24:MI:SS')
    WHEN 10 THEN to_char(x, 'MM-DD-YY') WHEN 110 THEN to_char(x, 'MM-DD-YYYY')
    WHEN 11 THEN to_char(x, 'YY/MM/DD') WHEN 111 THEN to_char(x, 'YYYY/MM/DD')
    WHEN 12 THEN to_char(x, 'YYMMDD') WHEN 112 THEN to_char(x, 'YYYYMMDD')
    WHEN 13 THEN to_char(x, 'DD Mon YYYY HH24:MI:SS:MS') WHEN 113 THEN to_char(x, 'DD Mon YYYY HH24:MI:SS:MS')
    WHEN 14 THEN to_char(x, 'HH24:MI:SS:MS') WHEN 114 THEN to_char(x, 'HH24:MI:SS:MS')
    WHEN 20 THEN to_char(x, 'YYYY-MM-DD HH24:MI:SS') WHEN 120 THEN to_char(x, 'YYYY-MM-DD HH24:MI:SS')
    WHEN 21 THEN to_char(x, 'YYYY-MM-DD HH24:MI:SS.MS') WHEN 121 THEN to_char(x, 'YYYY-MM-DD HH24:MI:SS.MS')
    WHEN 25 THEN to_char(x, 'YYYY-MM-DD HH24:MI:SS.MS')
    WHEN 23 THEN to_char(x, 'YYYY-MM-DD')
    WHEN 126 THEN to_char(x, 'YYYY-MM-DD"T"HH24:MI:SS.MS') WHEN 127 THEN to_char(x, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
    ELSE to_char(x, 'Mon ') || lpad(to_char(x, 'FMDD'), 2, ' ') || to_char(x, ' YYYY ') || lpad(to_char(x, 'FMHH12'), 2, ' ') || to_char(x, ':MIAM')
  END $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x date, style int) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT CASE WHEN coalesce(style, 0) IN (0, 100) THEN to_char(x, 'YYYY-MM-DD') ELSE standin.tsql_str(x::timestamp, style) END $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x time, style int) RETURNS text LANGUAGE sql STABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x text, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x int, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x bigint, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x numeric, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x float8, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x uuid, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT upper(x::text) $$;
CREATE OR REPLACE FUNCTION standin.tsql_str(x boolean, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN x THEN '1' ELSE '0' END $$;

-- Assignment casts: text into number, date and bit columns as SQL Server does it.
DO $$
DECLARE src text; c record;
BEGIN
  FOREACH src IN ARRAY ARRAY['text', 'standin.citext'] LOOP
    FOR c IN SELECT * FROM (VALUES ('int4', 'standin.tsql_int(text)'), ('int8', 'standin.tsql_bigint(text)'),
                                   ('int2', 'standin.tsql_bit(text)'), ('numeric', 'standin.tsql_num(text)'),
                                   ('float8', 'standin.tsql_float(text)'), ('float4', 'standin.tsql_real(text)'),
                                   ('timestamp', 'standin.tsql_datetime(text)'), ('date', 'standin.tsql_date(text)'),
                                   ('time', 'standin.tsql_time(text)')) v(target, fn) LOOP
      BEGIN
        EXECUTE format('CREATE CAST (%s AS %s) WITH FUNCTION %s AS ASSIGNMENT', src, c.target, c.fn);
      EXCEPTION WHEN duplicate_object THEN NULL;
      END;
    END LOOP;
  END LOOP;
  BEGIN CREATE CAST (standin.citext AS uuid) WITH INOUT AS ASSIGNMENT; EXCEPTION WHEN duplicate_object THEN NULL; END;
  BEGIN CREATE CAST (text AS uuid) WITH INOUT AS ASSIGNMENT; EXCEPTION WHEN duplicate_object THEN NULL; END;
END $$;

-- ---------- operators: '+' joins strings, datetime +/- days ----------

CREATE OR REPLACE FUNCTION standin.add_text(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
CREATE OR REPLACE FUNCTION standin.add_days(timestamp, float8) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION standin.sub_days(timestamp, float8) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2 * interval '1 day' $$;
DO $$ BEGIN CREATE OPERATOR standin.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = standin.add_text); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR standin.+ (LEFTARG = timestamp, RIGHTARG = float8, FUNCTION = standin.add_days); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR standin.- (LEFTARG = timestamp, RIGHTARG = float8, FUNCTION = standin.sub_days); EXCEPTION WHEN duplicate_function THEN NULL; END $$;

-- Comparing a number or a datetime with a string converts the string (SQL Server's precedence).
DO $$
DECLARE n text; st text; op text; fn text; f text; conv text;
BEGIN
  FOREACH n IN ARRAY ARRAY['int4', 'int8', 'numeric', 'float8', 'timestamp'] LOOP
    conv := CASE n WHEN 'timestamp' THEN 'standin.tsql_datetime' WHEN 'float8' THEN 'standin.tsql_float' ELSE 'standin.tsql_num' END;
    FOREACH st IN ARRAY ARRAY['text', 'standin.citext'] LOOP
      FOREACH op IN ARRAY ARRAY['=', '<>', '<', '>', '<=', '>='] LOOP
        fn := 'cmp_' || n || '_' || replace(st, 'standin.', '') || '_' || CASE op WHEN '=' THEN 'eq' WHEN '<>' THEN 'ne' WHEN '<' THEN 'lt' WHEN '>' THEN 'gt' WHEN '<=' THEN 'le' ELSE 'ge' END;
        EXECUTE format('CREATE OR REPLACE FUNCTION standin.%s(%s, %s) RETURNS boolean LANGUAGE sql STABLE AS $f$ SELECT $1 %s %s($2::text) $f$', fn, n, st, op, conv);
        EXECUTE format('CREATE OR REPLACE FUNCTION standin.%s_r(%s, %s) RETURNS boolean LANGUAGE sql STABLE AS $f$ SELECT %s($1::text) %s $2 $f$', fn, st, n, conv, op);
        BEGIN
          EXECUTE format('CREATE OPERATOR standin.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = standin.%s)', op, n, st, fn);
        EXCEPTION WHEN duplicate_function THEN NULL; END;
        BEGIN
          EXECUTE format('CREATE OPERATOR standin.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = standin.%s_r)', op, st, n, fn);
        EXCEPTION WHEN duplicate_function THEN NULL; END;
      END LOOP;
    END LOOP;
  END LOOP;
END $$;

-- ---------- functions ----------

CREATE OR REPLACE FUNCTION standin.getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp(3) $$;
CREATE OR REPLACE FUNCTION standin.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT (now() AT TIME ZONE 'UTC')::timestamp(3) $$;
CREATE OR REPLACE FUNCTION standin.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;
CREATE OR REPLACE FUNCTION standin.sysutcdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT (now() AT TIME ZONE 'UTC')::timestamp $$;

CREATE OR REPLACE FUNCTION standin.last_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
BEGIN RETURN lastval()::numeric; EXCEPTION WHEN object_not_in_prerequisite_state THEN RETURN NULL; END $$;

CREATE OR REPLACE FUNCTION standin.dateadd(part text, n float8, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE part
    WHEN 'year' THEN d + make_interval(years => trunc(n)::int)
    WHEN 'quarter' THEN d + make_interval(months => 3 * trunc(n)::int)
    WHEN 'month' THEN d + make_interval(months => trunc(n)::int)
    WHEN 'week' THEN d + make_interval(days => 7 * trunc(n)::int)
    WHEN 'hour' THEN d + trunc(n) * interval '1 hour'
    WHEN 'minute' THEN d + trunc(n) * interval '1 minute'
    WHEN 'second' THEN d + trunc(n) * interval '1 second'
    WHEN 'millisecond' THEN d + trunc(n) * interval '1 millisecond'
    WHEN 'microsecond' THEN d + trunc(n) * interval '1 microsecond'
    ELSE d + make_interval(days => trunc(n)::int) END $$;
CREATE OR REPLACE FUNCTION standin.dateadd(part text, n float8, d text) RETURNS timestamp LANGUAGE sql STABLE AS
  $$ SELECT standin.dateadd(part, n, standin.tsql_datetime(d)) $$;

CREATE OR REPLACE FUNCTION standin.datediff(part text, a timestamp, b timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE part
    WHEN 'year' THEN (extract(year FROM b) - extract(year FROM a))::int
    WHEN 'quarter' THEN ((extract(year FROM b) * 4 + extract(quarter FROM b)) - (extract(year FROM a) * 4 + extract(quarter FROM a)))::int
    WHEN 'month' THEN ((extract(year FROM b) * 12 + extract(month FROM b)) - (extract(year FROM a) * 12 + extract(month FROM a)))::int
    WHEN 'week' THEN (((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7)::int
    WHEN 'hour' THEN ((extract(epoch FROM date_trunc('hour', b)) - extract(epoch FROM date_trunc('hour', a))) / 3600)::int
    WHEN 'minute' THEN ((extract(epoch FROM date_trunc('minute', b)) - extract(epoch FROM date_trunc('minute', a))) / 60)::int
    WHEN 'second' THEN (extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a)))::int
    WHEN 'millisecond' THEN ((extract(epoch FROM date_trunc('milliseconds', b)) - extract(epoch FROM date_trunc('milliseconds', a))) * 1000)::int
    ELSE (b::date - a::date) END $$;
CREATE OR REPLACE FUNCTION standin.datediff(part text, a text, b text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT standin.datediff(part, standin.tsql_datetime(a), standin.tsql_datetime(b)) $$;
CREATE OR REPLACE FUNCTION standin.datediff(part text, a timestamp, b text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT standin.datediff(part, a, standin.tsql_datetime(b)) $$;
CREATE OR REPLACE FUNCTION standin.datediff(part text, a text, b timestamp) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT standin.datediff(part, standin.tsql_datetime(a), b) $$;

CREATE OR REPLACE FUNCTION standin.datepart(part text, d timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE part
    WHEN 'year' THEN extract(year FROM d) WHEN 'quarter' THEN extract(quarter FROM d) WHEN 'month' THEN extract(month FROM d)
    WHEN 'dayofyear' THEN extract(doy FROM d) WHEN 'day' THEN extract(day FROM d)
    WHEN 'week' THEN (extract(doy FROM d)::int + extract(dow FROM date_trunc('year', d))::int - 1) / 7 + 1
    WHEN 'weekday' THEN extract(dow FROM d) + 1
    WHEN 'hour' THEN extract(hour FROM d) WHEN 'minute' THEN extract(minute FROM d) WHEN 'second' THEN trunc(extract(second FROM d))
    WHEN 'millisecond' THEN trunc(extract(milliseconds FROM d))::int % 1000
    WHEN 'iso_week' THEN extract(week FROM d)
  END::int $$;
CREATE OR REPLACE FUNCTION standin.datepart(part text, d text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT standin.datepart(part, standin.tsql_datetime(d)) $$;
CREATE OR REPLACE FUNCTION standin.datename(part text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE part WHEN 'month' THEN to_char(d, 'FMMonth') WHEN 'weekday' THEN to_char(d, 'FMDay')
                   ELSE standin.datepart(part, d)::text END $$;
CREATE OR REPLACE FUNCTION standin.datename(part text, d text) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT standin.datename(part, standin.tsql_datetime(d)) $$;

CREATE OR REPLACE FUNCTION standin.year(d timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(year FROM d)::int $$;
CREATE OR REPLACE FUNCTION standin.month(d timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(month FROM d)::int $$;
CREATE OR REPLACE FUNCTION standin.day(d timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(day FROM d)::int $$;
CREATE OR REPLACE FUNCTION standin.year(d text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT standin.year(standin.tsql_datetime(d)) $$;
CREATE OR REPLACE FUNCTION standin.month(d text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT standin.month(standin.tsql_datetime(d)) $$;
CREATE OR REPLACE FUNCTION standin.day(d text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT standin.day(standin.tsql_datetime(d)) $$;
CREATE OR REPLACE FUNCTION standin.eomonth(d timestamp, m int DEFAULT 0) RETURNS date LANGUAGE sql IMMUTABLE AS
  $$ SELECT (date_trunc('month', d) + make_interval(months => m + 1) - interval '1 day')::date $$;
CREATE OR REPLACE FUNCTION standin.eomonth(d text, m int DEFAULT 0) RETURNS date LANGUAGE sql STABLE AS
  $$ SELECT standin.eomonth(standin.tsql_datetime(d), m) $$;

CREATE OR REPLACE FUNCTION standin.len(s text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim(s, ' ')) $$;
CREATE OR REPLACE FUNCTION standin.len(n numeric) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(n::text) $$;
CREATE OR REPLACE FUNCTION standin.charindex(needle text, hay text, start int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN needle IS NULL OR hay IS NULL THEN NULL
              WHEN strpos(lower(substr(hay, greatest(start, 1))), lower(needle)) = 0 THEN 0
              ELSE strpos(lower(substr(hay, greatest(start, 1))), lower(needle)) + greatest(start, 1) - 1 END $$;
CREATE OR REPLACE FUNCTION standin.stuff(s text, st int, n int, r text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN s IS NULL OR st < 1 OR st > length(s) + 1 THEN NULL ELSE overlay(s placing coalesce(r, '') from st for n) END $$;
CREATE OR REPLACE FUNCTION standin.space(n int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', n) $$;
CREATE OR REPLACE FUNCTION standin.replicate(s text, n int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(s, n) $$;
CREATE OR REPLACE FUNCTION standin.isnumeric(s text) RETURNS int LANGUAGE sql IMMUTABLE AS
  $$ SELECT CASE WHEN btrim(s) ~ '^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?$' THEN 1 ELSE 0 END $$;
CREATE OR REPLACE FUNCTION standin.isnumeric(n numeric) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT 1 $$;
CREATE OR REPLACE FUNCTION standin.square(x float8) RETURNS float8 LANGUAGE sql IMMUTABLE AS $$ SELECT x * x $$;
CREATE OR REPLACE FUNCTION standin.round(x float8, n int) RETURNS float8 LANGUAGE sql IMMUTABLE AS $$ SELECT round(x::numeric, n)::float8 $$;
CREATE OR REPLACE FUNCTION standin.round(x numeric, n int, f int) RETURNS numeric LANGUAGE sql IMMUTABLE AS
  $$ SELECT CASE WHEN coalesce(f, 0) = 0 THEN round(x, n) ELSE trunc(x, n) END $$;
CREATE OR REPLACE FUNCTION standin.round(x float8, n int, f int) RETURNS float8 LANGUAGE sql IMMUTABLE AS
  $$ SELECT standin.round(x::numeric, n, f)::float8 $$;
CREATE OR REPLACE FUNCTION standin.object_id(name text, typ text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS $$
  SELECT c.oid::int FROM pg_class c
   WHERE c.relnamespace = 'public'::regnamespace
     AND c.relname = lower(regexp_replace(replace(replace(name, '[', ''), ']', ''), '^.*\.', ''))
     AND (typ IS NULL OR (upper(btrim(typ)) = 'U' AND c.relkind IN ('r', 'p')) OR (upper(btrim(typ)) = 'V' AND c.relkind = 'v')) $$;

-- ---------- INFORMATION_SCHEMA and sys, in SQL Server's words ----------

CREATE OR REPLACE FUNCTION standin.sqltype(t name) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE t WHEN 'int4' THEN 'int' WHEN 'int8' THEN 'bigint' WHEN 'int2' THEN 'bit' WHEN 'tbit' THEN 'bit'
    WHEN 'tinyint' THEN 'tinyint' WHEN 'numeric' THEN 'decimal' WHEN 'float8' THEN 'float' WHEN 'float4' THEN 'real'
    WHEN 'timestamp' THEN 'datetime' WHEN 'timestamptz' THEN 'datetimeoffset' WHEN 'date' THEN 'date' WHEN 'time' THEN 'time'
    WHEN 'citext' THEN 'nvarchar' WHEN 'text' THEN 'nvarchar' WHEN 'varchar' THEN 'varchar' WHEN 'uuid' THEN 'uniqueidentifier'
    WHEN 'bytea' THEN 'varbinary' WHEN 'bool' THEN 'bit' ELSE t::text END $$;

CREATE OR REPLACE VIEW standin.isc_columns AS
SELECT current_database()::standin.citext AS table_catalog, 'dbo'::standin.citext AS table_schema,
       coalesce(nt.name, c.relname::text)::standin.citext AS table_name,
       coalesce(nc.name, a.attname::text)::standin.citext AS column_name,
       a.attnum::int AS ordinal_position, pg_get_expr(d.adbin, d.adrelid) AS column_default,
       (CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END)::standin.citext AS is_nullable,
       standin.sqltype(t.typname)::standin.citext AS data_type,
       (CASE WHEN t.typname IN ('citext', 'text', 'bytea') THEN -1 END)::int AS character_maximum_length,
       (CASE WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN ((a.atttypmod - 4) >> 16) & 65535
             WHEN t.typname = 'int4' THEN 10 WHEN t.typname = 'float8' THEN 53 END)::int AS numeric_precision,
       (CASE WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN (a.atttypmod - 4) & 65535
             WHEN t.typname = 'int4' THEN 0 END)::int AS numeric_scale
  FROM pg_class c
  JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
  JOIN pg_type t ON t.oid = a.atttypid
  LEFT JOIN pg_attrdef d ON d.adrelid = c.oid AND d.adnum = a.attnum
  LEFT JOIN standin.names nt ON nt.tbl = c.relname AND nt.col = ''
  LEFT JOIN standin.names nc ON nc.tbl = c.relname AND nc.col = a.attname
 WHERE c.relnamespace = 'public'::regnamespace AND c.relkind IN ('r', 'p', 'v');

CREATE OR REPLACE VIEW standin.isc_tables AS
SELECT current_database()::standin.citext AS table_catalog, 'dbo'::standin.citext AS table_schema,
       coalesce(nt.name, c.relname::text)::standin.citext AS table_name,
       (CASE WHEN c.relkind = 'v' THEN 'VIEW' ELSE 'BASE TABLE' END)::standin.citext AS table_type
  FROM pg_class c LEFT JOIN standin.names nt ON nt.tbl = c.relname AND nt.col = ''
 WHERE c.relnamespace = 'public'::regnamespace AND c.relkind IN ('r', 'p', 'v');

CREATE OR REPLACE VIEW sys.databases AS
SELECT d.datname::standin.citext AS name, (4 + row_number() OVER (ORDER BY d.oid))::int AS database_id,
       0 AS state, 'ONLINE'::text AS state_desc, 0 AS user_access, 'MULTI_USER'::text AS user_access_desc,
       'SQL_Latin1_General_CP1_CI_AS'::text AS collation_name, 1 AS recovery_model, 'FULL'::text AS recovery_model_desc,
       (SELECT installed FROM standin.server) AS create_date
  FROM pg_database d WHERE NOT d.datistemplate AND d.datname <> 'postgres';

CREATE OR REPLACE VIEW sys.objects AS
SELECT coalesce(nt.name, c.relname::text)::standin.citext AS name, c.oid::int AS object_id, 1 AS schema_id,
       (CASE WHEN c.relkind = 'v' THEN 'V' ELSE 'U' END)::standin.citext AS type,
       (CASE WHEN c.relkind = 'v' THEN 'VIEW' ELSE 'USER_TABLE' END)::standin.citext AS type_desc,
       (SELECT installed FROM standin.server) AS create_date, (SELECT installed FROM standin.server) AS modify_date
  FROM pg_class c LEFT JOIN standin.names nt ON nt.tbl = c.relname AND nt.col = ''
 WHERE c.relnamespace = 'public'::regnamespace AND c.relkind IN ('r', 'p', 'v');

CREATE OR REPLACE VIEW sys.tables AS SELECT * FROM sys.objects WHERE type = 'U';

CREATE OR REPLACE VIEW sys.columns AS
SELECT a.attrelid::int AS object_id, coalesce(nc.name, a.attname::text)::standin.citext AS name, a.attnum::int AS column_id,
       (NOT a.attnotnull) AS is_nullable, (a.attidentity <> '') AS is_identity
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid
  LEFT JOIN standin.names nc ON nc.tbl = c.relname AND nc.col = a.attname
 WHERE c.relnamespace = 'public'::regnamespace AND a.attnum > 0 AND NOT a.attisdropped;

CREATE OR REPLACE VIEW sys.indexes AS
SELECT i.indrelid::int AS object_id, regexp_replace(ic.relname::text, '^.*__', '')::standin.citext AS name,
       row_number() OVER (PARTITION BY i.indrelid ORDER BY i.indexrelid)::int AS index_id,
       (CASE WHEN i.indisprimary THEN 'CLUSTERED' ELSE 'NONCLUSTERED' END)::standin.citext AS type_desc,
       i.indisunique AS is_unique, i.indisprimary AS is_primary_key
  FROM pg_index i JOIN pg_class ic ON ic.oid = i.indexrelid
 WHERE ic.relnamespace = 'public'::regnamespace;

CREATE OR REPLACE VIEW sys.server_principals AS
SELECT v.name::standin.citext AS name, v.id AS principal_id, v.typ::standin.citext AS type, v.type_desc::standin.citext AS type_desc,
       (SELECT installed FROM standin.server) AS create_date, (SELECT installed FROM standin.server) AS modify_date
  FROM (VALUES ('sa', 1, 'S', 'SQL_LOGIN'), ('NT AUTHORITY\SYSTEM', 259, 'U', 'WINDOWS_LOGIN'),
               ('NT AUTHORITY\NETWORK SERVICE', 260, 'U', 'WINDOWS_LOGIN')) v(name, id, typ, type_desc);

CREATE OR REPLACE VIEW sys.security_policies AS
SELECT NULL::standin.citext AS name, NULL::int AS object_id, false AS is_enabled WHERE false;

CREATE OR REPLACE VIEW sys.master_files AS
SELECT NULL::int AS database_id, NULL::int AS file_id, NULL::standin.citext AS name, NULL::standin.citext AS type_desc,
       NULL::text AS physical_name WHERE false;

GRANT USAGE ON SCHEMA standin, sys TO PUBLIC;
GRANT SELECT ON ALL TABLES IN SCHEMA standin, sys TO PUBLIC;
GRANT INSERT, UPDATE, DELETE ON standin.names, standin.defaults TO PUBLIC;
