#!/usr/bin/env bash
# Starts the CD/PMD test program (089) under Mono in a window (xvfb-run when no DISPLAY is set), after
# the build: seeds the registry from stubs/registry/miniseda.reg.txt (the SEDA install 096 reads) and
# points the native stand-ins at the RalleLix device file and the ole32 stand-in at the CD/PMD module's
# controller (stubs/Module5700Server, on the fiber of MODULE5700_FIBER), then runs the program with the
# arguments given: /URL:<module address> for a module (e.g. /URL:rallelix:0.0.0.0, the CD/PMD module of
# stubs/device/modules.txt), any other argument (e.g. /NOSHELL) for 096's simulator.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/miniseda.reg.txt "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
export OLE32_MANIFESTS="$root/stubs/Module5700Server/bin/Debug/net48/Module5700Server.manifest"
program="$root/089_RalsanexOtdrMiniSeda/bin/Debug/net48/Ralsanex.Otdr.MiniSeda.exe"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$program" "$@"
else
  exec xvfb-run -a -s "-screen 0 800x600x24" mono "$program" "$@"
fi
