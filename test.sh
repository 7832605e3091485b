#!/usr/bin/env bash
# Builds Ralvanor.sln and runs every test under Mono; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

dotnet build Ralvanor.sln -nologo -v q || { echo "build failed"; exit 1; }

packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
xvfb-run -a mono "$runner" tests/Ralvanor.Tests/bin/Ralvanor.Tests.dll -noshadow -parallel none 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}

summary=$(grep -E "Total: [0-9]+" "$out" | tail -1)
rm -f "$out"
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
if [ -z "$summary" ]; then
    echo "0 passed, 0 failed"
    exit 1
fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
