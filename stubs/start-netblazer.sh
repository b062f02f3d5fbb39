#!/usr/bin/env bash
# Starts the NetBlazer application for FTB-1 (017) under Mono in a window (xvfb-run when no DISPLAY is set), after
# the build: seeds the registry with the product's key (stubs/registry/netblazer.reg.txt) and runs
# 017_NetBlazerForFTB1/bin/Debug/net48/NetBlazerForA300.exe with the arguments given, by default /demo (an FTB-860G
# module in demo mode). Its instrument is the 8500G2axs stand-in (stubs/Instrument.8500G2axs, beside the program),
# which the ole32 stand-in on the library path serves from the manifest that OLE32_MANIFESTS names.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/netblazer.reg.txt "$root"
export MONO_IOMAP=all
# Mono's default (hybrid) thread suspension can deadlock a collection against the COM interop's lock while the instrument
# stand-in's notifications release their interfaces from the thread pool (a hang seen in the tests); preemptive does not.
export MONO_THREADS_SUSPEND=preemptive
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# The unit Software Options (135, started from About) lists the platform and module options of, as 135's own command sets it.
export RALLELIX_DEVICE="${RALLELIX_DEVICE:-$root/stubs/native/bin/rallelix-device.txt}"
# The 8500G2axs stand-in keeps its configuration there from one start to the next (the instrument's own memory).
export INSTRUMENT_8500G2AXS_CONFIGURATION="${INSTRUMENT_8500G2AXS_CONFIGURATION:-$HOME/.local/share/Instrument8500G2axs/Configuration.xml}"
program="$root/017_NetBlazerForFTB1/bin/Debug/net48/NetBlazerForA300.exe"
export OLE32_MANIFESTS="$(dirname "$program")/Instrument.8500G2axs.manifest${OLE32_MANIFESTS:+:$OLE32_MANIFESTS}"
[ "$#" -gt 0 ] || set -- /demo
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$program" "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "$@"
fi
