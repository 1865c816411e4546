#!/usr/bin/env bash
# Stand-in for the program's SQL Server: starts MariaDB by hand on 127.0.0.1:3307 (no systemd), with
# its data in .run/mariadb, and on first start creates the GEcho database and its user from
# src/App_Data/GEcho.sql. Usage: bash stubs/start-mariadb.sh [--fresh]  (--fresh reloads the schema)
set -eu
cd "$(dirname "$0")/.."
run="$PWD/.run"; data="$run/mariadb"; sock="$run/mariadb.sock"
mkdir -p "$run"
if [ ! -d "$data/mysql" ]; then
  mariadb-install-db --no-defaults --user=root --datadir="$data" --auth-root-authentication-method=normal --skip-test-db >"$run/mariadb-install.log"
fi
if ! mariadb-admin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1; then
  nohup mariadbd --no-defaults --user=root --datadir="$data" --socket="$sock" --port=3307 \
    --bind-address=127.0.0.1 >"$run/mariadb.log" 2>&1 &
  for _ in $(seq 60); do mariadb-admin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
sql() { mariadb --no-defaults --socket="$sock" -uroot "$@"; }
if [ "${1:-}" = --fresh ]; then sql -e "DROP DATABASE IF EXISTS GEcho"; fi
if [ -z "$(sql -N -e "SHOW DATABASES LIKE 'GEcho'")" ]; then
  sql -e "CREATE DATABASE GEcho; CREATE USER IF NOT EXISTS 'gecho'@'127.0.0.1' IDENTIFIED BY 'gecho';
    GRANT ALL ON GEcho.* TO 'gecho'@'127.0.0.1';"
  sql GEcho < src/App_Data/GEcho.sql
fi
echo "MariaDB ready on 127.0.0.1:3307"
