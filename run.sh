#!/bin/bash
# Serves the BackOffice at http://localhost:8080 (nginx, fastcgi-mono-server4, MariaDB) until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src/BackOffice
service mariadb start
mariadb -e "SET GLOBAL old_mode = 'UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS'; CREATE DATABASE IF NOT EXISTS pos; CREATE USER IF NOT EXISTS pos@localhost IDENTIFIED BY 'pos'; GRANT ALL ON pos.* TO pos@localhost;"
mariadb pos < db/pos.sql
fastcgi-mono-server4 /applications=/:"$PWD/src/BackOffice" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$PWD/" -c nginx.conf &
web=$!
trap 'kill $fastcgi $web; service mariadb stop' EXIT
trap exit INT TERM
echo "http://localhost:8080/Inventory/AdjustStock.aspx?StaffID=1&StaffRoleID=1&LangID=1"
wait
