#!/usr/bin/env bash
# Starts the maintenance contract manager (078) as the administrator it requires (run it as root:
# Mono's WindowsPrincipal gives root the Administrator role). It first starts, in the background, the
# stand-in of the contract licensing web service (stubs/Ralsanex.Platform.MCM.LicensingWebService) on the
# address that 078's .config gives, unless something already listens there; the stand-in refuses every
# call. The device type is the one DetectPlatform.exe (stubs/DetectPlatform) answers: FTB-200v2 unless
# DETECTPLATFORM_FILE names another. Without a DISPLAY it runs under xvfb-run.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
export MONO_IOMAP=all
if ! (exec 3<>/dev/tcp/127.0.0.1/45291) 2>/dev/null; then
  mono "$root/stubs/Ralsanex.Platform.MCM.LicensingWebService/bin/Debug/net48/Ralsanex.Platform.MCM.LicensingWebService.exe" &
  service=$!
  trap 'kill $service' EXIT
  sleep 1
fi
program="$root/078_RalsanexPlatformMCMFTB500/bin/Debug/net48/Ralsanex.Platform.MCM.FTB500.exe"
if [ -n "${DISPLAY:-}" ]; then
  mono "$program"
else
  xvfb-run -a -s "-screen 0 1024x768x24" mono "$program"
fi
