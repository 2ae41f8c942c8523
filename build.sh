#!/usr/bin/env bash
# Builds every assembly of GIS.sln and runs the tests under Mono (with a virtual display for forms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GIS.sln -nologo -v q -clp:NoSummary
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
fail=0
run_tests() { (cd "$(dirname "$1")" && xvfb-run -a mono "$runner" "$(basename "$1")" -noshadow); }
for dll in out/build/bin/*.Tests/Debug/*.Tests.dll; do
    status=0; run_tests "$dll" || status=$?
    # Mono's drawing libraries now and then crash the runner natively (killed by a signal): such a run is repeated once.
    if [ $status -ge 128 ]; then status=0; run_tests "$dll" || status=$?; fi
    [ $status -eq 0 ] || fail=1
done
exit $fail
