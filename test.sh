#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests (needs an X display: see README).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PDFMover.Tests -c Release -nologo -v q -clp:ErrorsOnly
out=tests/PDFMover.Tests/bin/Release/net48
# The runner sits beside the program's files, so that Application.StartupPath is the program's folder.
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/* "$out"/
export MONO_IOMAP=all
# The tests' own folders (tests/Ui.cs sets them too; a test may fix the program's paths before it does).
export XDG_CONFIG_HOME="$(mktemp -d)"
mono "$out/xunit.console.exe" "$out/PDFMover.Tests.dll" -noshadow -parallel none "$@"
