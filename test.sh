#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, and runs the tests under Xvfb, with Mono's
# registry and event log in temporary folders. Extra arguments go to dotnet test.
set -e
here=$(cd "$(dirname "$0")" && pwd)
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$tmp/registry"
export MONO_EVENTLOG_TYPE="local:$tmp/eventlog"
xvfb-run -a dotnet test "$here/tests/DalraVex.Tests.csproj" "$@"
