#!/usr/bin/env bash
# Starts the server stand-in and the game; the game reads the player's commands from stdin.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Game.sln -v q -nologo >/dev/null
PORT=${PORT:-8765}
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "$PORT" >/tmp/gameserver.log 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
dotnet host/bin/Debug/net10.0/Host.dll --data "${DATA:-./save}" --server "http://127.0.0.1:$PORT/" "$@"
