#!/usr/bin/env bash
# Starts the OTDR bidirectional analyser (042) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: the native stand-ins serve its platform detection on the FTB-200v2 of RALLELIX_DEVICE, and the ole32 stand-in its
# pass/fail LED service (stubs/F200LedService beside the program, named in OLE32_MANIFESTS), which prints each LED change.
# Its setup is kept in $HOME/OTDR/Configuration (Mono's Personal folder); trial files: tests/OtdrF200.Tests/Data.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="${RALLELIX_DEVICE:-$root/stubs/native/bin/rallelix-device.txt}"
program="$root/042_RalsanexOtdrF200UI/bin/Debug/net48/Ralsanex.Otdr.F200.UI.exe"
export OLE32_MANIFESTS="$(dirname "$program")/F200LedService.manifest${OLE32_MANIFESTS:+:$OLE32_MANIFESTS}"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$program" "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "$@"
fi
