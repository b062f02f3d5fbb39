#!/usr/bin/env bash
# Starts the OLM application (064, the platform's Olm.exe) under Mono in a window (xvfb-run when no DISPLAY is set),
# after the build. Its trial is asked of the licensing service stand-in (started here in the background when it is not
# already listening on 127.0.0.1:45283, stopped on exit), which refuses it. The module address is handed as the
# platform's launcher does, "/URL:<address>"; by default "simulator:FTB-730" runs 097's OlmInstrument on the OTDR simulator.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="${RALLELIX_DEVICE:-$root/stubs/native/bin/rallelix-device.txt}"
program="$root/064_RalsanexOlmCuifApplicationLayer/bin/Debug/net48/Ralsanex.Olm.Cuif.ApplicationLayer.exe"
if ! (exec 3<>/dev/tcp/127.0.0.1/45283) 2>/dev/null; then
  mono "$root/stubs/Ralsanex.Kernos.Licensing.Server/bin/Debug/net48/Ralsanex.Kernos.Licensing.Server.exe" &
  server=$!
  trap 'kill $server 2>/dev/null || true' EXIT
  sleep 1
fi
[ $# -gt 0 ] || set -- "/URL:simulator:FTB-730"
if [ -n "${DISPLAY:-}" ]; then
  mono "$program" "$@"
else
  xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "$@"
fi
