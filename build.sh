#!/usr/bin/env bash
# Builds every part in ERP.sln and runs every test project under Mono; the last line is the tally.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build ERP.sln -nologo -v q -clp:ErrorsOnly || exit 1
pkgs=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
runner="$pkgs/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p out
dlls=$(ls tests/*/bin/Debug/*.Tests.dll)
timeout -k 10 1800 xvfb-run -a mono "$runner" $dlls -noshadow -parallel none -xml out/tests.xml
rc=$?
python3 - out/tests.xml <<'PY'
import sys, xml.etree.ElementTree as ET
r = ET.parse(sys.argv[1]).getroot()
p = sum(int(a.get("passed", 0)) for a in r.iter("assembly"))
f = sum(int(a.get("failed", 0)) + int(a.get("errors", 0)) for a in r.iter("assembly"))
s = sum(int(a.get("skipped", 0)) for a in r.iter("assembly"))
print(f"{p} passed, {f} failed, {s} skipped")
PY
exit $rc
