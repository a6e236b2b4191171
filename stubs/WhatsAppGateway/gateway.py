#!/usr/bin/env python3
"""Stand-in for the WhatsApp gateway that 006 WAPSync sends its messages through (the HTTP GET URL
built from Tab_Sub_Config.SenderAdd, or the stored URL for VENDOR=EASY).

Listens on 127.0.0.1, answers 200 with {"status":"ok"} to any GET, and appends each request to a
file as one line: the method, a space, and the request target (path with query) exactly as received.

Usage: gateway.py [port] [log file]   (defaults: 8085, /tmp/BrisaNia/Gateway/requests.log)
"""
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8085
LOG = sys.argv[2] if len(sys.argv) > 2 else "/tmp/BrisaNia/Gateway/requests.log"
BODY = b'{"status":"ok"}'
lock = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # http.server reads the request line as latin-1; writing it back the same way keeps its bytes.
        with lock, open(LOG, "ab") as log:
            log.write((self.command + " " + self.path + "\n").encode("iso-8859-1"))
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(BODY)))
        self.end_headers()
        self.wfile.write(BODY)


if __name__ == "__main__":
    os.makedirs(os.path.dirname(LOG) or ".", exist_ok=True)
    print("WhatsApp gateway stand-in on 127.0.0.1:%d, recording to %s" % (PORT, LOG), flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
