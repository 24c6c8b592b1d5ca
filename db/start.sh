#!/bin/bash
# Starts the local PostgreSQL 15 cluster that stands in for the ERP's SQL Server (idempotent).
set -e
if ! pg_lsclusters -h | awk '$1==15 && $2=="main"' | grep -q .; then
    pg_createcluster 15 main --start
fi
if ! pg_lsclusters -h | awk '$1==15 && $2=="main" && $4=="online"' | grep -q .; then
    pg_ctlcluster 15 main start
fi
for i in $(seq 1 30); do
    pg_isready -q -h 127.0.0.1 -p 5432 && exit 0
    sleep 1
done
echo "PostgreSQL did not start" >&2
exit 1
