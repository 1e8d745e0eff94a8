#!/usr/bin/env bash
# Starts the Web API stand-in on a loopback address and the app on the Android host stand-in
# together; host commands are read from standard input. The server's log (its outbox) goes to
# standard error.
set -euo pipefail
cd "$(dirname "$0")/.."
export BUDDY_WEBAPI_URL="${BUDDY_WEBAPI_URL:-http://127.0.0.1:5080/}"
dotnet build stubs/WebApi/WebApi.csproj -v q -nologo >&2
dotnet build stubs/Launcher/Launcher.csproj -v q -nologo >&2
dotnet stubs/WebApi/bin/Debug/net10.0/WebApi.dll "${BUDDY_WEBAPI_URL%/}" >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/$(echo "$BUDDY_WEBAPI_URL" | sed -E 's#^https?://([^:/]+):([0-9]+).*#\1/\2#')") 2>/dev/null; do sleep 0.2; done
dotnet stubs/Launcher/bin/Debug/net10.0/Launcher.dll
