#!/bin/bash
# Builds odbc-text.c (the stand-in for the Windows ODBC text driver, a shim over Debian's SQLite
# ODBC driver) into /usr/local/lib/odbc-text/libodbctext.so and registers it with unixODBC under
# both names the code uses. Run as root; safe to run again.
set -e
cd "$(dirname "$0")"
need=""
for p in gcc libc6-dev unixodbc unixodbc-dev odbcinst libsqliteodbc; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
real=$(dpkg -L libsqliteodbc | grep '/libsqlite3odbc\.so$' | head -n 1)
out=/usr/local/lib/odbc-text/libodbctext.so
mkdir -p "$(dirname "$out")"
gcc -shared -fPIC -O2 -Wall -DREAL_LIB="\"$real\"" -o "$out" odbc-text.c \
  -Wl,--no-as-needed "$real" -Wl,-rpath,"$(dirname "$real")" -ldl
for name in "Microsoft Text Driver (*.txt; *.csv)" "Microsoft Access Text Driver (*.txt, *.csv)"; do
  odbcinst -u -d -n "$name" >/dev/null 2>&1 || true
  printf '[%s]\nDescription=CSV folder driver (stubs/odbc-text)\nDriver=%s\n' "$name" "$out" | odbcinst -i -d -r >/dev/null
done
