#!/bin/bash
# Runs the COM library's example (ComExample.exe) against the device stand-in (DeviceStandIn.exe)
# behind a pty made by socat and linked as COM7 in the working folder, the folder of the built
# example (default bin/Debug beside this script). The library's log lands there too.
# Mono needs libserialpty.so (stubs/serialpty/serialpty.c, built here) preloaded to open the pty.
# Usage: run.sh [bin-folder]
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin=$(cd "${1:-$here/bin/Debug}" && pwd)
# DeviceDriver creates a form, so a display is needed
if [ -z "$DISPLAY" ]; then exec xvfb-run -a "$BASH" "$here/run.sh" "$bin"; fi
cd "$bin"
gcc -shared -fPIC -O2 -o libserialpty.so "$here/../../stubs/serialpty/serialpty.c" -ldl
export LD_PRELOAD=$bin/libserialpty.so
rm -f COM7 DEVICE
socat pty,rawer,link=COM7 pty,rawer,link=DEVICE &
socatPid=$!
trap 'kill $devicePid $socatPid 2>/dev/null; rm -f COM7 DEVICE' EXIT
while [ ! -e COM7 ] || [ ! -e DEVICE ]; do sleep 0.1; done
# the device stand-in ticks every 200 ms
mono DeviceStandIn.exe DEVICE 200 &
devicePid=$!
timeout 60 mono ComExample.exe 7
