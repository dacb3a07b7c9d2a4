#!/bin/sh
# Two network namespaces of the project's own joined by a veth pair, so that terminal discovery
# (which uses Ethernet interfaces only) runs without any real network:
#   rcp-host  rcp-veth-h 10.203.0.1/24  where the program or the SDK runs
#   rcp-term  rcp-veth-t 10.203.0.2/24  where stand-in terminals run
# Neither namespace has any other interface or route. Needs root and iproute2.
# Usage: netns.sh up | down
set -e
case "$1" in
up)
    if ip netns list | grep -qw rcp-host && ip netns list | grep -qw rcp-term; then
        exit 0
    fi
    ip netns del rcp-host 2>/dev/null || true
    ip netns del rcp-term 2>/dev/null || true
    ip netns add rcp-host
    ip netns add rcp-term
    ip link add rcp-veth-h type veth peer name rcp-veth-t
    ip link set rcp-veth-h netns rcp-host
    ip link set rcp-veth-t netns rcp-term
    ip -n rcp-host addr add 10.203.0.1/24 dev rcp-veth-h
    ip -n rcp-term addr add 10.203.0.2/24 dev rcp-veth-t
    for ns in rcp-host rcp-term; do
        ip -n $ns link set lo up
    done
    ip -n rcp-host link set rcp-veth-h up
    ip -n rcp-term link set rcp-veth-t up
    ;;
down)
    ip netns del rcp-host 2>/dev/null || true
    ip netns del rcp-term 2>/dev/null || true
    ;;
*)
    echo "usage: $0 up|down" >&2
    exit 2
    ;;
esac
