#!/usr/bin/env bash
# Builds the solution, starts the site on 127.0.0.1:${TEST_PORT:-8089} for the tests that go through
# it, runs every test under mono, then stops the site. Exits non-zero when a step fails.
set -u
cd "$(dirname "$0")/.."
dotnet build CALVADORSandBoard.slnx -nologo -v q || exit 1
export SITE_URL="http://127.0.0.1:${TEST_PORT:-8089}"
LOG="$(mktemp)"
PORT="${TEST_PORT:-8089}" ./start.sh > "$LOG" 2>&1 &
SITE=$!
for i in $(seq 1 60); do curl -sf -o /dev/null "$SITE_URL/WebForm1.aspx" && break; sleep 1; done
MONO_IOMAP=all mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll
rc=$?
kill -TERM $SITE; wait $SITE
[ $rc -eq 0 ] || cat "$LOG"
rm -f "$LOG"
exit $rc
