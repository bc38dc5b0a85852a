#!/bin/bash
# Stand-in for the HUAWEI DataCard Driver uninstaller (the UninstallString of the registry key
# HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\HUAWEI DataCard Driver).
# It lives in <machine>/C:/Program Files/HUAWEI DataCard Driver/ (see setup.sh), removes the
# driver files in drivers/ beside it and, given /S, its uninstall key from the Mono registry
# folder ($MONO_REGISTRY_PATH, else <machine>/registry). Output also goes to <machine>/uninstall.log.
dir=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$dir/../../.." && pwd)
log="$root/uninstall.log"
say() { echo "HUAWEI DataCard Driver: $*" | tee -a "$log"; }
removed=0
for f in "$dir"/drivers/*; do
  [ -f "$f" ] && rm -f "$f" && say "removed ${f##*/}" && removed=1
done
[ $removed = 1 ] || say "nothing was installed"
if [ "$1" = /S ]; then
  key="${MONO_REGISTRY_PATH:-$root/registry}/LocalMachine/software/microsoft/windows/currentversion/uninstall/huawei datacard driver"
  [ -d "$key" ] && rm -rf "$key" && say "removed uninstall key ($key)"
fi
exit 0
