#!/usr/bin/env bash
# Builds the program and the stand-ins in stubs/ into run/, the folder the program runs in.
set -e
cd "$(dirname "$0")/.."
dotnet build -nologo -v q Screener_Remote.csproj
dotnet build -nologo -v q stubs/Recorder/Recorder.csproj
mkdir -p run
cp bin/Debug/net48/Screener_Remote.exe run/
cp stubs/Recorder/bin/Debug/net48/Recorder.exe run/
cc -shared -fPIC -o run/libuser32.so stubs/win32/win32stub.c
cp run/libuser32.so run/libkernel32.so
cc -o run/LibVlcPlayer64.exe stubs/player/libvlcplayer.c -lm
mcs -nologo -r:System.Windows.Forms -r:System.Drawing -out:run/LTCReaderTest.exe stubs/helpers/LTCReaderTest.cs
mcs -nologo -r:System.Windows.Forms -r:System.Drawing -out:run/BrowseForFolder stubs/helpers/BrowseForFolder.cs
# The place where VideoLAN's installer would put libvlc, as a file of that literal name: the
# program checks for it before it starts the player helper.
touch 'run/C:\Program Files\VideoLAN\VLC\libvlc.dll'
