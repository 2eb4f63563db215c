#!/usr/bin/env bash
# Starts the program under Mono, building it first when the sources are newer than the exe.
# Without a screen: xvfb-run -a ./run.sh
set -e
here=$(cd "$(dirname "$0")" && pwd)
out="$here/bin/Debug/net48"
if [ ! -f "$out/DalraVex.exe" ] || [ -n "$(find "$here/src" "$here/stubs" "$here/DalraVex.csproj" -newer "$out/DalraVex.exe" -print -quit)" ]; then
    dotnet build "$here/DalraVex.csproj" -nologo -v q
fi
cd "$out"
# The code's paths use backslashes and drive letters: MONO_IOMAP maps the backslashes, and the
# folder c: here stands in for the system drive (c:\fileList.csv).
mkdir -p c:
export MONO_IOMAP=all
export MONO_EVENTLOG_TYPE="${MONO_EVENTLOG_TYPE:-local}"
exec mono DalraVex.exe "$@"
