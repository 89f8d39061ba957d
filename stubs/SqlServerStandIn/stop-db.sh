#!/usr/bin/env bash
# Stops the SQL Server stand-in started by start-db.sh; with --postgres also stops PostgreSQL.
set -uo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PID_FILE="$HERE/bin/run/standin.pid"
if [ -f "$PID_FILE" ]; then
  pid="$(cat "$PID_FILE")"
  if kill -0 "$pid" 2>/dev/null; then
    kill "$pid"
    for _ in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.25; done
    kill -0 "$pid" 2>/dev/null && kill -9 "$pid"
    echo "SQL Server stand-in stopped (pid $pid)"
  fi
  rm -f "$PID_FILE"
else
  echo "SQL Server stand-in is not running"
fi
if [ "${1:-}" = "--postgres" ]; then
  pg_ctlcluster 15 main stop && echo "PostgreSQL stopped"
fi
