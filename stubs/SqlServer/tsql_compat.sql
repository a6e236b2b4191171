-- Stand-in for SQL Server: the T-SQL built-ins the suite's statements call, served by PostgreSQL.
-- Created in the public schema (on every connection's search_path) when the stand-in starts.

CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp(3) $$;
CREATE OR REPLACE FUNCTION public.len(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim($1)) $$;
CREATE OR REPLACE FUNCTION public.year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(year FROM $1)::int $$;
CREATE OR REPLACE FUNCTION public.month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(month FROM $1)::int $$;
CREATE OR REPLACE FUNCTION public.day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(day FROM $1)::int $$;
CREATE OR REPLACE FUNCTION public.round(double precision, int) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT round($1::numeric, $2) $$;

-- CONVERT(string type, value, style): a date or time written in that style.
CREATE OR REPLACE FUNCTION public.tsql_str(v timestamp, style int) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT to_char(v, CASE style
    WHEN 1 THEN 'MM/DD/YY' WHEN 101 THEN 'MM/DD/YYYY' WHEN 3 THEN 'DD/MM/YY' WHEN 103 THEN 'DD/MM/YYYY'
    WHEN 5 THEN 'DD-MM-YY' WHEN 105 THEN 'DD-MM-YYYY' WHEN 6 THEN 'DD Mon YY' WHEN 106 THEN 'DD Mon YYYY'
    WHEN 8 THEN 'HH24:MI:SS' WHEN 108 THEN 'HH24:MI:SS' WHEN 11 THEN 'YY/MM/DD' WHEN 111 THEN 'YYYY/MM/DD'
    WHEN 12 THEN 'YYMMDD' WHEN 112 THEN 'YYYYMMDD' WHEN 120 THEN 'YYYY-MM-DD HH24:MI:SS' WHEN 23 THEN 'YYYY-MM-DD'
    WHEN 100 THEN 'Mon DD YYYY HH12:MIAM' WHEN 0 THEN 'Mon DD YYYY HH12:MIAM' ELSE 'YYYY-MM-DD HH24:MI:SS.MS' END) $$;
CREATE OR REPLACE FUNCTION public.tsql_str(v date, style int) RETURNS text LANGUAGE sql STABLE AS $$ SELECT public.tsql_str(v::timestamp, style) $$;
CREATE OR REPLACE FUNCTION public.tsql_str(v time, style int) RETURNS text LANGUAGE sql STABLE AS $$ SELECT public.tsql_str('1900-01-01'::date + v, style) $$;
CREATE OR REPLACE FUNCTION public.tsql_str(v text, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT v $$;
CREATE OR REPLACE FUNCTION public.tsql_str(v numeric, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT v::text $$;

-- CONVERT(date type, value, style): a string read in that style (103 dd/mm/yyyy, 105 dd-mm-yyyy, 112 yyyymmdd, ...).
CREATE OR REPLACE FUNCTION public.tsql_date(v text, style int) RETURNS timestamp LANGUAGE sql STABLE AS $$
  SELECT CASE WHEN style IN (3, 103, 4, 104, 5, 105) THEN to_timestamp(v, 'DD/MM/YYYY HH24:MI:SS')::timestamp
              WHEN style IN (112, 12) THEN to_timestamp(v, 'YYYYMMDD')::timestamp
              ELSE v::timestamp END $$;
CREATE OR REPLACE FUNCTION public.tsql_date(v timestamp, style int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT v $$;
CREATE OR REPLACE FUNCTION public.tsql_date(v date, style int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT v::timestamp $$;

-- Operators T-SQL has and PostgreSQL lacks: string + string, datetime + time, datetime +/- days.
CREATE OR REPLACE FUNCTION public.tsql_add(a timestamp, b time) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT a + b::interval $$;
CREATE OR REPLACE FUNCTION public.tsql_add(a timestamp, b int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT a + b * interval '1 day' $$;
CREATE OR REPLACE FUNCTION public.tsql_sub(a timestamp, b int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT a - b * interval '1 day' $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'timestamp'::regtype AND oprright = 'time'::regtype) THEN
    CREATE OPERATOR public.+ (LEFTARG = timestamp, RIGHTARG = time, FUNCTION = public.tsql_add);
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'timestamp'::regtype AND oprright = 'int'::regtype) THEN
    CREATE OPERATOR public.+ (LEFTARG = timestamp, RIGHTARG = int, FUNCTION = public.tsql_add);
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '-' AND oprleft = 'timestamp'::regtype AND oprright = 'int'::regtype) THEN
    CREATE OPERATOR public.- (LEFTARG = timestamp, RIGHTARG = int, FUNCTION = public.tsql_sub);
  END IF;
END $$;
