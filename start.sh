#!/bin/bash
# Starts PresentationMode under Mono: ./start.sh [-debug|-single]
# Builds it if needed. Without a DISPLAY it starts a virtual one: Xvfb with two 800x600 monitors
# side by side (left: presenter, right: mirror) and a system tray (trayer) for the tray icon.
set -e
cd "$(dirname "$0")"
# The program is started by the stand-in for colour-key transparent windows (stubs/), whose build
# holds the program's.
out=stubs/LayeredWindowsHost/bin/Debug/net48
if [ ! -f "$out/LayeredWindowsHost.exe" ]; then
  dotnet build stubs/LayeredWindowsHost/LayeredWindowsHost.csproj >/dev/null
fi

if [ -z "$DISPLAY" ]; then
  export DISPLAY=:97
  # A virtual desktop left by an earlier start is used again.
  if ! xdpyinfo >/dev/null 2>&1; then
    Xvfb :97 -noreset -screen 0 1600x600x24 >/dev/null 2>&1 &
    for i in $(seq 50); do xdpyinfo >/dev/null 2>&1 && break; sleep 0.1; done
    xrandr --setmonitor LEFT 800/203x600/152+0+0 screen >/dev/null
    xrandr --setmonitor RIGHT 800/203x600/152+800+0 none >/dev/null
    trayer --edge bottom --align left --widthtype pixel --width 100 --heighttype pixel --height 28 >/dev/null 2>&1 &
    sleep 1
  fi
fi

# The Windows desktop settings the program checks, as Windows has them with the effects off,
# written once into Mono's emulated registry.
if [ ! -f "$HOME/.mono/registry/CurrentUser/control panel/desktop/values.xml" ]; then
  csharp -e 'Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop").SetValue("UserPreferencesMask", new byte[] { 0x90, 0x12, 0x03, 0x80, 0x10, 0x00, 0x00, 0x00 }, Microsoft.Win32.RegistryValueKind.Binary); Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop\WindowMetrics").SetValue("MinAnimate", "0");' >/dev/null
fi

# Crash reports go to the FogBugz stand-in on this machine (stubs/fogbugz), reached as the proxy.
if [ -z "$http_proxy" ]; then
  port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
  python3 stubs/fogbugz/scoutsubmit.py "$port" >/dev/null 2>&1 &
  # Stopped when the program ends.
  trap "kill $!" EXIT
  export http_proxy=http://127.0.0.1:$port
fi

# Help opens in kchmviewer, through the stand-in for Windows' HTML Help viewer (stubs/hh).
export MONO_HELP_VIEWER=${MONO_HELP_VIEWER:-$PWD/stubs/hh/hh.sh}
cd "$out"
mono LayeredWindowsHost.exe "$@"
