#!/usr/bin/env bash
# Starts the mini toolbox (050) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: seeds the registry from stubs/registry/shell.reg.txt, puts the ApplicationRecorder stand-in in
# place of the module applications and of the Programs tab's shortcut targets, and points the native
# stand-ins at the RalleLix device file (the modules of stubs/device). The toolbox needs a platform
# EEPROM of sections, as an FTB-1 or FTB-500 holds: the device stand-in writes one (identification,
# manufacturer 0) to the file the detection reads (Mono's CommonApplicationData, /usr/share), removed
# again however the toolbox ends, since other programs then take the platform for that one. The recorded
# launches go to $APPLICATION_RECORDER_FILE (default /tmp/minitoolbox-launches.txt).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mkdir -p stubs/registry/bin
for program in powermeter Ralsanex.FiberInspectionProbe Ralsanex.Otdr.StandardSeda Ralsanex.Pmtr.Pm1Application iexplore; do
  cp stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe "stubs/registry/bin/$program.exe"
done
# The programs the menu starts by name, which Mono looks for on the PATH only: the Windows ones (File
# manager, Setup) are the ApplicationRecorder, System settings is 129 as its own start script runs it.
mkdir -p stubs/registry/bin/path
for program in explorer.exe control.exe; do
  printf '#!/bin/sh\nexec mono "%s" "$@"\n' "$root/stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe" > "stubs/registry/bin/path/$program"
done
printf '#!/bin/sh\nexec bash "%s" "$@"\n' "$root/stubs/start-systemsettings.sh" > stubs/registry/bin/path/Ralsanex.SystemSettings.exe
chmod +x stubs/registry/bin/path/*.exe
export PATH="$root/stubs/registry/bin/path:$PATH"
# The Programs and Test tools tabs' shortcuts, in the text form the ole32 stand-in reads (target, then
# arguments), in the common Programs folder (CSIDL 0x17, also the working directory).
programs="$root/stubs/registry/bin/Programs"
mkdir -p "$programs/DORLEREX/Programs" "$programs/DORLEREX/Tools"
printf '%s\n\n' "$root/stubs/registry/bin/iexplore.exe" > "$programs/DORLEREX/Programs/Internet Explorer.lnk"
printf '%s\n\n' "$root/stubs/registry/bin/powermeter.exe" > "$programs/DORLEREX/Tools/Power Meter.lnk"
export CSIDL_17="$programs"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/shell.reg.txt "$root"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
export APPLICATION_RECORDER_FILE="${APPLICATION_RECORDER_FILE:-/tmp/minitoolbox-launches.txt}"
platform_eeprom=/usr/share/Ralsanex/Detection/AngolaPlatformEeprom.bin
mono stubs/device/bin/Debug/net48/RalleLixDevice.exe platform "$platform_eeprom" 5100999 FTB-1
# The inboard power meter's serial port, COM1, which Mono opens under that name in the working
# directory: a pseudo terminal where the meter stand-in stubs/device/powermeter.py answers (its modem
# lines come from the preloaded stubs/native/serialpty).
rm -f "$programs/COM1"
python3 stubs/device/powermeter.py "$programs/COM1" PM-1 1.0.0 5100998 &
serial_port=$!
# The toolbox runs in the background so that a signal to this script ends it at once: the script then
# ends the toolbox too (under Mono it may stay without windows, see README; under xvfb-run, through its
# X server), and the file goes.
trap 'rm -f "$platform_eeprom" "$programs/COM1"; { pkill -x Xvfb -P ${toolbox_pid:-0}; kill ${toolbox_pid:-} $serial_port; } 2>/dev/null || true' EXIT
trap 'exit 1' INT TERM HUP
toolbox="$root/050_RalsanexMiniToolbox/bin/Debug/net48/Ralsanex.MiniToolbox.exe"
cd "$programs"
if [ -n "${DISPLAY:-}" ]; then
  LD_PRELOAD="$root/stubs/native/bin/libserialpty.so" mono "$toolbox" "$@" &
else
  xvfb-run -a -s "-screen 0 1024x768x24" env LD_PRELOAD="$root/stubs/native/bin/libserialpty.so" mono "$toolbox" "$@" &
fi
toolbox_pid=$!
wait $toolbox_pid
