#!/usr/bin/env bash
# Starts the mini toolbox (050) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: seeds the registry from stubs/registry/shell.reg.txt, puts the ApplicationRecorder stand-in in
# place of the module applications and of the Programs tab's shortcut targets, and points the native
# stand-ins at the RalleLix device file (the modules of stubs/device). The toolbox needs a platform
# EEPROM of sections, as an FTB-1 or FTB-500 holds: the device stand-in writes one (identification,
# manufacturer 0) to the file the detection reads (Mono's CommonApplicationData, /usr/share), removed
# again when the toolbox ends, since other programs then take the platform for that one. The recorded
# launches go to $APPLICATION_RECORDER_FILE (default /tmp/minitoolbox-launches.txt).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mkdir -p stubs/registry/bin
for program in powermeter Ralsanex.FiberInspectionProbe Ralsanex.Otdr.StandardSeda iexplore WinVNC; do
  cp stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe "stubs/registry/bin/$program.exe"
done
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
# directory: a pseudo terminal where no meter answers, so the toolbox finds none (its modem lines
# come from the preloaded stubs/native/serialpty).
rm -f "$programs/COM1"
python3 -c 'import os, pty, sys, time; m, s = pty.openpty(); os.symlink(os.ttyname(s), sys.argv[1]); time.sleep(86400)' "$programs/COM1" &
serial_port=$!
trap 'rm -f "$platform_eeprom" "$programs/COM1"; kill $serial_port' EXIT
toolbox="$root/050_RalsanexMiniToolbox/bin/Debug/net48/Ralsanex.MiniToolbox.exe"
cd "$programs"
if [ -n "${DISPLAY:-}" ]; then
  LD_PRELOAD="$root/stubs/native/bin/libserialpty.so" mono "$toolbox" "$@"
else
  xvfb-run -a -s "-screen 0 1024x768x24" env LD_PRELOAD="$root/stubs/native/bin/libserialpty.so" mono "$toolbox" "$@"
fi
