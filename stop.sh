#!/usr/bin/env bash
# Stops what start.sh started: nginx, fastcgi-mono-server4 and the SQL Server stand-in
# (with --postgres also PostgreSQL). SITE_RUN and --site-only as for a second copy of the site:
# --site-only leaves the database running.
set -uo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
RUN="${SITE_RUN:-$ROOT/run}"

stop_pid() {   # name pidfile
  local pid
  [ -f "$2" ] || return 0
  pid="$(cat "$2")"
  if kill -0 "$pid" 2>/dev/null; then
    kill "$pid"
    for _ in $(seq 1 40); do kill -0 "$pid" 2>/dev/null || break; sleep 0.25; done
    kill -0 "$pid" 2>/dev/null && kill -9 "$pid"
    echo "$1 stopped (pid $pid)"
  fi
  rm -f "$2"
}

stop_pid nginx "$RUN/nginx.pid"
stop_pid fastcgi-mono-server4 "$RUN/fastcgi.pid"
case " $* " in
  *" --site-only "*) ;;
  *" --postgres "*) "$ROOT/stubs/SqlServerStandIn/stop-db.sh" --postgres ;;
  *) "$ROOT/stubs/SqlServerStandIn/stop-db.sh" ;;
esac
exit 0
