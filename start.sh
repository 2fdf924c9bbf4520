#!/usr/bin/env bash
# Starts the program with its stand-ins: the SOAP service, the external player first on PATH.
set -e
cd "$(dirname "$0")"
dotnet build Midanex.sln -v q
. stubs/stand-ins.sh
PATH="$PWD/stubs:$PATH" mono Midanex/bin/Debug/net48/Midanex.exe
