#!/usr/bin/env bash
# Tworzy i zasila bazę danych programu na zastępniku SQL Servera (PostgreSQL 15, stubs/SqlServer):
# rola i baza, funkcje T-SQL z stubs/SqlServer/tsql.sql, potem schematy (sql/*.sql) wszystkich części,
# a na końcu ich dane startowe (sql/dane*.sql). Z opcją --nowa usuwa najpierw istniejącą bazę; z --pusta
# zakłada ją od nowa tylko z funkcjami T-SQL (strukturę i dane wnosi wtedy wtyczka aktualizacji 009_SylaVan).
set -euo pipefail
# pliki sql w kolejności bajtowej (schemat.sql przed schemat_*.sql) także przy polskim LANG (test.sh)
export LC_COLLATE=C
cd "$(dirname "$0")/.."
BAZA=${BAZA:-infra}
su_psql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }

pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
su_psql -tc "select 1 from pg_roles where rolname='infra'" | grep -q 1 \
  || su_psql -c "create role infra login superuser password 'infra'"
if [ -n "${1:-}" ]; then su_psql -c "drop database if exists $BAZA with (force)"; fi
su_psql -tc "select 1 from pg_database where datname='$BAZA'" | grep -q 1 \
  || su_psql -c "create database $BAZA owner infra encoding 'UTF8' template template0"

export PGPASSWORD=infra
baza_psql() { psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U infra -d "$BAZA" "$@"; }
baza_psql -f stubs/SqlServer/tsql.sql
if [ "${1:-}" = "--pusta" ]; then echo "baza $BAZA gotowa (pusta)"; exit 0; fi
for f in Infra/sql/*.sql stubs/*/sql/*.sql 0*/sql/*.sql; do
  case "$(basename "$f")" in dane*|instalacyjne*) ;; *) baza_psql -f "$f" ;; esac
done
for f in Infra/sql/dane*.sql 0*/sql/dane*.sql; do
  [ -e "$f" ] && baza_psql -f "$f"
done
echo "baza $BAZA gotowa"
