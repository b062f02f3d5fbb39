#!/usr/bin/env bash
# Starts the system settings (129) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: seeds the registry from stubs/registry/systemsettings.reg.txt (and shell.reg.txt, whose module
# identifiers the startup page's module detection loads) and puts the ApplicationRecorder stand-in in
# place of the tools the pages launch (POWERCFG, on the PATH, for the automatic logon). Mono names no system or program
# files folder, so the tool paths the page builds from them start at the root (/sndvol32.exe,
# /eGalaxyTouch/xAutoCal.exe...), and the user accounts tool its fixed path C:\WINDOWS\system32\nusrmgr.cpl; they are made there when the root is writable. The recorded launches
# go to $APPLICATION_RECORDER_FILE (default /tmp/systemsettings-launches.txt), the mixer's volume and
# mute to $WINMM_MIXER_FILE (default /tmp/winmm-mixer.txt), the services installed to $SERVICES_DIR.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
recorder=stubs/ApplicationRecorder/bin/Debug/net48/ApplicationRecorder.exe
mkdir -p stubs/registry/bin
cp "$recorder" stubs/registry/bin/SetupIt.exe
mkdir -p stubs/registry/bin/path
printf '#!/bin/sh\nexec mono "%s" "$@"\n' "$root/$recorder" > stubs/registry/bin/path/POWERCFG
chmod +x stubs/registry/bin/path/POWERCFG
if [ -w / ]; then
  for tool in sndvol32.exe mmsys.cpl eGalaxyTouch/xAutoCal.exe eGalaxyTouch/eGalaxTouch.exe "Screen Snapshot/ScreenSnapshot.exe" TightVNC/WinVNC.exe \
      WINDOWS/system32/nusrmgr.cpl; do
    mkdir -p "/$(dirname "$tool")"
    cp "$recorder" "/$tool"
  done
fi
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/shell.reg.txt "$root"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/systemsettings.reg.txt "$root"
export PATH="$root/stubs/registry/bin/path:$PATH"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
export APPLICATION_RECORDER_FILE="${APPLICATION_RECORDER_FILE:-/tmp/systemsettings-launches.txt}"
program="$root/129_RalsanexSystemSettingsApplicatio/bin/Debug/net48/Ralsanex.SystemSettings.exe"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$program" "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "$@"
fi
