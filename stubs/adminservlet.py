#!/usr/bin/env python3
"""Stand-in for the suite's server: the servlet com.bsi.servlets.AdminServlet, answering the
commands that Suite Manager sends, with its users and settings in adminservlet.json beside it.
Usage: python3 stubs/adminservlet.py [port]   (default 8080)"""
import html
import json
import os
import secrets
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse
from xml.sax.saxutils import escape

DATA_FILE = os.path.join(os.path.dirname(os.path.abspath(__file__)), "adminservlet.json")
PATH = "/servlet/com.bsi.servlets.AdminServlet"
sessions = {}  # cookie value -> login name


def load_data():
    with open(DATA_FILE, encoding="utf-8") as f:
        return json.load(f)


data = load_data()


def reply(**values):
    return "<RESPONSE>" + "".join(f"<{k}>{escape(str(v))}</{k}>" for k, v in values.items()) + "</RESPONSE>"


class AdminServlet(BaseHTTPRequestHandler):
    def send(self, body, content_type="text/xml", cookie=None):
        raw = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(raw)))
        if cookie:
            self.send_header("Set-Cookie", f"JSESSIONID={cookie}; Path=/")
        self.end_headers()
        self.wfile.write(raw)

    def session(self):
        for part in self.headers.get("Cookie", "").split(";"):
            name, _, value = part.strip().partition("=")
            if name == "JSESSIONID" and value in sessions:
                return value
        return None

    def do_GET(self):
        url = urlparse(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        if url.path != PATH or query.get("cmd") != "appinfosummary":
            self.send_error(404)
            return
        print("appinfosummary", flush=True)
        rows = [("Application", "appName"), ("Login name", "loginName"), ("Full name", "fullName"),
                ("User id", "user_id"), ("Database identifier", "dbId"), ("Database platform", "dbPlatform")]
        cells = "".join(f"<tr><th>{label}</th><td>{html.escape(query.get(key, ''))}</td></tr>" for label, key in rows)
        self.send(f"<html><body><h1>Application Info Summary</h1><table>{cells}</table></body></html>", "text/html")

    def do_POST(self):
        global data
        if urlparse(self.path).path != PATH:
            self.send_error(404)
            return
        length = int(self.headers.get("Content-Length", 0))
        params = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True).items()}
        cmd = params.get("cmd", "")
        cookie = self.session()
        print(cmd, params.get("loginName", sessions.get(cookie, "")), flush=True)
        if cmd == "login":
            user = next((u for u in data["users"] if u["loginName"] == params.get("loginName")), None)
            if user is None or user["password"] != params.get("password"):
                self.send(reply(ERROR="Invalid login name or password."))
                return
            cookie = secrets.token_hex(16)
            sessions[cookie] = user["loginName"]
            self.send(reply(USER_ID=user["userId"], USER_FULL_NAME=user["fullName"],
                            DB_IDENTIFIER=data["databaseIdentifier"], DB_PLATFORM=data["databasePlatform"]), cookie=cookie)
        elif cookie is None:
            self.send(reply(ERROR="Your session has ended. Please sign in again."))
        elif cmd == "logout":
            del sessions[cookie]
            self.send(reply())
        elif cmd == "suitemanhelppath":
            self.send(reply(HELPFILEPATHROOT_SUITEMAN=data.get("helpPath") or "unknown"))
        elif cmd == "refreshcachecommand":
            data = load_data()
            self.send(reply(REFRESHED=params.get("refresh_type", "")))
        else:
            self.send(reply(ERROR=f"Unknown command {cmd}."))

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    print(f"AdminServlet stand-in on http://localhost:{port}/", flush=True)
    ThreadingHTTPServer(("localhost", port), AdminServlet).serve_forever()
