#!/usr/bin/env bash
# Builds every assembly of GIS.sln and runs the tests under Mono (with a virtual display for forms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GIS.sln -nologo -v q -clp:NoSummary
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
fail=0
for dll in out/build/bin/*.Tests/Debug/*.Tests.dll; do
    (cd "$(dirname "$dll")" && xvfb-run -a mono "$runner" "$(basename "$dll")" -noshadow) || fail=1
done
exit $fail
