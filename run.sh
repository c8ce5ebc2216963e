#!/bin/bash
# Installs what is missing, builds, resets the database from db/ and starts the site on
# http://127.0.0.1:8080/ : MariaDB, fastcgi-mono-server4 (127.0.0.1:9000) and nginx, all on
# 127.0.0.1. "bash run.sh test" then runs the tests against it.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mariadbd >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light mariadb-server
fi
dotnet build src/ElementDetails.csproj

service mariadb start
until mariadb -e 'SELECT 1' >/dev/null 2>&1; do sleep 1; done
mariadb < db/schema.sql
mariadb < db/procedures.sql

if [ -f /tmp/elementdetails-mono.pid ]; then
    pid=$(cat /tmp/elementdetails-mono.pid)
    kill "$pid" 2>/dev/null || true
    while kill -0 "$pid" 2>/dev/null; do sleep 1; done
fi
if [ -f /tmp/elementdetails-nginx.pid ]; then nginx -c /tmp/elementdetails-nginx.conf -s stop || true; sleep 1; fi
nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > /tmp/elementdetails-mono.log 2>&1 &
echo $! > /tmp/elementdetails-mono.pid
cat > /tmp/elementdetails-nginx.conf <<CONF
pid /tmp/elementdetails-nginx.pid;
error_log /tmp/elementdetails-nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        location = / { return 302 /frmElementDetails.aspx; }
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c /tmp/elementdetails-nginx.conf
# the first request compiles the pages
for i in $(seq 1 120); do
    if curl -sf -o /dev/null http://127.0.0.1:8080/frmLogin.aspx; then break; fi
    sleep 2
done
curl -sf -o /dev/null http://127.0.0.1:8080/frmLogin.aspx
echo "Serving on http://127.0.0.1:8080/"

if [ "$1" = "test" ]; then
    dotnet test tests/ElementDetails.Tests
fi
