#!/usr/bin/env python3
# Stand-in for the inboard power meter of an FTB-1, on the serial port COM1 that the mini toolbox (050)
# probes: opens a pseudo terminal, links its device at the path given, and answers the meter's framed
# requests (2-byte length, payload, CRC-16) with a reply of status, 2-byte length, data and CRC-16
# (polynomial 0x8005 reflected, initial 0xFFFF, little-endian). Command 0, the identification, gives
# "DORLEREX,<model>,<version>,<serial>" ended by a NUL; other commands the status UndefinedCommand (6), a
# request whose CRC is wrong InvalidCrc (80).
# Usage: powermeter.py <link path> <model> <version> <serial>; it runs until killed.
import os, pty, sys, tty


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def read(fd, count):
    data = b''
    while len(data) < count:
        data += os.read(fd, count - len(data))
    return data


link, model, version, serial = sys.argv[1:5]
master, slave = pty.openpty()
tty.setraw(slave)
os.symlink(os.ttyname(slave), link)
identification = ('DORLEREX,%s,%s,%s\0' % (model, version, serial)).encode('ascii')
while True:
    head = read(master, 2)
    payload = read(master, int.from_bytes(head, 'little'))
    if int.from_bytes(read(master, 2), 'little') != crc16(head + payload):
        status, data = 80, b''
    elif payload == b'\0':
        status, data = 0, identification
    else:
        status, data = 6, b''
    reply = bytes([status]) + len(data).to_bytes(2, 'little') + data
    os.write(master, reply + crc16(reply).to_bytes(2, 'little'))
