#!/usr/bin/env bash
# Starts the program on http://127.0.0.1:8080/:
#   1. builds the solution when the web root's bin/ is empty (or with --build);
#   2. starts the database: PostgreSQL and the SQL Server stand-in (stubs/SqlServerStandIn/start-db.sh);
#   3. starts fastcgi-mono-server4 (the ASP.NET host) on 127.0.0.1:9000 and nginx in front of it;
#   4. waits until the login page (Default.aspx) answers.
# Stop it with ./stop.sh.
#
# Settings (environment), for a second copy of the site (the tests use them):
#   SITE_ROOT (web/), SITE_PORT (8080), SITE_FCGI_PORT (9000), SITE_RUN (run/: logs, pids, nginx files).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
WEB="$(cd "${SITE_ROOT:-$ROOT/web}" && pwd)"
PORT="${SITE_PORT:-8080}"
FCGI_PORT="${SITE_FCGI_PORT:-9000}"
RUN="${SITE_RUN:-$ROOT/run}"
mkdir -p "$RUN"
RUN="$(cd "$RUN" && pwd)"

# 1. build
if [ "${1:-}" = "--build" ] || [ ! -f "$ROOT/web/bin/Part002.dll" ]; then
  echo "building the solution ..."
  dotnet build "$ROOT/SmartOffice.sln" -nologo -v q >"$RUN/build.log" 2>&1 || { tail -30 "$RUN/build.log"; exit 1; }
fi

# 2. database
"$ROOT/stubs/SqlServerStandIn/start-db.sh"

# 3. ASP.NET host and web server
# Folders the code writes into without making them and reads back file by file (EmployeeAttendancePhoto/
# and "Employee Photos/" ship in web/): git keeps no empty folder, and any placeholder there would be
# read as a device's punch or user file or a blacklisted photo. The site's collector reads DeviceLogs/
# before EmployeeBio/ and stops on a missing one.
mkdir -p "$WEB/DeviceLogs" "$WEB/EmployeeBio" "$WEB/BlackListedEmployeeAttendancePhoto"
if [ -f "$RUN/fastcgi.pid" ] && kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null; then
  echo "fastcgi-mono-server4 already running (pid $(cat "$RUN/fastcgi.pid"))"
else
  MONO_IOMAP=all setsid nohup fastcgi-mono-server4 "/applications=/:$WEB/" "/socket=tcp:127.0.0.1:$FCGI_PORT" \
    >>"$RUN/fastcgi.log" 2>&1 </dev/null &
  echo $! >"$RUN/fastcgi.pid"
fi

mkdir -p "$RUN/nginx"
{
  [ "$(id -u)" = 0 ] && echo "user root;"
  cat <<EOF
worker_processes 1;
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
  include /etc/nginx/mime.types;
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/nginx/client_body;
  proxy_temp_path $RUN/nginx/proxy;
  fastcgi_temp_path $RUN/nginx/fastcgi;
  uwsgi_temp_path $RUN/nginx/uwsgi;
  scgi_temp_path $RUN/nginx/scgi;
  client_max_body_size 100m;
  fastcgi_read_timeout 600s;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB;
    location = / { rewrite ^ /Default.aspx last; }
    location ~* ^/(Scripts|Styles|images|Images)/ { try_files \$uri =404; }
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF
} >"$RUN/nginx.conf"
if [ -f "$RUN/nginx.pid" ] && kill -0 "$(cat "$RUN/nginx.pid")" 2>/dev/null; then
  nginx -c "$RUN/nginx.conf" -s reload
else
  nginx -c "$RUN/nginx.conf"
fi

# 4. wait for the login page (the first request compiles the pages)
http_status() {   # path -> HTTP status code of a GET (bash only, no curl needed)
  local line
  { exec 3<>"/dev/tcp/127.0.0.1/$PORT"; } 2>/dev/null || { echo 000; return; }
  printf 'GET %s HTTP/1.0\r\nHost: 127.0.0.1:%s\r\n\r\n' "$1" "$PORT" >&3
  read -r -t 120 line <&3 || line=""
  exec 3<&-
  line="${line#* }"; echo "${line%% *}"
}
for _ in $(seq 1 180); do
  code="$(http_status /Default.aspx)"
  if [ "$code" = 200 ]; then
    echo "SmartOffice is running: http://127.0.0.1:$PORT/ (logs in $RUN)"
    exit 0
  fi
  kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || { echo "fastcgi-mono-server4 stopped; log: $RUN/fastcgi.log" >&2; tail -20 "$RUN/fastcgi.log" >&2; exit 1; }
  sleep 1
done
echo "the login page did not answer (last status $code); logs in $RUN" >&2
exit 1
