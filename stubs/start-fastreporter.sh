#!/usr/bin/env bash
# Starts the reporting program (010, FastReporter.exe) under Mono in a window (xvfb-run when no DISPLAY is set), after the
# build. FastReporter3.ini beside the exe holds the product features in trial mode. The TestFlow / Dorlerex Exchange
# sign-in servers are the stand-in stubs/FastReporter.SignInServer (started here in the background when nothing listens
# on 127.0.0.1:8719, stopped on exit), which refuses every sign-in; the EC vault and test unit stand-ins start the same
# way (below). Arguments are handed on (files or a project to open), a path that exists made absolute first, since the
# program runs from its own folder.
set -euo pipefail
args=()
for arg in "$@"; do if [ -e "$arg" ]; then args+=("$(realpath "$arg")"); else args+=("$arg"); fi; done
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
export MONO_IOMAP=all
# Windows always runs the program under a user interface language; Mono takes it from LANG, and the C locale would
# give the invariant culture, which the language lists of the wizard and the options do not hold.
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_US.UTF-8 ;; esac
export LD_LIBRARY_PATH="$root/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
program="$root/010_RalsanexFastReporterHostApplicat/bin/Debug/net48/FastReporter.exe"
# The product's version in the registry, as the install writes it (stubs/registry/fastreporter.reg.txt).
mono "$root/stubs/registry/bin/Debug/net48/RegistrySeed.exe" "$root/stubs/registry/fastreporter.reg.txt" "$root"
# The predefined threshold files (010's src/Thresholds) where the plug-ins read them, as the product installs them: the
# common application data's DORLEREX/FastReporter3/Thresholds (Mono's is /usr/share).
mkdir -p /usr/share/DORLEREX/FastReporter3/Thresholds
cp "$root"/010_RalsanexFastReporterHostApplicat/src/Thresholds/*.thr /usr/share/DORLEREX/FastReporter3/Thresholds/
# The report templates (010's src/ReportTemplates: the Excel starter reports and the Generate report templates) the same
# way, in the common application data's DORLEREX/FastReporter3/ReportTemplates, keeping their language and kind folders.
mkdir -p /usr/share/DORLEREX/FastReporter3/ReportTemplates
cp -r "$root"/010_RalsanexFastReporterHostApplicat/src/ReportTemplates/. /usr/share/DORLEREX/FastReporter3/ReportTemplates/
# The factory default project template (010's src/FactoryTemplate/FactoryDefault.prjt, also embedded) where the program
# loads it from disk (FC project export, the CD limits, project saves): DORLEREX/FastReporter3/ProjectTemplates.
mkdir -p /usr/share/DORLEREX/FastReporter3/ProjectTemplates
cp "$root"/010_RalsanexFastReporterHostApplicat/src/FactoryTemplate/FactoryDefault.prjt /usr/share/DORLEREX/FastReporter3/ProjectTemplates/
# The iOLM custom elements' default icons (010's src/Custom Elements, blank placeholders) where 157 reads them: the common
# application data's Dorlerex/FastReporter3/Custom Elements on a PC, Ralsanex/FastReporter3/Custom Elements on a platform.
for maker in Dorlerex Ralsanex; do
  mkdir -p "/usr/share/$maker/FastReporter3/Custom Elements"
  cp "$root/010_RalsanexFastReporterHostApplicat/src/Custom Elements/"*.png "/usr/share/$maker/FastReporter3/Custom Elements/"
done
servers=()
trap 'kill "${servers[@]}" 2>/dev/null || true' EXIT
if ! (exec 3<>/dev/tcp/127.0.0.1/8719) 2>/dev/null; then
  mono "$root/stubs/FastReporter.SignInServer/bin/Debug/net48/FastReporter.SignInServer.exe" &
  servers+=($!)
  sleep 1
fi
# The EC file vault (stubs/FastReporter.ElvoNixServer on 127.0.0.1:8720, files in ~/.elvonix-vault) and a test unit on
# the network (stubs/FastReporter.InstrumentUnit: Zeroconf answers on 127.0.0.1:5353, gRPC on 127.0.0.1:49240, files in
# ~/.instrument-unit), each started when nothing listens there yet.
if ! (exec 3<>/dev/tcp/127.0.0.1/8720) 2>/dev/null; then
  mono "$root/stubs/FastReporter.ElvoNixServer/bin/Debug/net48/FastReporter.ElvoNixServer.exe" &
  servers+=($!)
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/49240) 2>/dev/null; then
  mono "$root/stubs/FastReporter.InstrumentUnit/bin/Debug/net48/FastReporter.InstrumentUnit.exe" &
  servers+=($!)
  sleep 1
fi
cd "$(dirname "$program")"
if [ -n "${DISPLAY:-}" ]; then
  mono "$program" "${args[@]}"
else
  xvfb-run -a -s "-screen 0 1024x768x24" mono "$program" "${args[@]}"
fi
