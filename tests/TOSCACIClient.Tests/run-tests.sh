#!/usr/bin/env bash
# Builds the client, the stand-ins and the tests, then runs the tests under Mono with the xunit console runner.
set -euo pipefail
cd "$(dirname "$0")/../.."
dotnet build tests/TOSCACIClient.Tests -c Release
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/TOSCACIClient.Tests/bin/Release/net48/TOSCACIClient.Tests.dll -parallel none -noshadow
