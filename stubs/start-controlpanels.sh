#!/usr/bin/env bash
# Starts the F200 control panels (074) under Mono in a window (xvfb-run when no DISPLAY is set), after
# the build: argument 1 Backlight, 2 Startup, 3 Automatic logon, 4 Remote session. Seeds the registry
# from stubs/registry/shell.reg.txt (the modules' identifiers and the SEDA install, which the Startup
# panel lists) and points the native stand-ins at the RalleLix device file (an FTB-200v2).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/shell.reg.txt "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
panels="$root/074_Ralsanex/bin/Debug/net48/Ralsanex.Kernos.F200ControlPanels.exe"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$panels" "$@"
else
  exec xvfb-run -a -s "-screen 0 800x600x24" mono "$panels" "$@"
fi
