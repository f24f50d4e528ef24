#!/usr/bin/env python3
"""Stand-in for the program's update and telemetry server (App.config points at it).

GET /version answers the published version given on the command line; POST /telemetry prints
each record it receives (id, method, count) on standard output.

    python3 stubs/update_server.py 2.0.31 [port]      (port 8765 by default)
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path != "/version":
            self.send_error(404)
            return
        body = sys.argv[1].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        if self.path != "/telemetry":
            self.send_error(404)
            return
        data = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        record = {k: v[0] for k, v in parse_qs(data).items()}
        print("telemetry:", record, flush=True)
        self.send_response(204)
        self.end_headers()


if __name__ == "__main__":
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 8765
    HTTPServer(("localhost", port), Handler).serve_forever()
