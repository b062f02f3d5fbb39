#!/usr/bin/env bash
# Starts the FTB-8xx protocol application (118) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build: seeds the registry with the product's key (stubs/registry/ftb8xx.reg.txt) and runs
# 118_RalsanexProtocolFtb8xx/bin/Debug/net48/Ftb8xx.exe with the arguments given, by default /demo (an FTB-810G
# module in demo mode; /demo /modelname:FTB-810|FTB-810G|FTB-880 chooses the model). Its instrument is the 8100G3
# stand-in (stubs/Instrument.8100G3, beside the program), reached through the ole32 stand-in on the library path; the
# datacom instrument (FTB-880) is the 8500G2axs stand-in, which the ole32 stand-in serves from the manifest beside the
# program that OLE32_MANIFESTS names.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
mono stubs/registry/bin/Debug/net48/RegistrySeed.exe stubs/registry/ftb8xx.reg.txt "$root"
export MONO_IOMAP=all
# Mono's default (hybrid) thread suspension can deadlock a collection against the COM interop's lock while the instrument
# stand-in's notifications release their interfaces from the thread pool (a hang seen in the tests); preemptive does not.
export MONO_THREADS_SUSPEND=preemptive
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
program="$root/118_RalsanexProtocolFtb8xx/bin/Debug/net48/Ftb8xx.exe"
export OLE32_MANIFESTS="$(dirname "$program")/Instrument.8500G2axs.manifest${OLE32_MANIFESTS:+:$OLE32_MANIFESTS}"
[ "$#" -gt 0 ] || set -- /demo
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$program" "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "$@"
fi
