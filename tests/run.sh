#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Mono, on an Xvfb
# display of their own when there is no $DISPLAY. Exits non-zero when a test fails.
set -e
cd "$(dirname "$0")/.."
bash stubs/build.sh > /dev/null
dotnet build -nologo -v q tests/Screener_Remote.Tests/Screener_Remote.Tests.csproj > /dev/null
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/run"
if [ -z "$DISPLAY" ]; then
  Xvfb :98 -screen 0 1400x900x24 > /dev/null 2>&1 &
  trap "kill $!" EXIT
  export DISPLAY=:98
  sleep 1
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net452/xunit.console.exe | tail -1)
log=$(mktemp)
set +e
# Output goes to a file: the helpers that the program starts keep a pipe open after it ends.
mono "$runner" tests/Screener_Remote.Tests/bin/Debug/net48/Screener_Remote.Tests.dll -noshadow > "$log" 2>&1
rc=$?
cat "$log"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  while read total errors failed skipped; do echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"; done
exit $rc
