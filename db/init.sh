#!/bin/bash
# Creates the GSM database and its user on a running MariaDB/MySQL server, then loads
# db/schema.sql. Safe to run again. Run as a user that the server takes as root
# (root through the local socket on Debian), or set MYSQL_ROOT="mariadb -u... -p...".
# Server settings the code needs (case-insensitive table names, non-strict mode) are in
# db/gsm.cnf: copy it into the server's conf folder before starting the server.
set -e
cd "$(dirname "$0")"
DB=${GSM_DB:-gsm}
DB2=${GSM_DB2:-gsm2}   # second base: target of the "server" exports ([DIVERS] Connection2)
USER=${GSM_DB_USER:-gsm}
PASS=${GSM_DB_PASSWORD:-gsm}
ROOT=${MYSQL_ROOT:-mariadb -uroot}
$ROOT <<SQL
CREATE DATABASE IF NOT EXISTS \`$DB\` DEFAULT CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS \`$DB2\` DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$USER'@'127.0.0.1' IDENTIFIED BY '$PASS';
CREATE USER IF NOT EXISTS '$USER'@'localhost' IDENTIFIED BY '$PASS';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$USER'@'localhost';
GRANT ALL PRIVILEGES ON \`$DB2\`.* TO '$USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB2\`.* TO '$USER'@'localhost';
FLUSH PRIVILEGES;
SQL
$ROOT "$DB" < schema.sql
echo "database $DB ready: $($ROOT -N "$DB" -e 'SHOW TABLES' | wc -l) tables"
