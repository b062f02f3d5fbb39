#!/usr/bin/env bash
# Starts the Catalog component application (the shell 138 with the core 137, the optical parts 140/141 and the
# OTDR services 142) under Mono in a window (xvfb-run when no DISPLAY is set), after the build. Its settings and
# logs go under $HOME (Mono's application data folders).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="${RALLELIX_DEVICE:-$root/stubs/native/bin/rallelix-device.txt}"
program="$root/138_RalsanexCatalogCuif/bin/Debug/net48/Ralsanex.Catalog.Cuif.exe"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$program" "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "$@"
fi
