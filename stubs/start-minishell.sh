#!/usr/bin/env bash
# Starts the platform shell (035) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: seeds the registry from stubs/registry/shell.reg.txt, puts the ApplicationRecorder stand-in
# in place of the menu's power meter and fiber scope programs, and points the native stand-ins at the
# RalleLix device file. The recorded launches go to $APPLICATION_RECORDER_FILE (default /tmp/minishell-launches.txt).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mkdir -p stubs/registry/bin
for program in powermeter Ralsanex.FiberInspectionProbe; do
  cp stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe "stubs/registry/bin/$program.exe"
done
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/shell.reg.txt "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
export APPLICATION_RECORDER_FILE="${APPLICATION_RECORDER_FILE:-/tmp/minishell-launches.txt}"
shell=035_RalsanexKernosMiniShell/bin/Debug/net48/Ralsanex.Kernos.MiniShell.exe
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$shell" "$@"
else
  exec xvfb-run -a -s "-screen 0 800x600x24" mono "$shell" "$@"
fi
