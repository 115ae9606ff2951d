#!/bin/bash
# Starts the flowmeter device stand-in (stubs/FlowmeterStub) on one end of a socat pty pair and the
# program beside it. In the program choose Настройки → COM-порт: /tmp/canfuel-A. The stand-in
# and socat stop when the program ends.
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/libptyshim.so stubs/ptyshim.c -ldl
dotnet build src/CAN___________
dotnet build stubs/FlowmeterStub
export LD_PRELOAD=$PWD/stubs/libptyshim.so
socat pty,raw,echo=0,link=/tmp/canfuel-A pty,raw,echo=0,link=/tmp/canfuel-B &
SOCAT=$!
trap 'kill $STUB $SOCAT 2>/dev/null' EXIT
while [ ! -e /tmp/canfuel-B ]; do sleep 0.1; done
mono stubs/FlowmeterStub/bin/Debug/net48/FlowmeterStub.exe /tmp/canfuel-B &
STUB=$!
cd src/CAN___________/bin/Debug/net48
mono CANFuel.exe
