#!/usr/bin/env bash
# Starts the recorder stand-in (computer RECORDER1, channels "Cam 1" and "Cam 2") and the
# program, on $DISPLAY or, without one, on an Xvfb display :99. Extra arguments name other channels.
set -e
cd "$(dirname "$0")/.."
bash stubs/build.sh
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  Xvfb :99 -screen 0 1400x900x24 >/dev/null 2>&1 &
  export DISPLAY=:99
  sleep 1
fi
cd run
[ $# -gt 0 ] || set -- "Cam 1" "Cam 2"
mono Recorder.exe RECORDER1 "$@" > recorder.log 2>&1 &
recorder=$!
trap 'kill $recorder' EXIT
sleep 1
mono Screener_Remote.exe
