# Prepares PostgreSQL, standing in for SQL Server: starts it, creates the school database (inovar,
# with src/InovarSchema.sql) and the document store (sisodb) anew, and points the settings at them.
# Use it sourced, from the project root: . ./bd.sh
service postgresql start >/dev/null || return 1 2>/dev/null || exit 1
until su postgres -c "pg_isready -q"; do sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'root'\" | grep -q 1 || createuser -s root"
for bd in inovar sisodb; do
    dropdb --if-exists "$bd" 2>/dev/null && createdb "$bd" || return 1 2>/dev/null || exit 1
done
psql -q -v ON_ERROR_STOP=1 -d inovar -f src/InovarSchema.sql || return 1 2>/dev/null || exit 1
export ConnectionStrings__Inovar="Host=/var/run/postgresql;Username=root;Database=inovar"
export ConnectionStrings__SisoDB="Host=/var/run/postgresql;Username=root;Database=sisodb"
