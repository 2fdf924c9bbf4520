#!/usr/bin/env bash
# Builds everything and runs all the tests, with Xvfb and the stand-in service.
set -e
cd "$(dirname "$0")"
dotnet build Midanex.sln
. stubs/stand-ins.sh
dotnet test tests/Midanex.Tests --no-build
