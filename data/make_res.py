#!/usr/bin/env python3
"""Writes res.dat, language.{en-GB,fr-FR,de-DE,it-IT,es-ES} and sounds/ beside this script.

res.dat (layout in the comment above BoxImage.initialise, BoxImage.Methods.cs): 182 assets, 33 palettes of one
plain colour each; every image a blank one-colour placeholder with at least its IMG_*_total_elements frames
(imagelabels.cs), all frames sharing one RLE block; the three HF font assets are RECTS fonts (BoxFont.readBin)
with one rectangle per horizontal run of each letter's pixels, as ImageMagick's convert draws it from the DejaVu
Sans fonts (Debian's imagemagick and fonts-dejavu-core); accented Latin-1 letters, as in the built-in language
names, map to their plain letter. Text is drawn in the font's colour (white unless the game sets one), so the
palette colours are dark.

language.*: the text of every id 15..381 is the one its TXT_* name (src/GoGoRescue.cs) spells, in English;
the files other than en-GB mark each text with their language, as in "Play [fr]".

sounds/: a silent WAV for every name in Game.soundFiles. Run: python3 data/make_res.py
"""
import colorsys, os, re, struct, subprocess, unicodedata, wave

here = os.path.dirname(os.path.abspath(__file__))
src = os.path.join(here, '..', 'src')

# ---- res.dat ----
labels = open(os.path.join(src, 'imagelabels.cs')).read()
ids = {n: int(v) for n, v in re.findall(r'const short ((?:IMG|HF)_\w+) = (\d+);', labels) if not n.endswith('_total_elements')}
totals = {n[:-len('_total_elements')]: int(v) for n, v in re.findall(r'const short (\w+_total_elements) = (\d+);', labels)}
NUM_ASSETS, NUM_PALETTES = 182, 33
FONTS = {1: ('DejaVu-Sans', 12, 'SML'), 3: ('DejaVu-Sans-Bold', 14, 'LRG'), 5: ('DejaVu-Sans-Bold', 15, 'GAME')}  # hf id: face, pixel size, FONT_* name
game = open(os.path.join(src, 'GoGoRescue.cs')).read()
SPACES = {k: int(v) for k, v in re.findall(r'const int FONT_(\w+SPACE) = (-?\d+);', game)}
SIZES = {0: (8, 10), 2: (8, 14), 4: (8, 16), 6: (256, 96), 11: (640, 48), 126: (160, 80), 178: (640, 48), 180: (32, 16)}
for i in (7, 8, 10, 96, 127, 165, 181):  # splash, level end, menu, map, island, win and reorientate screens
	SIZES[i] = (640, 480)

def rle(n):  # n pixels of palette index 1, as unCompressData's RLE reads them
	out = b'\x7f\x01' * (n // 129)
	n %= 129
	return out + (bytes([n - 2, 1]) if n >= 2 else b'\x80\x01' if n else b'')

ACCENTED = [(c, unicodedata.normalize('NFD', c)[0]) for c in map(chr, range(0xC0, 0x100)) if unicodedata.normalize('NFD', c)[0] < 'z' < c]

def glyph(face, px, c):  # the lit pixels (x, y) of c drawn by ImageMagick without anti-aliasing, baseline at y 20
	text = {'%': '%%', '\\': '\\\\', '@': '\\@'}.get(c, c)
	gray = subprocess.run(['convert', '-size', '32x28', 'xc:black', '-font', face, '-pointsize', str(px), '+antialias', '-fill', 'white',
		'-annotate', '+4+20', text, '-threshold', '50%', '-depth', '8', 'gray:-'], capture_output=True, check=True).stdout
	return [(i % 32, i // 32) for i, v in enumerate(gray) if v > 127]

def font(face, px, name):  # Game.InitFonts narrows each font by its FONT_*SPACE values: add them back, for a 1 pixel gap
	glyphs = range(32, 128)
	pixels = {c: glyph(face, px, chr(c)) for c in glyphs if 32 < c < 127}
	top = min(y for p in pixels.values() for x, y in p)
	line = max(y for p in pixels.values() for x, y in p) - top + 2 - SPACES.get(name + '_LINESPACE', 0)
	spacing = 1 - SPACES[name + '_CHARSPACE']
	data = bytes([0, 0, 4 << 5, spacing, line, len(glyphs), 0, len(ACCENTED)])
	data += b''.join(c.encode('utf-8') + bytes([ord(base), 0]) for c, base in ACCENTED)
	left = {c: min(x for x, y in p) for c, p in pixels.items()}
	data += bytes(max(x for x, y in pixels[c]) - left[c] + 1 if c in pixels else round(px * 0.32) for c in glyphs) + bytes(len(glyphs))
	for c in glyphs:
		lit = {(x - left[c], y - top) for x, y in pixels.get(c, [])}
		runs = [(x, y, w) for x, y in sorted(lit) if (x - 1, y) not in lit for w in [next(w for w in range(1, 33) if (x + w, y) not in lit)]]
		assert all(x < 16 and y < 16 and w <= 16 for x, y, w in runs), (face, chr(c))
		data += bytes([len(runs)]) + b''.join(bytes([(x << 4) | y, ((w - 1) << 4)]) for x, y, w in runs)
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
texts = {int(v): ' '.join(w.capitalize() for w in n.split('_')) for n, v in re.findall(r'const int TXT_(\w+) *= *(\d+);', game)}
for locale in ('en-GB', 'fr-FR', 'de-DE', 'it-IT', 'es-ES'):
	mark = '' if locale == 'en-GB' else ' [' + locale[:2] + ']'  # shows which file was chosen
	records, offsets = b'', b''
	for k, t in enumerate(range(15, 382)):
		utf = (texts[t] + mark).encode('utf-8')
		offsets += struct.pack('>i', 367 * 4 + len(records) - 4 * k - 4)
		records += b'\x00\x00' + struct.pack('>H', len(utf)) + utf
	payload = offsets + records
	open(os.path.join(here, 'language.' + locale), 'wb').write(struct.pack('>i', len(payload)) + payload)

# ---- sound files ----
consts = {n: int(v) for n, v in re.findall(r'const int (SFX_APPEAR|SFX_SCREEB_THROWN_2) *= *(\d+);', game)}
os.makedirs(os.path.join(here, 'sounds'), exist_ok=True)
for i in range(consts['SFX_SCREEB_THROWN_2'] + 1):  # the names Game.InitApp gives: tunes below SFX_APPEAR, then effects
	with wave.open(os.path.join(here, 'sounds', ('tune' if i < consts['SFX_APPEAR'] else 'sfx') + str(i) + '.wav'), 'wb') as w:
		w.setnchannels(1)
		w.setsampwidth(1)
		w.setframerate(8000)
		w.writeframes(b'\x80' * 800)  # 0.1 s of silence
