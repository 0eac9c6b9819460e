#!/bin/bash
# Builds the solution and runs every test under Mono and Xvfb; prints "N passed, N failed" last.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build GarreNia.sln -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f tests/bin/results.xml
timeout 3000 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/GarreNia.Tests.dll -noshadow -parallel none -xml tests/bin/results.xml "$@"
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
    total, failed = int(a.get("total")), int(a.get("failed")) + int(a.get("errors", "0"))
    skipped = int(a.get("skipped"))
except Exception:
    total, failed, skipped = 1, 1, 0
print(f"{total - failed - skipped} passed, {failed} failed, {skipped} skipped")
sys.exit(1 if failed or total == 0 else 0)
PY
