#!/usr/bin/env bash
# Starts the WhatsApp gateway stand-in (see gateway.py) in the background and waits for its port.
# Environment (all optional): GATEWAY_PORT (8085), GATEWAY_LOG (/tmp/BrisaNia/Gateway/requests.log),
# GATEWAY_OUT (/tmp/BrisaNia/Logs/whatsapp-gateway.log: the stand-in's own output),
# GATEWAY_PID (/tmp/BrisaNia/whatsapp-gateway.pid).
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
port="${GATEWAY_PORT:-8085}"
requests="${GATEWAY_LOG:-/tmp/BrisaNia/Gateway/requests.log}"
out="${GATEWAY_OUT:-/tmp/BrisaNia/Logs/whatsapp-gateway.log}"
pid="${GATEWAY_PID:-/tmp/BrisaNia/whatsapp-gateway.pid}"
mkdir -p "$(dirname "$requests")" "$(dirname "$out")" "$(dirname "$pid")"

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
if port_open "$port"; then echo "WhatsApp gateway stand-in already listening on 127.0.0.1:$port"; exit 0; fi
nohup python3 "$here/gateway.py" "$port" "$requests" >>"$out" 2>&1 </dev/null &
echo $! > "$pid"
for _ in $(seq 1 40); do
  if port_open "$port"; then echo "WhatsApp gateway stand-in listening on 127.0.0.1:$port (requests in $requests)"; exit 0; fi
  sleep 0.25
done
echo "WhatsApp gateway stand-in did not open 127.0.0.1:$port; see $out" >&2
exit 1
