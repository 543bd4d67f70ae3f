#!/bin/bash
# Prepares the database of the RIS server stand-in: starts PostgreSQL 15 when it is stopped and creates the
# role and database "ris" (password "ris") when they are missing. Installs nothing; the server creates its
# tables and seed data itself on first use.
set -e
if ! pg_lsclusters -h 2>/dev/null | awk '$1 == "15" && $2 == "main" && $4 == "online" { found = 1 } END { exit !found }'; then
    pg_ctlcluster 15 main start
fi
as_postgres() { if [ "$(id -un)" = postgres ]; then "$@"; else su postgres -c "$(printf '%q ' "$@")"; fi; }
if [ "$(as_postgres psql -tAc "select 1 from pg_roles where rolname = 'ris'")" != 1 ]; then
    as_postgres psql -qc "create role ris login password 'ris'"
fi
if [ "$(as_postgres psql -tAc "select 1 from pg_database where datname = 'ris'")" != 1 ]; then
    as_postgres createdb -O ris ris
fi
