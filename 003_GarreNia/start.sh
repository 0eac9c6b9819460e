#!/bin/bash
# Starts the program: builds it, starts the SQL Server stand-in on 127.0.0.1,14330 (the DataSource setting) with the
# demo database (made from sql/schema.sql and sql/demo.sql when it does not exist yet), then the program, on the
# current display or under Xvfb. Log in as demo / demo123. Reset the demo data: delete the database file and start again.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build GarreNia.sln -nologo -v q >/dev/null || { echo "build failed"; exit 1; }
db="${GARRENIA_DB:-$HOME/.garrenia/demo.db}"
mkdir -p "$(dirname "$db")"
scripts=""
[ -f "$db" ] || scripts="003_GarreNia/sql/schema.sql 003_GarreNia/sql/demo.sql"
mono stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.exe 14330 demo demo123 "$db" $scripts > /tmp/garrenia-standin.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 60); do grep -q listening /tmp/garrenia-standin.log && break; sleep 0.5; done
cd 003_GarreNia/bin/Debug
if [ -n "$DISPLAY" ]; then mono GarreNia.exe; else xvfb-run -a -s "-screen 0 1280x1024x24" mono GarreNia.exe; fi
