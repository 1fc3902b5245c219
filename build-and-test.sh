#!/usr/bin/env bash
# Installs what is missing, builds every project and runs the tests (README: "Build and test").
set -eo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
command -v xdotool >/dev/null || need+=(xdotool)
[ -d /usr/share/fonts/truetype/roboto/unhinted/RobotoTTF ] || need+=(fonts-roboto-unhinted)
command -v gcc >/dev/null && command -v make >/dev/null || need+=(gcc make)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}"
fi
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$PWD/stubs/native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet build VpnClient.slnx -nologo -v q
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo "$@"
