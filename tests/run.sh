#!/bin/bash
dotnet build -v q || exit 1
pass=0 fail=0
t() {
  local want=$1 dir=$(mktemp -d); shift
  for dev; do mkdir $dir/$dev; echo ${dev%:*} >$dir/$dev/class; echo ${dev#*:} >$dir/$dev/vendor; done
  got=$(PCI_DEVICES=$dir MONO_REGISTRY_PATH=$(mktemp -d) mono bin/Debug/net48/InstallTool.exe)
  [[ $got == *"$want"* ]] && ((++pass)) || { ((++fail)); echo "FAIL: want $want, got $got"; }
}
t "Value: 4318" 0x030000:0x1002 0x030000:0x10de
t "Value: 4098" 0x030000:0x1002 0x020000:0x10de
t "No NVIDIA or AMD GPU found" 0x030000:0x8086 0x020000:0x1002
echo "$pass passed, $fail failed"
[ $fail = 0 ]
