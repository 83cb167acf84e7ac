#!/bin/bash
# Builds NetSurfer, starts its FTP server (ftp/start-server.sh) and, for the tests or when there is no DISPLAY, Xvfb; then
#   bash run.sh test                    runs the tests (tests/NetSurfer.Tests)
#   bash run.sh [NS_AUTO_MODE files]    starts the program in src/bin/Debug/net48, where log.asc and traffic.txt land
set -e
cd "$(dirname "$0")"
bash ftp/start-server.sh
if [ -z "$DISPLAY" ] || [ "$1" = "test" ]; then
    # Xvfb takes a free display and writes its number once it is ready; it ends with this script
    strDisplayFile=$(mktemp)
    Xvfb -displayfd 3 -screen 0 1024x768x24 3>"$strDisplayFile" >/dev/null 2>&1 &
    trap "kill $!; rm -f $strDisplayFile" EXIT
    until [ -s "$strDisplayFile" ]; do kill -0 $!; sleep 0.2; done
    export DISPLAY=:$(cat "$strDisplayFile")
    echo "Xvfb on $DISPLAY"
fi
# stubs/ stands in for Windows' cmd.exe and netstat -e; MONO_IOMAP lets "folder\file" paths land in the folder
export PATH="$PWD/stubs:$PATH" MONO_IOMAP=all
if [ "$1" = "test" ]; then
    dotnet test tests/NetSurfer.Tests
    exit
fi
dotnet build src
cd src/bin/Debug/net48
mono NetSurfer.exe "$@"
