#!/usr/bin/env python3
# Stand-in for the SMS provider's web service (SMS.SendSMS, src/Main/SMS.cs). The program sends each message as an
# HTTP GET built from its panel's SendPattern (table adms_sms, row 1), e.g.
#   http://127.0.0.1:8025/send?from={0}&to={1}&text={2}&user={3}&pass={4}&key={5}
# and reads the answer with the panel's ResultFunction. Like the usual panels this one answers in the body with a
# number: the message id (> 0) when it takes the message, -1 when the user name or password is wrong (refused).
# Each message taken is written as one JSON line {"from", "to", "text", "user"} to --log (and to stdout).
# Listens on 127.0.0.1 only; --port 0 takes a free port and prints "port N" first.
import argparse, json, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

args = argparse.ArgumentParser()
args.add_argument("--port", type=int, default=8025)
args.add_argument("--user", default="user")
args.add_argument("--password", default="pass")
args.add_argument("--log", default="sms-messages.txt")
args = args.parse_args()
count = 0


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        global count
        q = {k: v[0] for k, v in parse_qs(urlsplit(self.path).query, keep_blank_values=True).items()}
        if q.get("user") != args.user or q.get("pass") != args.password:
            answer = "-1"
        else:
            count += 1
            answer = str(count)
            line = json.dumps({k: q.get(k, "") for k in ("from", "to", "text", "user")}, ensure_ascii=False)
            with open(args.log, "a", encoding="utf-8") as f:
                f.write(line + "\n")
            print(line, flush=True)
        body = answer.encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *a):
        pass


server = HTTPServer(("127.0.0.1", args.port), Handler)
print("port", server.server_address[1], flush=True)
server.serve_forever()
