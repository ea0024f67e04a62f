#!/usr/bin/env bash
# Builds the library, its stand-ins, the example and the tests, starts MariaDB when it is not running,
# and runs the tests under Mono.
set -eu
cd "$(dirname "$0")"

export AUTOMATE_TEST_MYSQL="${AUTOMATE_TEST_MYSQL:-Host=127.0.0.1;Port=3306;Uid=automate;Pwd=automate;}"
if ! mysqladmin ping --silent 2>/dev/null; then
	mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
	(mysqld_safe --user=mysql >/dev/null 2>&1 &)
	for i in $(seq 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql -uroot -e "CREATE USER IF NOT EXISTS 'automate'@'127.0.0.1' IDENTIFIED BY 'automate'; GRANT ALL ON *.* TO 'automate'@'127.0.0.1';"

dotnet build tests -c Release
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	tests/bin/Release/net48/AutoMate.BPAServer.Migration.v11.Tests.dll -parallel none
