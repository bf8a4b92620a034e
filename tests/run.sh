#!/bin/bash
# Builds the solution, then runs every test under Mono and Xvfb inside a private
# network namespace of this machine: lo up, a veth pair on 127.0.1.1/24, a multicast
# route, nothing that leaves the machine. Needs root (unshare). Extra arguments go to dotnet test.
set -e
cd "$(dirname "$0")/.."
if [ "$1" != "--inside" ]; then
  dotnet build FrontEnd.sln
  exec unshare -n -m bash "$0" --inside "$@"
fi
shift
mount -t sysfs sysfs /sys
ip link set lo up
ip link add v0 type veth peer name v1
ip addr add 127.0.1.1/24 dev v0
ip link set v0 up
ip link set v1 up
ip route add 224.0.0.0/4 dev v0
ip route add 255.255.255.255/32 dev v0 2>/dev/null || true
sysctl -q -w net.ipv4.conf.all.route_localnet=1
sysctl -q -w net.ipv4.conf.v0.route_localnet=1
export MONO_IOMAP=all
if [ $# -gt 0 ]; then
  exec xvfb-run -a dotnet test tests/FrontEnd.Tests/FrontEnd.Tests.csproj --no-build "$@"
fi
# Each test namespace (a part) runs in a test host of its own: Mono's WCF listener thread now and
# then crashes the whole host after a service closes, and a crashed group is run again (3 tries).
failed=""
for ns in $(grep -rhoE "^namespace FrontEnd\.Tests\.[A-Za-z0-9_]+" tests/FrontEnd.Tests --include=*.cs | sed 's/^namespace //' | sort -u); do
  for try in 1 2 3; do
    xvfb-run -a dotnet test tests/FrontEnd.Tests/FrontEnd.Tests.csproj --no-build --filter "FullyQualifiedName~$ns." && ok=1 || ok=0
    # Programs a group started as processes of their own and left behind end with it.
    pkill -9 -f "mono (VoiceConfPeer|MyVoiceConfTest)\.exe" || true
    [ $ok = 1 ] && continue 2
  done
  failed="$failed $ns"
done
if [ -n "$failed" ]; then
  echo "Failed test groups:$failed"
  exit 1
fi
echo "All test groups passed"
