#!/usr/bin/env bash
# Builds every project of Torvomex.sln and runs the tests under Mono (and Xvfb, as tests create controls).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Torvomex.sln -nologo -v q
runner="$(ls -d ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/Tests.dll -noshadow "$@"
