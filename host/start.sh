#!/bin/bash
# Starts the host example under Mono, from its own folder (after `dotnet build Spectrometer.slnx`).
# The serial-line shim (stubs/SerialLine) is built on first use and preloaded, so a plug-in can open
# a virtual serial port.
here=$(cd "$(dirname "$0")" && pwd)
shim=$here/../stubs/SerialLine/libfakemodem.so
[ -f "$shim" ] || gcc -shared -fPIC -o "$shim" "$here/../stubs/SerialLine/fakemodem.c" -ldl
cd "$here/bin/Debug/net48" || exit 1
MONO_IOMAP=all LD_PRELOAD="$shim" exec mono AtomHost.exe "$@"
