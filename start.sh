#!/bin/sh
# Builds and serves both sites until stopped; "./start.sh test" runs the tests against them instead.
cd "$(dirname "$0")" && R=$(pwd)
dotnet build 001_mivolorControllers && dotnet build 002_sybedexcomControllers || exit 1
fastcgi-mono-server4 /applications=127.0.0.1:8081:/:$R/001_mivolorControllers,127.0.0.1:8082:/:$R/002_sybedexcomControllers /socket=tcp:127.0.0.1:9000 & F=$!
nginx -p "$R" -c nginx.conf &
trap "kill $F $!" EXIT
if [ "$1" = test ]; then
    curl -s --retry 30 --retry-connrefused 127.0.0.1:8081 >/dev/null && dotnet test tests
else
    wait
fi
