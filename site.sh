#!/usr/bin/env bash
# Starts or stops the whole site: the back-office stand-in (HTTP 5080, SQL 5433),
# fastcgi-mono-server4 (9000) serving the web root, and nginx on http://127.0.0.1:8080/.
# Build first: dotnet build Raldevia.slnx
set -e
exec 3>&- # a caller's flock lock (fd 3) must not pass on to the daemons, or it stays held while they run
cd "$(dirname "$0")"
ROOT="$PWD"
RUN="$ROOT/.run"
WEBROOT="$ROOT/Raldevia.Website"
wait_port() { for _ in $(seq 1 120); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }
stop() {
  for name in nginx mono api; do
    if [ -f "$RUN/$name.pid" ]; then kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true; rm -f "$RUN/$name.pid"; fi
  done
  sleep 1
}
case "$1" in
  start)
    stop
    mkdir -p "$RUN"
    (cd "$RUN"; nohup dotnet "$ROOT/stubs/RaldeviaApi/bin/Debug/net10.0/RaldeviaApi.dll" "$RUN" > api.log 2>&1 & echo $! > api.pid)
    wait_port 5080; wait_port 5433
    (cd "$RUN"; nohup fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:9000 > mono.log 2>&1 & echo $! > mono.pid)
    wait_port 9000
    sed -e "s|@RUN@|$RUN|g" -e "s|@WEBROOT@|$WEBROOT|g" host/nginx.conf > "$RUN/nginx.conf"
    nginx -c "$RUN/nginx.conf" -p "$RUN"
    wait_port 8080
    echo "site at http://127.0.0.1:8080/"
    ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
