#!/usr/bin/env python3
# Cuts out of protoc's C# output every type that the hand sources already declare (same namespace and name), so
# generated/ holds only the types the tree lacks. Run from the repository root (protoc 3.21.12):
#   protoc -IProto/proto --csharp_out=/tmp/gen ipc.proto accountmanager.proto coresvc_ipc.proto \
#     client_anti_tamper.proto diagnostics.proto control_plane/common.proto
#   protoc -IProto/proto/ipc --csharp_out=/tmp/gen/epp ipc.proto
#   HAND=$(find Proto/src -name '*.cs' -not -name IpcReflection.2.cs)
#   for f in Ipc Accountmanager CoresvcIpc ClientAntiTamper Diagnostics Common; do
#     python3 Proto/proto/cut_known_types.py /tmp/gen/$f.cs Proto/generated/$f.cs $HAND; done
#   python3 Proto/proto/cut_known_types.py /tmp/gen/epp/Ipc.cs Proto/generated/Ipc/Ipc.cs $HAND
import re, sys
gen, out, hand = sys.argv[1], sys.argv[2], sys.argv[3:]
decl = re.compile(r'^\s*public\s+(?:(?:sealed|static|partial)\s+)*(?:class|enum)\s+(\w+)')
have = set()
for f in hand:
    ns = ''
    for l in open(f, encoding='utf-8-sig'):
        m = re.match(r'\s*namespace\s+([\w.]+)', l)
        if m: ns = m.group(1)
        m = decl.match(l)
        if m and m.group(1) != 'Types': have.add((ns, m.group(1)))
lines = open(gen, encoding='utf-8').read().split('\n')
ns = next((re.match(r'namespace ([\w.]+) \{', l).group(1) for l in lines if l.startswith('namespace ')), '')
ind = '  ' if ns else ''
top = re.compile('^' + ind + r'public (?:static partial class|sealed partial class|enum) (\w+)')
keep, i, cut = [], 0, []
while i < len(lines):
    m = top.match(lines[i])
    if m and (ns, m.group(1)) in have:
        while keep and (keep[-1].startswith(ind + '///') or keep[-1].startswith(ind + '[')):
            keep.pop()
        j = lines.index(ind + '}', i)
        i = j + 1
        if i < len(lines) and lines[i] == '': i += 1
        cut.append(m.group(1))
        continue
    keep.append(lines[i]); i += 1
s = '\n'.join(keep)
s = re.sub(r'(?m)^' + ind + r'#region (Enums|Messages)\n(?:[ \t]*\n)*' + ind + r'#endregion\n\n?', '', s)
open(out, 'w', encoding='utf-8').write(s)
print(out, 'cut:', len(cut), ' '.join(cut), file=sys.stderr)
