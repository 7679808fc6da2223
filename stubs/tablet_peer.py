#!/usr/bin/env python3
"""A judge's tablet for the APP server (stand-in for the tablet app), speaking the frames of
stubs/native/Midsrv.c: int32 length + the packed mid structs of Midsrv.dll.cs.

    tablet_peer.py PORT LOGINID [SCORE ...] [--password PW] [--listen SECONDS]

Logs in (MidLogin), prints the MidLoginResult; when it is accepted and scores are given, sends
them as one MidPfmx for the judge id the server answered. Then prints every command the server
sends (revdata status, sync, current round/contestant, go to page) for --listen seconds.
"""
import argparse
import socket
import struct
import time

NAMES = {2: "revdata_status", 3: "appdownsysdata", 4: "setcurhjdx", 5: "login_result", 7: "appgotoPage", 5000: "msg"}


def send(sock, body):
    sock.sendall(struct.pack("<i", len(body)) + body)


def recv(sock):
    def exact(n):
        b = b""
        while len(b) < n:
            part = sock.recv(n - len(b))
            if not part:
                raise EOFError
            b += part
        return b
    return exact(struct.unpack("<i", exact(4))[0])


def text(b):
    return b.split(b"\0", 1)[0].decode("utf-8", "replace")


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("port", type=int)
    ap.add_argument("loginid")
    ap.add_argument("scores", type=float, nargs="*")
    ap.add_argument("--password", default="")
    ap.add_argument("--listen", type=float, default=0)
    a = ap.parse_args()
    sock = socket.create_connection(("127.0.0.1", a.port))
    send(sock, struct.pack("<iiII64s16s", 1, 1, 0, 0, a.loginid.encode(), a.password.encode()))
    r = recv(sock)
    cmd, sn, src, dest, err, pwid, tid = struct.unpack_from("<iiIIiII", r)
    ftp = struct.unpack_from("<i", r, 92)[0]
    print("login_result err=%d id=%d tid=%d ftpPort=%d msg=%s" % (err, pwid, tid, ftp, text(r[96:224])), flush=True)
    if err == 0 and a.scores:
        fs = (a.scores + [0.0] * 10)[:10]
        send(sock, struct.pack("<iiIIiiii10f", 6, 2, 0, 0, pwid, 0, 0, len(a.scores), *fs))
        print("pfmx sent", " ".join("%g" % s for s in a.scores), flush=True)
    end = time.time() + a.listen
    while time.time() < end:
        sock.settimeout(max(0.01, end - time.time()))
        try:
            r = recv(sock)
        except (socket.timeout, EOFError):
            break
        cmd = struct.unpack_from("<i", r)[0]
        print(NAMES.get(cmd, str(cmd)), struct.unpack_from("<%di" % ((len(r) - 16) // 4), r, 16), flush=True)
    sock.close()


if __name__ == "__main__":
    main()
