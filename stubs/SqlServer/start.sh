#!/usr/bin/env bash
# Stand-in for SQL Server: starts a private PostgreSQL and the program in this folder, which speaks
# TDS to the client and executes every statement on that PostgreSQL.
# Usage: start.sh [stop]   (env: SQLSTUB_PORT=14330 SQLSTUB_PGPORT=54329 SQLSTUB_DIR=/tmp/sqlserver-stub
#                           SQLSTUB_SCHEMA=<repo>/000_DAO/sql/schema.sql)
# Clients connect with: Data Source=127.0.0.1,14330;Initial Catalog=Weldara;User ID=sa;Password=stand-in;
set -u
HERE=$(cd "$(dirname "$0")" && pwd)
REPO=$(cd "$HERE/../.." && pwd)
PORT=${SQLSTUB_PORT:-14330}
PGPORT=${SQLSTUB_PGPORT:-54329}
RUN=${SQLSTUB_DIR:-/tmp/sqlserver-stub}
SCHEMA=${SQLSTUB_SCHEMA:-$REPO/000_DAO/sql/schema.sql}
PGBIN=/usr/lib/postgresql/15/bin
AS=()
[ "$(id -u)" = 0 ] && AS=(runuser -u postgres --)

answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

if [ "${1:-}" = stop ]; then
    [ -f "$RUN/standin.pid" ] && kill "$(cat "$RUN/standin.pid")" 2>/dev/null && rm -f "$RUN/standin.pid"
    [ -d "$RUN/pg" ] && "${AS[@]}" "$PGBIN/pg_ctl" -D "$RUN/pg" -m fast stop >/dev/null 2>&1
    echo "SqlServer stand-in stopped"; exit 0
fi

if answers "$PORT"; then echo "SqlServer stand-in already answers on 127.0.0.1:$PORT"; exit 0; fi

if [ ! -x "$PGBIN/postgres" ]; then
    [ "$(id -u)" = 0 ] || { echo "PostgreSQL 15 is missing: apt-get install postgresql-15" >&2; exit 1; }
    (apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql-15) >/dev/null || exit 1
fi

mkdir -p "$RUN"
[ "$(id -u)" = 0 ] && chown postgres "$RUN" && chmod 755 "$RUN"
if ! answers "$PGPORT"; then
    if [ ! -f "$RUN/pg/PG_VERSION" ]; then
        "${AS[@]}" "$PGBIN/initdb" -D "$RUN/pg" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >"$RUN/initdb.log" 2>&1 \
            || { echo "initdb failed, see $RUN/initdb.log" >&2; exit 1; }
    fi
    "${AS[@]}" "$PGBIN/pg_ctl" -D "$RUN/pg" -l "$RUN/pg.log" -w -t 60 \
        -o "-p $PGPORT -k $RUN -c listen_addresses=127.0.0.1 -c fsync=off -c max_connections=200" start >/dev/null \
        || { echo "PostgreSQL did not start, see $RUN/pg.log" >&2; tail -5 "$RUN/pg.log" >&2; exit 1; }
fi

dotnet build "$HERE/SqlServer.csproj" -c Release -o "$RUN/bin" -nologo -v q >"$RUN/build.log" 2>&1 \
    || { echo "stand-in build failed, see $RUN/build.log" >&2; tail -20 "$RUN/build.log" >&2; exit 1; }

nohup dotnet "$RUN/bin/SqlServer.dll" --Port "$PORT" --PgPort "$PGPORT" \
    --SchemaFile "$SCHEMA" >"$RUN/standin.log" 2>&1 </dev/null &
echo $! >"$RUN/standin.pid"

for _ in $(seq 1 120); do
    if answers "$PORT"; then echo "SqlServer stand-in ready on 127.0.0.1:$PORT (log: $RUN/standin.log)"; exit 0; fi
    kill -0 "$(cat "$RUN/standin.pid")" 2>/dev/null || break
    sleep 1
done
echo "SqlServer stand-in did not answer on 127.0.0.1:$PORT; log $RUN/standin.log:" >&2
tail -30 "$RUN/standin.log" >&2
exit 1
