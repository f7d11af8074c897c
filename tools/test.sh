#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and Xvfb against a fresh database
# ($CRM_DB, default crm_test). Ends with the line "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
export CRM_DB=${CRM_DB:-crm_test} MONO_IOMAP=all
bash tools/db-setup.sh "$CRM_DB" --fresh
dotnet build tests/RaldeRa.Tests.csproj -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe)
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/RaldeRa.Tests.dll -xml /tmp/xunit-$CRM_DB.xml "$@"
rc=$?
python3 - /tmp/xunit-$CRM_DB.xml <<'PY'
import sys, xml.etree.ElementTree as E
a = E.parse(sys.argv[1]).getroot().find('assembly')
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $rc
