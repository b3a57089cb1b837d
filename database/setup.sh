#!/usr/bin/env bash
# Starts PostgreSQL on this machine, creates the login of App.config, creates the program's
# database "vellano" from schema.sql when it is missing, and the tests' database "vellano_test" anew.
set -e
export PGOPTIONS="-c client_min_messages=warning"
cd "$(dirname "$0")"
service postgresql start >/dev/null
as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAt "$@"; }
until as_postgres -c 'SELECT 1' >/dev/null 2>&1; do sleep 1; done
[ -n "$(as_postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'vellano'")" ] ||
    as_postgres -c "CREATE ROLE vellano LOGIN PASSWORD 'vellano'"
as_postgres -c 'DROP DATABASE IF EXISTS vellano_test'
for database in vellano vellano_test; do
    if [ -z "$(as_postgres -c "SELECT 1 FROM pg_database WHERE datname = '$database'")" ]; then
        as_postgres -c "CREATE DATABASE $database OWNER vellano"
        PGPASSWORD=vellano psql -v ON_ERROR_STOP=1 -q -h localhost -U vellano -d "$database" -f schema.sql
    fi
done
