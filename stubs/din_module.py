#!/usr/bin/env python3
"""Stand-in for the USB serial adapter and the DIN module behind it; not the real device.

Opens a pseudo-terminal, links its slave end at PATH (default /dev/ttyUSB0) so that
SerialPort.GetPortNames() lists it, and answers the program's serial protocol from the JSON
state file STATE (created with the defaults below when missing), written back after each change.

    python3 stubs/din_module.py STATE [PATH]
"""
import json
import os
import signal
import sys
import tty

state_path = sys.argv[1]
link = sys.argv[2] if len(sys.argv) > 2 else "/dev/ttyUSB0"
state = {"identity": "USB-DIN adapter 1.0", "sn": "1903001234", "password": [0, 0, 0, 0],
         "max_temp": 30, "filtration": 8, "heating_delay": 5, "rf_power": 87, "relay": 0,
         "flush": 3, "wifi_reset": False, "clock": "2026-01-01 00:00", "log": []}
if os.path.exists(state_path):
    with open(state_path) as f:
        state.update(json.load(f))

master, slave = os.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))


def read(n):
    data = b""
    while len(data) < n:
        data += os.read(master, n - len(data))
    return data


def reply(line):
    os.write(master, line.encode("utf-8") + b"\r\n")


def note(text):
    state["log"].append(state["clock"] + " " + text)
    with open(state_path, "w") as f:
        json.dump(state, f, indent=1)


def bcd(b):
    return (b >> 4) * 10 + (b & 0x0F)


try:
    while True:
        cmd = read(1)
        if cmd == b"j":
            reply(state["identity"])
        elif cmd == b"k":
            got = read(5)
            key = state["sn"][2:4] + state["sn"][6:10]
            ok = got[0] == ord(key[0]) + ord(key[1]) and got[1:] == key[2:].encode()
            reply("OK" if ok else "REFUSED")
        elif cmd == b"s":
            os.write(master, bytes([0, *state["password"], state["max_temp"], state["filtration"],
                                    state["heating_delay"], state["rf_power"], state["relay"],
                                    state["flush"]]))
        elif cmd == b"n":
            d = read(11)
            state.update(password=list(d[1:5]), max_temp=d[5], filtration=d[6],
                         heating_delay=d[7], rf_power=d[8], relay=d[9], flush=d[10])
            if d[0] & 0x80:
                state["wifi_reset"] = True
                note("local WiFi password reset")
            note("parameters stored")
            reply("OK")
        elif cmd == b"t":
            h, m, day, month, year = map(bcd, read(5))
            state["clock"] = "%04d-%02d-%02d %02d:%02d" % (2000 + year, month, day, h, m)
            note("clock set")
            reply("OK " + state["clock"])
        elif cmd == b"c":
            for line in state["log"]:
                reply(line)
            reply("END")
finally:
    if os.path.lexists(link):
        os.remove(link)
