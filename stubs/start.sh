#!/usr/bin/env bash
# Stand-in setup for local runs (not part of the product): builds stubs/server and the app, starts
# the server, points the app's config at it, starts Xvfb, trayer and the desktop shell stand-in when
# there is no display and runs SchoolApp.exe under Mono (or only the server while the app does not build).
# Usage: bash stubs/start.sh [port]      (default 5080, or SCHOOL_SERVER_PORT)
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${1:-${SCHOOL_SERVER_PORT:-5080}}
base=http://127.0.0.1:$port
out=$root/src/bin/Debug/net48
logs=${TMPDIR:-/tmp}/schoolapp-run; mkdir -p "$logs"
pids=()
bash "$root/stubs/packages.sh"
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done' EXIT

dotnet build "$root/stubs/server/server.csproj" -nologo -v q > "$logs/server-build.log" 2>&1 || { cat "$logs/server-build.log"; exit 1; }
app=0
if dotnet build "$root/src/SchoolApp.csproj" -nologo -v q > "$logs/app-build.log" 2>&1 && [ -f "$out/SchoolApp.exe" ]; then app=1
else echo "SchoolApp does not build yet ($logs/app-build.log): starting the server alone"; fi
if [ $app = 1 ] && [ -f "$root/stubs/selvato_ffi/build.sh" ]; then bash "$root/stubs/selvato_ffi/build.sh" "$out"; fi

# The app's config (PascalCase keys), merged into an existing file.
python3 - "${XDG_DATA_HOME:-$HOME/.local/share}/SchoolApp/config.json" "$base" <<'PY'
import json, os, sys
path, base = sys.argv[1:]
config = json.load(open(path, encoding="utf-8-sig")) if os.path.exists(path) else {}
config.update(ApiBaseUrl=base, WebSocketUrl=base.replace("http", "ws", 1) + "/ws/notifications/", WebAppUrl=base)
os.makedirs(os.path.dirname(path), exist_ok=True)
json.dump(config, open(path, "w", encoding="utf-8"), indent=2)
PY

if [ $app = 0 ]; then exec dotnet "$root/stubs/server/bin/Debug/net10.0/server.dll" --port "$port"; fi
dotnet "$root/stubs/server/bin/Debug/net10.0/server.dll" --port "$port" > "$logs/server.log" 2>&1 & pids+=($!)
until curl -s -o /dev/null "$base/api/auth/me"; do
  kill -0 "${pids[0]}" 2>/dev/null || { cat "$logs/server.log"; exit 1; }; sleep 0.3
done
echo "Server on $base (log: $logs/server.log)"

if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x800x24 > "$logs/xvfb.log" 2>&1 & pids+=($!)
  export DISPLAY=:99; sleep 1
  trayer --edge top --align right --widthtype request --height 24 > "$logs/trayer.log" 2>&1 & pids+=($!)
  "$out/desktop-shell" > "$logs/desktop-shell.log" 2>&1 & pids+=($!)
fi
export MONO_IOMAP=all ALSA_CONFIG_PATH="$root/stubs/asound.conf"
cd "$out" && mono SchoolApp.exe
