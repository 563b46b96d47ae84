#!/usr/bin/env bash
# Stand-in for the SBO company database server: starts the machine's PostgreSQL cluster, makes the
# login role of the current user, (re)creates database zalrovio and loads the SBO company tables
# (stubs/SboCompany.sql) and the add-on's tables (src/Data/PmxTables.sql).
set -euo pipefail
cd "$(dirname "$0")/.."
read -r version cluster _ < <(pg_lsclusters --no-header | head -n 1)
pg_ctlcluster "$version" "$cluster" status > /dev/null || pg_ctlcluster "$version" "$cluster" start
user=$(id -un)
if [ -z "$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = '$user'")" ]; then
    runuser -u postgres -- createuser --superuser "$user"
fi
dropdb --if-exists zalrovio
createdb zalrovio
psql -q -v ON_ERROR_STOP=1 -d zalrovio -f stubs/SboCompany.sql -f src/Data/PmxTables.sql
