#!/bin/bash
# Builds the program if needed (App and the win32 stand-in), then starts it with mono,
# under Xvfb when there is no display.
cd "$(dirname "$0")"
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
.ci/setup || exit 1
exe=bin/Debug/net48/App.exe
if [ ! -f "$exe" ] || [ -n "$(find src stubs App.csproj App.config -newer "$exe" -print -quit)" ]; then
	dotnet build App.csproj -nologo -v q -clp:NoSummary || exit 1
fi
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; fi
exec xvfb-run -a -s '-screen 0 1280x1024x24' mono "$exe" "$@"
