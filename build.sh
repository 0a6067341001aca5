#!/usr/bin/env bash
# build.sh setup | build | test | all (default): the README's commands.
set -uo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

setup() {
	if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v mariadbd >/dev/null || ! command -v cupsd >/dev/null; then
		apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth libgdiplus mariadb-server cups printer-driver-cups-pdf >/dev/null || return 1
	fi
	start_db || return 1
	start_printer || return 1
	# A null sound output where the machine has no sound card: under Mono a sound played without one never ends.
	[ -d /dev/snd ] || [ -e /etc/asound.conf ] || echo 'pcm.!default { type null }' > /etc/asound.conf
	bash db/services.sh || return 1
	bash db/init.sh || return 1
	start_webapis
}

# The web API stand-in (stubs/WebApis) that GSM.ini's shop and API URLs point at, once it is built.
start_webapis() {
	[ -f bin/WebApis.exe ] || return 0
	(exec 3<>/dev/tcp/127.0.0.1/8090) 2>/dev/null && return 0
	(cd bin && setsid mono WebApis.exe http://127.0.0.1:8090/ >/tmp/gsm-webapis.log 2>&1 < /dev/null &)
}

# A PDF printer (CUPS), the default one: print jobs and previews need an installed printer under Mono.
start_printer() {
	lpstat -r 2>/dev/null | grep -q "is running" || { cupsd; sleep 2; }
	lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || return 1
	lpoptions -d PDF >/dev/null
}

# MariaDB on 127.0.0.1, started in the background (no systemd here).
start_db() {
	# Server settings the code needs (db/gsm.cnf) go in before the server starts.
	if ! cmp -s db/gsm.cnf /etc/mysql/mariadb.conf.d/90-gsm.cnf; then
		install -m 644 db/gsm.cnf /etc/mysql/mariadb.conf.d/90-gsm.cnf
		mysqladmin ping --silent >/dev/null 2>&1 && mysqladmin shutdown && sleep 2
	fi
	mysqladmin ping --silent >/dev/null 2>&1 && return 0
	mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
	setsid mysqld_safe --user=mysql >/dev/null 2>&1 < /dev/null &
	for i in $(seq 1 60); do mysqladmin ping --silent >/dev/null 2>&1 && return 0; sleep 1; done
	echo "MariaDB did not start"; return 1
}

build() {
	dotnet build GSM.slnx -nologo -v:q -clp:ErrorsOnly || return 1
}

test() {
	local runner
	runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
	# The time limit stops the test process itself: a dialog left open fails the run instead of hanging it.
	(cd bin && xvfb-run -a timeout -k 10 1200 mono "$runner" GSM.Tests.dll -noshadow -parallel none) | tee /tmp/gsm-tests.log
	local rc=${PIPESTATUS[0]}
	# The runner's summary line: "GSM.Tests  Total: N, Errors: E, Failed: F, Skipped: S, ..."
	local total failed errors skipped
	total=$(grep -oE "Total: [0-9]+" /tmp/gsm-tests.log | tail -1 | grep -oE "[0-9]+")
	failed=$(grep -oE "Failed: [0-9]+" /tmp/gsm-tests.log | tail -1 | grep -oE "[0-9]+")
	errors=$(grep -oE "Errors: [0-9]+" /tmp/gsm-tests.log | tail -1 | grep -oE "[0-9]+")
	skipped=$(grep -oE "Skipped: [0-9]+" /tmp/gsm-tests.log | tail -1 | grep -oE "[0-9]+")
	total=${total:-0}; failed=$(( ${failed:-0} + ${errors:-0} ))
	[ -z "$(grep -oE "Total: [0-9]+" /tmp/gsm-tests.log)" ] && failed=1
	echo "$(( total - failed - ${skipped:-0} )) passed, $failed failed"
	[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
}

case "${1:-all}" in
	setup) setup ;;
	build) build ;;
	test) test ;;
	all) setup && build && test ;;
	*) echo "usage: build.sh [setup|build|test|all]"; exit 2 ;;
esac
