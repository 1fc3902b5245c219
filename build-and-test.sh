#!/usr/bin/env bash
# Installs what is missing, builds every project and runs the tests (README: "Build and test").
set -eo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
[ -d /usr/share/fonts/truetype/roboto ] || need+=(fonts-roboto)
command -v gcc >/dev/null || need+=(gcc)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}"
fi
export MONO_IOMAP=all
dotnet build VpnClient.slnx -nologo -v q
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo "$@"
