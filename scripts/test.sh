#!/usr/bin/env bash
# The README's build-and-test command: installs what is missing, starts MariaDB,
# builds AKT3.sln and runs the tests under Mono and Xvfb with a Polish culture.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
cd "$top"

need=""
command -v mono >/dev/null 2>&1 || need="$need mono-complete"
command -v xvfb-run >/dev/null 2>&1 || need="$need xvfb"
command -v xauth >/dev/null 2>&1 || need="$need xauth"
command -v mariadbd >/dev/null 2>&1 || need="$need mariadb-server"
command -v gcc >/dev/null 2>&1 || need="$need gcc"
if [ -n "$need" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

bash scripts/db.sh
export DOTNET_CLI_UI_LANGUAGE=en DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
dotnet build AKT3.sln -nologo -v q
log=$(mktemp)
set +e
LANG=pl_PL.UTF-8 xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/AKT3.Tests.csproj --no-build -nologo 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
passed=$(grep -oE 'Passed: +[0-9]+' "$log" | grep -oE '[0-9]+' | tail -1)
failed=$(grep -oE 'Failed: +[0-9]+' "$log" | grep -oE '[0-9]+' | tail -1)
echo "${passed:-0} passed, ${failed:-0} failed"
rm -f "$log"
[ "${passed:-0}${failed:-0}" != "00" ] || exit 1
exit $rc
