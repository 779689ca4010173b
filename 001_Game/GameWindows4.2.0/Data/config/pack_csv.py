#!/usr/bin/env python3
# Packs the plain tables in csv/ into csv.byte, the data pack that LogicData.LoadCSV reads.
# Each csv/<path>.csv is one table, named in the pack as <path>.csv with '\' separators (e.g. map\ectype.csv).
# Its first line names the columns as Field:type in the order the record's Deserialize reads them;
# types: int, long, float, bool, string, and lists int[], float[], string[] (items separated by ';').
# Layout (little-endian, strings as .NET BinaryWriter: 7-bit length + UTF-8):
#   string "csv ver", uint32 version (1), int32 body length, body;
#   body = int32 table count, then per table: int32 length, string table name, int32 row count, rows.
import csv, io, os, struct, sys

def s(v):
    b = v.encode('utf-8'); n = len(b); out = bytearray()
    while n >= 0x80:
        out.append((n & 0x7F) | 0x80); n >>= 7
    out.append(n)
    return bytes(out) + b

SCALAR = {'int': lambda v: struct.pack('<i', int(v or 0)), 'long': lambda v: struct.pack('<q', int(v or 0)),
          'float': lambda v: struct.pack('<f', float(v or 0)), 'bool': lambda v: struct.pack('<?', v.strip().lower() in ('1', 'true')),
          'string': s}

def cell(t, v):
    if t.endswith('[]'):
        items = [x for x in v.split(';') if x != ''] if v else []
        return struct.pack('<i', len(items)) + b''.join(SCALAR[t[:-2]](x) for x in items)
    return SCALAR[t](v)

def table(name, path):
    with open(path, newline='', encoding='utf-8') as f:
        rows = list(csv.reader(f))
    cols = [c.split(':') for c in rows[0]] if rows and rows[0] != [] else []
    body = s(name) + struct.pack('<i', len(rows) - 1)
    for r in rows[1:]:
        r = r + [''] * (len(cols) - len(r))
        body += b''.join(cell(t, v) for (n, t), v in zip(cols, r))
    return struct.pack('<i', len(body)) + body

def main():
    here = os.path.dirname(os.path.abspath(__file__))
    src = os.path.join(here, 'csv')
    tables = []
    for d, _, files in sorted(os.walk(src)):
        for fn in sorted(files):
            if fn.endswith('.csv'):
                rel = os.path.relpath(os.path.join(d, fn), src).replace(os.sep, '\\')
                tables.append(table(rel, os.path.join(d, fn)))
    body = struct.pack('<i', len(tables)) + b''.join(tables)
    with open(os.path.join(here, 'csv.byte'), 'wb') as f:
        f.write(s('csv ver') + struct.pack('<I', 1) + struct.pack('<i', len(body)) + body)
    print('%d tables -> csv.byte' % len(tables))

if __name__ == '__main__':
    main()
