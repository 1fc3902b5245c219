#!/usr/bin/env bash
# Installs what is missing, builds every project and runs the tests (README: "Build and test").
set -eo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
command -v xdotool >/dev/null || need+=(xdotool)
command -v trayer >/dev/null || need+=(trayer)
[ -d /usr/share/fonts/truetype/roboto/unhinted/RobotoTTF ] || need+=(fonts-roboto-unhinted)
command -v gcc >/dev/null && command -v make >/dev/null || need+=(gcc make)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}"
fi
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$PWD/stubs/native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet build VpnClient.slnx -nologo -v q
# The tests run with a home, temporary folder and Mono registry of their own, so that nothing an earlier run left
# (registry values, Mono's file dialog settings, pipes) reaches them.
run=$(mktemp -d)
mkdir -p "$run/home" "$run/tmp" "$run/registry"
trap 'rm -rf "$run"' EXIT
HOME="$run/home" TMPDIR="$run/tmp" MONO_REGISTRY_PATH="$run/registry" xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo "$@"
