#!/usr/bin/env bash
# Starts the battery calibration application (084) under Mono in a window (xvfb-run when no DISPLAY
# is set), after the build, on the FTB-200v2 of the RalleLix device file. The battery is the SusiEC
# stand-in's model over a power-supply folder laid out like /sys/class/power_supply: POWER_SUPPLY_DIR,
# by default /tmp/batterycalibration-power, written here (AC online, battery full) when it holds no
# battery. SUSIEC_DISCHARGE_RATE and SUSIEC_CHARGE_RATE (percent per second, defaults 1 and 0.1) set
# the model's speeds. The report goes to $HOME/Battery Calibration Report.txt (Mono's My Documents).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
export POWER_SUPPLY_DIR="${POWER_SUPPLY_DIR:-/tmp/batterycalibration-power}"
if [ ! -f "$POWER_SUPPLY_DIR/BAT0/type" ]; then
  mkdir -p "$POWER_SUPPLY_DIR/AC" "$POWER_SUPPLY_DIR/BAT0"
  printf 'Mains\n' > "$POWER_SUPPLY_DIR/AC/type"
  printf '1\n' > "$POWER_SUPPLY_DIR/AC/online"
  printf 'Battery\n' > "$POWER_SUPPLY_DIR/BAT0/type"
  printf '100\n' > "$POWER_SUPPLY_DIR/BAT0/capacity"
  printf 'Full\n' > "$POWER_SUPPLY_DIR/BAT0/status"
fi
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export RALLELIX_DEVICE="$root/stubs/native/bin/rallelix-device.txt"
calibration="$root/084_RalsanexBatteryCalibrationApplic/bin/Debug/net48/Ralsanex.BatteryCalibration.Application.exe"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$calibration" "$@"
else
  exec xvfb-run -a -s "-screen 0 800x600x24" mono "$calibration" "$@"
fi
