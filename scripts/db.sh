#!/usr/bin/env bash
# Starts MariaDB for AKT3 on 127.0.0.1:3306 (settings the code needs: lower_case_table_names=1,
# non-strict sql_mode, utf8_polish_ci), creates the accounts the code uses and database fenletec
# from 003_FENLETEC/sql/fenletec.sql. Running it again while the server is up does nothing harmful.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dir=${AKT3_DB_DIR:-/var/tmp/akt3-mariadb}
sock=$dir/mysqld.sock

if ! command -v mariadbd >/dev/null 2>&1; then
	apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if ! mariadb -S "$sock" -uroot -e 'SELECT 1' >/dev/null 2>&1; then
	mkdir -p "$dir"
	cat > "$dir/my.cnf" <<CNF
[mysqld]
datadir                = $dir/data
socket                 = $sock
pid-file               = $dir/mysqld.pid
lower_case_table_names = 1
sql_mode               = NO_ENGINE_SUBSTITUTION
character-set-server   = utf8
collation-server       = utf8_polish_ci
bind-address           = 127.0.0.1
port                   = 3306
skip-name-resolve
CNF
	chown -R mysql:mysql "$dir"
	if [ ! -d "$dir/data/mysql" ]; then
		mariadb-install-db --defaults-file="$dir/my.cnf" --user=mysql >"$dir/install.log" 2>&1
	fi
	setsid mariadbd --defaults-file="$dir/my.cnf" --user=mysql >"$dir/server.log" 2>&1 < /dev/null &
	for i in $(seq 1 60); do
		mariadb -S "$sock" -uroot -e 'SELECT 1' >/dev/null 2>&1 && break
		sleep 1
	done
fi

mariadb -S "$sock" -uroot --default-character-set=utf8mb4 <<SQL
CREATE USER IF NOT EXISTS 'root'@'127.0.0.1' IDENTIFIED VIA mysql_native_password USING PASSWORD('');
CREATE USER IF NOT EXISTS 'fenletec'@'127.0.0.1' IDENTIFIED VIA mysql_native_password USING PASSWORD('DB_PASSWORD_PLACEHOLDER');
CREATE USER IF NOT EXISTS 'db_user'@'127.0.0.1' IDENTIFIED VIA mysql_native_password USING PASSWORD('db_password');
GRANT ALL ON *.* TO 'root'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL ON fenletec.* TO 'fenletec'@'127.0.0.1';
GRANT ALL ON fenletec.* TO 'db_user'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

if ! mariadb -S "$sock" -uroot -e 'USE fenletec' >/dev/null 2>&1; then
	mariadb -S "$sock" -uroot --default-character-set=utf8mb4 < "$top/003_FENLETEC/sql/fenletec.sql"
fi
echo "MariaDB: 127.0.0.1:3306, database fenletec"
