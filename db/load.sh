#!/usr/bin/env bash
# Loads the suite's databases into PostgreSQL as the SQL Server stand-in (stubs/SqlServer) serves them:
# db/local/*.sql into $MSSQL_LOCAL_DB (default mssql_local, TDS port 1433) and db/online/*.sql into
# $MSSQL_ONLINE_DB (default mssql_online, TDS port 1434), 00_base.sql first, then each file in name order; both are dropped and made anew.
# Then each table that 001 copies (named in the local POS_TR_TAB / FOM_TR_TAB) is given on the online
# instance the local table's columns, in the same order (SqlBulkCopy maps by position).
# Starts the PostgreSQL cluster if needed and sets the postgres user's password to 'postgres' for TCP logins.
# With --if-missing (start.sh before a program) an existing pair of databases is kept as it is.
set -euo pipefail
export PGOPTIONS="-c client_min_messages=warning"
cd "$(dirname "$0")"
LOCAL_DB=${MSSQL_LOCAL_DB:-mssql_local}
ONLINE_DB=${MSSQL_ONLINE_DB:-mssql_online}

ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | awk -v v="$ver" '$1 == v && $2 == "main" && $4 == "online" { found = 1 } END { exit !found }'; then
    pg_lsclusters -h | awk -v v="$ver" '$1 == v && $2 == "main" { found = 1 } END { exit !found }' || pg_createcluster "$ver" main
    pg_ctlcluster "$ver" main start
fi
for _ in $(seq 1 30); do su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done

psql_as() { su postgres -c "psql -v ON_ERROR_STOP=1 -qX $*"; }
psql_as "-c \"ALTER USER postgres PASSWORD 'postgres'\"" >/dev/null
if [ "${1:-}" = --if-missing ] && [ "$(su postgres -c "psql -qAtXc \"SELECT count(*) FROM pg_database WHERE datname IN ('$LOCAL_DB', '$ONLINE_DB')\"")" = 2 ]; then
    exit 0
fi

for pair in "$LOCAL_DB:local" "$ONLINE_DB:online"; do
    dbname=${pair%%:*}; dir=${pair##*:}
    psql_as "-c 'DROP DATABASE IF EXISTS $dbname WITH (FORCE)'" >/dev/null
    psql_as "-c 'CREATE DATABASE $dbname'" >/dev/null
    for f in "$dir"/00_base.sql $(ls "$dir"/*.sql | LC_ALL=C sort | grep -v '/00_base.sql$'); do
        [ -e "$f" ] || continue
        echo "loading $f into $dbname"
        su postgres -c "psql -v ON_ERROR_STOP=1 -qX -d $dbname -f -" < "$f" >/dev/null
    done
done

# The online copies of the tables 001 copies: posdb (kotbar) -> posdbb (kotbaron), hoteldb -> hoteldb.
su postgres -c "psql -qAtX -d $LOCAL_DB" <<'SQL' > /tmp/online_tables.$$.sql
SELECT format('CREATE TABLE IF NOT EXISTS %I.%I (%s);', CASE l.s WHEN 'posdb' THEN 'posdbb' ELSE l.s END, c.relname,
              string_agg(format('%I %s', a.attname, format_type(a.atttypid, a.atttypmod)), ', ' ORDER BY a.attnum))
FROM (SELECT 'posdb' AS s, lower(tname) AS t FROM brisaniactrl.pos_tr_tab
      UNION SELECT 'hoteldb', lower(tname) FROM brisaniactrl.fom_tr_tab) l
JOIN pg_namespace n ON n.nspname = l.s
JOIN pg_class c ON c.relnamespace = n.oid AND c.relname = l.t AND c.relkind = 'r'
JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
GROUP BY l.s, c.relname ORDER BY 1;
SQL
su postgres -c "psql -v ON_ERROR_STOP=1 -qX -d $ONLINE_DB -f -" < /tmp/online_tables.$$.sql >/dev/null
# An online table made by a db/online file must have the same columns as the local one.
sed -E 's/^CREATE TABLE IF NOT EXISTS ([^ ]+) \((.*)\);$/\1|\2/' /tmp/online_tables.$$.sql | while IFS='|' read -r table cols; do
    online=$(su postgres -c "psql -qAtX -d $ONLINE_DB" <<SQL
SELECT string_agg(format('%I %s', attname, format_type(atttypid, atttypmod)), ', ' ORDER BY attnum)
FROM pg_attribute WHERE attrelid = '$table'::regclass AND attnum > 0 AND NOT attisdropped;
SQL
)
    [ "$online" = "$cols" ] || { echo "db/load.sh: online $table has columns ($online), local has ($cols)" >&2; exit 1; }
done
rm -f /tmp/online_tables.$$.sql
echo "databases loaded: $LOCAL_DB, $ONLINE_DB"
