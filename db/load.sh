#!/bin/bash
# Creates the prjprinter role and database if absent and (re)loads PrjPrinter's database objects and the ERP stand-in.
set -e
cd "$(dirname "$0")/.."
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else sudo -u postgres "$@"; fi; }
as_postgres psql -v ON_ERROR_STOP=1 -q -d postgres <<'SQL'
select 'create role prjprinter login password ''prjprinter''' where not exists (select from pg_roles where rolname = 'prjprinter') \gexec
select 'create database prjprinter owner prjprinter' where not exists (select from pg_database where datname = 'prjprinter') \gexec
SQL
as_postgres psql -v ON_ERROR_STOP=1 -q -d prjprinter -c 'set client_min_messages = warning' -c 'drop schema if exists public cascade' -c 'create schema public authorization prjprinter'
export PGPASSWORD=prjprinter
for f in db/schema.sql db/procedures.sql db/rows.sql stubs/erp.sql; do
    psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U prjprinter -d prjprinter -f "$f"
done
echo "loaded database prjprinter"
