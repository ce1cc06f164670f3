#!/usr/bin/env python3
"""Writes the level data beside this script: tiledata.dat, backs.dat, maps0..6.dat and s0..6.dat.

Every file is a table of little-endian u32 absolute offsets (entry i at 4*i), each pointing at an
entry that is RLE coded as GamePlay.ReadRLEVal reads it: byte pairs (count 1..255, value).
  tiledata.dat  entry 0: 208 LE shorts of TILEPROP_* bits per tile number
  backs.dat     entry d (map_district 0..7): w, h, h rows of w background frames
  mapsN.dat     entry L%10 of level L: block, floor, ladder sets, district, w, h,
                h rows of w tiles (main layer), h rows of w tiles (second layer)
  sN.dat        entry L%10 of level L: LE shorts length, size, spare, script[size]
The 65 levels (Training 0-9, Pimlico 10-21, Research 22-31, Army 32-42, Blimpy 43-51,
Deathtrap 52-64) all share one map and one script. Run: python3 data/make_levels.py
"""
import os, struct

here = os.path.dirname(os.path.abspath(__file__))
NUM_LEVELS = 65


def rle(data):
	out = bytearray()
	i = 0
	while i < len(data):
		n = 1
		while i + n < len(data) and n < 255 and data[i + n] == data[i]:
			n += 1
		out += bytes((n, data[i]))
		i += n
	return bytes(out)


def container(entries, payloads):
	"""entries: payload index per table entry; payloads: raw (uncoded) entries."""
	coded = [rle(p) for p in payloads]
	offs, pos = [], 4 * len(entries)
	for c in coded:
		offs.append(pos)
		pos += len(c)
	return b''.join(struct.pack('<I', offs[e]) for e in entries) + b''.join(coded)


def write(name, data):
	with open(os.path.join(here, name), 'wb') as f:
		f.write(data)


# tile numbers (DrawTile): 1..20 blocks, 22..25 floors, 26..28 ladders, 32..127 generic
BLOCK, FLOOR, LADDER_TOP, LADDER = 1, 22, 26, 27
SOLID, CLIMB = 1, 16	# TILEPROP_SOLID, TILEPROP_CLIMABLE
props = [0] * 208
for t in range(1, 21):
	props[t] = SOLID
for t in range(22, 26):
	props[t] = SOLID
props[LADDER_TOP] = SOLID | CLIMB	# top of a ladder: walked on, climbed down
props[27] = props[28] = CLIMB
write('tiledata.dat', container([0], [struct.pack('<208H', *props)]))

# backgrounds: every frame of the district's image (64, or 20 / 30 for 6 / 7) in a grid
backs = []
for w, h in [(8, 8)] * 6 + [(5, 4), (6, 5)]:
	backs.append(bytes([w, h]) + bytes(j * w + i for j in range(h) for i in range(w)))
write('backs.dat', container(range(8), backs))

# the map, 48 x 32 tiles (screen 40 x 30 + 2): floor at row 28, solid below; a ladder at
# x 8 up to a platform at row 22 (x 2..8); a one-tile wall at x 30..31 keeps the victim
# from walking to the exit, so the fireman must throw it over
W, H = 48, 32
tiles = [[0] * W for _ in range(H)]
for x in range(W):
	tiles[28][x] = FLOOR
	for y in range(29, H):
		tiles[y][x] = BLOCK
for x in range(2, 8):
	tiles[22][x] = FLOOR
tiles[22][8] = LADDER_TOP
for y in range(23, 28):
	tiles[y][8] = LADDER
tiles[27][30] = tiles[27][31] = BLOCK
level_map = bytes([0, 0, 0, 0, W, H]) + bytes(sum(tiles, [])) + bytes(W * H)

# the script (GamePlay.ProcessScript): objects at pixel x, feet y, group
SPT_END, SPT_JUMP, SPT_PAUSE, SPT_TASK = 100, 101, 106, 110
SPT_MISSION_FAILED, SPT_GRP_FAILIFKILLED, SPT_NUM_VICTIMS = 137, 151, 171
FIREMAN, TWONK, EXIT = 10, 11, 28
MSG_DARWIN_KILLED, TASKDEF_JUMP, MSGTYPE_ANY = 1 << 13, 0, 0
FEET = 27 * 16 + 15
script = [
	SPT_NUM_VICTIMS, 1,
	FIREMAN, 6 * 16 + 8, FEET, 1,
	FIREMAN, 4 * 16 + 8, 21 * 16 + 15, 1,	# a second one on the platform
	TWONK, 16 * 16 + 8, FEET, 2,
	EXIT, 42 * 16 + 8, FEET, 0,
	SPT_TASK, 0, 32, TASKDEF_JUMP, 1, 2, MSG_DARWIN_KILLED, MSGTYPE_ANY,	# victim killed: fail
	SPT_PAUSE, 1,	# 26: every frame, fail when the firemen are gone
	SPT_GRP_FAILIFKILLED, 1,
	SPT_JUMP, 26,
	SPT_MISSION_FAILED,	# 32
	SPT_END,
]
level_script = struct.pack('<3H', 3 + len(script), len(script), 0) + struct.pack('<%dh' % len(script), *script)

for n in range((NUM_LEVELS + 9) // 10):
	count = min(10, NUM_LEVELS - 10 * n)
	write('maps%d.dat' % n, container([0] * count, [level_map]))
	write('s%d.dat' % n, container([0] * count, [level_script]))
