#!/usr/bin/env python3
"""Board stand-in (not the real board): answers the serial bootloader protocol of
ClassTaskInterface and Modbus RTU of ClassTaskModbus on a pseudo-terminal linked at PATH.
Every reply is computed from the stand-in's own state: its flash memory, mode, reset
counters and 120 holding registers."""
import argparse
import hashlib
import os
import select
import signal
import struct
import sys
import tty

MODE_BOOTLOADER = 1
MODE_BINGRAM = 2
REASON_SOFTWARE = 1
REASON_PORPDR = 4
REGISTERS = 120


def xor_crc(data):
    crc = 0xEF
    for b in data:
        crc ^= b
    return crc


def modbus_crc(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


class Board:
    def __init__(self, args):
        self.type = args.type
        self.version = args.version
        self.chip_id = args.chip_id
        self.modbus_id = args.id
        self.mode = MODE_BOOTLOADER
        self.reason = REASON_PORPDR
        # software, WWatchdog, IWatchdog, POR/PDR, low power, option bytes
        self.counters = [0, 0, 0, 1, 0, 0]
        self.flash = {}
        self.regs = [0] * REGISTERS

    def reply(self, frame):
        """Returns the reply to one frame, or None when the frame gets no reply."""
        if len(frame) >= 4 and frame[0] == self.modbus_id and \
                modbus_crc(frame[:-2]) == struct.unpack('<H', frame[-2:])[0]:
            return self.modbus(frame[:-2])
        if len(frame) < 2:
            return None
        cmd, crc_ok = frame[0], xor_crc(frame[:-1]) == frame[-1]
        if cmd == 0xA0 and crc_ok:
            return self.packet([cmd, 0, self.mode] + list(struct.pack('<HHI', self.type, self.version, self.chip_id)))
        if cmd == 0xA1 and crc_ok:
            self.counters[0] += 1
            self.reason = REASON_SOFTWARE
            self.mode = MODE_BINGRAM
            return None
        if cmd == 0xB0 and crc_ok:
            return self.packet([cmd, self.mode, self.reason] + self.counters +
                               [0] + list(struct.pack('<II', 0, 0)))
        if cmd == 0xA2 and len(frame) >= 10:
            addr, size = struct.unpack('<II', frame[1:9])
            if not crc_ok or len(frame) != size + 10:
                return self.packet([cmd, 2])
            for i in range(size):
                self.flash[addr + i] = frame[9 + i]
            return self.packet([cmd, 0])
        if cmd == 0xA3 and len(frame) == 26:
            addr, size = struct.unpack('<II', frame[1:9])
            stored = bytes(self.flash.get(a, 0xFF) for a in range(addr, addr + size))
            equal = crc_ok and hashlib.md5(stored).digest() == frame[9:25]
            return self.packet([cmd, 0 if equal else 1])
        return None

    @staticmethod
    def packet(fields):
        return bytes(fields + [xor_crc(fields)])

    def modbus(self, pdu):
        func = pdu[1]
        if func == 0x03 and len(pdu) == 6:
            addr, count = struct.unpack('>HH', pdu[2:6])
            if 0 < count <= 125 and addr + count <= REGISTERS:
                body = bytes([pdu[0], func, 2 * count]) + struct.pack('>%dH' % count, *self.regs[addr:addr + count])
                return self.rtu(body)
            return self.rtu(bytes([pdu[0], func | 0x80, 2]))
        if func == 0x10 and len(pdu) >= 7:
            addr, count, nbytes = struct.unpack('>HHB', pdu[2:7])
            if nbytes != 2 * count or len(pdu) != 7 + nbytes:
                return self.rtu(bytes([pdu[0], func | 0x80, 3]))
            if count == 0 or addr + count > REGISTERS:
                return self.rtu(bytes([pdu[0], func | 0x80, 2]))
            self.regs[addr:addr + count] = struct.unpack('>%dH' % count, pdu[7:])
            return self.rtu(pdu[:6])
        return self.rtu(bytes([pdu[0], func | 0x80, 1]))

    @staticmethod
    def rtu(body):
        return body + struct.pack('<H', modbus_crc(body))


def main():
    parser = argparse.ArgumentParser(description=__doc__)
    parser.add_argument('path', nargs='?', default='/tmp/ttyRS08')
    parser.add_argument('--type', type=lambda s: int(s, 0), default=0x0108, help='device type')
    parser.add_argument('--version', type=lambda s: int(s, 0), default=0x0102)
    parser.add_argument('--chip-id', type=lambda s: int(s, 0), default=0x12345678)
    parser.add_argument('--id', type=int, default=1, help='Modbus device ID')
    args = parser.parse_args()
    board = Board(args)

    master, slave = os.openpty()
    tty.setraw(slave)
    # The slave end stays open here, so the port survives the program closing it.
    if os.path.lexists(args.path):
        os.remove(args.path)
    os.symlink(os.ttyname(slave), args.path)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        while True:
            frame = os.read(master, 4096)
            # A frame ends when no byte follows within 20 ms.
            while select.select([master], [], [], 0.02)[0]:
                frame += os.read(master, 4096)
            answer = board.reply(frame)
            if answer:
                os.write(master, answer)
    finally:
        os.remove(args.path)


if __name__ == '__main__':
    main()
