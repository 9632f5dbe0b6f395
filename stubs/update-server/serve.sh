#!/usr/bin/env bash
# Stand-in for the program's update server: answers every GET on http://localhost:PORT/ with the newest version as
# plain text (e.g. 1.2.0.0), which the update check (setting UpdateAddress) compares with the installed version.
# Usage: stubs/update-server/serve.sh VERSION [PORT]   (PORT: 8765); Ctrl+C stops it.
exec python3 - "${1:?newest version}" "${2:-8765}" <<'PY'
import http.server, sys
answer = (sys.argv[1] + "\n").encode()
class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)
http.server.HTTPServer(("localhost", int(sys.argv[2])), Handler).serve_forever()
PY
