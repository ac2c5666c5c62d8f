#!/bin/bash
# Builds the program and runs it on the database whose PG* variables pg_virtualenv hands in.
cd "$(dirname "$0")/.." || exit 1
dotnet build src/Dashboard.Etl -o build -v q --nologo || exit 1
psql -q -v ON_ERROR_STOP=1 -f stubs/source.sql -f src/Dashboard.Etl/Transforms.sql || exit 1
psql -qc "INSERT INTO Officers VALUES (1, 'a'), (2, 'b'), (3, 'c'); INSERT INTO ETLEventCategoryRecordingEventView VALUES (7, 'x')"
export DASHBOARD_CONNECTION="Host=$PGHOST;Port=$PGPORT;Username=$PGUSER;Password=$PGPASSWORD;Database=$PGDATABASE"
pass=0 fail=0
check() {
    if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1: got '$2'"; fi
}
ids() { psql -tAc "SELECT string_agg(Id::text, ',' ORDER BY Id) FROM $1"; }
out=$(build/Dashboard.Etl -f -c 2)
check "etl" "$(grep -c 'Officers processed batch' <<<"$out") $(ids Officer) $(ids EventCategoryBridge)" "2 1,2,3 7"
build/Dashboard.Etl >/dev/null
check "second run" "$(ids Officer)" "1,2,3"
psql -qc "DELETE FROM Officers WHERE Id = 2"
build/Dashboard.Etl --force >/dev/null
check "force" "$(ids Officer)" "1,3"
out=$(build/Dashboard.Etl -h; build/Dashboard.Etl --bogus)
check "usage" "$(grep -c 'Prints this help' <<<"$out") $(grep -c RunEtl <<<"$out")" "2 0"
out=$(DASHBOARD_CONNECTION= build/Dashboard.Etl); rc=$?
id=$(sed -n 's/.*started: //p' <<<"$out")
check "error" "$(grep -c "$id ERROR" Dashboard.Etl.log) $(grep -c 'completed in' <<<"$out") $rc" "1 1 1"
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
