#!/usr/bin/env bash
# Builds PassVolt, starts the stand-ins of stubs/ (SQL Server on 127.0.0.1:1433, the identity
# service on 127.0.0.1:8089) and, where no display is set, Xvfb on :57; then runs the program
# from its output folder (./run.sh), or the tests on a new data folder (./run.sh test).
# The stand-ins and Xvfb stop when it ends.
set -eu
cd "$(dirname "$0")"
dotnet build stubs -nologo -v q
dotnet build PassVolt.csproj -nologo -v q
if [ "${1:-}" = test ]; then data=$(mktemp -d); else data=.data; fi
dotnet stubs/bin/Debug/net10.0/Stubs.dll "$data" sql/USERINFO.sql &
pids=$!
trap 'kill $pids 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :57 -screen 0 1280x1024x24 -nolisten tcp &
  pids="$pids $!"
  export DISPLAY=:57
fi
for _ in $(seq 120); do
  (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break
  sleep 0.5
done
if [ "${1:-}" = test ]; then
  dotnet test tests/PassVolt.Tests -nologo
else
  cd bin/Debug/net48 && mono PassVolt.exe
fi
