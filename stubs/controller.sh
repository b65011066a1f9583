#!/bin/bash
# Stand-in for a controller as it ships: lays out its disks as folders at the root (/DiskC,
# /DiskC2, /DiskA, /USBDISK and the link /usbdisk) with a few files in each folder that the
# backup reads, and writes the controller's registry (the CNC key and one network adapter) into
# Mono's registry. The disks are laid anew; /USBDISK keeps what it holds.
set -e
R=${CONTROLLER_ROOT:-}

rm -rf "$R/DiskC" "$R/DiskC2" "$R/DiskA"
put() { mkdir -p "$(dirname "$R/$1")"; echo "${2:-$1}" > "$R/$1"; }

put DiskC/Fonts/Arial/arial.ttf
put DiskC/Shared/Windows/startup.lnk
put DiskC/Shared/Dotnet/OpenInstaller.exe
put DiskC/Shared/Dotnet/MMICommon.dll
put DiskC/OpenCNC/Bin/OpenCNC.exe
put DiskC/OpenCNC/User/Registry.Dat
put DiskC/OpenCNC/User/OPLog.0
put DiskC/OCRes/Logo.bmp
put DiskC/OCRes/Lang/Text.xml
put DiskC/StdMMIRes/Std.xml
put DiskC/PrdMMIRes/Mill/Mill.xml
put DiskC/PrdMMIRes/Lathe/Lathe.xml
put DiskC/SysData/System.dat
put DiskC/CEINIT.XML
put DiskC/SB.exe
put DiskC/Bootcepc.bmp
put DiskC2/OpenCNC/User/Registry.Dat
put DiskC2/OpenCNC/User/OPLog.0
put DiskC2/SysData/System.dat
put DiskA/OpenCNC/User/Registry.Dat
put DiskA/OpenCNC/User/OPLog.0
put DiskA/SysData/System.dat
put DiskA/MachineData/Machine.dat
mkdir -p "$R/USBDISK"
[ -e "$R/usbdisk" ] || ln -s USBDISK "$R/usbdisk"

csharp -e '
var hklm = Microsoft.Win32.Registry.LocalMachine;
var cnc = hklm.CreateSubKey(@"Software\Calleno\CNC");
cnc.SetValue("SerialNo", "C0001234");
cnc.SetValue("MachineModule", "MILL");
cnc.SetValue("MachineType", "M4");
cnc.SetValue("ProductVersion", "10.118.20");
cnc.SetValue("KernelVersion", "10.118");
hklm.CreateSubKey(@"Comm\Tcpip\Linkage").SetValue("Bind", new string[] { "EMAC1" });
var tcp = hklm.CreateSubKey(@"Comm\EMAC1\Parms\TcpIp");
tcp.SetValue("EnableDHCP", 0, Microsoft.Win32.RegistryValueKind.DWord);
tcp.SetValue("IpAddress", new string[] { "192.0.2.10" });
tcp.SetValue("SubnetMask", new string[] { "255.255.255.0" });
tcp.SetValue("DNS", new string[] { "192.0.2.53" });
tcp.SetValue("DefaultGateway", new string[] { "192.0.2.1" });
tcp.SetValue("WINS", new string[] { "0.0.0.0" });
tcp.SetValue("DhcpIPAddress", new string[] { "198.51.100.20" });
tcp.SetValue("DhcpSubnetMask", new string[] { "255.255.255.0" });
tcp.SetValue("DhcpDNS", new string[] { "198.51.100.53" });
tcp.SetValue("DhcpDefaultGateway", new string[] { "198.51.100.1" });
tcp.SetValue("DhcpWINS", new string[] { "0.0.0.0" });
'
echo "controller laid out at ${R:-/}"
