#!/usr/bin/env bash
# Builds every part in ERP.sln and runs every test project under Mono; the last line is the tally.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build ERP.sln -nologo -v q -clp:ErrorsOnly || exit 1
pkgs=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
runner="$pkgs/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -rf out; mkdir -p out
# One Mono process a test assembly, without app domains (Mono can hang unloading a test domain), on one X display.
export runner
xvfb-run -a bash -c 'rc=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  for try in 1 2; do
    timeout -k 10 300 mono "$runner" "$dll" -noshadow -noappdomain -parallel none -xml "out/$name.xml"; e=$?
    # 124: hung; above 128: Mono died of a signal (it rarely crashes in native code). Such a run is repeated once.
    [ $e -eq 124 -o $e -gt 128 ] && [ $try -eq 1 ] && { echo "$name: exit $e, run again"; continue; }
    [ $e -eq 0 ] || { echo "$name: exit $e"; rc=1; }
    break
  done
done
exit $rc'
rc=$?
python3 - $(ls tests) <<'PY'
import sys, os, xml.etree.ElementTree as ET
p = f = s = 0
for t in sys.argv[1:]:
    x = os.path.join("out", t + ".xml")
    if not os.path.exists(x):
        print(t + ": no results"); f += 1; continue
    for a in ET.parse(x).getroot().iter("assembly"):
        p += int(a.get("passed", 0)); s += int(a.get("skipped", 0))
        f += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{p} passed, {f} failed, {s} skipped")
PY
exit $rc
