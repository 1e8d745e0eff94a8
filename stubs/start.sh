#!/usr/bin/env bash
# Starts the Web API stand-in on a loopback address, unless one already listens there, and the app on
# the Android host stand-in; host commands are read from standard input. The server's log (its outbox)
# goes to standard error.
set -euo pipefail
cd "$(dirname "$0")/.."
export BUDDY_WEBAPI_URL="${BUDDY_WEBAPI_URL:-http://127.0.0.1:5080/}"
hostport=$(echo "$BUDDY_WEBAPI_URL" | sed -E 's#^https?://([^:/]+):([0-9]+).*#\1/\2#')
listening() { (exec 3<>"/dev/tcp/$hostport") 2>/dev/null; }
dotnet build stubs/Launcher/Launcher.csproj -v q -nologo >&2
if ! listening; then
  dotnet build stubs/WebApi/WebApi.csproj -v q -nologo >&2
  dotnet stubs/WebApi/bin/Debug/net10.0/WebApi.dll "${BUDDY_WEBAPI_URL%/}" >&2 &
  server=$!
  trap 'kill $server 2>/dev/null || true' EXIT
  until listening; do sleep 0.2; done
fi
dotnet stubs/Launcher/bin/Debug/net10.0/Launcher.dll
