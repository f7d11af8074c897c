#!/usr/bin/env python3
"""Stand-in for the SMS gateway (FunctionParam.SmsServiceUrl) and its recharge payment service.

Usage: python3 stubs/sms_gateway.py [PORT]   (default 18006; 0 picks a free port)
Listens on 127.0.0.1 and prints "listening on 127.0.0.1:PORT", then one line per message.
  POST <any path but /pay, /setpaid>  mobile=..&content=..  records the message, answers OK
  GET  /sent                          the recorded messages, one "mobile<TAB>content" a line
  POST /pay      order=..&amount=..   answers unpaid (paid only for an order set by /setpaid)
  POST /setpaid  order=..             marks the order paid; called by tests only, never the program
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs

sent, paid = [], set()


class Handler(BaseHTTPRequestHandler):
    def answer(self, text):
        body = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.answer("".join(m + "\t" + c + "\n" for m, c in sent))

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in parse_qs(data).items()}
        if self.path == "/setpaid":
            paid.add(form.get("order", ""))
            self.answer("OK")
        elif self.path == "/pay":
            self.answer("paid" if form.get("order") in paid else "unpaid")
        else:
            sent.append((form.get("mobile", ""), form.get("content", "")))
            print("SMS", *sent[-1], flush=True)
            self.answer("OK")

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 18006), Handler)
print("listening on 127.0.0.1:%d" % server.server_port, flush=True)
server.serve_forever()
