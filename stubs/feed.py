#!/usr/bin/env python3
"""Sends keypad scores to the receiver stand-ins (loopback UDP), as the keypads would.

  feed.py cpw    PORT TID SCORE          CPW receiver: one score        (wrpprotocol1, 47000+COM)
  feed.py cpwma  PORT TID S1 [S2 ..S10]  CPW receiver: multi-item score
  feed.py qwpf   PORT SN SCORE           QW200 gateway: PF score        (QWVoteServerc: server port,
  feed.py qwkspf PORT SN ITEM SCORE      QW200 gateway: KSPF item 1-6     or 46000+COM)
  feed.py rf21x  PORT TID ANSWER         RF218 (RF21xDevice, 47100+device type: RF218 = 47102)
  feed.py rf219  PORT TID ANSWER         RF219 (RF219Frm, 47200+COM number: 47200)

TID/SN is the keypad (judge) number. A number ANSWER is a score in the RF21x number mode.
"""
import socket, struct, sys


def pobj(pcmd, body):  # CmdStruct.cs POBJ header {size, objClassName[12], idx, from, ptype, pcmd} + body
    return struct.pack('<i12siiii', 32 + len(body), b'XXX', 0, 0, 35, pcmd) + body


def qwtlv(tlv, sn, score, item=None):  # callback 5: <u16 SessionID><u8 tlvtype> TLV_*_VALUEEx
    d = struct.pack('<BHB', 5, 0, tlv) + struct.pack('<4BHf', 1, 0, 0, 0, sn, score)
    return d if item is None else d + struct.pack('<H', item)


def main(a):
    kind, port, n = a[0], int(a[1]), int(a[2])
    if kind == 'cpw':
        d = pobj(49, struct.pack('<if', n, float(a[3])))
    elif kind == 'cpwma':
        s = [float(x) for x in a[3:13]]
        d = pobj(50, struct.pack('<ii10f', n, len(s), *(s + [0.0] * (10 - len(s)))))
    elif kind == 'qwpf':
        d = qwtlv(0x22, n, float(a[3]))
    elif kind == 'qwkspf':
        d = qwtlv(0x32, n, float(a[4]), int(a[3]))
    elif kind == 'rf21x':
        d = struct.pack('<ii', 1, n) + a[3].encode('ascii')  # RF21X_MT_Student
    elif kind == 'rf219':
        d = bytes([2, n // 32, n % 32, 0, 0]) + a[3].encode('ascii') + b'\0'
    else:
        raise IndexError
    socket.socket(socket.AF_INET, socket.SOCK_DGRAM).sendto(d, ('127.0.0.1', port))


if __name__ == '__main__':
    try:
        main(sys.argv[1:])
    except (IndexError, ValueError):
        sys.exit(__doc__)
