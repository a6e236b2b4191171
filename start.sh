#!/usr/bin/env bash
# Starts one program of the suite as its users run it, after what it needs on this machine:
#   ./start.sh 001|002|004|005|006        a service, under mono-service in the foreground (stop: kill -TERM)
#   ./start.sh 003 <ptype> <BKNo> <TabNo> <subno>   the printing program, once
#   ./start.sh stubs                      only the packages, the build, PostgreSQL with db/ and the stand-ins
# Windows paths in the code need MONO_IOMAP=all; the services create WinForms fields, so they run under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

if ! command -v mono-service >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v pg_ctlcluster >/dev/null \
   || ! command -v openssl >/dev/null || ! command -v pg_dump >/dev/null || ! command -v xauth >/dev/null || ! command -v cert-sync >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel mono-4.0-service xvfb xauth postgresql openssl ca-certificates ca-certificates-mono >/dev/null
fi
mkdir -p /tmp/BrisaNia/Logs

dotnet build Services.sln -v q -nologo
# CI (stubs) loads db/ anew; before a program, the databases are loaded only when missing.
if [ "${1:-}" = stubs ]; then bash db/load.sh; else bash db/load.sh --if-missing; fi
for stub in stubs/*/start.sh; do bash "$stub"; done

run_service() {
  rm -f "/tmp/BrisaNia/$2.lock"
  # A service that can't reach its database rewrites its own config for a Windows machine: start from App.config.
  cp "$1/App.config" "$1/bin/Debug/net48/$2.exe.config"
  exec xvfb-run -a mono-service --no-daemon -l:"/tmp/BrisaNia/$2.lock" "$1/bin/Debug/net48/$2.exe"
}
case "${1:-}" in
  stubs) ;;
  001) run_service 001_DATASYNCONLINE DATA_SYNC_ONLINE ;;
  002) run_service 002_DBBACKUP DB_BACKUP ;;
  003) shift; exec xvfb-run -a mono 003_PtrJobClasses/bin/Debug/net48/PtrJob.exe "$@" ;;
  004) run_service 004_RPTSYNCFOM RPT_SYNC_FOM ;;
  005) run_service 005_RPTSYNCPOS RPT_SYNC_POS ;;
  006) run_service 006_WAPSync WAPSync ;;
  *) echo "usage: ./start.sh 001|002|003 <ptype> <BKNo> <TabNo> <subno>|004|005|006|stubs" >&2; exit 2 ;;
esac
