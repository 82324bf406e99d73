#!/usr/bin/env bash
# Builds the service and the stand-in LIS (stubs/LisServer), starts the stand-in on 127.0.0.1:5080 (the address of
# 010_DMMitra/appsettings.json) with its A25 sample data, then runs DMMitra against it.
# Stop with Ctrl+C, or kill this script's process: DMMitra stops its drivers, then the stand-in is stopped.
# The build goes to $ART (default /tmp/backend-run); the A25 device exchanges files in <program folder>/a25/in and a25/out.
set -euo pipefail
cd "$(dirname "$0")"
ART="${ART:-/tmp/backend-run}"
PORT=5080

dotnet build 010_DMMitra/DMMitra.csproj --artifacts-path "$ART"
dotnet build stubs/LisServer/LisServer.csproj --artifacts-path "$ART"
OUT="$ART/bin/DMMitra/debug"
LIS="$ART/bin/LisServer/debug"
mkdir -p "$OUT/a25/in" "$OUT/a25/out"

dotnet "$LIS/LisServer.dll" "$PORT" "$LIS/a25-data.json" &
LIS_PID=$!
for i in $(seq 50); do
    (echo > "/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
    sleep 0.2
done

dotnet "$OUT/DMMitra.dll" &
DM_PID=$!
trap 'kill -TERM $DM_PID 2>/dev/null || true' INT TERM
echo "DMMitra (pid $DM_PID) runs in $OUT; stand-in LIS pid $LIS_PID stores results in $LIS/results.json"
wait $DM_PID || true
wait $DM_PID 2>/dev/null || true
kill -TERM $LIS_PID 2>/dev/null || true
wait $LIS_PID 2>/dev/null || true
