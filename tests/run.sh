#!/usr/bin/env bash
# Builds the program and the stubs, starts a throwaway PostgreSQL on localhost:54329, makes the
# test database from db/schema.sql and runs the data-layer tests against it.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1; then
    apt-get update && apt-get install -y postgresql
fi
BIN=$(dirname "$(ls /usr/lib/postgresql/*/bin/initdb | sort -V | tail -1)")

dotnet build BP_IS.csproj

# PostgreSQL refuses to run as root, so root runs it as the postgres user.
as_server() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
DIR=$(mktemp -d)
[ "$(id -u)" = 0 ] && chown postgres "$DIR"
as_server "$BIN/initdb" -D "$DIR/data" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >/dev/null
as_server "$BIN/pg_ctl" -D "$DIR/data" -l "$DIR/log" -w \
    -o "-p 54329 -k $DIR -c listen_addresses=localhost" start >/dev/null
trap 'as_server "$BIN/pg_ctl" -D "$DIR/data" -m fast stop >/dev/null; rm -rf "$DIR"' EXIT

psql -h localhost -p 54329 -U postgres -q -c "CREATE DATABASE bp_is_test"
psql -h localhost -p 54329 -U postgres -d bp_is_test -q -v ON_ERROR_STOP=1 -f db/schema.sql

dotnet test tests/BP_IS.Tests.csproj
