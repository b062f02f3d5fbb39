#!/usr/bin/env bash
# Builds the native stand-ins of stubs/native/<dll>/<dll>.c into stubs/native/bin/lib<dll>.so,
# which the programs' .config files map their Windows DLL names to (<dllmap>).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
for dir in */; do
  name="${dir%/}"
  [ "$name" = bin ] && continue
  gcc -shared -fPIC -O2 -Wall -o "bin/lib$name.so" "$name/$name.c"
done
