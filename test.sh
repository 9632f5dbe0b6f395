#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests (needs an X display: see README).
# Without arguments each test class runs in its own process, so that no window, timer or native state of one class
# reaches the next; a class whose process dies without a result (a crash in Mono's X11 driver) runs once more.
# With arguments (e.g. -class or -method) one process runs what they select.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PDFMover.Tests -c Release -nologo -v q -clp:ErrorsOnly
out=tests/PDFMover.Tests/bin/Release/net48
# The runner sits beside the program's files, so that Application.StartupPath is the program's folder.
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/* "$out"/
export MONO_IOMAP=all
# The tests' settings stay out of the user's folders even before the tests point them at their own folder.
export XDG_CONFIG_HOME=$(mktemp -d)
# Mono keeps the user's registry (HKEY_CURRENT_USER) in $HOME/.mono, fixed before the tests point HOME at their folder.
export HOME=$(mktemp -d)
run() { mono "$out/xunit.console.exe" "$out/PDFMover.Tests.dll" -noshadow -parallel none "$@"; }
[ $# -gt 0 ] && { run "$@"; exit; }
status=0 total=0 errors=0 failed=0 skipped=0 log=$(mktemp)
for class in $(sed -n 's/^public class \([A-Za-z]*Tests\)$/\1/p' tests/PDFMover.Tests/*.cs); do
    for try in 1 2; do
        code=0
        run -class "PDFMover.Tests.$class" 2>&1 | tee "$log" || code=$?
        grep -q 'Total: ' "$log" && break
        echo "$class: the test process ended without a result (exit $code)"
    done
    [ "$code" = 0 ] || status=1
    set -- $(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$log" | tail -1 | tr -dc '0-9 ') 0 1 0 0
    total=$((total + $1)) errors=$((errors + $2)) failed=$((failed + $3)) skipped=$((skipped + $4))
done
echo "All classes: Total: $total, Errors: $errors, Failed: $failed, Skipped: $skipped"
exit $status
