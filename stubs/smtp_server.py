#!/usr/bin/env python3
"""Stand-in for the mail server that crash reports go to: a small SMTP server with STARTTLS that
writes each message it receives to a folder as a .eml file. It offers no AUTH, so clients skip it.
Usage: smtp_server.py HOST PORT CERTFILE KEYFILE MAILDIR"""
import os
import socketserver
import ssl
import sys
import time

HOST, PORT, CERT, KEY, MAILDIR = sys.argv[1], int(sys.argv[2]), sys.argv[3], sys.argv[4], sys.argv[5]

context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.minimum_version = ssl.TLSVersion.TLSv1  # Mono 6.8's SmtpClient speaks only TLS 1.0 here
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(CERT, KEY)


class Session(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode())
        self.wfile.flush()

    def handle(self):
        tls = False
        self.reply("220 localhost SMTP stand-in")
        while True:
            line = self.rfile.readline().decode(errors="replace").rstrip("\r\n")
            if not line:
                return
            verb = line.split(" ", 1)[0].upper()
            if verb in ("EHLO", "HELO"):
                self.reply("250-localhost" if not tls else "250 localhost")
                if not tls:
                    self.reply("250 STARTTLS")
            elif verb == "STARTTLS" and not tls:
                self.reply("220 Ready to start TLS")
                self.request = context.wrap_socket(self.request, server_side=True)
                self.rfile = self.request.makefile("rb")
                self.wfile = self.request.makefile("wb")
                tls = True
            elif verb == "DATA":
                self.reply("354 End data with <CR><LF>.<CR><LF>")
                lines = []
                while True:
                    data = self.rfile.readline()
                    if data in (b".\r\n", b".\n", b""):
                        break
                    lines.append(data[1:] if data.startswith(b"..") else data)
                name = os.path.join(MAILDIR, "%d-%d.eml" % (time.time() * 1000, os.getpid()))
                with open(name, "wb") as f:
                    f.writelines(lines)
                self.reply("250 OK: queued")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            elif verb in ("MAIL", "RCPT", "RSET", "NOOP"):
                self.reply("250 OK")
            else:
                self.reply("502 Command not implemented")


os.makedirs(MAILDIR, exist_ok=True)
socketserver.ThreadingTCPServer.allow_reuse_address = True
with socketserver.ThreadingTCPServer((HOST, PORT), Session) as server:
    print("SMTP stand-in on %s:%d, mail in %s" % (HOST, PORT, MAILDIR), flush=True)
    server.serve_forever()
