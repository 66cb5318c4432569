#!/usr/bin/env bash
# One command for the whole project:
#   bash build.sh         installs what the machine lacks, builds everything, runs the tests
#   bash build.sh build   builds only
#   bash build.sh start [operator password [address]]   builds when needed and starts BrasaTo
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

install_deps() {
  local need=()
  for p in mono-complete xvfb xauth libgdiplus gcc mariadb-server libsqlite3-0; do
    dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
  done
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
  fi
}

# MariaDB on loopback (127.0.0.1) for RallaDex's tests: database and user "ralladex".
start_db() {
  pgrep -x mariadbd >/dev/null || service mariadb start >/dev/null
  mysql -e "CREATE DATABASE IF NOT EXISTS ralladex;
    CREATE USER IF NOT EXISTS 'ralladex'@'localhost' IDENTIFIED BY 'ralladex';
    CREATE USER IF NOT EXISTS 'ralladex'@'127.0.0.1' IDENTIFIED BY 'ralladex';
    GRANT ALL ON ralladex.* TO 'ralladex'@'localhost', 'ralladex'@'127.0.0.1';"
}

build() {
  dotnet build BrasaTo.sln -nologo -v q -clp:NoSummary
}

run_tests() {
  local runner
  runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
  cd "$ROOT/tests/bin/Debug"
  local rc=0
  timeout 1800 xvfb-run -a mono "$runner" Tests.dll -xml "$ROOT/tests/bin/results.xml" || rc=$?
  python3 - "$ROOT/tests/bin/results.xml" <<'PY' || true
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors') or 0)} failed, {a.get('skipped')} skipped")
PY
  cd "$ROOT"
  return $rc
}

case "${1:-test}" in
  build) build ;;
  test) install_deps; build; start_db; run_tests ;;
  start) shift; [ -f build/BrasaTo.exe ] || { install_deps; build; }
         cd build; exec mono BrasaTo.exe "$@" ;;
  *) echo "usage: bash build.sh [test|build|start]"; exit 2 ;;
esac
