#!/bin/bash
# Starts the studio under Mono: the server stand-in's database first, then the program on $DISPLAY
# (an Xvfb display :99 is started when none is set).
cd "$(dirname "$0")"
export MONO_IOMAP=all
bash stubs/RisServer/setup-db.sh
dotnet build src/FormDesigner.csproj -nologo -v q >/dev/null || exit 1
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1600x1000x24 >/dev/null 2>&1 & sleep 2; }
fi
exec mono src/bin/Debug/net48/FormDesigner.exe "$@"
