#!/usr/bin/env python3
"""Writes res.dat and language.{en-GB,fr-FR,de-DE,it-IT,es-ES} beside this script.

res.dat (layout in the comment above BoxImage.initialise, BoxImage.smae.cs): 182 assets, 33 palettes of one
plain colour each; every image a blank one-colour placeholder with at least its IMG_*_total_elements frames
(imagelabels.cs), all frames sharing one RLE block; the three HF font assets are RECTS fonts (BoxFont.readBin),
one box per glyph (accented Latin-1 letters, as in the built-in language names, map to their plain letter),
drawn in the font's colour (white unless the game sets one), so the palette colours are dark.

language.*: the text of every id 15..381 is the one its TXT_* name (src/gogo/gogogame.cs) spells, with the
same English text in all five files. Run: python3 data/make_res.py
"""
import colorsys, os, re, struct, unicodedata

here = os.path.dirname(os.path.abspath(__file__))
src = os.path.join(here, '..', 'src')

# ---- res.dat ----
labels = open(os.path.join(src, 'GG_CODE', 'images', 'imagelabels.cs')).read()
ids = {n: int(v) for n, v in re.findall(r'const short ((?:IMG|HF)_\w+) = (\d+);', labels) if not n.endswith('_total_elements')}
totals = {n[:-len('_total_elements')]: int(v) for n, v in re.findall(r'const short (\w+_total_elements) = (\d+);', labels)}
NUM_ASSETS, NUM_PALETTES = 182, 33
FONTS = {1: (10, 1, 5, 8, 6), 3: (14, 1, 7, 11, 8), 5: (16, 2, 8, 13, 9)}  # hf id: line, spacing, box w, cap h, lower h
SIZES = {0: (8, 10), 2: (8, 14), 4: (8, 16), 6: (256, 96), 11: (640, 48), 126: (160, 80), 178: (640, 48), 180: (32, 16)}
for i in (7, 8, 10, 96, 127, 165, 181):  # splash, level end, menu, map, island, win and reorientate screens
	SIZES[i] = (640, 480)

def rle(n):  # n pixels of palette index 1, as unCompressData's RLE reads them
	out = b'\x7f\x01' * (n // 129)
	n %= 129
	return out + (bytes([n - 2, 1]) if n >= 2 else b'\x80\x01' if n else b'')

ACCENTED = [(c, unicodedata.normalize('NFD', c)[0]) for c in map(chr, range(0xC0, 0x100)) if unicodedata.normalize('NFD', c)[0] < 'z' < c]

def font(line, spacing, w, cap, lower):
	glyphs = range(32, 128)
	data = bytes([0, 0, 4 << 5, spacing, line, len(glyphs), 0, len(ACCENTED)])
	data += b''.join(c.encode('utf-8') + bytes([ord(base), 0]) for c, base in ACCENTED)
	data += bytes(4 if c == 32 else w for c in glyphs) + bytes(len(glyphs))
	for c in glyphs:
		h = lower if chr(c).islower() else cap
		data += b'\x00' if c == 32 else bytes([1, line - 1 - h, ((w - 1) << 4) | (h - 1)])
	return bytes([0]) + len(data).to_bytes(3, 'little') + data

names = {v: k for k, v in ids.items()}
assets = []
for i in range(NUM_ASSETS):
	if i in FONTS:
		assets.append((0xFC, font(*FONTS[i])))
		continue
	w, h = SIZES.get(i, (16, 16))
	count = totals.get(names[i], 1)
	assets.append((i % NUM_PALETTES, struct.pack('<HHHB', count, w, h, 1) + bytes(2 * count) + rle(w * h)))

palettes = b''
for p in range(NUM_PALETTES):  # one dark colour per palette, BGR555 word with red in the low bits
	r, g, b = (int(c * 31) for c in colorsys.hsv_to_rgb(p / NUM_PALETTES, 0.6, 0.45))
	palettes += bytes([1]) + struct.pack('<H', (b << 10) | (g << 5) | r)

body, table, pos = b'', b'', 6 + 4 * NUM_ASSETS + len(palettes)
for t, data in assets:
	table += (pos + len(body)).to_bytes(3, 'little') + bytes([t])
	body += data
res = struct.pack('<HB', NUM_ASSETS, NUM_PALETTES) + table + palettes + body
res = (len(res) + 3).to_bytes(3, 'little') + res
open(os.path.join(here, 'res.dat'), 'wb').write(res)

# ---- language files ----
game = open(os.path.join(src, 'gogo', 'gogogame.cs')).read()
texts = {int(v): ' '.join(w.capitalize() for w in n.split('_')) for n, v in re.findall(r'const int TXT_(\w+) *= *(\d+);', game)}
records, offsets = b'', b''
for k, t in enumerate(range(15, 382)):
	utf = texts[t].encode('utf-8')
	offsets += struct.pack('>i', 367 * 4 + len(records) - 4 * k - 4)
	records += b'\x00\x00' + struct.pack('>H', len(utf)) + utf
payload = offsets + records
for locale in ('en-GB', 'fr-FR', 'de-DE', 'it-IT', 'es-ES'):
	open(os.path.join(here, 'language.' + locale), 'wb').write(struct.pack('>i', len(payload)) + payload)
