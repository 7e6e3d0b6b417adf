#!/bin/bash
# Starts the built site: fastcgi-mono-server4 behind nginx on 127.0.0.1, until stopped (Ctrl+C).
#   bash start.sh [port]     port from the argument, else $PORT, else 8080
# SITE_DIR: the site folder to serve (default: <repo>/src). A test fixture can point it at a copy
#   of the built site in a temporary folder; that copy's App_Data then gets its own FSD.db.
# The database App_Data/FSD.db is created from App_Data/Schema.sql when it is missing.
set -e

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SITE="$(cd "${SITE_DIR:-$ROOT/src}" && pwd)"
PORT="${1:-${PORT:-8080}}"
export MONO_IOMAP=all

# true when something listens on the TCP port (read from /proc, so no connection is made)
port_in_use() { cat /proc/net/tcp /proc/net/tcp6 2>/dev/null | awk -v p="$(printf ':%04X' "$1")" '$4 == "0A" && substr($2, length($2) - 4) == p { f = 1 } END { exit !f }'; }

if port_in_use "$PORT"; then
    echo "port $PORT is in use" >&2
    exit 1
fi
FCGI_PORT=$((PORT + 1))
while port_in_use "$FCGI_PORT" || [ "$FCGI_PORT" -gt 65535 ]; do
    FCGI_PORT=$(( FCGI_PORT >= 65535 ? 20000 : FCGI_PORT + 1 ))
done

DB="$SITE/App_Data/FSD.db"
if [ ! -f "$DB" ]; then
    : > "$DB.new"
    sqlite3 -bail "$DB.new" < "$SITE/App_Data/Schema.sql" || { rm -f "$DB.new"; exit 1; }
    mv "$DB.new" "$DB"
fi

RUN="$(mktemp -d "${TMPDIR:-/tmp}/dalvalio-run.XXXXXX")"
chmod 755 "$RUN"
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 256; }
http {
    access_log off;
    client_body_temp_path $RUN/client_body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location ~* ^/(App_Data|bin|obj)(/|\$) {
            return 404;
        }
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            fastcgi_read_timeout 300s;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

FCGI_PID=
NGINX_PID=
stop() {
    trap - EXIT INT TERM
    [ -n "$NGINX_PID" ] && kill "$NGINX_PID" 2>/dev/null
    [ -n "$FCGI_PID" ] && kill "$FCGI_PID" 2>/dev/null
    wait 2>/dev/null
    rm -rf "$RUN"
}
trap stop EXIT
trap 'exit 0' INT TERM

fastcgi-mono-server4 /applications=/:"$SITE"/ /socket=tcp:127.0.0.1:$FCGI_PORT &
FCGI_PID=$!
for i in $(seq 1 300); do
    port_in_use "$FCGI_PORT" && break
    kill -0 "$FCGI_PID" 2>/dev/null || { echo "fastcgi-mono-server4 did not start" >&2; exit 1; }
    sleep 0.1
done

nginx -p "$RUN" -e "$RUN/error.log" -c "$RUN/nginx.conf" &
NGINX_PID=$!
for i in $(seq 1 50); do
    port_in_use "$PORT" && break
    kill -0 "$NGINX_PID" 2>/dev/null || { cat "$RUN/error.log" >&2; exit 1; }
    sleep 0.1
done

echo "http://127.0.0.1:$PORT/"
wait -n "$FCGI_PID" "$NGINX_PID" || true
