#!/usr/bin/env python3
"""Stand-in for the contest web server at http://{[NetData] url}/api/index.php (set Sys.inf
[NetData] url=127.0.0.1:PORT). Every POST is answered in the program's Rep XML:
<Rep><result>True|False</result><msg>...</msg></Rep>.

requestType 1  form body requestType=1&xml=<proj_list> (the program does not URL-encode the XML):
               checked as XML and stored as DIR/proj.xml
requestType 2  multipart/form-data with the file part "fileselect": stored as DIR/media/<file name>
requestType 3/4/5/6  current round (hjid) / contestant (dxid) / scoring started / stopped:
               kept as the current state and written to DIR/reports.log, one line each
requestType 8  a judge posts scores: pwid, score=8.5,9 (dxid, hjid default to the current ones)
requestType 7  download posted scores: sel=1 keeps dxid and hjid, pwid!=0 keeps that judge; each
               score set is a <pf><pwid/><dxid/><hjid/><score/>...</pf> after <msg>

Usage: web_peer.py [PORT [DIR]]   (or WEB_PEER_PORT, WEB_PEER_DIR; defaults 8080, ./web_peer_data)
"""
import email.parser, os, sys, threading, xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import parse_qs
from xml.sax.saxutils import escape

state, scores, lock = {'hjid': '0', 'dxid': '0'}, [], threading.Lock()
NAMES = {'3': 'hj', '4': 'dx', '5': 'start', '6': 'stop'}


def rep(ok, msg, extra=''):
    return '<Rep><result>%s</result><msg>%s</msg>%s</Rep>' % (ok, escape(msg), extra)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"  # answers Expect: 100-continue at once

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        ctype = self.headers.get('Content-Type', '')
        if ctype.startswith('multipart/form-data'):
            msg = email.parser.BytesParser().parsebytes(b'Content-Type: ' + ctype.encode() + b'\r\n\r\n' + body)
            f = {p.get_param('name', header='content-disposition'): p for p in msg.get_payload()}
            fields = {k: [p.get_payload(decode=True).decode('utf-8', 'replace')] for k, p in f.items() if not p.get_filename()}
            files = {k: p for k, p in f.items() if p.get_filename()}
        else:
            text = body.decode('utf-8')
            head, sep, xmltext = text.partition('&xml=')
            fields, files = parse_qs(head), {}
            if sep:
                fields['xml'] = [xmltext]
        answer = self.handle_request({k: v[0] for k, v in fields.items()}, files)
        data = answer.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def handle_request(self, f, files):
        rt = f.get('requestType', '')
        if rt == '1':
            try:
                n = len(ET.fromstring(f.get('xml', '')).findall('proj'))
            except ET.ParseError as e:
                return rep('False', 'xml: %s' % e)
            with open(os.path.join(DIR, 'proj.xml'), 'w', encoding='utf-8') as out:
                out.write(f['xml'])
            return rep('True', '%d proj' % n)
        if rt == '2':
            part = files.get('fileselect')
            if part is None:
                return rep('False', 'no fileselect')
            os.makedirs(os.path.join(DIR, 'media'), exist_ok=True)
            with open(os.path.join(DIR, 'media', os.path.basename(part.get_filename())), 'wb') as out:
                out.write(part.get_payload(decode=True))
            return rep('True', part.get_filename())
        if rt in NAMES:
            with lock:
                state.update({k: f[k] for k in ('hjid', 'dxid') if k in f})
                line = NAMES[rt] + ''.join(' %s=%s' % (k, f[k]) for k in sorted(f) if k != 'requestType')
                with open(os.path.join(DIR, 'reports.log'), 'a', encoding='utf-8') as out:
                    out.write(line + '\n')
            return rep('True', line)
        if rt == '8':
            with lock:
                s = {'pwid': f.get('pwid', '0'), 'dxid': f.get('dxid', state['dxid']),
                     'hjid': f.get('hjid', state['hjid']), 'score': f.get('score', '').split(',')}
                scores.append(s)
            return rep('True', 'pwid=%s dxid=%s hjid=%s' % (s['pwid'], s['dxid'], s['hjid']))
        if rt == '7':
            with lock:
                sel = [s for s in scores if (f.get('sel') != '1' or (s['dxid'], s['hjid']) == (f.get('dxid'), f.get('hjid')))
                       and f.get('pwid', '0') in ('0', s['pwid'])]
            pfs = ''.join('<pf><pwid>%s</pwid><dxid>%s</dxid><hjid>%s</hjid>%s</pf>' % (
                s['pwid'], s['dxid'], s['hjid'], ''.join('<score>%s</score>' % escape(v) for v in s['score'])) for s in sel)
            return rep('True', '%d' % len(sel), pfs)
        return rep('False', 'unknown requestType %s' % rt)

    def log_message(self, fmt, *args):
        print('%s %s' % (self.address_string(), fmt % args), flush=True)


if __name__ == '__main__':
    port = int(sys.argv[1] if len(sys.argv) > 1 else os.environ.get('WEB_PEER_PORT', 8080))
    DIR = sys.argv[2] if len(sys.argv) > 2 else os.environ.get('WEB_PEER_DIR', 'web_peer_data')
    os.makedirs(DIR, exist_ok=True)
    with ThreadingHTTPServer(('127.0.0.1', port), Handler) as s:
        print('web peer on http://127.0.0.1:%d/api/index.php, storing in %s' % (port, DIR), flush=True)
        s.serve_forever()
