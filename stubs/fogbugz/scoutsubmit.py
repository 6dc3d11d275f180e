#!/usr/bin/env python3
"""Stand-in for a FogBugz server's ScoutSubmit page, for this machine only.

Takes ScoutSubmit requests (a POST of the form fields ScoutUserName, ScoutProject, ScoutArea,
Description, Extra, Email, ScoutDefaultMessage, FriendlyResponse) on 127.0.0.1, also when it is
used as the HTTP proxy (http_proxy), so the program's own URL stays as written. It keeps the cases
it has seen: a new description opens a case and answers <Success> with the default message; a
known one counts another occurrence and answers <Success> with that case's message; a request
missing the user, project or description answers <Error>.

Usage: scoutsubmit.py PORT
"""
import html
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

cases = {}


class ScoutSubmit(BaseHTTPRequestHandler):
    def do_POST(self):
        if not urllib.parse.urlsplit(self.path).path.lower().endswith("scoutsubmit.asp"):
            self.send_error(404)
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        fields = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        missing = [f for f in ("ScoutUserName", "ScoutProject", "Description") if not fields.get(f, "").strip()]
        if missing:
            answer = "<Error>Missing %s</Error>" % ", ".join(missing)
        else:
            key = (fields["ScoutProject"], fields.get("ScoutArea", ""), fields["Description"])
            case = cases.get(key)
            if case is None:
                case = cases[key] = {"number": len(cases) + 1, "occurrences": 1, "extra": [fields.get("Extra", "")]}
                message = fields.get("ScoutDefaultMessage", "")
            else:
                case["occurrences"] += 1
                case["extra"].append(fields.get("Extra", ""))
                message = "Case %d is known, reported %d times" % (case["number"], case["occurrences"])
            answer = "<Success>%s</Success>" % html.escape(message)
        data = ('<?xml version="1.0" encoding="UTF-8"?>' + answer).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), ScoutSubmit)
    print("ScoutSubmit stand-in on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()
