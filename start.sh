#!/bin/sh
# Builds and serves both sites until stopped; "./start.sh test" runs the tests against them instead.
cd "$(dirname "$0")" && R=$(pwd)
dotnet build mivolor && dotnet build sybedex.com || exit 1
fastcgi-mono-server4 /applications=127.0.0.1:8081:/:$R/mivolor,127.0.0.1:8082:/:$R/sybedex.com /socket=tcp:127.0.0.1:9000 & F=$!
nginx -p "$R" -c nginx.conf &
trap "kill $F $!" EXIT
if [ "$1" = test ]; then
    curl -s --retry 30 --retry-connrefused 127.0.0.1:8081 >/dev/null && dotnet test tests
else
    wait
fi
