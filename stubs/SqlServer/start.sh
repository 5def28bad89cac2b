#!/usr/bin/env bash
# Starts PostgreSQL (Debian's postgresql), makes the ACORD database with its role and schema
# (001_ACORDWorkflowLibrary/Database/ACORD.sql) when missing, and starts the SQL Server stand-in on
# 127.0.0.1:1433 in front of it. Build first (dotnet build Insurance.sln). "stop" stops the stand-in.
set -e
root=$(cd "$(dirname "$0")/../.." && pwd)
mkdir -p /tmp/insurance-sql
[ -f /tmp/insurance-sql/tds.pid ] && kill "$(cat /tmp/insurance-sql/tds.pid)" 2>/dev/null || true
rm -f /tmp/insurance-sql/tds.pid
[ "$1" = stop ] && exit 0
service postgresql start >/dev/null
for i in $(seq 1 30); do su postgres -c "pg_isready -q" && break; sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'acord'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE acord LOGIN PASSWORD 'acord'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'ACORD'\"" | grep -q 1 ||
    su postgres -c "psql -qc 'CREATE DATABASE \"ACORD\" OWNER acord'"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=acord psql -h 127.0.0.1 -U acord -d ACORD -q -v ON_ERROR_STOP=1 -f "$root/001_ACORDWorkflowLibrary/Database/ACORD.sql"
nohup mono "$root/stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe" 1433 > /tmp/insurance-sql/tds.log 2>&1 &
echo $! > /tmp/insurance-sql/tds.pid
for i in $(seq 1 30); do grep -q "stand-in on" /tmp/insurance-sql/tds.log && exit 0; sleep 1; done
echo "the SQL Server stand-in did not start; see /tmp/insurance-sql/tds.log" >&2
exit 1
