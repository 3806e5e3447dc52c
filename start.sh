#!/usr/bin/env bash
# Installs what is missing, builds, creates the database when missing and serves the site on http://127.0.0.1:8080/
# (nginx with stubs/nginx.conf in front of Mono's FastCGI server). The servers run on in the background;
# ./start.sh stop stops them. Logs and the event log (run/eventlog/Application) are in run/.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)

stop() {
    [ -f run/nginx.pid ] && kill "$(cat run/nginx.pid)" 2>/dev/null || true
    [ -f run/fastcgi.pid ] && kill "$(cat run/fastcgi.pid)" 2>/dev/null || true
    rm -f run/nginx.pid run/fastcgi.pid
}
if [ "${1:-}" = stop ]; then
    stop
    exit 0
fi

packages="mono-devel mono-fastcgi-server4 libmono-sqlite4.0-cil nginx-light sqlite3"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

dotnet build src/Partner.csproj -nologo -v q
[ -f src/App_Data/Backend.db ] || sqlite3 src/App_Data/Backend.db < src/App_Data/schema.sql

stop
mkdir -p run/eventlog
MONO_EVENTLOG_TYPE="local:$root/run/eventlog" nohup fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nginx -p "$root/" -c stubs/nginx.conf

for i in $(seq 60); do
    if curl -sf -o /dev/null http://127.0.0.1:8080/PhotoCreateOrderList.aspx; then
        echo "The site is at http://127.0.0.1:8080/"
        exit 0
    fi
    sleep 1
done
echo "The site did not answer; see run/fastcgi.log and run/nginx-error.log" >&2
exit 1
