#!/bin/bash
# Stand-in for ZTE's mass-storage filter uninstaller, C:\WINDOWS\massfilter\Uninstaller.exe.
# It lives in <machine>/C:/WINDOWS/massfilter/ (see setup.sh) and removes the driver files
# beside it. Output also goes to <machine>/uninstall.log, as DriverUninstaller discards it.
self=$(readlink -f "$0"); dir=$(dirname "$self")
log="$dir/../../../uninstall.log"
removed=0
for f in "$dir"/*; do
  [ "$f" = "$self" ] || [ ! -f "$f" ] && continue
  rm -f "$f" && echo "ZTE massfilter: removed ${f##*/}" | tee -a "$log"; removed=1
done
[ $removed = 1 ] || echo "ZTE massfilter: nothing was installed" | tee -a "$log"
exit 0
