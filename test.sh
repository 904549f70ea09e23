#!/usr/bin/env bash
# Restores, builds the solution (Release) and runs the tests under Mono; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet restore Melvemex.sln || exit 1
dotnet build Melvemex.sln -c Release --no-restore || exit 1
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472 -name xunit.console.exe | head -n 1)
out=tests/Melvemex.Tests/bin/Release/net48
xml=$(mktemp)
MONO_IOMAP=all mono "$runner" "$out/Melvemex.Tests.dll" -noshadow -xml "$xml"
rc=$?
passed=$(grep -o 'passed="[0-9]*"' "$xml" | head -n 1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$xml" | head -n 1 | tr -dc 0-9)
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${failed:-0}" -eq 0 ] && [ -n "$passed" ]
