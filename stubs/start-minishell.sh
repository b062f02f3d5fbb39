#!/usr/bin/env bash
# Starts the platform shell (035) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: seeds the registry from stubs/registry/shell.reg.txt, puts the ApplicationRecorder stand-in
# in place of the menu's power meter, fiber scope, file manager and control panel programs and of
# the SEDA module's application, and points the native stand-ins at the RalleLix device file. The
# recorded launches go to $APPLICATION_RECORDER_FILE (default /tmp/minishell-launches.txt).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mkdir -p stubs/registry/bin
for program in powermeter Ralsanex.FiberInspectionProbe Ralsanex.Otdr.StandardSeda iexplore; do
  cp stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe "stubs/registry/bin/$program.exe"
done
# The TightVNC server's stand-in (stubs/WinVNC), run on the Mono runtime linked under the name WinVNC: the shell's
# VNC badge finds the server by that process name, and Mono names a managed program's process after the runtime's file.
runtime="$(readlink -f "$(command -v mono)")"
ln -f "$runtime" stubs/registry/bin/WinVNC 2>/dev/null || cp -f "$runtime" stubs/registry/bin/WinVNC
printf '#!/bin/sh\nexec "%s" "%s" "$@"\n' "$root/stubs/registry/bin/WinVNC" "$root/stubs/WinVNC/bin/Debug/net48/WinVNC.exe" > stubs/registry/bin/WinVNC.exe
chmod +x stubs/registry/bin/WinVNC.exe
# The Windows programs of the menu (File manager, Control panel), started by name, which Mono looks
# for on the PATH.
mkdir -p stubs/registry/bin/path
for program in explorer.exe control.exe; do
  printf '#!/bin/sh\nexec mono "%s" "$@"\n' "$root/stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe" > "stubs/registry/bin/path/$program"
  chmod +x "stubs/registry/bin/path/$program"
done
export PATH="$root/stubs/registry/bin/path:$PATH"
# The Programs tab's shortcuts, in the text form the ole32 stand-in reads (target, then arguments), in
# the Programs folder (CSIDL 0x17, and the working directory: Mono names no Programs folder of the user).
programs="$root/stubs/registry/bin/Programs"
mkdir -p "$programs/TightVNC" "$programs/DORLEREX/Programs"
printf '%s\n\n' "$root/stubs/registry/bin/iexplore.exe" > "$programs/Internet Explorer.lnk"
printf '%s\n%s\n' "$root/stubs/registry/bin/WinVNC.exe" -run > "$programs/TightVNC/Launch TightVNC Server.lnk"
printf '%s\n%s\n' "$root/stubs/registry/bin/WinVNC.exe" -kill > "$programs/TightVNC/Stop TightVNC Server.lnk"
printf '%s\n\n' "$root/stubs/registry/bin/powermeter.exe" > "$programs/DORLEREX/Programs/Power Meter.lnk"
export CSIDL_17="$programs"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/shell.reg.txt "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
export APPLICATION_RECORDER_FILE="${APPLICATION_RECORDER_FILE:-/tmp/minishell-launches.txt}"
shell="$root/035_RalsanexKernosMiniShell/bin/Debug/net48/Ralsanex.Kernos.MiniShell.exe"
cd "$programs"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$shell" "$@"
else
  exec xvfb-run -a -s "-screen 0 800x600x24" mono "$shell" "$@"
fi
