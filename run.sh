#!/bin/bash
# Builds NetSurfer, starts its FTP server (ftp/start-server.sh) and, when there is no DISPLAY, Xvfb; then
#   bash run.sh test                    runs the tests (tests/NetSurfer.Tests)
#   bash run.sh [NS_AUTO_MODE files]    starts the program in src/bin/Debug/net48, where log.asc and traffic.txt land
set -e
cd "$(dirname "$0")"
bash ftp/start-server.sh
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    [ -e /tmp/.X11-unix/X99 ] || { Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 & sleep 2; }
fi
# stubs/ stands in for Windows' cmd.exe and netstat -e; MONO_IOMAP lets "folder\file" paths land in the folder
export PATH="$PWD/stubs:$PATH" MONO_IOMAP=all
if [ "$1" = "test" ]; then
    exec dotnet test tests/NetSurfer.Tests
fi
dotnet build src
cd src/bin/Debug/net48
exec mono NetSurfer.exe "$@"
