#!/usr/bin/env python3
"""A stand-in for the five download portals that dordaDex reads (gigamania.zive.cz, www.stahuj.cz,
www.sosej.cz, www.instaluj.cz, www.slunecnice.cz), for running dordaDex on this machine.

It listens on 127.0.0.1 as an HTTP proxy (port from the first argument, default 8080). Every path
of those hosts is one program's page, showing its download count in that portal's markup, where
its driver in src/dordaDex/drivers reads it; the same path with the query ?download counts one
download. Counts are kept in memory, starting at 0; any other host gets 404.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

PAGES = {
    "gigamania.zive.cz": "<table><tr><th>Počet stažení:</th><td>{}</td></tr></table>",
    "www.stahuj.cz": "<p>Staženo: {}</p>",
    "www.sosej.cz": '<span class="download_info">{}x</span>',
    "www.instaluj.cz": '<a href="/statistiky?compare={}&direct=1">Statistiky</a>',
    "www.slunecnice.cz": "<table><tr><th>Staženo:</th><td>{}&nbsp;x</td></tr></table>",
}
counts = {}


class portal(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        if host not in PAGES:
            return self.answer(404, "Not found")
        key = (host, url.path)
        if url.query == "download":
            counts[key] = counts.get(key, 0) + 1
            return self.answer(200, "Staženo.")
        self.answer(200, "<html><body>" + PAGES[host].format(counts.get(key, 0)) + "</body></html>")

    def answer(self, code, text):
        body = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), portal).serve_forever()
