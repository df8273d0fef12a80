#!/usr/bin/env bash
# Maps the update service's hosts to this machine in /etc/hosts, each only when missing (needs root).
for host in updates.example updates-cn.example; do
  grep -qwF "$host" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done
