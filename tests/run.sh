#!/bin/bash
# Builds everything and runs all tests; prints "N passed, N failed" at the end.
# Starts what the tests need when it is not running: an X display (Xvfb) and the server stand-in's database.
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1600x1000x24 >/dev/null 2>&1 & sleep 2; }
fi
[ -f stubs/RisServer/setup-db.sh ] && bash stubs/RisServer/setup-db.sh
dotnet build tests/Tests.csproj -nologo -v q
work="$PWD/tests/bin/work"
result=$(mktemp)
# The runner runs from the tests' own folder with the tests' settings, so the program finds its
# files beside itself.
cp -n ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/net48/
sed "s#/tmp/FormDesignerTests#$work#" tests/bin/Debug/net48/FormDesigner.Tests.dll.config > tests/bin/Debug/net48/xunit.console.exe.config
# Mono's native drawing code (libgdiplus) at times corrupts its heap, within a run or in the
# shutdown after the results are written, and Mono then hangs in its crash report. So the runner is
# not waited for once its results are there; one that ends or hangs (10 minutes) without them
# prints its threads and the tests run once more.
for attempt in 1 2; do
    rm -rf "$work"
    mono --debug tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/FormDesigner.Tests.dll \
        -noappdomain -xml "$result" "$@" &
    runner=$!
    for second in $(seq 600); do
        kill -0 $runner 2>/dev/null || break
        [ -s "$result" ] && { sleep 5; break; }
        sleep 1
    done
    if kill -0 $runner 2>/dev/null; then
        [ -s "$result" ] || { kill -QUIT $runner; sleep 10; }
        kill -9 $runner 2>/dev/null || true
    fi
    [ -s "$result" ] && break
    echo "The test runner ended without results."
done
python3 - "$result" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    passed, failed = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))
except Exception:
    passed, failed = 0, 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY
