#!/usr/bin/env python3
"""Stand-in for the four translation services (Google, Yahoo, Nifty, livedoor) that the
translator calls and that no longer answer.

An HTTP proxy on 127.0.0.1 (port as the first argument); the program reaches it through
Mono's http_proxy environment variable, so the services' URLs stay as they are. It answers
each service's requests in the form that its class parses and translates word by word from
words.tsv beside it, in the direction the request names. Any other request gets 404.
"""
import html
import json
import os
import re
import secrets
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "words.tsv"), encoding="utf-8") as f:
    PAIRS = [line.rstrip("\n").split("\t") for line in f if line.strip()]
EN_JA = {en.lower(): ja for en, ja in PAIRS}
# The first English word listed for a Japanese word is the one given back.
JA_EN = {ja: en for en, ja in reversed(PAIRS)}
TABLES = {("en", "ja"): EN_JA, ("ja", "en"): JA_EN}
CRUMBS = set()


def translate(text, source, target):
    table = TABLES.get((source, target))
    if table is None:
        raise ValueError("unknown direction %s to %s" % (source, target))
    # Longest entry first; English matches whole words in any case. Unknown words stay as they are.
    pattern = "|".join(re.escape(w) for w in sorted(table, key=len, reverse=True))
    if source == "en":
        pattern = r"\b(?:%s)\b" % pattern
    marked = re.sub(pattern, lambda m: "\0" + table[m.group().lower()] + "\0", text, flags=re.I)
    # Japanese output joins words without spaces; English output puts one between them.
    return re.sub(r"\s*\0+\s*", " " if target == "en" else "", marked).strip()


def compact(value, ascii=False):
    # The classes' patterns expect JSON with no spaces after "," and ":".
    return json.dumps(value, ensure_ascii=ascii, separators=(",", ":"))


def yahoo_page(query, form):
    crumb = secrets.token_hex(8)
    CRUMBS.add(crumb)
    return "text/html", '<form><input type="hidden" name="TTcrumb" value="%s"></form>' % crumb


def yahoo_text(query, form):
    if form.get("_crumb") not in CRUMBS:
        raise PermissionError("unknown _crumb")
    result = translate(form["p"], form["ieid"], form["oeid"])
    body = {"ResultSet": {"SourceText": form["p"], "ResultText": result}}
    return "application/json", compact(body, ascii=True)


def google(query, form):
    result = translate(form["q"], query["sl"], query["tl"])
    body = [[[result, form["q"], "", ""]], None, query["sl"]]
    return "application/json", compact(body)


def nifty(query, form):
    result = translate(form["SSRC"], form["SLANG"], form["TLANG"])
    escaped = html.escape(result, quote=False).replace('"', "&quot;").replace("'", "&#39;")
    return "text/html", '<form><textarea id="txtTransArea2">%s</textarea></form>' % escaped


def livedoor(query, form):
    source, target = form["translateParams.slang"], form["translateParams.tlang"]
    text = form["translateParams.originalText"]
    inner = {"source": {"lang": source, "originalText": text, "n": 1},
             "target": {"lang": target, "originalText": translate(text, source, target), "n": 1}}
    return "application/json", compact({"result": compact(inner)})


ROUTES = {
    ("GET", "/"): yahoo_page,
    ("POST", "/TranslationText"): yahoo_text,
    ("POST", "/translate_a/t"): google,
    ("POST", "/LUCNIFTY/text/text.php"): nifty,
    ("POST", "/text/"): livedoor,
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self):
        url = urlsplit(self.path)
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("utf-8") if length else ""
        route = ROUTES.get((self.command, url.path))
        try:
            if route is None:
                raise LookupError("no such page")
            query = {k: v[0] for k, v in parse_qs(url.query).items()}
            form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
            kind, text = route(query, form)
            status = 200
        except PermissionError as e:
            status, kind, text = 403, "text/plain", str(e)
        except LookupError as e:
            status, kind, text = 404, "text/plain", str(e)
        except ValueError as e:
            status, kind, text = 400, "text/plain", str(e)
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(data)
        self.close_connection = True

    do_GET = do_POST = answer


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
