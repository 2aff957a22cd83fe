#!/usr/bin/env bash
# Stand-in for Windows registering a USB serial board when it is plugged in: writes PortName=PORT
# under HKLM\SYSTEM\CurrentControlSet\Enum\USB\VID_<VID>&PID_<PID>\<INSTANCE>\Device Parameters
# in Mono's registry (the folder MONO_REGISTRY_PATH names), through Microsoft.Win32.Registry.
# Usage: stubs/plug-in.sh VID PID INSTANCE PORT
set -e
csharp -e "Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SYSTEM\CurrentControlSet\Enum\USB\VID_$1&PID_$2\\$3\Device Parameters\").SetValue(\"PortName\", \"$4\");"
