#!/usr/bin/env python3
"""Stand-in for the PPT relay server that PPTcom.dll clients log in to (the program names it
127.0.0.1:8520). Speaks the frame of stubs/native/PPTcom.c: uint32 length, then int32 cmd, sn,
version, uint32 from, to, int32 prtype, char classname[32], then the JSON text.

A login (cmd 1 to 0xFFFF) is answered with cmd 2, head type PT_OK and {"m_result":0}. The login id
"zjpctrl" is the control program and gets address 0; a second login with it makes the first get
cmd 3 (ReLoginError) and closes it. Any other login (a judge's tablet) gets the next address from
0x100 and its login packet is relayed to the control program. Other packets go to the connection
holding their destination address; 0xFFFFFFFD/0xFFFFFFFE go to every other logged-in connection.

Usage: pptrelay_peer.py [PORT]   (default 8520, or PPTRELAY_PORT); one line per packet on stdout.
"""
import json, os, socketserver, struct, sys, threading

HEAD = struct.Struct('<iiiIIi32s')
SRV, CTRL, BROADCASTS = 0xFFFF, 0, (0xFFFFFFFD, 0xFFFFFFFE)
PT_OK = 4
clients, lock, nextaddr = {}, threading.Lock(), [0x100]


def frame(cmd, frm, to, prtype, cls, text):
    body = text.encode('utf-8')
    return struct.pack('<I', HEAD.size + len(body)) + HEAD.pack(cmd, 1, 1, frm, to, prtype, cls.encode()) + body


class Conn(socketserver.BaseRequestHandler):
    def send(self, data):
        with self.wlock:
            self.request.sendall(data)

    def handle(self):
        self.wlock, self.addr = threading.Lock(), None
        f = self.request.makefile('rb')
        while True:
            raw = f.read(4)
            if len(raw) < 4:
                break
            rest = f.read(struct.unpack('<I', raw)[0])
            cmd, sn, ver, frm, to, prtype, cls = HEAD.unpack(rest[:HEAD.size])
            cls, text = cls.rstrip(b'\0').decode(), rest[HEAD.size:].decode('utf-8')
            print('rev cmd=%d from=%#x to=%#x class=%s %s' % (cmd, frm, to, cls, text), flush=True)
            if cmd == 1 and to == SRV:
                self.login(json.loads(text), text)
            elif self.addr is not None:
                self.relay(cmd, to, prtype, cls, text)
        with lock:
            if self.addr is not None and clients.get(self.addr) is self:
                del clients[self.addr]

    def login(self, info, text):
        with lock:
            if info.get('m_loginId') == 'zjpctrl':
                self.addr, old = CTRL, clients.get(CTRL)
            else:
                self.addr, old = nextaddr[0], None
                nextaddr[0] += 1
            clients[self.addr] = self
        if old is not None and old is not self:
            old.send(frame(3, SRV, CTRL, PT_OK, 'ReLoginError', json.dumps({'m_info': 'relogin'})))
            old.request.shutdown(2)
        self.send(frame(2, SRV, self.addr, PT_OK, 'LoginInfoResponse', json.dumps({'m_result': 0, 'm_info': 'ok'})))
        ctrl = clients.get(CTRL)
        if self.addr != CTRL and ctrl is not None:
            ctrl.send(frame(1, self.addr, CTRL, PT_OK, 'login', text))

    def relay(self, cmd, to, prtype, cls, text):
        with lock:
            dests = [c for a, c in clients.items() if a != self.addr] if to in BROADCASTS else [clients.get(to)]
        for c in dests:
            if c is not None:
                c.send(frame(cmd, self.addr, to, prtype, cls, text))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address, daemon_threads = True, True


if __name__ == '__main__':
    port = int(sys.argv[1] if len(sys.argv) > 1 else os.environ.get('PPTRELAY_PORT', 8520))
    with Server(('127.0.0.1', port), Conn) as s:
        print('pptrelay peer on 127.0.0.1:%d' % port, flush=True)
        s.serve_forever()
