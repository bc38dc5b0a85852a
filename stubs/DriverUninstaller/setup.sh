#!/bin/bash
# Stand-in for the drivers' setup programs: lays out <folder> as a machine (C: drive = <folder>/C:)
# with the ZTE mass-storage filter and the HUAWEI DataCard Driver installed, plus a Mono
# registry folder <folder>/registry holding the Huawei uninstall key.
set -e
[ $# = 1 ] || { echo "usage: $0 <folder>" >&2; exit 2; }
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"; root=$(cd "$1" && pwd)
zte="$root/C:/WINDOWS/massfilter"; hw="$root/C:/Program Files/HUAWEI DataCard Driver"
key="$root/registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/huawei datacard driver"
mkdir -p "$zte" "$hw/drivers" "$key"
for f in massfilter.sys massfilter.inf; do echo "ZTE stand-in $f" > "$zte/$f"; done
for f in huawei_modem.sys huawei_cdrom.sys; do echo "HUAWEI stand-in $f" > "$hw/drivers/$f"; done
install -m 755 "$here/zte-massfilter-uninstaller.sh" "$zte/Uninstaller.exe"
# Mono checks that a file with the literal Windows name exists in the working directory,
# then runs C:/WINDOWS/massfilter/Uninstaller.exe below it.
ln -sf 'C:/WINDOWS/massfilter/Uninstaller.exe' "$root/"'C:\WINDOWS\massfilter\Uninstaller.exe'
install -m 755 "$here/huawei-uninstaller.sh" "$hw/uninst.sh"
u="$hw/uninst.sh"; u=${u//&/&amp;}; u=${u//</&lt;}; u=${u//>/&gt;}
printf '<values>\n<value name="UninstallString" type="string">%s</value>\n</values>\n' "$u" > "$key/values.xml"
exe=$(cd "$here/../.." && pwd)/001_DriverUninstaller/src/bin/Debug/net48/DriverUninstaller.exe
echo "Installed the ZTE massfilter and HUAWEI DataCard Driver stand-ins in $root"
echo "Next (after: dotnet build 001_DriverUninstaller/src/DriverUninstaller.csproj), run:"
printf '  (cd %q && MONO_REGISTRY_PATH=%q mono %q); cat %q\n' "$root" "$root/registry" "$exe" "$root/uninstall.log"
