#!/usr/bin/env bash
# Builds and starts the site on a fresh database, runs the tests against it, then stops the site.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)

rm -f src/App_Data/Backend.db
rm -rf run/eventlog
./start.sh
trap './start.sh stop' EXIT

SITE_URL=http://127.0.0.1:8080/ SITE_DB="$root/src/App_Data/Backend.db" SITE_EVENTLOG="$root/run/eventlog" \
    dotnet test tests/Partner.Tests.csproj -nologo
