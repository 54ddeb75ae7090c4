#!/bin/bash
# Builds the program and its tests (tests/), runs them with xunit's console runner under mono
# and Xvfb. The last line is "N passed, N failed"; exits non-zero on any failure or build error.
cd "$(dirname "$0")"
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
.ci/setup || { echo "setup failed"; echo "0 passed, 0 failed"; exit 1; }
if ! dotnet build tests/Tests.csproj -nologo -v q -clp:NoSummary > build.log 2>&1; then
	grep -E 'error' build.log | sort -u | tail -40
	echo "build failed (build.log)"; echo "0 passed, 0 failed"; exit 1
fi
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$pkgs/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# -noshadow: App.exe must be loaded beside its App.exe.config (dllmap) and libwin32stub.so.
# The program's data folder (settings, folder stores) and Mono's registry are fresh ones for each run.
run() {
	data=$(mktemp -d)
	XDG_DATA_HOME="$data" MONO_REGISTRY_PATH="$data/registry" timeout -k 10 300 xvfb-run -a -s '-screen 0 1280x1024x24' \
		mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -nologo 2>&1 | tee test.log
	rc=${PIPESTATUS[0]}
	rm -rf "$data"
}
run
# libgdiplus can abort the whole process (a double free in fontconfig while deleting a font); such
# a run ends with no summary, and is run once more.
if ! grep -qE 'Total: [0-9]+' test.log; then echo "the runner ended without a summary: running again"; run; fi
sum=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' test.log | tail -1)
num() { echo "$sum" | sed -E "s/.*$1: ([0-9]+).*/\1/"; }
if [ -z "$sum" ]; then echo "the runner gave no summary (exit $rc)"; echo "0 passed, 0 failed"; exit 1; fi
total=$(num Total) errors=$(num Errors) failed=$(num Failed) skipped=$(num Skipped)
passed=$((total - failed - skipped)) failed=$((failed + errors))
line="$passed passed, $failed failed"
[ "$skipped" -gt 0 ] && line="$line, $skipped skipped"
echo "$line"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
