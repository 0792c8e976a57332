#!/bin/bash
# Starts the MariaDB instance the program and its tests use, on 127.0.0.1:3306, with the settings
# the program's SQL needs: lower_case_table_names=1 from its creation, utf8, no binary log.
# Its data stay in $RMP_DB_DIR (default /var/tmp/rmp-mariadb); root has an empty password.
set -e
DIR=${RMP_DB_DIR:-/var/tmp/rmp-mariadb}
ping() { mariadb-admin --no-defaults --protocol=tcp -h127.0.0.1 -P3306 -uroot ping >/dev/null 2>&1; }
ping && exit 0
if [ ! -d "$DIR/mysql" ]; then
  mkdir -p "$DIR" && chown mysql:mysql "$DIR"
  mariadb-install-db --no-defaults --user=mysql --datadir="$DIR" --lower-case-table-names=1 --auth-root-authentication-method=normal >"$DIR.log" 2>&1
fi
mariadbd --no-defaults --user=mysql --datadir="$DIR" --socket="$DIR.sock" --port=3306 --bind-address=127.0.0.1 \
  --lower-case-table-names=1 --character-set-server=utf8 --collation-server=utf8_unicode_ci >>"$DIR.log" 2>&1 &
for i in $(seq 60); do ping && break; sleep 1; done
ping || { cat "$DIR.log"; exit 1; }
# A new data directory has anonymous accounts, which would let any user name in.
mariadb --no-defaults --protocol=tcp -h127.0.0.1 -P3306 -uroot -e "DELETE FROM mysql.global_priv WHERE User = ''; FLUSH PRIVILEGES;"
