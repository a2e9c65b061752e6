#!/usr/bin/env python3
"""Packs the base data tables (res/data/*.txt) into res/basedata.bytes, the file DataLoad reads.

Each NAME.txt is one table, NAME being its BaseVo class. Tab-separated, UTF-8; the first line names
the columns as name:type in the order that Vo's fromData reads them (type: int, float or string);
every other line is a row; empty lines and lines starting with # are skipped.

The packed file is, per table: the class name (string), the byte length of its rows (int), then
the rows. As ByteArray reads them: int = 4 bytes big-endian, float = the 4 big-endian bytes of an
IEEE single, string = 2-byte big-endian length and that many bytes of UTF-8.
Run: python3 res/data/pack.py
"""
import os
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
OUT = os.path.join(HERE, "..", "basedata.bytes")


def pack_string(text):
    data = text.encode("utf-8")
    return struct.pack(">H", len(data)) + data


WRITERS = {
    "int": lambda cell: struct.pack(">i", int(cell)),
    "float": lambda cell: struct.pack(">f", float(cell)),
    "string": pack_string,
}


def pack_table(path):
    with open(path, encoding="utf-8") as f:
        lines = [(number, line.rstrip("\r\n")) for number, line in enumerate(f, 1)]
    lines = [(number, line) for number, line in lines if line.strip() and not line.startswith("#")]
    types = [column.split(":")[1] for column in lines[0][1].split("\t")]
    rows = bytearray()
    for number, line in lines[1:]:
        cells = line.split("\t")
        if len(cells) != len(types):
            sys.exit("%s:%d: %d cells, the header has %d" % (path, number, len(cells), len(types)))
        for kind, cell in zip(types, cells):
            rows += WRITERS[kind](cell)
    name = os.path.splitext(os.path.basename(path))[0]
    return pack_string(name) + struct.pack(">i", len(rows)) + rows


def main():
    out = bytearray()
    for file_name in sorted(os.listdir(HERE)):
        if file_name.endswith(".txt"):
            out += pack_table(os.path.join(HERE, file_name))
    with open(OUT, "wb") as f:
        f.write(out)


if __name__ == "__main__":
    main()
