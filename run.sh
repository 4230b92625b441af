#!/bin/bash
# ./run.sh       installs what is missing, sets up the database, builds and serves the site
#                at http://127.0.0.1:8080/CN/galmerel/ until it is stopped (Ctrl-C).
# ./run.sh test  the same, but resets the database first, then runs the tests in tests/ against
#                the site and stops it.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
for tool in mcs fastcgi-mono-server4 nginx pg_ctlcluster curl; do
    command -v $tool >/dev/null && continue
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light postgresql curl
    break
done
service postgresql start
pgsql() { su postgres -c "psql -qtA -c \"$1\""; }
[ "$(pgsql "select 1 from pg_roles where rolname='galmerel'")" = 1 ] || pgsql "create user galmerel password 'galmerel'"
[ "$(pgsql "select 1 from pg_database where datname='galmerel'")" = 1 ] || pgsql "create database galmerel owner galmerel"
db() { PGPASSWORD=galmerel psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U galmerel galmerel "$@"; }
[ "$1" = test ] && db -c "drop owned by galmerel"
db -f src/App_Data/galmerel.sql
db -f stubs/accounts.sql
dotnet build src -nologo -v q
mkdir -p src/galmerel/video

stop() { nginx -c "$ROOT/stubs/nginx.conf" -s stop 2>/dev/null || true; kill $MONO 2>/dev/null || true; }
trap stop EXIT
nginx -c "$ROOT/stubs/nginx.conf" -s stop 2>/dev/null && sleep 1 || true
nginx -c "$ROOT/stubs/nginx.conf"
fastcgi-mono-server4 /applications=/CN:"$ROOT/src" /socket=tcp:127.0.0.1:9000 &
MONO=$!
if [ "$1" != test ]; then
    echo "serving http://127.0.0.1:8080/CN/galmerel/"
    wait $MONO
    exit
fi
for i in $(seq 60); do curl -sf -o /dev/null -u person:person http://127.0.0.1:8080/CN/galmerel/Content/Invite.aspx && break; sleep 1; done
dotnet test tests
