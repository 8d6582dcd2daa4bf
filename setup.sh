#!/bin/bash
# Installs Mono and PostgreSQL, starts PostgreSQL and loads the schema. Safe to run twice.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v pg_ctlcluster >/dev/null || [ ! -e /usr/lib/mono/4.5/System.Data.Entity.dll ]; then
  apt-get update
  apt-get install -y mono-devel libmono-system-data-entity4.0-cil postgresql
fi
# A server that was not shut down leaves its PID and socket lock files behind, whose PID another process may hold by now.
pg_isready -q || { rm -f /var/lib/postgresql/15/main/postmaster.pid /var/run/postgresql/.s.PGSQL.5432.lock; pg_ctlcluster 15 main start; }
sql() { su postgres -c "psql -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'messageboard'")" = 1 ] || sql "CREATE ROLE messageboard LOGIN PASSWORD 'messageboard'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'messageboard'")" = 1 ] || sql "CREATE DATABASE messageboard OWNER messageboard"
PGPASSWORD=messageboard PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U messageboard -d messageboard -v ON_ERROR_STOP=1 -q -f src/Schema.sql
