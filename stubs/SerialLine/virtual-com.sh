#!/bin/bash
# Stand-in for a serial scanner's cable: a virtual serial port pair (socat ptys).
#   virtual-com.sh N DIR   makes DIR/COMN (the port the plug-in opens as "COMN"; Mono opens it
#                          relative to the working directory) and DIR/scannerN (the scanner's end:
#                          write a code to it, e.g. printf 'PROBE42' > DIR/scannerN).
# Runs in the foreground until killed. Needs socat; the program must run with
# LD_PRELOAD=.../libfakemodem.so (see fakemodem.c).
n=${1:?port number}; dir=${2:-.}
exec socat pty,raw,echo=0,link="$dir/COM$n" pty,raw,echo=0,link="$dir/scanner$n"
