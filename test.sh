#!/usr/bin/env bash
# Builds the program, its tests and the driver stand-in (stubs/), runs the tests under Mono and ends
# with one line: N passed, N failed.
set -uo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
export LD_PRELOAD=$PWD/stubs/ptyshim.so
out=$(mktemp)
dotnet test tests/D6180.Tests.csproj 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
summary=$(grep -E '(Passed|Failed)!' "$out" | tail -n 1)
rm -f "$out"
passed=$(grep -oP 'Passed:\s*\K\d+' <<<"$summary" || echo 0)
failed=$(grep -oP 'Failed:\s*\K\d+' <<<"$summary" || echo 0)
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ -n "$summary" ]
