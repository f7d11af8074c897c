#!/usr/bin/env bash
# Starts MariaDB if needed and loads src/Data/schema.sql into database $1 (default crm).
# With --fresh the database is dropped first; without it, an existing database is kept.
set -e
db=${1:-crm}; fresh=$2
cd "$(dirname "$0")/.."
if ! mysqladmin ping --silent 2>/dev/null; then
  (service mariadb start || service mysql start) >/dev/null
  for i in $(seq 30); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql -e "CREATE USER IF NOT EXISTS 'crm'@'localhost' IDENTIFIED BY 'crm'; CREATE USER IF NOT EXISTS 'crm'@'127.0.0.1' IDENTIFIED BY 'crm';
  GRANT ALL ON *.* TO 'crm'@'localhost'; GRANT ALL ON *.* TO 'crm'@'127.0.0.1';"
[ "$fresh" = --fresh ] && mysql -e "DROP DATABASE IF EXISTS \`$db\`"
if ! mysql -e "USE \`$db\`" 2>/dev/null; then
  mysql -e "CREATE DATABASE \`$db\` DEFAULT CHARSET utf8mb4"
  mysql --default-character-set=utf8mb4 "$db" < src/Data/schema.sql
  mysql "$db" -e "UPDATE t_u_sysparameter SET \`Value\`='$db' WHERE \`Key\`='DBName'"
fi
