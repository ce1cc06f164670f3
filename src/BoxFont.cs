public partial class BoxFont
{
	private const bool BOXFONT_DEBUG = false;
	private const bool BOXFONT_DEBUG_FULL = false;

	// choose whether fonts support colours and can have separate
	// text & background colours specified or whether they use
	// a standard 2bit transparency
	private const bool BOXFONT_COLORS = false;

	// choose which drawing style to use:
	// RECTS = draws font as set of rectangles
	// STRIPS = depacks PNG glyphs and draws on Graphics Rasters
	// BoxImage = specified BoxImage Colour processing
	private const bool HF_RECTS = true;
	private const bool HF_STRIPS = false;
	private const bool HF_BoxImage = true;
	private const bool HF_PACKED = false;

	private const bool noColourLookup = false;	// disable standard colour lookup code


	// choose whether to use a nbsp in front of punctuation marks at end of lines
	private const bool nbspBeforePunctuation = true;
	/// <summary>
	/// Characters that doLinebreaks treats as glued to the word before them: a space followed by
	/// one of these is not used as a break point, so the mark does not start a line on its own.
	/// </summary>
	private const string nbspPunctuationMarks = "!?;:@/-";

	/// <summary>
	/// BYTEMASK turns a signed byte into 0..255. CHARMASK keeps the low 16 bits of a char code.
	/// </summary>
	private const int BYTEMASK = 0xff;
	private const int CHARMASK = 0xffff;
	private const int INTERLINESPACE = 0;

	/// <summary>
	/// Status flags that drawText ORs into its return value. They sit above the height field (bits
	/// 0..9) and the max-width field (bits 10..19).
	/// </summary>
	public const int BOXFONT_CANSCROLLUP = 0x200000;
	public const int BOXFONT_CANSCROLLDOWN = 0x400000;
	/// <summary>
	/// Matches the 10-bit mask that callers use to read the height field from drawText's return
	/// value.
	/// </summary>
	public const int BOXFONT_HEIGHT = 1023;

	// header bytes in front of every font string
	private const int META = 4;
	/// <summary>
	/// Layout of the 4-byte header that doLinebreaks writes: byte 0 is the high byte of the wrap
	/// width, byte 1 the low byte, and byte 2 the line count.
	/// </summary>
	private const int META_WIDE_HI = 0;
	private const int META_WIDE_LO = 1;
	private const int META_LINES = 2;

	/// <summary>
	/// Packed byte codes for line feed, carriage return and space. bXTEND is the high bit that
	/// marks an extended glyph code.
	/// </summary>
	private const sbyte bLF = 10;
	private const sbyte bCR = 13;
	private const sbyte bSPACE = 32;
	private const sbyte bXTEND = -128;

	// text anchors
	private const int HCENTER = 1;
	private const int VCENTER = 2;
	private const int LEFT = 4;
	private const int RIGHT = 8;
	private const int TOP = 16;
	private const int BOTTOM = 32;
	private const int VBASELINE = 64;

	/// <summary>
	/// Static, so it is shared by every instance. It is set only through setInputStream.
	/// </summary>
	private static DataInputStream stream = null;
	private static int first_res = 0;
	/// <summary>
	/// DEFAULT_BOXIMAGE_BUFFERSIZE is passed to setFrameBuffer. FLAG_BOXIMAGE_NO_RT_DEPACK (-1) as
	/// a buffer size selects the other createBoxImage call and sets no frame buffer.
	/// COLOUR_NO_CHANGE has the same value as COLOUR_WHITE, so passing COLOUR_WHITE to a
	/// constructor skips recolouring.
	/// </summary>
	private static int DEFAULT_BOXIMAGE_BUFFERSIZE = 32;
	private static int FLAG_BOXIMAGE_NO_RT_DEPACK = -1;
	private static int COLOUR_NO_CHANGE = -1;

	/// <summary>
	/// Glyph sheet that drawGlyph uses when typeOfFont is TYPE_OF_FONT_BoxImage. It is created only
	/// by setupBoxFontBoxImage.
	/// </summary>
	public BoxImage iBoxImage;

	// glyphs_std is the number of standard fonts
	// glyphs_all is glyphs_std + glyphs_extra
	// glyphs_extra is the number of additional fonts (form 128 to 128+extra)
	private Image glyphs;
	private Image[] glyphStrips;
	private int numStrips;

	/// <summary>
	/// Read from the font header by readBin. glyphs_all is the count of real glyphs. Extended
	/// composite characters come after it in gwidth.
	/// </summary>
	private int glyphs_std;
	private int glyphs_extra;
	private int glyphs_all;

	/// <summary>
	/// Raw advance width per glyph, without char spacing. Entries from glyphs_all onward hold the
	/// width of each extended composite character, in extend_map order.
	/// </summary>
	private sbyte[] gwidth;

	/// <summary>
	/// Width per packed byte code, with char_spacing already added. The width loops use it so they
	/// avoid calling getWidth. Codes 0..31 stay 0, so control characters add no width.
	/// </summary>
	public sbyte[] cwidth;

	/// <summary>
	/// Pairs of chars. The even entry is a character's two-byte UTF-8 key (see getFromString). The
	/// odd entry is font_num &lt;&lt; 8 | glyph_num: two glyph codes that are drawn on top of each
	/// other.
	/// </summary>
	private char[] extend_map = null;

	/// <summary>
	/// offsets[g] is added to y when glyph g is drawn, to place it vertically.
	/// </summary>
	private sbyte[] heights;
	private sbyte[] offsets;

	// used for rects method:
	private sbyte[] xpos;
	private sbyte[] ypos;
	/// <summary>
	/// rects[g] is the rectangle count of glyph g. rectdata[g] holds two nibble-packed bytes per
	/// rectangle, which drawGlyph decodes.
	/// </summary>
	private byte[] rects;
	private sbyte[][] rectdata;
	private int color = 0xffffff;

	/// <summary>
	/// Used by setCurrentColor. When fntImage is set, a colour index picks one of its images
	/// instead of recolouring.
	/// </summary>
	int numShades = 0;
	int curShade = 0;
	Image[] fntImage = null;

	private int line_spacing; // pixel line spacing
	private int char_spacing; // pixel char spacing
	private int chars_extend; // num extended chars

	/// <summary>
	/// Extra pixels set by setCharSpacing and setLineSpacing. They are added to every character
	/// advance and to every line step.
	/// </summary>
	private int extra_horiz;
	private int extra_vert;

	/// <summary>
	/// Clip saved by saveClip at the start of drawing and put back by restoreClip. clipR and clipB
	/// are its right and bottom edges, which mergeClip intersects against.
	/// </summary>
	private int clipX;
	private int clipY;
	private int clipW;
	private int clipH;
	private int clipR;
	private int clipB;

	/// <summary>
	/// Height of a single line, not of any particular text.
	/// </summary>
	internal int Height {
		get {
			return getHeight();
		}
	}

	/// <summary>
	/// Without fntImage, index 0 means white and index n uses colourSet[n-1], with element [1] as
	/// the first colour and [0] as the second. colourSet must therefore be set for any index above
	/// 0. With fntImage, an out-of-range index falls back to 0.
	/// </summary>
	internal void setCurrentColor(int index)
	{
		if (fntImage == null)
		{
			if (index == 0)
			{
				applyColour(0xffffff, 0);
				return;
			}
			applyColour(colourSet[index - 1][1] & 0xffffff,
					colourSet[index - 1][0] & 0xffffff);
			return;
		}
		if (index < 0 || index >= fntImage.Length)
		{
			index = 0;
		}
		curShade = index;
		glyphs = fntImage[curShade];
	}//-------------------------------------------------------------------------

	private void generateColors(InputStream ist, int[][] colData)
	{
	}

	//-------------------------------------------------------------------------

	private System.Random random = new System.Random();
	/// <summary>
	/// Colour pairs supplied to the BoxFont(string, int[][]) constructor and read by
	/// setCurrentColor.
	/// </summary>
	private int[][] colourSet;

	private void recolourPalette(sbyte[] pngdata, sbyte[] paldata, int offset, int size, int colB, int colF)
	{
	}

	//	-----------------------------------------------
	// create a new BoxFont
	internal BoxFont(InputStream stream)
		: this(stream, null)
	{
	}

	// rectColour used if font is using pixelBalls
	private int rectColour = 0xffffff; // (alpha << 24) + RRGGBB default white opaque

	/// <summary>
	/// Set by readBin from the top three bits of the type byte. It stays -1 if no font data was
	/// read.
	/// </summary>
	private int typeOfFont = -1; // not defined yet

	private const int TYPE_OF_FONT_BoxImage = 1;
	private const int TYPE_OF_FONT_PACKED = 2;
	private const int TYPE_OF_FONT_STRIPPED = 3;
	private const int TYPE_OF_FONT_RECTS = 4;

	internal BoxFont(InputStream stream, int[][] colors)
	{
	}

	/// <summary>
	/// Reads only the font metrics and creates no BoxImage, so it suits fonts drawn as rectangles.
	/// </summary>
	public BoxFont(string file)
	{
		readBin(file);
	}

	public BoxFont(string file, int[][] colors)
	{
		readBin(file);
		colourSet = colors;
	}

	/// <summary>
	/// For a RECTS font the value is stored as given, without decodeColour. A named negative colour
	/// is therefore not translated on this path.
	/// </summary>
	internal void applyColour(int inColour)
	{
		if (typeOfFont == TYPE_OF_FONT_RECTS)
		{
			rectColour = inColour;
			return;
		}
		applyColour(inColour, inColour, 0xff, false);
	}

	internal void applyColour(int inColour, int inColour2)
	{
		if (typeOfFont == TYPE_OF_FONT_RECTS)
		{
			rectColour = inColour;
			return;
		}
		applyColour(inColour, inColour2, 0xff, false);
	}

	/// <summary>
	/// The third colour is used only for RECTS fonts. Other font types get the first two colours.
	/// </summary>
	internal void applyColour(int inColour, int inColour2, int inRectColour)
	{
		if (typeOfFont == TYPE_OF_FONT_RECTS)
		{
			rectColour = inRectColour;
			return;
		}
		applyColour(inColour, inColour2, 0xff, false);
	}

	// --------------------------------------------------------
	private const int COLOUR_WHITE = -1;
	private const int COLOUR_RED = -2;
	private const int COLOUR_GREEN = -3;
	private const int COLOUR_BLUE = -4;
	private const int COLOUR_YELLOW = -5;
	private const int COLOUR_MAGENTA = -6;
	private const int COLOUR_CYAN = -7;
	private const int COLOUR_LIGHT_GREY = -8;
	private const int COLOUR_MID_GREY = -9;
	private const int COLOUR_MID_GREY_INVERSE = -10;
	private const int COLOUR_DARK_GREY = -11;
	private const int COLOUR_BLACK = -12;
	private const int COLOUR_DARK_GREY_INVERSE = -13;
	private const int COLOUR_BLACK_INVERSE = -14;

	/// <summary>
	/// Bit 24, above the RGB bits. decodeColour sets it and applyColour reads it back to request
	/// inverted shading.
	/// </summary>
	private const int SHADING_INVERT_FLAG = 0x1000000;

	/// <summary>
	/// Non-negative values pass through unchanged. A negative value outside the named table keeps
	/// its own low 24 bits: for example, -15 (0xFFFFFFF1) gives 0xFFFFF1 with no invert.
	/// </summary>
	private int decodeColour(int inColour)
	{
		if (inColour >= 0)
		{
			return inColour;
		}
		int inRed = (inColour >> 16) & 0xff;
		int inGreen = (inColour >> 8) & 0xff;
		int inBlue = (inColour) & 0xff;
		bool inInvert = false;

		switch (inColour)
		{
			case COLOUR_WHITE:
				inRed = 0xff;
				inGreen = 0xff;
				inBlue = 0xff; break;
			case COLOUR_RED:
				inRed = 0xff;
				inGreen = 48;
				inBlue = 48; break;
			case COLOUR_GREEN:
				inRed = 48;
				inGreen = 0xff;
				inBlue = 48; break;
			case COLOUR_BLUE:
				inRed = 64;
				inGreen = 64;
				inBlue = 0xff; break;
			case COLOUR_YELLOW:
				inRed = 0xff;
				inGreen = 240;
				inBlue = 32; break;
			case COLOUR_MAGENTA:
				inRed = 0xff;
				inGreen = 32;
				inBlue = 0xff; break;
			case COLOUR_CYAN:
				inRed = 32;
				inGreen = 0xff;
				inBlue = 0xff; break;
			case COLOUR_LIGHT_GREY:
				inRed = 176;
				inGreen = 176;
				inBlue = 176; break;
			case COLOUR_MID_GREY:
				inRed = 128;
				inGreen = 128;
				inBlue = 128; break;
			case COLOUR_MID_GREY_INVERSE:
				inInvert = true;
				inRed = 128;
				inGreen = 128;
				inBlue = 128; break;
			case COLOUR_DARK_GREY:
				inInvert = false;
				inRed = 80;
				inGreen = 80;
				inBlue = 80; break;
			case COLOUR_BLACK:
				inInvert = false;
				inRed = 0;
				inGreen = 0;
				inBlue = 0; break;
			case COLOUR_DARK_GREY_INVERSE:
				inInvert = true;
				inRed = 176;
				inGreen = 176;
				inBlue = 176; break;
			case COLOUR_BLACK_INVERSE:
				inInvert = true;
				inRed = 0xff;
				inGreen = 0xff;
				inBlue = 0xff; break;
		}
		// Rebuild 0xRRGGBB. For example, COLOUR_BLACK_INVERSE gives 0xFFFFFF, plus 0x1000000 for
		// the invert flag, making 0x1FFFFFF.
		int outColour = inBlue;
		outColour += (inGreen << 8);
		outColour += (inRed << 16);
		if (inInvert)
		{
			outColour += SHADING_INVERT_FLAG;
		}

		return outColour;
	}

	/// <summary>
	/// Both colours are decoded first. Only the first colour's invert flag counts. The path then
	/// depends on typeOfFont, so readBin must already have run.
	/// </summary>
	private void applyColour(int inColour, int inColour2, int alpha, bool invert_in)
	{
		int colRGB = decodeColour(inColour);
		int colRGB2 = decodeColour(inColour2);

		int red = (colRGB >> 16) & 0xff;
		int green = (colRGB >> 8) & 0xff;
		int blue = (colRGB) & 0xff;
		bool invert = (colRGB & SHADING_INVERT_FLAG) > 0;
		int colRed = (colRGB2 >> 16) & 0xff;
		int colGreen = (colRGB2 >> 8) & 0xff;
		int colBlue = (colRGB2) & 0xff;

		if (typeOfFont == TYPE_OF_FONT_BoxImage)
		{
			// Channels are scaled down for BoxImage as (c + 1) >> 3. For example, 255 becomes 32,
			// 128 becomes 16 and 0 stays 0.
			red++;
			green++;
			blue++;
			red >>= 3;
			green >>= 3;
			blue >>= 3;
			colRed++;
			colGreen++;
			colBlue++;
			colRed >>= 3;
			colGreen >>= 3;
			colBlue >>= 3;

			int colInvert = 0;
			if (invert)
			{
				colInvert = 0x1000000;
			}

			// The modification list is cleared before one colour transform is added. The invert
			// bit travels on the first colour only.
			iBoxImage.clearModificationList();
			iBoxImage.modColours((colInvert + (red << 16) + (green << 8) + blue),
					((colRed << 16) + (colGreen << 8) + colBlue),
					0,
					alpha,
					BoxImage.BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS);
			return;
		}

		// RECTS code for devices with less memory and less speed.
		if (invert)
		{
			red = 0xff - red;
			green = 0xff - green;
			blue = 0xff - blue;
		}
		rectColour = (alpha << 24) + (red << 16) + (green << 8) + blue;
	}

	public BoxFont(string file, int imageNum)
	{
		setupBoxFont(file, imageNum, COLOUR_NO_CHANGE, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
	}

	public BoxFont(string file, int imageNum, int colour)
	{
		setupBoxFont(file, imageNum, colour, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
	}

	public BoxFont(string file, int imageNum, int colour, bool useMIDP)
	{
		useMIDP = true;
		if (useMIDP)
		{
			setupBoxFont(file, imageNum, colour, FLAG_BOXIMAGE_NO_RT_DEPACK, null);
		}
		else
		{
			setupBoxFont(file, imageNum, colour, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
		}
	}

	/// <summary>
	/// A buffer size of 0 is harmless here because a non-null sharedBuffer makes
	/// setupBoxFontBoxImage share that font's frame buffer instead of sizing a new one.
	/// </summary>
	public BoxFont(string file, int imageNum, int colour, BoxFont sharedBuffer)
	{
		setupBoxFont(file, imageNum, colour, 0, sharedBuffer);
	}

	public BoxFont(string file, int imageNum, int colour, int bufferSize)
	{
		setupBoxFont(file, imageNum, colour, bufferSize, null);
	}

	public BoxFont(string file, int imageNum, int colour, int bufferSize, BoxFont sharedBuffer)
	{
		setupBoxFont(file, imageNum, colour, bufferSize, sharedBuffer);
	}

	/// <summary>
	/// readBin must run before setupBoxFontBoxImage, because applyColour picks its path from the
	/// typeOfFont that readBin sets.
	/// </summary>
	private void setupBoxFont(string file, int imageNum, int colour, int bufferSize, BoxFont sharedBuffer)
	{
		readBin(file);	// open the font file
		setupBoxFontBoxImage(imageNum, colour, colour, bufferSize, sharedBuffer);
	}

	// -----------
	public BoxFont(int hfNum, int imageNum)
	{
		// When the image asset's type is -2, only the font metrics are read and no BoxImage is
		// created.
		if (BoxALApplication.getAssetType(imageNum) == -2)
		{
			readBin(hfNum);
		}
		else
		{
			setupBoxFont(hfNum, imageNum, COLOUR_NO_CHANGE, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
		}

	}

	public BoxFont(int hfNum, int imageNum, int colour)
	{
		setupBoxFont(hfNum, imageNum, colour, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
	}

	public BoxFont(int hfNum, int imageNum, int colour, bool useMIDP)
	{
		useMIDP = true;
		if (useMIDP)
		{
			setupBoxFont(hfNum, imageNum, colour, FLAG_BOXIMAGE_NO_RT_DEPACK, null);
		}
		else
		{
			setupBoxFont(hfNum, imageNum, colour, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
		}
	}


	/// <summary>
	/// Unlike the overloads above, this one keeps useMIDP as passed and applies separate first and
	/// second colours.
	/// </summary>
	public BoxFont(int hfNum, int imageNum, int colour, int colour2, bool useMIDP)
	{
		if (useMIDP)
		{
			setupBoxFont(hfNum, imageNum, colour, colour2, FLAG_BOXIMAGE_NO_RT_DEPACK, null);
		}
		else
		{
			setupBoxFont(hfNum, imageNum, colour, colour2, DEFAULT_BOXIMAGE_BUFFERSIZE, null);
		}
	}

	public BoxFont(int hfNum, int imageNum, int colour, BoxFont sharedBuffer)
	{
		setupBoxFont(hfNum, imageNum, colour, 0, sharedBuffer);
	}

	public BoxFont(int hfNum, int imageNum, int colour, int bufferSize)
	{
		setupBoxFont(hfNum, imageNum, colour, bufferSize, null);
	}

	public BoxFont(int hfNum, int imageNum, int colour, int bufferSize, BoxFont sharedBuffer)
	{
		setupBoxFont(hfNum, imageNum, colour, bufferSize, sharedBuffer);
	}

	// ---------------

	private void setupBoxFont(int hfNum, int imageNum, int colour, int bufferSize, BoxFont sharedBuffer)
	{
		setupBoxFont(hfNum, imageNum, colour, colour, bufferSize, sharedBuffer);
	}

	private void setupBoxFont(int hfNum, int imageNum, int colour, int colour2, int bufferSize, BoxFont sharedBuffer)
	{
		readBin(hfNum);
		setupBoxFontBoxImage(imageNum, colour, colour2, bufferSize, sharedBuffer);
	}

	/// <summary>
	/// Order of steps: create the image, give it a frame buffer (or share one), apply any colour,
	/// then call finalise. Colour changes are made before finalise.
	/// </summary>
	private void setupBoxFontBoxImage(int imageNum, int colour, int colour2, int bufferSize, BoxFont sharedBuffer)
	{
		if (bufferSize == FLAG_BOXIMAGE_NO_RT_DEPACK)
		{
			iBoxImage = BoxImage.createBoxImage(imageNum, 80);
		}
		else
		{
			iBoxImage = BoxImage.createBoxImage(imageNum, 20);
			// When sharing, the other font's iBoxImage must already exist, so that font has to be
			// built with a BoxImage first.
			if (sharedBuffer != null)
			{
				iBoxImage.shareframebuffer(sharedBuffer.iBoxImage);
			}
			else
			{
				iBoxImage.setFrameBuffer(bufferSize);
			}
		}
		if (colour != COLOUR_NO_CHANGE)
		{
			applyColour(colour, colour2);
		}
		iBoxImage.finalise();
	}

	//-------------------

	private void readBin(InputStream ins)
	{
		int i, j;
		int temp = -1;
		temp = ins.read();
		temp = ins.read();

		// FONT TYPE BIT:
		temp = ins.read() & BYTEMASK;
		// Top three bits give the type. For example, 0x20 gives 1 (BoxImage) and 0x80 gives 4
		// (RECTS).
		typeOfFont = temp >> 5;

		char_spacing = ins.read();
		line_spacing = ins.read();
		glyphs_std = ins.read();
		glyphs_extra = ins.read();
		glyphs_all = glyphs_std + glyphs_extra;
		chars_extend = ins.read();
		extend_map = new char[chars_extend << 1];

		char character;
		sbyte font_num;
		sbyte glyph_num;

		sbyte[] extm = new sbyte[chars_extend << 2];
		ins.read(extm);

		// Sized past glyphs_all so the composite widths computed below fit after the real glyph
		// widths.
		gwidth = new sbyte[glyphs_all + chars_extend];
		ins.read(gwidth, 0, glyphs_all);
		offsets = new sbyte[glyphs_all];
		ins.read(offsets, 0, glyphs_all);

		rects = new byte[glyphs_all];
		rectdata = new sbyte[glyphs_all][];
		for (i = 0; i < glyphs_all; i++)
		{
			int numRects = ins.read();

			rects[i] = (byte)numRects;

			if (numRects > 0)
			{
				rectdata[i] = new sbyte[numRects << 1];
				ins.read(rectdata[i], 0, numRects << 1);
			}
		}

		// extended characters
		i = 0;
		j = glyphs_all;
		int extp = 0;
		// Each extended entry is four bytes: a char high byte, a char low byte and two glyph
		// codes. The composite width is the larger of the two component widths. char_spacing is
		// subtracted because getWidth adds it, and gwidth holds raw widths.
		while (i < (chars_extend << 1))
		{
			// <char> <font> <glyph>
			character = (char)((((((int)extm[extp++]) & 0xff) << 8) + (((int)extm[extp++]) & 0xff)) & CHARMASK);
			font_num = extm[extp++];
			glyph_num = extm[extp++];
			gwidth[j++] = (sbyte)((System.Math.Max(getWidth(font_num), getWidth(glyph_num)) - char_spacing) & BYTEMASK);
			extend_map[i++] = character;
			extend_map[i++] = (char)((((((int)font_num) & 0xff) << 8) + (((int)glyph_num) & 0xff)) & CHARMASK);
		}

		// Precomputed before any drawing, after gwidth is complete, because composite widths come
		// from the part of gwidth filled just above.
		cwidth = new sbyte[BYTEMASK];
		for (i = 32; i < 128 + glyphs_extra + chars_extend; i++)
		{
			cwidth[i] = (sbyte)(getWidth((sbyte)i) & 0xff);
		}
	}

	private static void debugout(string output)
	{
	}

	//-------------------
	private void readBin(string file)
	{
		InputStream ins = null;
		try
		{
			ins = InputStream.getResourceAsStream(file + (".hf"));
			readBin(ins);

		}
		catch (System.Exception)
		{
		}
		finally
		{
			try
			{
				if (ins != null)
				{
					ins.close();
				}
			}
			catch (System.IO.IOException)
			{
			}
		}
		ins = null;
	}

	//--------------------------------------------
	private void readBin(int hfAssetNum)
	{
		try
		{
			// for assets extracted from BoxImages:
			sbyte[] wholeBuffer = BoxALApplication.loadAsset(hfAssetNum);
			ByteArrayInputStream bais = new ByteArrayInputStream(wholeBuffer);
			bais.bytearrayreadposn = BoxALApplication.loadAsset_offset;

			readBin(bais);

		}
		catch (System.Exception)
		{
		}

	}
	//------------------------------------------

	internal static void setInputStream(InputStream dis, int offset)
	{
		stream = new DataInputStream(dis);
		first_res = offset;
	}


	internal void setColor(int clr)
	{
		color = clr;
	}

	//-------------------
	internal sbyte[] getFromRes(int str_num)
	{
		sbyte[] res;
		res = getFromString(BoxALApplication.bab(str_num));
		return res;
	}


	// ------------------
	internal sbyte[] getFromString(string s)
	{
		if (s == null)
		{
			return null;
		}
		int length = s.Length;
		int i, j;

		char[] c = new char[length];
		sbyte[] packed = new sbyte[length + 4];

		SupportClass.GetCharsFromString(s, 0, length, ref c, 0);

		for (i = 0; i < length; i++)
		{
			if (c[i] < 128)
			{
				if (c[i] < 32 + glyphs_std)
				{
					packed[i + 4] = (sbyte)(c[i] & 127);
				}
			}
			else
			{
				// extended character
				// find font and glyph num
				c[i] = (char)(0xc080 | ((c[i] << 2) & 0x1f00) | (c[i] & 0x003f));
				for (j = 0; j < (chars_extend << 1); j += 2)
				{
					if (c[i] == extend_map[j])
					{
						packed[i + 4] = (sbyte)(0x80 + (j >> 1) + glyphs_extra);
						break;
					}
				}
			}
		}
		return packed;
	}

	//---------------------
	internal string toString(sbyte[] b)
	{
		return toString(b, 4, b.Length - 4);
	}

	//-------------------
	private string toString(sbyte[] b, int offset, int length)
	{
		int i, ch;

		char[] c = new char[length];
		for (i = 0; i < length; i++)
		{
			ch = ((int)b[offset + i]) & 0xff;
			if (ch < 128)
			{
				c[i] = (char)(b[offset + i] & 127);
			}
			else
			{
				// extended character
				// convert and find correct char
				c[i] = extend_map[((sbyte)(b[offset + i] ^ 0x80) - glyphs_extra) << 1];
				c[i] = (char)(((c[i] & 0x1f00) >> 2) | (c[i] & 0x003f));
			}
		}
		return new string(c);
	}

	//-------------------
	internal int getWidth(sbyte b)
	{
		sbyte glyphnum;
		if (0 <= b && b < 32)
		{
			return 0;
		}
		if ((b & 0x80) == 0)
		{
			glyphnum = (sbyte)(b - 32);
			if (glyphnum >= glyphs_std)
			{
				return 0;
			}
			return gwidth[glyphnum] + char_spacing;
		}
		// extended char
		return gwidth[(b ^ -128) + glyphs_std] + char_spacing;
	}

	//-------------------
	internal int getWidth(sbyte[] text)
	{
		if (text == null)
			return 0;

		int i = 4;
		int width = 0;
		int length = text.Length;

		if (i >= length)
			return 0;

		while (i < length)
		{
			if (text[i] == bLF || text[i] == bCR)
				break;

			width += cwidth[text[i] & 0xff] + extra_horiz;
			++i;
		}

		return width - (char_spacing + extra_horiz);
	}

	//-------------------
	internal int getWidthLastLine(sbyte[] text)
	{
		int i = 4;
		int width = 0;
		int length = text.Length;
		if (i >= length)
			return 0;

		i = length - 1;
		while (i >= 4)
		{
			if (text[i] == bLF || text[i] == bCR)
				break;

			width += cwidth[text[i] & 0xff] + extra_horiz;
			--i;
		}

		return width - (char_spacing + extra_horiz);
	}

	//-------------------
	internal string getWidthClip(sbyte[] text, int clipw, string Append)
	{
		if (text == null)
			return null;

		int i = 4;
		int width = 0;
		int length = text.Length;

		if (i >= length)
			return null;

		while (i < length)
		{
			if (text[i] == bLF || text[i] == bCR)
			{
				width = 0;
				break;
			}
			if (width >= clipw)
			{
				--i;
				if (i < 4) i = 4;
				debugout("getWidthClip is too long: '" + toString(text, 4, i - 4) + Append + "' from " + toString(text) + " , w: " + width + " , c : " + clipw);
				return toString(text, 4, i - 4) + Append;
			}
			width += cwidth[text[i] & 0xff] + extra_horiz;
			++i;
		}
		return toString(text);
	}

	//-------------------
	internal int charWidth(char ch_in)
	{
		// Only the low byte of ch_in is used, so this expects a packed code, not a Unicode char
		// above 0xFF.
		int width = cwidth[ch_in & 0xff] + extra_horiz;
		return width;
	}

	//-------------------
	internal string stringWidthClip(string text, int clipto, string append)
	{
		return getWidthClip(getFromString(text), clipto, append);
	}

	//-------------------
	internal int stringWidth(string text)
	{
		return getWidth(getFromString(text));
	}

	/// <summary>
	/// Returns -1, 0 or 1. drawText adds it to y on every character when jitter is on.
	/// </summary>
	private int getJitter()
	{
		int rand = random.Next();
		rand = rand >= 0 ? rand : -rand;
		return (rand % 3) - 1;
	}


	//-------------------
	internal int drawString(Graphics g, string text, int x, int y, int anchor)
	{
		return drawString(g, text, x, y, anchor, false);
	}

	//-------------------
	internal int drawString(Graphics g, sbyte[] text, int x, int y, int anchor, bool useJitter)
	{
		if (text == null)
			return 0;

		if (text.Length == 0)
			return 0;

		// Keeps only the max-width field (bits 10..19) of drawText's packed return value.
		return (drawText(g, text, x, y, -1, -1, 0, anchor, useJitter) >> 10) & 1023;
	}

	//-------------------
	internal int drawString(Graphics g, string text, int x, int y, int anchor, bool useJitter)
	{
		if (text == null || text.Length == 0)
		{
			return 0;
		}

		// call drawText
		sbyte[] myb = getFromString(text);
		return (drawText(g, myb, x, y, -1, -1, 0, anchor, useJitter) >> 10) & 1023;
	}

	//-------------------
	internal int drawTxtRes(Graphics g, int str_num, int x, int y, int anchor)
	{
		return drawTxtRes(g, str_num, x, y, anchor, false);
	}

	//-------------------
	internal int drawTxtRes(Graphics g, int str_num, int x, int y, int anchor, bool useJitter)
	{
		sbyte[] b = getFromRes(str_num);
		if (b == null || b.Length < 4)
		{
			return 0;
		}
		return (drawText(g, b, x, y, -1, -1, 0, anchor, useJitter) >> 10) & 1023;
	}

	//-------------------
	internal int drawStringWrapped(Graphics g, string text, int x, int y, int w, int anchor)
	{
		return drawStringWrapped(g, text, x, y, w, anchor, false);
	}

	//-------------------
	internal int drawStringWrapped(Graphics g, string text, int x, int y, int w, int anchor, bool useJitter)
	{
		if (text == null || text.Length == 0)
		{
			return 0;
		}
		// Wraps in place to width w before drawing, and returns drawText's full packed value,
		// including scroll flags and height.
		sbyte[] b = getFromString(text);
		doLinebreaks(b, w);
		return drawText(g, b, x, y, w, -1, 0, anchor, useJitter);
	}

	//-------------------
	internal int drawTxtResWrapped(Graphics g, int str_num, int x, int y, int w, int anchor, bool useJitter)
	{
		sbyte[] b = getFromRes(str_num);
		if (b == null || b.Length < 4)
		{
			return 0;
		}
		doLinebreaks(b, w);
		return drawText(g, b, x, y, w, -1, 0, anchor, useJitter);
	}

	//-------------------
	internal int drawText(Graphics g, sbyte[] text, int x, int y, int w, int h, int vscroll, int anchor)
	{
		return drawText(g, text, text.Length, x, y, w, h, vscroll, anchor, false);
	}

	//-------------------
	internal int drawText(Graphics g, sbyte[] text, int stringLen, int x, int y, int w, int h, int vscroll, int anchor)
	{
		return drawText(g, text, x, y, w, h, vscroll, anchor, false);
	}

	//-------------------
	internal int drawText(Graphics g, sbyte[] text, int stringLen, int x, int y, int w, int h, int vscroll, int anchor, bool useJitter)
	{
		return drawText(g, text, x, y, w, h, vscroll, anchor, useJitter);
	}

	//-------------------
	internal int drawText(Graphics g, sbyte[] text, int x, int y, int w, int h, int vscroll, int anchor, bool useJitter)
	{
		if (text == null)
			return 0;

		return drawText(g, text, x, y, w, h, vscroll, anchor, false, useJitter);
	}

	//-------------------
	private int drawText(Graphics g, sbyte[] text, int x, int y, int w,
		int h, int vscroll, int anchor, bool system, bool useJitter)
	{
		int i = 4;
		int length = text.Length;
		int x_orig = x;
		int y_orig = y;
		int width;
		int retval = 0;
		int dy = line_spacing + extra_vert;
		int max_width = 0;
		int jitterX = 0;
		int jitterY = 0;

		// if the string is empty, don't do anything!
		if (i >= length) return 0;

		if (anchor == 0)
			anchor = TOP | LEFT;

		// BOTTOM and VBASELINE lift the block by the full text height; VCENTER lifts it by half.
		if ((anchor & (BOTTOM | VBASELINE)) != 0)
		{
			y_orig -= getHeight(text);
		}
		else if ((anchor & VCENTER) != 0)
		{
			y_orig -= (getHeight(text) >> 1);
		}

		y = y_orig - vscroll;

		saveClip(g);

		// With a width, x becomes the box's left edge for the anchor, and drawing is clipped to
		// the box. The current clip height is used when h is not given.
		if (w > 0)
		{
			if ((anchor & RIGHT) != 0)
			{
				x = x_orig - w;
			}
			else if ((anchor & HCENTER) != 0)
			{
				x = x_orig - (w >> 1);
			}
			else
			{
				x = x_orig;
			}
			if (h > 0)
			{
				mergeClip(g, x, y_orig, w, h);
			}
			else
			{
				mergeClip(g, x, y_orig, w, clipH);
			}
		}
		else
		{
			// Without a width, the current clip width serves as the box for RIGHT and HCENTER.
			if ((anchor & RIGHT) != 0)
			{
				x = x_orig - clipW;
			}
			else if ((anchor & HCENTER) != 0)
			{
				x = x_orig - (clipW >> 1);
			}
			else
			{
				x = x_orig;
			}
			if (h > 0)
			{
				mergeClip(g, x, y_orig, clipW, h);
			}
		}
		if (h > 0)
		{
			// If even the first visible line would start below the box, nothing is drawn. For
			// example, with y_orig 0, h 40 and dy 10, any y of 30 or more returns at once.
			if (y >= y_orig + h - (dy - extra_vert))
			{
				restoreClip(g);
				return BOXFONT_CANSCROLLUP;
			}
			// skip the lines scrolled out above the box
			while (y <= y_orig - dy)
			{
				retval |= BOXFONT_CANSCROLLUP;
				do
				{
					width = text[i++] & 0xff;
				}
				while (i < length && width != bCR && width != bLF);
				if (i >= length)
				{
					restoreClip(g);
					return BOXFONT_CANSCROLLUP;
				}
				y += dy;
			}
			if (y < y_orig)
			{
				retval |= BOXFONT_CANSCROLLUP;
			}
		}
		// With HCENTER or RIGHT, the first pass measures the first line before anything is drawn.
		// The continue leaves i unchanged, so that character is drawn on the next pass.
		bool first = !((anchor & (HCENTER | RIGHT)) == 0);
		while (i < length)
		{
			if (useJitter)
			{
				jitterY = getJitter();
			}

			width = text[i] & 0xff;
			if (first || width < 32)
			{
				if (first || width == bLF || width == bCR)
				{
					if ((anchor & LEFT) == 0)
					{
						int j = i;
						// At a break the line starts after it, so x starts at 0. Otherwise the
						// current character is included in the measurement.
						if (width < 32)
						{
							x = 0;
						}
						else
						{
							x = cwidth[text[j] & 0xff] + extra_horiz;
						}
						j++;
						while (j < length)
						{
							if (text[j] == bLF || text[j] == bCR)
								break;

							x += cwidth[text[j] & 0xff] + extra_horiz;
							j++;
						}
						// Removes the spacing after the last character, matching getWidth.
						x -= char_spacing + extra_horiz;
						if (x > max_width)
						{
							max_width = x;
						}
						if ((anchor & RIGHT) != 0)
						{
							x = x_orig - x;
						}
						else if ((anchor & HCENTER) != 0)
						{
							x = x_orig - (x >> 1);
						}
						else
						{
							x = x_orig;
						}
					}
					else
					{
						// For LEFT text, x - x_orig is the width of the line just drawn, which
						// feeds the max_width part of the return value.
						x -= x_orig;
						if (x > max_width)
						{
							max_width = x;
						}
						x = x_orig;
					}
					if (first)
					{
						first = false;
						continue;
					}
					// Moves to the next line. In a box of height h, reaching the bottom stops
					// drawing, sets CANSCROLLDOWN and returns h as the height.
					y += dy;
					if (h > 0 && (y >= y_orig + h))
					{
						restoreClip(g);
						return retval | BOXFONT_CANSCROLLDOWN | h | (max_width << 10);
					}
				}
			}
			else
			{
				if (width == bSPACE)
				{
					// Space advances by glyph 0's width and draws nothing.
					x += (gwidth[0] + (char_spacing + extra_horiz));
				}
				else if (width < 128)
				{
					x += drawGlyph(g, (width - 32), x + jitterX, y + jitterY) + (char_spacing + extra_horiz);
				}
				else
				{
					width -= 128;
					if (width < glyphs_extra)
					{
						x += drawGlyph(g, width + glyphs_std, x + jitterX, y + jitterY) + (char_spacing + extra_horiz);
					}
					else
					{
						// Composite character: both glyph codes in the odd extend_map entry, high
						// byte first, are drawn centred within the composite width. Codes below 32
						// are skipped. Codes 32..127 map to glyph code - 32, and codes from 128
						// map to code - 128 + glyphs_std.
						width -= glyphs_extra;
						int cw;
						int bit = 8;
						while (bit >= 0)
						{
							cw = (extend_map[(width << 1) + 1] >> bit) & 0xff;
							if (cw >= 32)
							{
								// 1->31 is control chars or unused glyph slots
								if (cw < 128)
								{
									cw -= 32;
								}
								else
								{
									cw -= 128 - glyphs_std;
								}
								if (cw < glyphs_all)
								{
									drawGlyph(g, cw, x + ((gwidth[glyphs_all + width] - gwidth[cw]) >> 1), y);
								}
							}
							bit -= 8;
						}
						x += (gwidth[glyphs_all + width] + (char_spacing + extra_horiz));
					}
				}
			}
			i++;
		}

		// The last line ends without a break, so its LEFT width is checked here.
		if ((anchor & LEFT) != 0)
		{
			x -= x_orig;
			if (x > max_width)
			{
				max_width = x;
			}
		}
		if (h > 0 && y + dy > y_orig + h)
		{
			restoreClip(g);
			return retval | BOXFONT_CANSCROLLDOWN | h | (max_width << 10);
		}

		// y + dy - y_orig = height of the string
		restoreClip(g);
		// y + dy - y_orig is the block height. For example, two lines with dy 10 give 20, returned
		// as 20 | max_width << 10.
		return retval | (y + dy - y_orig) | (max_width << 10);
	}

	//-------------------
	public void drawTextLine(Graphics g, sbyte[] str, int x, int y, int anchor, int[] yData, int yStart, int yLen)
	{
		int i = 4;
		int length = str.Length;
		int x_orig = x;
		int y_orig = y;
		int width;
		int max_width = 0;

		if (i >= length) return;

		if (anchor == 0)
			anchor = TOP | LEFT;

		if ((anchor & (BOTTOM | VBASELINE)) != 0)
		{
			y_orig -= getHeight(str);
		}
		else if ((anchor & VCENTER) != 0)
		{
			y_orig -= (getHeight(str) >> 1);
		}
		y = y_orig;

		saveClip(g);

		// For HCENTER or RIGHT, the line is measured first, in the same way as drawText's
		// first-line pass.
		bool first = !((anchor & (HCENTER | RIGHT)) == 0);
		if (first)
		{
			if ((anchor & LEFT) == 0)
			{
				int j = i;
				x = cwidth[str[j] & 0xff] + extra_horiz;
				j++;
				while (j < length)
				{
					if (str[j] == bLF || str[j] == bCR)
						break;

					x += cwidth[str[j] & 0xff] + extra_horiz;
					j++;
				}
				x -= char_spacing + extra_horiz;
				if (x > max_width)
				{
					max_width = x;
				}
				if ((anchor & RIGHT) != 0)
				{
					x = x_orig - x;
				}
				else if ((anchor & HCENTER) != 0)
				{
					x = x_orig - (x >> 1);
				}
				else
				{
					x = x_orig;
				}
			}
			else
			{
				x -= x_orig;
				if (x > max_width)
				{
					max_width = x;
				}
				x = x_orig;
			}
		}

		int y_off = 0;
		int dataP = yStart;

		while (i < length)
		{
			if (yData != null)
			{
				y_off = yData[dataP++];
				if (dataP >= yLen)
					dataP = 0;
			}

			width = str[i] & 0xff;
			if (width == bSPACE)
			{
				x += (gwidth[0] + (char_spacing + extra_horiz));
			}
			else if (width < 128)
			{
				x += drawGlyph(g, (width - 32), x, y + y_off) + (char_spacing + extra_horiz);
			}
			else
			{
				width -= 128;
				if (width < glyphs_extra)
				{
					x += drawGlyph(g, width + glyphs_std, x, y + y_off) + (char_spacing + extra_horiz);
				}
				else
				{
					width -= glyphs_extra;
					int cw;
					int bit = 8;
					while (bit >= 0)
					{
						cw = (extend_map[(width << 1) + 1] >> bit) & 0xff;
						if (cw >= 32)
						{
							// 1->31 is control chars or unused glyph slots
							if (cw < 128)
							{
								cw -= 32;
							}
							else
							{
								cw -= 128 - glyphs_std;
							}
							if (cw < glyphs_all)
							{
								drawGlyph(g, cw, x + ((gwidth[glyphs_all + width] - gwidth[cw]) >> 1), y);
							}
						}
						bit -= 8;
					}
					x += (gwidth[glyphs_all + width] + (char_spacing + extra_horiz));
				}
			}
			i++;
		}
	}// drawTextLine


	//-------------------
	private int drawGlyph(Graphics g, int glyph, int x, int y)
	{
		int width = gwidth[glyph];

		// draw the character
		if (typeOfFont == TYPE_OF_FONT_BoxImage)
		{
			iBoxImage.draw(g, x, y + offsets[glyph], glyph, 0);
		}
		else
		if (typeOfFont == TYPE_OF_FONT_RECTS)
		{
			// RECTS
			int irects = rects[glyph];
			if (irects > 0)
			{
				g.setColor(rectColour);
				int posy = y + offsets[glyph];
				sbyte[] irectdata = rectdata[glyph];
				for (int i_rect = 0; i_rect < (irects << 1); i_rect += 2)
				{

					// The first byte holds x in the high nibble and y in the low nibble. The
					// second byte holds width - 1 and height - 1. For example, 0x23 and 0x41 fill
					// a 5x2 rectangle at (2, 3).
					sbyte recttop = irectdata[i_rect];
					int rx = (recttop & 0xf0) >> 4;
					int ry = (recttop & 0xf);

					sbyte rectbottom = irectdata[i_rect + 1];
					int rxw = ((rectbottom & 0xf0) >> 4) + 1;
					int ryw = (rectbottom & 0xf) + 1;

					g.fillRect(x + rx, posy + ry, rxw, ryw);
				}
			}
		}

		return width;
	}// drawGlyph

	//-------------------
	private void saveClip(Graphics g)
	{
		clipX = g.getClipX();
		clipY = g.getClipY();
		clipW = g.getClipWidth();
		clipH = g.getClipHeight();
		clipR = clipX + clipW;
		clipB = clipY + clipH;
	}// saveClip

	//-------------------
	private void restoreClip(Graphics g)
	{
		g.setClip(clipX, clipY, clipW, clipH);
	}

	//-------------------
	private bool mergeClip(Graphics g, int mX, int mY, int mW, int mH)
	{
		int minX = mX;
		int minR = mX + mW;
		if (minX < clipX)
			minX = clipX;
		if (minR > clipR)
			minR = clipR;
		if (minR <= minX)
			return false;

		int minY = mY;
		int minB = mY + mH;
		if (minY < clipY)
			minY = clipY;
		if (minB > clipB)
			minB = clipB;
		if (minB <= minY)
			return false;

		g.setClip(minX, minY, minR - minX, minB - minY);

		return true;
	}

	//-------------------
	internal int length(sbyte[] text)
	{
		return text.Length - 4;
	}

	//-------------------
	internal sbyte[] concat(sbyte[] str1, sbyte[] str2)
	{
		ByteArrayOutputStream result = new ByteArrayOutputStream(str1.Length + str2.Length - 4);
		int i;

		for (i = 0; i < 4; i++)
		{
			result.write(-1);
		}

		result.write(str1, 4, str1.Length - 4);
		result.write(str2, 4, str2.Length - 4);

		return result.toByteArray();
	}

	//-------------------
	public sbyte[] setCharAt(sbyte[] text, int index, int ch)
	{
		sbyte ch2 = -1;
		index += 4; // first four bytes are reserved
		if (index < text.Length)
		{
			if ((ch & CHARMASK) < 128)
			{
				ch2 = (sbyte)(ch & 127);
			}
			else
			{
				// extended character
				// find the 2 way mapping of chars
				char tchar = (char)(0xc080 | ((ch << 2) & 0x1f00) | (ch & 0x003f));
				int j = 0;
				for (j = 0; j < (chars_extend << 1); j = j + 2)
				{
					if (tchar == extend_map[j])
					{
						ch2 = (sbyte)(0x80 + (j >> 1) + glyphs_extra);
						break;
					}
				}
			}
			if (ch2 != -1)
			{
				text[index] = ch2;
				index = 0;
				for (; index < 4; ++index)
				{
					text[index] = -1;
				}
			}
		}
		return text;
	}

	// method designed to mimic String.substring(start)
	//-------------------
	internal sbyte[] substring(sbyte[] text, int offset)
	{
		return substring(text, offset, text.Length - (offset + 4));
	}

	// method designed to mimic String.substring(start,len)
	//-------------------
	internal sbyte[] substring(sbyte[] text, int offset, int length)
	{
		int i;

		// A zero length gives an empty array with no header, which the width and draw methods
		// treat as empty. A full-range request returns the same array, not a copy.
		if (length == 0)
		{
			return new sbyte[0];
		}

		if (offset == 0 && length == (text.Length - 4))
		{
			return text;
		}
		ByteArrayOutputStream result = new ByteArrayOutputStream(length + 4);

		for (i = 0; i < 4; i++)
		{
			result.write(BYTEMASK);
		}

		if (length > (text.Length - (offset + 4)))
		{
			length = text.Length - (offset + 4);
		}
		result.write(text, 4 + offset, length);

		return result.toByteArray();
	}

	//-------------------
	internal sbyte[] replace(sbyte[] text, char oldChar, char newChar)
	{
		int start = 4;
		sbyte newIdx = -1;
		int j;
		if ((newChar & CHARMASK) < 128)
		{
			newIdx = (sbyte)(newChar & 127);
		}
		else
		{
			// extended character
			// find the 2 way mapping of chars
			char tchar = (char)(0xc080 | ((newChar << 2) & 0x1f00) | (newChar & 0x003f));
			for (j = 0; j < (chars_extend << 1); j = j + 2)
			{
				if (tchar == extend_map[j])
				{
					newIdx = (sbyte)(0x80 + (j >> 1) + glyphs_extra);
					break;
				}
			}
		}
		if (newIdx == -1)
		{
			return text;
		}
		while ((start = _indexOf(text, oldChar, start, true)) >= 4)
		{
			text[start] = newIdx;
		}
		start = 0;
		for (; start < 4; ++start)
		{
			text[start] = -1;
		}
		return text;
	}

	//-------------------
	internal sbyte[] replaceX(sbyte[] text, string search, string replace)
	{
		return replaceX(text, getFromString(search), getFromString(replace));
	}

	//-------------------
	internal sbyte[] replaceX(sbyte[] text, sbyte[] search, sbyte[] replace)
	{
		if (text == null || text.Length == 0 || search == null || search.Length == 0)
		{
			return text;
		}

		int start = 0;
		int searchStart = 0;

		int sourceLength = text.Length;
		int searchLength = search.Length - 4;
		ByteArrayOutputStream newString = new ByteArrayOutputStream(sourceLength);
		bool replaced = false;

		for (start = 0; start < 4; start++)
		{
			newString.write(-1);
		}

		// start arrives here as 4, left over from the header loop, so the scan skips the source
		// header.
		while (start < sourceLength)
		{
			if (start + searchStart < sourceLength && text[start + searchStart] == (search[4 + searchStart]))
			{
				searchStart++;
				if (searchStart == searchLength)
				{
					replaced = true;
					newString.write(replace, 4, replace.Length - 4);
					start += searchStart;
					searchStart = 0;
				}
			}
			else
			{
				newString.write(text[start++]);
				searchStart = 0;
			}
		}

		if (replaced)
		{
			return newString.toByteArray();
		}
		return text;

	}

	//-------------------
	internal char charAt(sbyte[] text, int ch)
	{
		ch += 4;
		if (ch < text.Length)
		{
			char rch = (char)(text[ch] & CHARMASK);

			if (rch < 128)
			{
				return rch;
			}
			// must be special character
			// map the extended char back to its unicode value
			char ext = extend_map[((text[ch] ^ -128) - glyphs_extra) << 1];
			return (char)(((ext & 0x1f00) >> 2) | (ext & 0x003f));
		}
		return '0';
	}

	//-------------------
	internal int indexOf(sbyte[] text, int ch)
	{
		return (_indexOf(text, ch, 4, true) - 4);
	}

	//-------------------
	internal int indexOf(sbyte[] text, int ch, int fromIndex)
	{
		return (_indexOf(text, ch, fromIndex + 4, true) - 4);
	}

	//-------------------
	internal int lastIndexOf(sbyte[] text, int ch)
	{
		return (_indexOf(text, ch, text.Length - 1, false) - 4);
	}

	//-------------------
	internal int lastIndexOf(sbyte[] text, int ch, int fromIndex)
	{
		return (_indexOf(text, ch, fromIndex + 4, false) - 4);
	}

	//-------------------
	private int _indexOf(sbyte[] text, int ch, int fromIndex, bool forward)
	{
		// create search char
		sbyte searchChar = 0;
		if ((ch & CHARMASK) < 128)
		{
			searchChar = (sbyte)(ch & 127);
		}
		else
		{
			// extended character
			// find the 2 way mapping of chars
			char tchar = (char)(0xc080 | ((ch << 2) & 0x1f00) | (ch & 0x003f));
			for (int j = 0; j < (chars_extend << 1); j = j + 2)
			{
				if (tchar == extend_map[j])
				{
					searchChar = (sbyte)(0x80 + (j >> 1) + glyphs_extra);
					break;
				}
			}
		}

		// calculate descret steps
		int step = (forward) ? (1) : (-1);
		int finalp = (forward) ? (text.Length) : (3);

		// do the loops for the search
		int current = fromIndex;
		if ((forward && fromIndex >= finalp) || (!forward && fromIndex <= finalp))
		{
			// out of bound!
		}
		else
		{

			while (current != finalp)
			{
				if (searchChar == text[current])
				{
					return current;
				}
				current += step;
			}
		}
		return 3;
	}

	//-------------------
	internal int getWidestLine(sbyte[] text)
	{
		int i = 4;
		int width = 0;
		int maxWidth = 0;
		for (int length = text.Length; i < length; i++)
		{
			if (text[i] == bLF || text[i] == bCR)
			{
				if (width > maxWidth)
				{
					maxWidth = width;
				}
				width = 0;
			}
			else
			{
				width += cwidth[text[i] & 0xff] + extra_horiz;
			}
		}
		if (width > maxWidth)
		{
			maxWidth = width;
		}
		return maxWidth - (char_spacing + extra_horiz);
	}

	//-------------------
	internal int doLinebreaks(sbyte[] text, int width)
	{
		// if the string is empty, don't do anything!
		if (text == null)
		{
			return 0;
		}

		if (text.Length <= 4)
		{
			return 0;
		}

		int lines = 0;
		int last_space = 4;
		int current = 4;
		int w;
		int x = 0;
		int end_of_string = text.Length;
		int first_two_bytes = ((text[0] & 127) << 8) + (text[1] & 0xff);
		if (first_two_bytes == width)
		{
			return text[2] & 0xff;
		}
		else if (first_two_bytes != 0)
		{
			do
			{
				if (text[current] == bCR)
				{
					text[current] = bSPACE;
				}
				++current;
			}
			while (current < end_of_string);
			current = 4;
		}
		while (current < end_of_string)
		{
			w = 0;

			// Adds character widths until the line reaches the width, hits an LF or runs out. x
			// remembers the last space that can be a break point.
			while (w < width && current < end_of_string && text[current] != bLF)
			{
				w += cwidth[text[current] & 0xff] + extra_horiz;
				if (text[current] == bSPACE)
				{ // ' '
					if (w < width)
					{
						++current;
						if (current >= end_of_string)
						{ // no break = end of string has passed
							break;
						}
						// a space followed by a punctuation mark is no break point
						if (nbspPunctuationMarks.IndexOf((char)text[current]) == -1)
						{
							x = current - 1;
						}
						continue;
					}
					else
					{ // w >= width
						// At the width limit, a space before a punctuation mark is passed over, so
						// the break falls back to an earlier candidate.
						if (current + 1 < end_of_string && nbspPunctuationMarks.IndexOf((char)text[current + 1]) != -1)
						{
							// backup if next chars are punctuation marks
							// so not just ONE char is on the next line.
							++current;
							continue;
						}
						else
						{
							x = current;
							break;
						}
					}
				}
				++current;
			}
			// A break is made only if the candidate lies past the start of this line. A single
			// word wider than the limit is left unbroken.
			if (w >= width && x > last_space)
			{
				text[x] = bCR; // 0x0D
				current = x;
			}
			last_space = current;
			++lines;
			++current;
		}
		// The width is read back with bit 7 of byte 0 masked off, so cached widths up to 32767
		// match. The line count is kept modulo 256.
		text[0] = (sbyte)((width >> 8) & 0xff);
		text[1] = (sbyte)((width) & 0xff);
		text[2] = (sbyte)((lines) & 0xff);

		return lines;
	}

	//-------------------
	internal int getHeight()
	{
		return line_spacing + extra_vert;
	}

	internal int lineHeight()
	{
		return line_spacing + extra_vert;
	}

	//-------------------
	internal int getHeight(sbyte[] text)
	{
		int i = 4;
		int height = line_spacing + extra_vert;
		int length = text.Length;

		if (i >= length)
			return 0;

		while (i < length)
		{
			if (text[i] == bLF || text[i] == bCR)
				height += line_spacing + extra_vert;

			i++;
		}
		return height - extra_vert;
	}

	//-------------------
	internal int getNumLines(sbyte[] text)
	{
		int i = 4;
		int lines = 1;
		int length = text.Length;

		if (i >= length)
			return 0;

		while (i < length)
		{
			if (text[i] == bLF || text[i] == bCR)
				lines++;

			i++;
		}
		return lines;
	}

	//-------------------

	internal int setLineSpacing(int ls)
	{
		extra_vert = ls;
		return line_spacing + ls;
	}

	//-------------------
	internal void setCharSpacing(int cs)
	{
		extra_horiz = cs;
	}

	//-------------------
	public static string substring(string instr, int beginIndex, int endIndex)
	{
		return Substring(instr, beginIndex, endIndex);
	}

	public static string Substring(string instr, int beginIndex, int endIndex)
	{
		return instr.Substring(beginIndex, endIndex - beginIndex);
	}
}// end BoxFont class
