#!/usr/bin/env python3
"""Stand-in for the activity server behind https://activity.example/sm.php; not the real service.

Serves HTTPS on 127.0.0.1:443 with the certificate that stubs/env makes for activity.example.
POST /sm.php takes the program's <body> XML, appends each <activity> in it to RECORDS, one a
line, and answers "OK"; a body that does not parse is refused with 400 and no "OK".

    python3 stubs/activity_server.py RECORDS
"""
import http.server
import os
import ssl
import sys
import xml.etree.ElementTree as ET

records = sys.argv[1]
stubs = os.path.dirname(os.path.abspath(__file__))


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != "/sm.php":
            return self.answer(404, "Not found")
        try:
            root = ET.fromstring(body)
        except ET.ParseError:
            return self.answer(400, "Bad body")
        if root.tag != "body":
            return self.answer(400, "Bad body")
        with open(records, "a", encoding="utf-8") as f:
            for activity in root.findall("activity"):
                f.write(ET.tostring(activity, encoding="unicode") + "\n")
        self.answer(200, "OK")

    def answer(self, status, text):
        self.send_response(status)
        self.send_header("Content-Length", str(len(text)))
        self.end_headers()
        self.wfile.write(text.encode())


server = http.server.HTTPServer(("127.0.0.1", 443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(stubs, "activity.pem"), os.path.join(stubs, "activity.key"))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
