#!/usr/bin/env bash
# Builds the service, starts the stand-ins it talks to (the SQL Server stand-in on 127.0.0.1:14330 with
# the destination and store schemas; slapd for the directory), then runs the service under mono-service
# in the foreground. Ctrl-C or SIGTERM stops the host (OnStop), then the stand-ins.
# Data stays in run/ (delete it for fresh databases). Usage: ./start.sh
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
run=$root/run
export MONO_IOMAP=all
dotnet build TransferData.sln -v q -nologo
mkdir -p "$run/data"
bin=$root/005_TransferData/bin/Debug/net48
scripts=()
[ -f 002_DALDestinationTransfer/DBScript/Destination.sql ] && scripts+=(--script "Portal=$root/002_DALDestinationTransfer/DBScript/Destination.sql")
[ -f 005_TransferData/DBScript/Store.sql ] && scripts+=(--script "Store=$root/005_TransferData/DBScript/Store.sql")
if [ ! -f "$run/data/Portal.db" ]; then first=("${scripts[@]}"); else first=(); fi
mono stubs/SqlServerStandIn/bin/Debug/net48/SqlServerStandIn.exe --port 14330 --data "$run/data" "${first[@]}" &
sql=$!
cleanup() {
  kill "$sql" 2>/dev/null || true
  [ -f "$run/ldap/slapd.pid" ] && kill "$(cat "$run/ldap/slapd.pid")" 2>/dev/null || true
}
trap cleanup EXIT
stubs/ldap/start-slapd.sh "$run/ldap"
sleep 2
rm -f "$run/transferdata.lock"
cd "$bin"
mono-service -l:"$run/transferdata.lock" -n:service1 --no-daemon TransferData.exe &
svc=$!
# SIGTERM makes mono-service call OnStop; Ctrl-C is passed on as SIGTERM.
trap 'kill -TERM $svc 2>/dev/null || true' INT TERM
wait $svc || true
wait $svc 2>/dev/null || true
