#!/usr/bin/env python3
"""Stand-in for the outside HR system, for trying and testing this program; not the real system.

Listens on 127.0.0.1:PORT and holds everything in memory:
- the employee import at /empleados (HTTP Basic credentials USER:PASSWORD, 401 otherwise):
  POST a register (form fields Sociedad, Matricula, Nif, Nombre) -> the register's id;
  GET /empleados/<id> -> "OK" or "ERROR <reason>". A good register enters or updates its employee.
- the SOAP 1.1 web service ws_cod_empleados at /ws_cod_empleados, from the employees it holds.
Usage: python3 stubs/hr_system.py PORT USER PASSWORD
"""
import base64
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs
from xml.etree import ElementTree
from xml.sax.saxutils import escape

PORT, USER, PASSWORD = int(sys.argv[1]), sys.argv[2], sys.argv[3]
NIF_LETTERS = "TRWAGMYFPDXBNJZSQVHLCKE"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
NS = "http://ws_cod_empleados.ws.localhost/"
registers = {}  # id -> "OK" or "ERROR <reason>"
employees = {}  # (Sociedad, Matricula) -> {"COD_BAS", "Nif", "Nombre"}
lock = threading.Lock()


def check(nif, nombre):
    if len(nif) != 9 or not nif[:8].isdigit() or nif[8] != NIF_LETTERS[int(nif[:8]) % 23]:
        return "Nif incorrecto: " + nif
    if not nombre.strip():
        return "Nombre vacio"
    return None


def local(tag):
    return tag.rsplit("}", 1)[-1]


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, content_type="text/plain; charset=utf-8", headers=()):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        expected = "Basic " + base64.b64encode(("%s:%s" % (USER, PASSWORD)).encode()).decode()
        if self.headers.get("Authorization") == expected:
            return True
        self.reply(401, "Unauthorized", headers=[("WWW-Authenticate", 'Basic realm="HR"')])
        return False

    def do_GET(self):
        if self.authorized():
            state = registers.get(self.path.rsplit("/", 1)[-1])
            self.reply(200 if state else 404, state or "Not found")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path == "/ws_cod_empleados":
            return self.soap(body)
        if not self.authorized():
            return
        form = {k: v[0] for k, v in parse_qs(body.decode("utf-8"), keep_blank_values=True).items()}
        sociedad, matricula, nif, nombre = (form.get(k, "") for k in ("Sociedad", "Matricula", "Nif", "Nombre"))
        error = check(nif, nombre)
        with lock:
            register_id = str(len(registers) + 1)
            registers[register_id] = "ERROR " + error if error else "OK"
            if not error:
                held = employees.get((sociedad, matricula))
                code = held["COD_BAS"] if held else "BAS%05d" % (len(employees) + 1)
                employees[(sociedad, matricula)] = {"COD_BAS": code, "Nif": nif, "Nombre": nombre}
        self.reply(200, register_id)

    def soap(self, body):
        operation = ElementTree.fromstring(body).find("{%s}Body" % SOAP)[0]
        name = local(operation.tag)
        args = {local(child.tag): child.text or "" for child in operation}
        if args.get("m_UserName") != USER or args.get("m_Password") != PASSWORD:
            return self.envelope(500, "<s:Fault><faultcode>s:Client</faultcode>"
                                      "<faultstring>Usuario o password incorrectos</faultstring></s:Fault>")
        with lock:
            rows = [(e["COD_BAS"], soc, mat) for (soc, mat), e in employees.items() if soc == args.get("m_Company")]
        if name == "ws_cod_empleados_TabularQuery":
            result = "<Records>%s</Records>" % "".join(
                "<Record><COD_BAS>%s</COD_BAS><PRSOCI>%s</PRSOCI><PRMATR>%s</PRMATR></Record>"
                % tuple(map(escape, row)) for row in rows)
        else:
            count = args.get("m_bCount") == "true"
            result = "<return>%s</return>" % escape(str(len(rows)) if count else "\n".join(";".join(r) for r in rows))
        self.envelope(200, '<%sResponse xmlns="%s">%s</%sResponse>' % (name, NS, result, name))

    def envelope(self, code, content):
        self.reply(code, '<s:Envelope xmlns:s="%s"><s:Body>%s</s:Body></s:Envelope>' % (SOAP, content),
                   "text/xml; charset=utf-8")


ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
