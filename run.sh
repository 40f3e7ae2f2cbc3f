#!/usr/bin/env bash
# Starts the program against the driver stand-in (stubs/): socat joins the stand-in to a
# pseudo-terminal, whose name is printed to be typed into the program's port box.
set -euo pipefail
cd "$(dirname "$0")"
[ stubs/ptyshim.so -nt stubs/ptyshim.c ] || gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
dotnet build -v q stubs/DriverStub >/dev/null
dotnet build -v q src >/dev/null
port=/tmp/d6180-driver
socat pty,raw,echo=0,link=$port EXEC:"mono stubs/DriverStub/bin/Debug/net48/DriverStub.exe" 2>"$port.log" &
stand_in=$!
trap 'kill $stand_in' EXIT
echo "Driver stand-in on port $port (its frames in $port.log)"
LD_PRELOAD=$PWD/stubs/ptyshim.so mono src/bin/Debug/net48/D6180.exe
