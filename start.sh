#!/usr/bin/env bash
# Builds the program and starts it under Mono, under Xvfb where there is no display.
set -euo pipefail
cd "$(dirname "$0")"
bash install.sh
dotnet build src
export APPDATA="${APPDATA:-$HOME/.config}" MONO_HELP_VIEWER=xchm
# Mono's file dialog opens in the desktop folder and opens no file while that folder is missing.
mkdir -p "$HOME/Desktop"
if [ -n "${DISPLAY:-}" ]; then
  exec mono src/bin/Debug/net48/ICExpress.exe
fi
exec xvfb-run -a -s "-screen 0 1600x1000x24" mono src/bin/Debug/net48/ICExpress.exe
