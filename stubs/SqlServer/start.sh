#!/usr/bin/env bash
# Builds and starts the SQL Server stand-in's two instances in the background (logs in $LOG_DIR):
# local 1433 -> PostgreSQL $MSSQL_LOCAL_DB, online 1434 -> $MSSQL_ONLINE_DB; waits until both accept connections.
# Ports are overridable (MSSQL_LOCAL_PORT, MSSQL_ONLINE_PORT). A running instance is kept; stop (or restart after a
# rebuild): kill the pids in $LOG_DIR/sqlserver-*.pid.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
LOG_DIR=${LOG_DIR:-/tmp/BrisaNia/SqlServer}
mkdir -p "$LOG_DIR"
dotnet build "$here" -c Release -nologo -v q >"$LOG_DIR/build.log" 2>&1 || { cat "$LOG_DIR/build.log"; exit 1; }
dll="$here/bin/Release/net10.0/SqlServer.dll"
pg="Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres"
for inst in "${MSSQL_LOCAL_PORT:-1433}:${MSSQL_LOCAL_DB:-mssql_local}" "${MSSQL_ONLINE_PORT:-1434}:${MSSQL_ONLINE_DB:-mssql_online}"; do
    port=${inst%%:*}; db=${inst##*:}
    pidfile="$LOG_DIR/sqlserver-$port.pid"
    # An instance of this checkout already running is left as it is (programs started before keep their
    # connections); one of another checkout is replaced.
    if [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; then
        tr '\0' ' ' <"/proc/$(cat "$pidfile")/cmdline" | grep -qF "$dll $port " && continue
        kill "$(cat "$pidfile")"; sleep 0.5
    fi
    nohup dotnet "$dll" "$port" "$pg;Database=$db" >"$LOG_DIR/sqlserver-$port.log" 2>&1 &
    echo $! >"$pidfile"
done
for inst in "${MSSQL_LOCAL_PORT:-1433}" "${MSSQL_ONLINE_PORT:-1434}"; do
    for _ in $(seq 1 60); do
        (exec 3<>"/dev/tcp/127.0.0.1/$inst") 2>/dev/null && break
        kill -0 "$(cat "$LOG_DIR/sqlserver-$inst.pid")" 2>/dev/null || { cat "$LOG_DIR/sqlserver-$inst.log"; exit 1; }
        sleep 0.5
    done
    (exec 3<>"/dev/tcp/127.0.0.1/$inst") 2>/dev/null || { echo "SQL Server stand-in on port $inst did not start"; exit 1; }
done
echo "SQL Server stand-in: 127.0.0.1,${MSSQL_LOCAL_PORT:-1433} (${MSSQL_LOCAL_DB:-mssql_local}), 127.0.0.1,${MSSQL_ONLINE_PORT:-1434} (${MSSQL_ONLINE_DB:-mssql_online}); logs in $LOG_DIR"
