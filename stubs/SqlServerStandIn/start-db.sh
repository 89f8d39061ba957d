#!/usr/bin/env bash
# Starts the database for development and tests: PostgreSQL 15 and the SQL Server stand-in on
# 127.0.0.1,1433 in front of it.
#
#   stubs/SqlServerStandIn/start-db.sh [schema.sql]
#
# - starts PostgreSQL (pg_ctlcluster 15 main) and creates the login role and the database when missing;
# - installs the stand-in's helpers (standin.sql) in that database;
# - builds the stand-in and starts it in the background (pid and log under bin/run/);
# - waits until 127.0.0.1,1433 answers;
# - when the database has no tables yet, applies the schema file given as argument (default:
#   db/schema.sql at the repository root, if it exists) THROUGH the stand-in, batch by batch (GO lines).
#
# Settings (environment): STANDIN_DB (SmartOffice), STANDIN_USER (smartoffice), STANDIN_PASSWORD
# (smartoffice), STANDIN_PORT (1433), STANDIN_LOG_SQL=1 to log every statement and its translation.
# The application's connection: Data Source=127.0.0.1,1433;Initial Catalog=$STANDIN_DB;User ID=$STANDIN_USER;Password=$STANDIN_PASSWORD
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
DB="${STANDIN_DB:-SmartOffice}"
DB_USER="${STANDIN_USER:-smartoffice}"
DB_PASSWORD="${STANDIN_PASSWORD:-smartoffice}"
PORT="${STANDIN_PORT:-1433}"
OUT="$HERE/bin/out"
RUN="$HERE/bin/run"
SCHEMA="${1:-}"
if [ -z "$SCHEMA" ] && [ -f "$ROOT/db/schema.sql" ]; then SCHEMA="$ROOT/db/schema.sql"; fi
mkdir -p "$RUN"

psql_su() { su postgres -c "psql -X -q -v ON_ERROR_STOP=1 $*"; }
sqlq() { printf "%s" "$1" | sed "s/'/''/g"; }     # text inside '...'
sqli() { printf "%s" "$1" | sed 's/"/""/g'; }     # text inside "..."

# 1. PostgreSQL
if ! pg_lsclusters -h 2>/dev/null | awk '$1=="15" && $2=="main" {print $4}' | grep -q online; then
  pg_ctlcluster 15 main start
fi
for _ in $(seq 1 30); do su postgres -c "pg_isready -q" && break; sleep 0.5; done
# one PostgreSQL session per client connection: allow as many as SqlClient's pool may open
if [ "$(su postgres -c "psql -X -tAc 'show max_connections'")" -lt 300 ]; then
  psql_su "-c 'ALTER SYSTEM SET max_connections = 300'"
  pg_ctlcluster 15 main restart
  for _ in $(seq 1 30); do su postgres -c "pg_isready -q" && break; sleep 0.5; done
fi

# 2. role, database, helpers
if [ "$(su postgres -c "psql -X -tAc \"select 1 from pg_roles where rolname = '$(sqlq "$DB_USER")'\"")" != "1" ]; then
  su postgres -c "psql -X -q -v ON_ERROR_STOP=1" <<SQL
CREATE ROLE "$(sqli "$DB_USER")" LOGIN PASSWORD '$(sqlq "$DB_PASSWORD")';
SQL
fi
if [ "$(su postgres -c "psql -X -tAc \"select 1 from pg_database where datname = '$(sqlq "$DB")'\"")" != "1" ]; then
  su postgres -c "psql -X -q -v ON_ERROR_STOP=1" <<SQL
CREATE DATABASE "$(sqli "$DB")" OWNER "$(sqli "$DB_USER")" ENCODING 'UTF8' TEMPLATE template0;
SQL
fi
su postgres -c "psql -X -q -v ON_ERROR_STOP=1 -d '$(sqlq "$DB")' -c 'SET client_min_messages = warning' -f -" < "$HERE/standin.sql"

# 3. build and start the stand-in
if [ -f "$RUN/standin.pid" ] && kill -0 "$(cat "$RUN/standin.pid")" 2>/dev/null; then
  echo "SQL Server stand-in already running (pid $(cat "$RUN/standin.pid"))"
else
  dotnet build "$HERE/SqlServerStandIn.csproj" -c Release -o "$OUT" -nologo -v q >"$RUN/build.log" 2>&1 || { cat "$RUN/build.log"; exit 1; }
  setsid nohup dotnet "$OUT/SqlServerStandIn.dll" --port "$PORT" >>"$RUN/standin.log" 2>&1 < /dev/null &
  echo $! > "$RUN/standin.pid"
  up=0
  for _ in $(seq 1 120); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then up=1; break; fi
    kill -0 "$(cat "$RUN/standin.pid")" 2>/dev/null || break
    sleep 0.5
  done
  if [ "$up" != 1 ]; then echo "SQL Server stand-in did not start; log: $RUN/standin.log" >&2; tail -20 "$RUN/standin.log" >&2; exit 1; fi
  echo "SQL Server stand-in listening on 127.0.0.1,$PORT (pid $(cat "$RUN/standin.pid"), log $RUN/standin.log)"
fi

# 4. schema, when the database is still empty
if [ -n "$SCHEMA" ]; then
  tables="$(su postgres -c "psql -X -tA -d '$(sqlq "$DB")' -c \"select count(*) from pg_class where relnamespace = 'public'::regnamespace and relkind in ('r','p')\"")"
  if [ "$tables" = "0" ]; then
    if [ ! -f "$OUT/ApplySql.exe" ] || [ "$HERE/apply/ApplySql.cs" -nt "$OUT/ApplySql.exe" ]; then
      mcs -nologo -r:System.Data.dll -out:"$OUT/ApplySql.exe" "$HERE/apply/ApplySql.cs"
    fi
    if ! mono "$OUT/ApplySql.exe" "Data Source=127.0.0.1,$PORT;Initial Catalog=$DB;User ID=$DB_USER;Password=$DB_PASSWORD;Pooling=false" "$SCHEMA"; then
      # the database was empty: leave it empty again so that the next start applies the fixed schema
      su postgres -c "psql -X -q -d '$(sqlq "$DB")'" >/dev/null <<SQL
DO \$\$ DECLARE r record; BEGIN
  FOR r IN SELECT c.relname, c.relkind FROM pg_class c WHERE c.relnamespace = 'public'::regnamespace AND c.relkind IN ('r', 'p', 'v') LOOP
    EXECUTE 'DROP ' || CASE WHEN r.relkind = 'v' THEN 'VIEW' ELSE 'TABLE' END || ' IF EXISTS public.' || quote_ident(r.relname) || ' CASCADE';
  END LOOP;
END \$\$;
TRUNCATE standin.names, standin.defaults;
SQL
      echo "schema not applied: the database $DB was left empty" >&2
      exit 1
    fi
  else
    echo "database $DB already has $tables table(s): schema not applied"
  fi
fi
