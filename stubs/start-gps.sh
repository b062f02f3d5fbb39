#!/usr/bin/env bash
# Starts the GPS receiver stand-in (stubs/gps: the sentences of stubs/gps/nmea.txt on a pseudo-terminal
# linked as $SERIAL_PORTS_DIR/COM5, the port stubs/gps/gps.reg.txt seeds in the serial port map), then
# the GPS service (100) in console mode (argument c; Enter stops it), which finds the receiver and
# publishes IGps on ipc://RalsanexGpsChannel/RalsanexGpsObject.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
export SERIAL_PORTS_DIR="${SERIAL_PORTS_DIR:-/tmp/gps-serial-ports}"
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
mkdir -p "$SERIAL_PORTS_DIR"
mono "$root/stubs/registry/bin/Debug/net48/RegistrySeed.exe" "$root/stubs/gps/gps.reg.txt" "$root"
mono "$root/stubs/gps/bin/Debug/net48/GpsReceiver.exe" "$root/stubs/gps/nmea.txt" "$SERIAL_PORTS_DIR/COM5" &
receiver=$!
trap 'kill $receiver' EXIT
sleep 1
mono "$root/100_RalsanexPlatformGPSService/bin/Debug/net48/Ralsanex.Platform.GPS.Service.exe" c
