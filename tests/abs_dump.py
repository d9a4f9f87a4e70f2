#!/usr/bin/env python3
# Test input, not part of the product: an "external program" for 020 RunExternal. Reads the
# AtomBinaryStream (003) from standard input and appends what it got, as text, to the file argv[1].
import struct, sys
d, p = sys.stdin.buffer.read(), 0
def take(n):
    global p
    p += n
    return d[p - n:p]
def val(t):
    if t == 's': return take(struct.unpack('>i', take(4))[0]).decode().replace('\n', '\\n')
    f = {'b': '>B', 'i': '>i', 'l': '>q', 'f': '>f', 'd': '>d'}[t]
    return struct.unpack(f, take(struct.calcsize(f)))[0]
out, depth = ['%s %d' % (take(3).decode(), take(1)[0])], 0
while p < len(d):
    t = chr(take(1)[0])
    if t == '>':
        depth -= 1
        out.append('  ' * depth + '}')
        continue
    name = val('s')
    if t == '<':
        out.append('  ' * depth + name + ' {')
        depth += 1
    elif t.isupper():
        n = val('i')
        out.append('  ' * depth + '%s[%d] = %s' % (name, n, ' '.join(str(val(t.lower())) for _ in range(n))))
    else:
        out.append('  ' * depth + '%s = %s' % (name, val(t)))
with open(sys.argv[1], 'a', encoding='utf-8') as f:
    f.write('\n'.join(out) + '\n')
