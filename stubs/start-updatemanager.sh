#!/usr/bin/env bash
# Starts the update manager service (021) in console mode on the sample package folder
# stubs/updatemanager-packages. It writes the service's settings file (package folder = that folder) where
# the service reads it, Mono's CommonApplicationData (/usr/share/DORLEREX/UpdateManager/Settings.xml)
# and the update manager's own registry key (as its installer writes it),
# then runs the service; the device type is the one DetectPlatform.exe (stubs/DetectPlatform) answers.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
mkdir -p /usr/share/DORLEREX/UpdateManager
cat > /usr/share/DORLEREX/UpdateManager/Settings.xml <<EOF
<?xml version="1.0"?>
<UpdateManager>
  <Settings>
    <UserLocation>True</UserLocation>
    <Path>$root/stubs/updatemanager-packages</Path>
    <ShowOnlyRecentProductVersion>True</ShowOnlyRecentProductVersion>
  </Settings>
</UpdateManager>
EOF
# The update manager's own key, as its installer writes it: 132's About shows its product name, version (132's
# assembly version) and year; packages' UpdateManagerDependency is compared with that version.
mono "$root/stubs/registry/bin/Debug/net48/RegistrySeed.exe" /dev/stdin <<'EOF'
HKLM\Software\Dorlerex\UpdateManager|ProductName|DORLEREX Update Manager
HKLM\Software\Dorlerex\UpdateManager|Version|1.0.0.0
HKLM\Software\Dorlerex\UpdateManager|CopyrightFrom|2009
HKLM\Software\Dorlerex\UpdateManager|CopyrightTo|2012
EOF
export MONO_IOMAP=all
exec mono "$root/021_UpdateManagerServices/bin/Debug/net48/UpdateManager.Services.exe" c
