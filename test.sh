#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono (and Xvfb, for the windows they open);
# ends with the line "N passed, N failed". Needs mono-complete, xvfb, libgdiplus (see .ci/run).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build VALMEMEX.sln -nologo -v q -clp:ErrorsOnly
# the database stand-in (PostgreSQL on 127.0.0.1) for the tests that reach the database
if [ -f .ci/db-up ]; then VALMEMEX_DB_NAME= bash .ci/db-up; fi
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mkdir -p out
set +e
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Debug/Ixdalin.VALMEMEX.Tests.dll -xml out/tests.xml -noshadow
set -e
total=$(sed -n 's/.*<assembly [^>]* total="\([0-9]*\)".*/\1/p' out/tests.xml | head -1)
failed=$(sed -n 's/.*<assembly [^>]* failed="\([0-9]*\)".*/\1/p' out/tests.xml | head -1)
errors=$(sed -n 's/.*<assembly [^>]* errors="\([0-9]*\)".*/\1/p' out/tests.xml | head -1)
passed=$(sed -n 's/.*<assembly [^>]* passed="\([0-9]*\)".*/\1/p' out/tests.xml | head -1)
failed=$(( ${failed:-1} + ${errors:-0} ))
echo "${passed:-0} passed, ${failed} failed"
[ "$failed" -eq 0 ] && [ "${total:-0}" -gt 0 ]
