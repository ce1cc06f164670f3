/*
 * Loads palette-indexed images from the asset file read by BoxALApplication, turns each element
 * into 16-bit ARGB pixels through a cached palette, and draws them either as prebuilt Image
 * objects or as pixel arrays. initialise must run first: it sizes the per-asset tables and records
 * where each palette sits. createBoxImage then reads an image's header, depacks every element and
 * applies the creation flags. Flips, rotations, resizes and colour changes either rewrite
 * pixelData at once or, for realtime-depack images, are pushed on modification_stack and replayed
 * by draw after each depack into a frame buffer slot chosen by a ten-short ID and an access
 * counter. All images share the static palette cache, the cull rectangle, the sine and square-root
 * tables, and the overwrite_buffer flag that get_dedicated_frame_buffer passes to draw.
 */
using System;
using System.Drawing.Imaging;
public partial class BoxImage : imagelabels {

	internal const bool DEFAULT_MIDP_IMAGE_FRAMEBUFFER = false;
	internal const int PALLETE_CACHE_SIZE = 16;
	internal const bool USE_INTERPOLATION = true;
	internal const bool ONLY_ONE_PAL_8BIT = false;
	internal const bool NO_RT_DEPACK = true;
	internal const bool NO_MIDP_IMAGES = false;
	internal const bool NO_GRAB_COLOURS = true;
	internal const bool NO_NONE_SIMPLE_RGB = false;
	internal const bool NO_ROTATE = false;
	internal const bool NO_STRETCH = false;
	internal const bool USE_ARRAYCOPY = false;
	internal const bool USE_RLE_OPTIMISED = false;
	internal const int DEPACK_THIS_IMAGE_REALTIME = 4;
	internal const int NONE_SIMPLE_RGB = 16;
	/// <summary>
	/// In transform_do this bit sets every pixel with odd x + y to 0, punching a checkerboard of
	/// transparent holes. As a colour transform value, 256 is also the neutral multiplier, since
	/// channel * 256 &gt;&gt; 8 leaves the channel unchanged, which is why get_palette and
	/// greyScale use it as the default transform.
	/// </summary>
	internal const int ALTERNATE_TRANSPARENT = 256;
	/// <summary>
	/// When set in the flags given to transform_colour, the transform values themselves become the
	/// colour instead of scaling the stored one.
	/// </summary>
	internal const int FORCE_FLAT_COLOUR = 128;
	/// <summary>
	/// Tested by TestForceUseMIDPImage for the GDI and Direct3D pixel-array render types;
	/// createBoxImage adds it whenever DEFAULT_USE_MIDP_IMAGE returns true.
	/// </summary>
	internal const int FORCE_USE_MIDP_IMAGE = 64;
	/// <summary>
	/// YFLIP and XFLIP sit in bits 10 and 9, so (flags &amp; XYFLIP) &gt;&gt; FLIPFLAGSBITSHIFT
	/// gives 1 for X only, 2 for Y only and 3 for both; getEffectiveElementsStartForFlipState adds
	/// 7 to that to reach boximage_info slots 8, 9 and 10.
	/// </summary>
	internal const int YFLIP = 1024;
	internal const int XFLIP = 512;
	internal const int FLIPFLAGSBITSHIFT = 9;
	internal const int XYFLIP = 1536;
	/// <summary>
	/// ROTATE270 is ROTATE90 | ROTATE180 (4096 + 2048), so transform_do masks the two bits together
	/// and picks one of three cases from their combined value.
	/// </summary>
	internal const int ROTATE90 = 4096;
	internal const int ROTATE180 = 2048;
	internal const int ROTATE270 = 6144;
	/// <summary>
	/// XFLIPABLE | YFLIPABLE make XYFLIPABLE; processElementFlipables tests each single bit with
	/// &gt; 0, so passing XYFLIPABLE builds the X, Y and XY copies.
	/// </summary>
	internal const int XFLIPABLE = 8192;
	internal const int YFLIPABLE = 16384;
	/// <summary>
	/// TARGET_IS_NOT_SCREEN and DONT_USE_CULL_AREA are the same bit, so setting either one makes
	/// draw skip the cull test.
	/// </summary>
	internal const int TARGET_IS_NOT_SCREEN = 32768;
	internal const int DONT_USE_CULL_AREA = 32768;
	internal const int XYFLIPABLE = 24576;
	/// <summary>
	/// In the rle_flags given to unCompressData and compressDataRLE this bit switches to 4-bit
	/// values, with run and literal limits of 7 in place of 127.
	/// </summary>
	internal const int RLE_4BIT = 1;
	/// <summary>
	/// Colour-matrix weights for modColours with BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS. Each transform
	/// word holds three 8-bit weights: bits 16-23 feed red output, bits 8-15 green and bits 0-7
	/// blue. transform_colour shifts the weighted sum right by 5, so a weight of 32 copies the
	/// input through. PASS_TO_RED is 32 &lt;&lt; 16, so passing it as the red transform gives red
	/// out equal to red in, for example 10 * 32 &gt;&gt; 5 = 10.
	/// </summary>
	internal const int PASS_TO_BLUE = 32;
	internal const int PASS_TO_GREEN = 8192;
	internal const int PASS_TO_RED = 2097152;
	/// <summary>
	/// Kept in boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED] by modColours; when set, transform_colour
	/// treats the three transform words as a colour matrix rather than as per-channel multipliers.
	/// </summary>
	internal const int BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS = 16;
	/// <summary>
	/// Handle bits for draw. HCENTRE moves the position left by half the element width and RIGHT by
	/// the whole width; VCENTRE moves it up by half the height and BOTTOM by the whole height.
	/// HANDLE_MASK is 1 | 2 | 8 | 32, the _X and _Y masks split it per axis, and the zero values
	/// mean no shift.
	/// </summary>
	internal const int TOPLEFT = 0;
	internal const int TOP = 0;
	internal const int LEFT = 0;
	internal const int HCENTRE = 1;
	internal const int VCENTRE = 2;
	internal const int RIGHT = 8;
	internal const int BOTTOM = 32;
	internal const int VCENTER = 2;
	internal const int HCENTER = 1;
	internal const int BOTTOMRIGHT = 40;
	internal const int CENTRERIGHT = 10;
	internal const int CENTREBOTTOM = 33;
	internal const int HANDLE_MASK = 43;
	internal const int HANDLE_MASK_X = 9;
	internal const int HANDLE_MASK_Y = 34;
	/// <summary>
	/// Op codes stored in the first short of each modification_stack entry. XFORM and
	/// ELEMENT_FLIPABLE entries are [op, element, flags], RESIZE_WH is [op, element, new width, new
	/// height, source width, source height], RESCALE is [op, element, x factor, y factor] and
	/// FREE_ROTATE is [op, element, angle &gt;&gt; 4, centre x, centre y].
	/// </summary>
	internal const short MOD_STACK_XFORM = 1;
	internal const short MOD_STACK_RESIZE_WH = 2;
	internal const short MOD_STACK_RESCALE = 3;
	internal const short MOD_STACK_FREE_ROTATE = 4;
	internal const short MOD_ELEMENT_FLIPABLE = 5;
	/// <summary>
	/// Column indices into each palleteCacheExtendedData row, PAL_CACHE_EX_DATA_SIZE long. The
	/// alpha column packs (alpha &gt;&gt; 3) &amp; 127, with -128 added when the colour-matrix flag
	/// is set.
	/// </summary>
	internal const int PAL_CACHE_EX_DATA_WHEN_USED = 0;
	internal const int PAL_CACHE_EX_DATA_RED = 1;
	internal const int PAL_CACHE_EX_DATA_GREEN = 2;
	internal const int PAL_CACHE_EX_DATA_BLUE = 3;
	internal const int PAL_CACHE_EX_DATA_ALPHA_AND_FLAG = 4;
	internal const int PAL_CACHE_EX_DATA_PAL_NUM = 5;
	internal const int PAL_CACHE_EX_DATA_SIZE = 6;
	/// <summary>
	/// Values of boximage_info[BOXIMAGE_INFO_COMPRESSION_TYPE], read from the image header by
	/// loadImageData; unCompressData has branches for NONE and RLE.
	/// </summary>
	internal const int COMPRESSION_TYPE_NONE = 0;
	internal const int COMPRESSION_TYPE_RLE = 1;
	internal const int COMPRESSION_TYPE_GZIP = 2;
	internal const int COMPRESSION_TYPE_LZMA = 3;
	internal const int TRANS_ROT90 = 5;
	internal const int TRANS_ROT180 = 3;
	internal const int TRANS_ROT270 = 6;
	internal const int TRANS_MIRROR = 2;
	internal const int TRANS_MIRROR_ROT90 = 7;
	internal const int TRANS_MIRROR_ROT180 = 1;
	internal const int TRANS_MIRROR_ROT270 = 4;
	/// <summary>
	/// XFLIP, YFLIP, ROTATE180 and ROTATE90 together (512 + 1024 + 2048 + 4096). draw strips these
	/// from the flags before it builds a frame buffer ID, so differently flipped draws of one
	/// element share one depacked frame.
	/// </summary>
	internal const int FLIPROTBITMASK = 7680;
	/// <summary>
	/// Written into the START_OF_*FLIPABLE_FRAMES slots by setFlipable as a marker in place of a
	/// real start index.
	/// </summary>
	internal const int FLAG_EXTEND_ARRAY_TO_FLIPABLE_VERSIONS = -1;
	/// <summary>
	/// createBoxImage forces Image-based drawing when a non-negative speed rating reaches this
	/// value.
	/// </summary>
	internal const int SPEED_RATING_THRESHOLD_FOR_FORCE_MIDP_IMAGES = 112;
	internal const int SPEED_RATING_THRESHOLD_TO_TURN_ON_RT_DEPACK = 80;
	internal const int SPEED_RATING_THRESHOLD_RT_DEPACK_USE_SUGGESTED_BUFFER = 48;
	internal const int SPEED_RATING_THRESHOLD_RT_DEPACK_USE_ANY_BUFFER = 24;
	/// <summary>
	/// Indices into the four-entry colour_mod_info, which modColours fills and get_palette and
	/// get_depack_image_id read.
	/// </summary>
	internal const int COLOUR_INFO_RED_TRANSFORM = 0;
	internal const int COLOUR_INFO_GREEN_TRANSFORM = 1;
	internal const int COLOUR_INFO_BLUE_TRANSFORM = 2;
	internal const int COLOUR_INFO_ALPHA_TRANSFORM = 3;
	internal const int BOXIMAGE_INFO_NUMBER_OF_ELEMENTS = 0;
	internal const int BOXIMAGE_INFO_FLAGS_APPLIED = 1;
	internal const int BOXIMAGE_INFO_COMPRESSION_TYPE = 2;
	internal const int BOXIMAGE_INFO_LOCAL_SPEED_RATING = 3;
	internal const int BOXIMAGE_INFO_BUFFER_SIZE = 4;
	internal const int BOXIMAGE_INFO_MODIFICATION_STACK_HASHCODE = 5;
	internal const int BOXIMAGE_INFO_PAL_CACHE_HINT = 6;
	internal const int BOXIMAGE_INFO_FRAME_BUFFER_ACCESS_COUNTER = 7;
	internal const int BOXIMAGE_INFO_START_OF_XFLIPABLE_FRAMES = 8;
	internal const int BOXIMAGE_INFO_START_OF_YFLIPABLE_FRAMES = 9;
	internal const int BOXIMAGE_INFO_START_OF_XYFLIPABLE_FRAMES = 10;
	internal const int BOXIMAGE_INFO_PAL_CACHE_HINT_NOMOD = 11;
	internal const int SIZE_OF_BOXIMAGE_INFO = 12;
	internal const int boximage_bools_UNIFORM_TYPE = 0;
	internal const int boximage_bools_RTD_MIDPIMAGE = 1;
	internal const int boximage_bools_RTD = 2;
	internal const int boximage_bools_RTD_MIDPI = 3;
	internal const int boximage_bools_PLAIN_MIDPI = 4;
	internal const int boximage_bools_FINALISED = 5;
	internal const int boximage_bools_ANCHORS_12BIT = 6;
	internal const int boximage_bools_HAS_MASK = 7;
	internal const int boximage_bools_HAS_LOCAL_PAL = 8;
	internal const int boximage_bools_USING_FILE_BUFFER = 9;
	internal const int boximage_bools_HAS_ANCHOR_PER_FRAME = 10;
	internal const int boximage_bools_HAS_SINGLE_ANCHOR = 11;
	internal const int boximage_bools_HAS_GRID_FRAME_SIZE = 12;
	internal const int boximage_bools_IS_EXTERNAL_RESOURCE = 13;
	internal const int SIZE_OF_boximage_bools = 14;
	/// <summary>
	/// Speed rating meaning none was given; the shorter createBoxImage and initialise overloads
	/// pass -1.
	/// </summary>
	internal const int FLAG_NO_SPEED_RATING = -1;
	/// <summary>
	/// Number of shorts in a frame buffer ID; each frame buffer row carries this many after its
	/// pixels and its access stamp.
	/// </summary>
	internal const int FRAME_BUFFER_ID_SIZE = 10;
	/// <summary>
	/// Passed as an element number to mean every element. 16384 fits in a short, so it survives
	/// being stored in a modification_stack entry and is compared back correctly in draw.
	/// </summary>
	internal const int ELEMENT_FLAG_ALL = 16384;
	/// <summary>
	/// Bit 30 of draw's flags; when set, draw ignores anchors and skips the plain Image path.
	/// </summary>
	internal const int SPECIAL_DRAW_FLAG_FILLING_MIDPIMAGE = 1073741824;
	internal const int PI = 3217;
	internal const int ANGLE_PRECISION = 3;
	internal const int AG_CONST = 4975;
	/// <summary>
	/// Length of fp_sqrttab; sqrt reduces its input below this before the table lookup.
	/// </summary>
	internal const int SQRT_TAB_SIZE = 1024;

	internal static readonly int [] midp2_transform_table;

	/// <summary>
	/// Per-resource copies of encoded frame data, grown by addToEncodedDataBuffer. draw reads from
	/// here, with frame offsets counted from the array start, when boximage_bools_USING_FILE_BUFFER
	/// is set.
	/// </summary>
	private static sbyte[][] encodedDataForThisImageBuffer;
	private static short[] genericDepackBuffer;
	private static int sizeOfCurrentGenericDepackBuffer;
	/// <summary>
	/// The slot for an external resource is its resource number minus numberOfAssets, as
	/// destroyExternalResource computes it.
	/// </summary>
	private static sbyte[][] externalResourceCache;
	private static int maxNumberOfExternalResources;
	/// <summary>
	/// Per palette, filled by initialise: the last colour index as stored in the file, and the file
	/// offset of its first two-byte colour.
	/// </summary>
	private static sbyte[] lastColourForThisPallete;
	private static sbyte[][] localPalleteBuffer;
	private static bool[] localPalleteBufferIsNew;
	private static short[] pointerToThisPallete;
	private static int globalSpeedRating;

	/** This holds all of the anchor data for all of the boximages
	 * downloaded.
	 */
	internal static sbyte[][] anchorData;

	/** adrOfSourceFrameData[assetNum][frameNumber][0]
	 * defines the packed frame data address.
	 */
	private static int[][] adrOfSourceFrameData;

	/** This defines the start of the pack data that
	 *	follows the header data for a boximage. If grid encoding
	 *	is used then this points at the start of the pack data
	 *	not the grid offsets.
	 *
	 *	offsetTopixelData[assetNum]
	 *	defines the offset to the start of compressed data.
	 *	The pointer to the start of the boximage data added
	 *	to this is the start of the compressed data.
	 */

	private static short[] offsetTopixelData;

	/** Defines if the boxImage class is to grab the colours
	 * so that they can be redefined by the user.
	 */
	private static bool grab_cols_next = false;

	/** Contains the unique colours grabbed from a boxImage.
	 */
	internal static int [] grabbed_cols = null;

	/** This contains any spot colours that need to be handled
	 * differently.
	 */
	internal static short [] grabbed_col_spots_static = null;

	/** When get_palette is called this returns a cached palette if available.
	 * if not then a new pal is added to the cache.
	 */
	internal static short[][] palleteCache;

	/** This defines the size of the target screen, set by initScreenArea.
	 */
	internal static int canvasWidth;
	internal static int canvasHeight;

	/** This holds the extended data for each palette cache entry:
	 * when it was used, the red, green and blue transforms, the alpha
	 * transform and flag, and the palette number.
	 */

	internal static int [][] palleteCacheExtendedData;

	/** This is the original resource number for this image. */
	internal int originalResourceNumber;

	/** This is what we are using as a transparency filter when we use GDI to draw with. */
	private static ImageAttributes gdi_transparency_atr;

	/** This is to stop us having to allocate new rectangles for areas for GDI to draw into. */
	private static System.Drawing.Region i_region;
	/// <summary>
	/// Reused by drawBitmap on each call so that no Rectangle or Point is built per draw; being
	/// static, they are shared by every caller.
	/// </summary>
	private static System.Drawing.Rectangle i_rect;
	private static System.Drawing.Point i_point;
	/// <summary>
	/// Scratch ID filled and returned by get_depack_image_id. The same array comes back on every
	/// call, so get_dedicated_frame_buffer copies it into the chosen row before any later call
	/// overwrites it.
	/// </summary>
	internal static short [] temp_frame_buffer_id;
	/// <summary>
	/// Set by setCullArea or resetCullArea. draw skips an element lying wholly outside this area,
	/// treating the max values as exclusive.
	/// </summary>
	internal static int cullXMin, cullYMin, cullXMax, cullYMax;

	/// <summary>
	/// Set by get_dedicated_frame_buffer and read by draw straight after. True means the chosen
	/// frame buffer row must be depacked again; false means it already holds this frame.
	/// </summary>
	internal static bool overwrite_buffer = false;
	/// <summary>
	/// After get_palette this is -1 or the cache slot where the palette was found by scanning or
	/// newly built; callers copy it into their boximage_info hint. A hit on the hint itself leaves
	/// it at -1, so the stored hint is kept.
	/// </summary>
	internal static int newPalCacheHint;
	/// <summary>
	/// Last stamp handed out by PalleteCacheCounter; it stays between 0 and 127.
	/// </summary>
	internal static sbyte palleteCacheCounter;
	internal static int[] cordicAngles = { 368640, 217621, 114985, 58368, 29297, 14663, 7333, 3667, 1833, 917, 458, 229 };	// atan(2^-n) in 1/8192 degrees, the steps cordic turns by
	/// <summary>
	/// Built on first use by sin and sqrt. fp_sintab has one entry per 128 angle units over a
	/// quarter turn, and fp_sqrttab holds the square roots of 0 to 1023 times 1024.
	/// </summary>
	internal static int[] fp_sintab;
	internal static int[] fp_sqrttab;

	/// <summary>
	/// Sets the rectangle draw tests against until the next resetCullArea.
	/// </summary>
	internal static void setCullArea(int xMin, int yMin, int xMax, int yMax)
	{
		cullXMin = xMin;
		cullYMin = yMin;
		cullXMax = xMax;
		cullYMax = yMax;
	}

	internal static void resetCullArea()
	{
		// Restores the full canvas set by initScreenArea, so initScreenArea must have run first;
		// otherwise the area is 0 by 0 and draw culls any element placed at x >= 0.
		cullXMin = 0;
		cullYMin = 0;
		cullXMax = canvasWidth;
		cullYMax = canvasHeight;
	}

	internal static void initScreenArea(int width, int height)
	{
		canvasWidth = width;
		canvasHeight = height;
	}

	/// <summary>
	/// Sets the frame buffer as this many frames of pixels.
	/// This calculates the element with the most pixels it is planning to render.
	/// </summary>
	/// <param name="value">Number of frames in framebuffer.</param>
	public void setFrameBufferAsPixels(int value)
	{
		// Finds the largest width * height over all elements so each slot can hold any of them;
		// for example, elements of 16x8 and 10x20 give 200 shorts per slot.
		int framebuffer_sizeofframe = 0;

		for (int re = 0; re < getElementCount(); re++) {
			int w = getRealElementWidth(re);
			int h = getRealElementHeight(re);

			if (framebuffer_sizeofframe < w * h) {
				framebuffer_sizeofframe = w * h;
			}
		}

		setFrameBuffer(value, framebuffer_sizeofframe);
	}

	public void setFrameBufferAsImage(int value)
	{
		// A negative BUFFER_SIZE marks an Image-based buffer, and get_dedicated_frame_buffer uses
		// its absolute value as the slot count. These rows get no pixel space, only the access
		// stamp and the ID.
		boximage_info[BOXIMAGE_INFO_BUFFER_SIZE] =(short)-value;
		midpimage = new Image[value];
		makeframebuffer(value, 0);
		boximage_bools[boximage_bools_RTD_MIDPIMAGE] = true;
	}

	internal void setDrawDebug(int value)
	{
	}

	/// <summary>
	/// Each read hands out a newer stamp. At 127 it quarters every slot's when-used stamp and
	/// restarts at 32, keeping stamps inside sbyte range while preserving their order: the largest
	/// old stamp, 127, becomes 31, still below every stamp handed out after the reset.
	/// </summary>
	internal static sbyte PalleteCacheCounter
	{
		get
		{
			if (palleteCacheCounter >= 127) {
				for (int count = 0; count < PALLETE_CACHE_SIZE; count++) {
					if (palleteCacheExtendedData[count] != null) {
						palleteCacheExtendedData[count][PAL_CACHE_EX_DATA_WHEN_USED] >>= 2;
					}
				}

				palleteCacheCounter = 32;
			}
			else {
				palleteCacheCounter++;
			}

			return palleteCacheCounter;
		}
	}

	public int getMaxElementWidth()
	{
		// Returns 0 for an image with no elements; for uniform images every element reports the
		// shared width.
		int ele_count = getElementCount();
		int max_ele_width_found = 0;

		for (int count = 0; count < ele_count; count++) {
			if (max_ele_width_found < getRealElementWidth(count)) {
				max_ele_width_found = getRealElementWidth(count);
			}
		}

		return max_ele_width_found;
	}

	public int getMaxElementHeight()
	{
		int ele_count = getElementCount();
		int max_ele_height_found = 0;

		for (int count = 0; count < ele_count; count++) {
			if (max_ele_height_found < getRealElementHeight(count)) {
				max_ele_height_found = getRealElementHeight(count);
			}
		}

		return max_ele_height_found;
	}

	public int getElementCount()
	{
		return boximage_info[BOXIMAGE_INFO_NUMBER_OF_ELEMENTS];
	}

   internal int Width
   {
      get
      {
         return getWidth();
      }
   }

   internal int Height
   {
      get
      {
         return getHeight();
      }
   }

   public int getWidth()
   {
      // Width of element 0, or the grid frame width when the image has one.
      return getElementWidth();
   }

   public int getHeight()
   {
      return getElementHeight();
   }

	/** Defines if midpimages are to be created on boxImage
	 creation.
	 */
	static bool DEFAULT_USE_MIDP_IMAGE()
	{
       // Every listed render type and the default case return true, so createBoxImage always adds
       // FORCE_USE_MIDP_IMAGE and marks the image for plain Image drawing.
       switch (BoxALForm.render_type)
       {
           case BoxALForm.RENDER_TYPE_GDI:
           case BoxALForm.RENDER_TYPE_GDI_FROM_BUFFER:
           case BoxALForm.RENDER_TYPE_DIRECT3DPIXARRAY:
           case BoxALForm.RENDER_TYPE_DIRECT3DTEXTURES:
               return true;

           default:
            case BoxALForm.RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE:
            case BoxALForm.RENDER_TYPE_DIRECT_TO_VIDEO_RAM:
                return true;
       }
	}

   static bool TestForceUseMIDPImage(int flags)
   {
       // Direct3D texture rendering always needs Image objects. The GDI and Direct3D pixel-array
       // types need them only when FORCE_USE_MIDP_IMAGE is in flags, and other types never do.
       switch (BoxALForm.render_type)
       {
           case BoxALForm.RENDER_TYPE_DIRECT3DTEXTURES:
               return true;
           
           case BoxALForm.RENDER_TYPE_GDI:
           case BoxALForm.RENDER_TYPE_GDI_FROM_BUFFER:
           case BoxALForm.RENDER_TYPE_DIRECT3DPIXARRAY:
               return (flags & FORCE_USE_MIDP_IMAGE) > 0;

           default:
               return false;
       }
   }

   internal static void allowExternalResources(int maxNumberOfExternalResources)
   {
	   // Sets the slot count that destroyAllExternalResources walks.
	   BoxImage.maxNumberOfExternalResources = maxNumberOfExternalResources;
   } //allowExternalResources

   internal static void initialize(String fileName)
   {
	   // Both spellings pass -1, FLAG_NO_SPEED_RATING, when no speed rating is given.
	   initialise(fileName, -1);
   }

   internal static void initialise(String fileName)
   {
	   initialise(fileName, -1);
   }

   internal static void initialize(String fileName, int speedRating)
   {
	   initialise(fileName, speedRating);
   }

	/* res.dat layout (all little endian):
	 *	header and asset table as read by BoxALApplication.initialiseAssetManager:
	 *		u24 file size, u16 number of assets, u8 number of palettes,
	 *		then per asset u24 offset in file, s8 palette number (or negative asset type).
	 *	palette table straight after the asset table, per palette:
	 *		u8 last colour number, then that many u16 colours (index 0 is transparent), as get_palette reads them.
	 *	image asset, at its offset:
	 *		u16 element count, u16 width, u16 height (every element this size), u8 compression type (NONE or RLE),
	 *		then per element u16 offset of its packed data from the end of this header,
	 *		then the packed data, one palette index per pixel, as unCompressData depacks it.
	 */
	internal static void initialise(String fileName, int speedRating)
	{
		// Loads the asset file first, since the asset and palette counts and the fileBuffer read
		// below come from it.
		BoxALApplication.initialiseAssetManager(fileName);
		globalSpeedRating = speedRating;

		int assets = BoxALApplication.numberOfAssets;
		// The per-asset and per-palette tables are created here, so initialise must run before any
		// createBoxImage or get_palette call that indexes them.
		adrOfSourceFrameData = new int[assets][];
		offsetTopixelData = new short[assets];
		localPalleteBuffer = new sbyte[assets][];
		localPalleteBufferIsNew = new bool[assets];
		palleteCache = new short[PALLETE_CACHE_SIZE][];
		palleteCacheExtendedData = new int[PALLETE_CACHE_SIZE][];

		int palettes = BoxALApplication.numberOfPalettes;
		pointerToThisPallete = new short[palettes];
		lastColourForThisPallete = new sbyte[palettes];
		// Skips the 6-byte header and 4 bytes per asset to reach the palette table; with 3 assets,
		// the first palette's count byte is at offset 18.
		int fileMark = 6 + (assets << 2);

		// Each palette is a count byte followed by that many two-byte colours, and the pointer
		// stored is just past the count byte. A palette whose last colour is 5 takes 1 + 10 bytes,
		// so the next one starts 11 bytes on.
		for (int count = 0; count < palettes; count++) {
			lastColourForThisPallete[count] = BoxALApplication.fileBuffer[fileMark++];
			pointerToThisPallete[count] = (short)fileMark;
			fileMark += BoxALApplication.makeUnsignedByte(lastColourForThisPallete[count]) << 1;
		}
	}

	private void loadImageData()
	{
		int assetNum = originalResourceNumber;
		int src_data_start = BoxALApplication.pointerToAssetInFile[assetNum];
		BoxALApplication.disopen(src_data_start);
		// Reads the 7-byte header: element count, width and height as little-endian u16 values,
		// then the compression type byte.
		short[] temp = BoxALApplication.disread_unsigned_bytes(7);
		int elements = temp[0] + (temp[1] << 8);
		int width = temp[2] + (temp[3] << 8);
		int height = temp[4] + (temp[5] << 8);
		boximage_info[BOXIMAGE_INFO_NUMBER_OF_ELEMENTS] = (short)elements;
		boximage_info[BOXIMAGE_INFO_COMPRESSION_TYPE] = temp[6];
		// Images loaded from the asset file are uniform: every element uses the one size held in
		// element_xy_sizes[0] and [1].
		boximage_bools[boximage_bools_UNIFORM_TYPE] = true;
		element_xy_sizes = new short[] { (short)width, (short)height };

		// Each element's u16 offset counts from the end of the offset table, which ends 7 + 2 *
		// elements bytes in; with 4 elements, packed data begins 15 bytes after the asset start.
		adrOfSourceFrameData[assetNum] = new int[elements];
		for (int count = 0; count < elements; count++) {
			adrOfSourceFrameData[assetNum][count] = BoxALApplication.disread_ushort();
		}
		offsetTopixelData[assetNum] = (short)(7 + (elements << 1));
		BoxALApplication.disclose();

		// With no colour_mod_info set yet, do_mod true still yields neutral transforms, so this is
		// the plain palette; its cache slot is kept as the hint for later draws.
		short [] palette = get_palette(true);
		if (newPalCacheHint >= 0) {
			boximage_info[BOXIMAGE_INFO_PAL_CACHE_HINT] = (short) newPalCacheHint;
		}

		// Depacks each element to palette indices in its own array, then replaces each index with
		// its colour in place; an index past the palette's last colour throws
		// IndexOutOfRangeException.
		int imagesizeof = width * height;
		pixelData = new short[elements][];
		for (int elementNumber = 0; elementNumber < elements; elementNumber++) {
			pixelData[elementNumber] = new short[imagesizeof];
			int inptr = src_data_start + offsetTopixelData[assetNum] + adrOfSourceFrameData[assetNum][elementNumber];
			unCompressData(BoxALApplication.fileBuffer, imagesizeof, null, inptr, 0, pixelData[elementNumber], null, 0, boximage_info[BOXIMAGE_INFO_COMPRESSION_TYPE]);

			for (int ptrx = 0; ptrx < imagesizeof; ptrx++) {
				pixelData[elementNumber][ptrx] = palette[pixelData[elementNumber][ptrx]];
			}
		}
	}

	internal virtual void finalise()
	{
		int elements = getElementCount();
		// Builds one Image per element from pixelData at the element's real size and then marks
		// the image finalised.
		midpimage = new Image[elements];

		for (int elementNumber = 0; elementNumber < elements; elementNumber++) {
			midpimage[elementNumber] = Image.createRGBImage(pixelData[elementNumber], getRealElementWidth(elementNumber), getRealElementHeight(elementNumber), true);
		}

		boximage_bools[boximage_bools_FINALISED] = true;
	}

   internal static void disposePackedBuffer(int imagenum)
   {
   }

   internal static void disposeGenericBuffer()
   {
   }

   internal static void garbCollect()
   {
      BoxALApplication.gc();
   }

   internal static BoxImage createBoxImage(int imagenum)
   {
		// -1 for speed rating and suggested buffer means none; the sbyte[] overloads reach the
		// same private method with image number -1.
		return createBoxImage(imagenum, 0, -1, -1);
   }

   internal static BoxImage createBoxImage(int imagenum, int flags)
   {
		return createBoxImage(imagenum, flags, -1, -1);
   }

   internal static BoxImage createBoxImage(int imagenum, int flags, int speedRating)
   {
		return createBoxImage(imagenum, flags, speedRating, -1);
   }

   internal static BoxImage createBoxImage(int imagenum, int flags, int speedRating, int suggestedBuffer)
   {
		return createBoxImage(imagenum, flags, speedRating, suggestedBuffer, null);
   }

   internal static BoxImage createBoxImage(sbyte[] externalResource)
   {
		return createBoxImage(externalResource, 0, -1, -1);
   }

   internal static BoxImage createBoxImage(sbyte[] externalResource, int flags)
   {
		return createBoxImage(externalResource, flags, -1, -1);
   }

   internal static BoxImage createBoxImage(sbyte[] externalResource, int flags, int speedRating)
   {
		return createBoxImage(externalResource, flags, speedRating, -1);
   }

   internal static BoxImage createBoxImage(sbyte[] externalResource, int flags, int speedRating, int suggestedBuffer)
   {
		return createBoxImage( -1, flags, speedRating, suggestedBuffer, externalResource);
   }

   internal virtual void destroyExternalResource()
   {
		// External resources take numbers after the file assets, so subtracting numberOfAssets
		// gives their cache slot; file assets give a negative index and clear nothing.
		int resourceIndex = originalResourceNumber - BoxALApplication.numberOfAssets;
		if (resourceIndex >= 0) {
			externalResourceCache[resourceIndex] = null;
		}
		kill_realtime_depack_buffer();
   }

   internal static void destroyAllExternalResources()
   {
		for (int count = 0; count < maxNumberOfExternalResources; count++) {
			externalResourceCache[count] = null;
		}
		kill_realtime_depack_buffer();
   }

   private static BoxImage createBoxImage(int imagenum, int flags, int speedRating, int suggestedBuffer, sbyte[] externalResource)
   {
      // Any exception while building is caught and reported through SYSOUT, and the partly built
      // image is still returned, so callers get a BoxImage even when loading fails.
      BoxALApplication.gc();
		BoxImage boxImage = new BoxImage();
		bool externalResourceNotFileAsset = false;
		try {
			boxImage.boximage_bools[boximage_bools_IS_EXTERNAL_RESOURCE] = false;
			// Stored as a short; -1 means no rating.
			boxImage.boximage_info[BOXIMAGE_INFO_LOCAL_SPEED_RATING] = (short)speedRating;
			flags &= (~DEPACK_THIS_IMAGE_REALTIME);
			if (DEFAULT_USE_MIDP_IMAGE()) {
				flags |= FORCE_USE_MIDP_IMAGE;
			}

			boxImage.boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED] =(short)flags;
			if ((flags & DEPACK_THIS_IMAGE_REALTIME) > 0) {
				boxImage.boximage_bools[boximage_bools_RTD] = true;
			}

		   // Asset type -2 marks an external resource, which has no data in the file, so loading
		   // and transforms are skipped for it.
		   externalResourceNotFileAsset = BoxALApplication.getAssetType(imagenum) == -2;

			boxImage.originalResourceNumber = imagenum;
			bool use_midp_image;

			if ( DEFAULT_USE_MIDP_IMAGE() == true )
			{
				use_midp_image = true;
			}
			else
			{
				use_midp_image = TestForceUseMIDPImage(flags);
			}

			bool use_midp_image_framebuffer = false;
			bool use_midp_image_singlebuffer = false;

			// A non-negative rating of at least 112 forces Image drawing; -1 never does.
			if ( speedRating >= 0 )
			{
				if (speedRating >= SPEED_RATING_THRESHOLD_FOR_FORCE_MIDP_IMAGES)
				{
					use_midp_image = true;
				}
			}

			if (use_midp_image) {
				boxImage.boximage_bools[boximage_bools_PLAIN_MIDPI] = true;
			}

			if (externalResourceNotFileAsset == false) {
				// RTD is still false here, so transform applies the creation flips and rotations
				// straight to the loaded pixels.
				boxImage.loadImageData();
				boxImage.transform(flags);

				if (suggestedBuffer == -1) {
					// With no suggested size, the buffer defaults to a quarter of the element
					// count, so 12 elements give 3 slots.
					suggestedBuffer = boxImage.getElementCount() >> 2;
				}

				if (use_midp_image_framebuffer) {
					boxImage.setFrameBuffer(suggestedBuffer);
				}

				if (use_midp_image_singlebuffer) {
					int temp_suggestedBuffer = suggestedBuffer >> 2;

					if (temp_suggestedBuffer < 1) {
						temp_suggestedBuffer = 1;
					}

					boxImage.setFrameBuffer(temp_suggestedBuffer);
				}

				garbCollect();

				// Once the pixels are built, a newly made local palette is dropped unless draw
				// will need it for realtime depacking.
				if ((boxImage.boximage_bools[boximage_bools_RTD] == false) && (localPalleteBufferIsNew[boxImage.originalResourceNumber] == true)) {
					localPalleteBuffer[boxImage.originalResourceNumber] = null;
				}
			}
		}
		catch( Exception ) {
			SYSOUT("failed to create this boxImage");
		}
		return boxImage;
   }

	internal virtual void setFrameBuffer(int buffersize, bool use_midp_image)
	{
		if (use_midp_image) {
			setFrameBufferAsImage(buffersize);
		}
		else {
			setFrameBufferAsPixels(buffersize);
		}
	}

	internal virtual void setFrameBuffer(int buffersize)
	{
		// Only realtime-depack images get a buffer; for others this call does nothing.
		if (boximage_bools[boximage_bools_RTD] == true) {
			setFrameBuffer(buffersize, false);
		}
	}

	internal virtual void setFrameBuffer(int buffersize, int x_size, int y_size)
	{
		int framebuffer_sizeofframe = x_size * y_size;
		setFrameBuffer(buffersize, framebuffer_sizeofframe);
	}

	internal virtual void setFrameBuffer(int buffersize, int framebuffer_sizeofframe)
	{
		// A size of 0 frees the buffer and any Images and sets BUFFER_SIZE to 0, which makes
		// get_dedicated_frame_buffer return -1.
		if (buffersize == 0) {
			framebuffer = null;
			boximage_info[BOXIMAGE_INFO_BUFFER_SIZE] = 0;
			midpimage = null;
			garbCollect();
			return;
		}

		boximage_info[BOXIMAGE_INFO_BUFFER_SIZE] =(short)buffersize;
		makeframebuffer(buffersize, framebuffer_sizeofframe);
	}

	private void makeframebuffer(int buffersize, int framebuffer_sizeofframe)
	{
		// Each row holds the frame's pixels, then one access stamp, then FRAME_BUFFER_ID_SIZE ID
		// shorts, and -1 in the first ID short marks the row as never used. With 64-short frames a
		// row is 75 long, with the stamp at 64 and the ID at 65 to 74.
		framebuffer = new short[buffersize][];

		for (int count = 0; count < buffersize; count++) {
			framebuffer[count] = new short[framebuffer_sizeofframe + FRAME_BUFFER_ID_SIZE + 1];
			framebuffer[count][framebuffer_sizeofframe + 1] = -1;
		}
	}

	internal virtual void shareframebuffer(BoxImage share_with_this_BoxImage)
	{

		// Copies references, not contents: both images then read and write the same rows and
		// Images, and shared_from lets the finalizer leave those Images to their owner.
		boximage_info[BOXIMAGE_INFO_BUFFER_SIZE] = share_with_this_BoxImage.boximage_info[BOXIMAGE_INFO_BUFFER_SIZE];
		framebuffer = share_with_this_BoxImage.framebuffer;
		midpimage = share_with_this_BoxImage.midpimage;
		shared_from = share_with_this_BoxImage;
	}

	internal static void set_grab_col_spots(short [] grab_col_spots)
	{
	}

	internal static sbyte[] getanchorData(int assetnum)
	{
		return anchorData[assetnum];
	}

	internal virtual void processElementFlipables(int elementNo, int flags)
	{
		// Stores flipped copies of the element in pixelData at each START_OF_*FLIPABLE_FRAMES
		// index plus elementNo; the XY copy is the X flip of the source flipped again in Y.
		int width = getRealElementWidth(elementNo);
		int height = getRealElementHeight(elementNo);

		if ((flags & XFLIPABLE) > 0) {
			pixelData[boximage_info[BOXIMAGE_INFO_START_OF_XFLIPABLE_FRAMES] + elementNo] = makeXFlippedFrame(pixelData[elementNo], width, height);
		}

		if ((flags & YFLIPABLE) > 0) {
			pixelData[boximage_info[BOXIMAGE_INFO_START_OF_YFLIPABLE_FRAMES] + elementNo] = makeYFlippedFrame(pixelData[elementNo], width, height);
		}

		if ((flags & XYFLIPABLE) == XYFLIPABLE) {
			short [] tmpData = makeXFlippedFrame(pixelData[elementNo], width, height);
			pixelData[boximage_info[BOXIMAGE_INFO_START_OF_XYFLIPABLE_FRAMES] + elementNo] = makeYFlippedFrame(tmpData, width, height);
		}
	}

	internal virtual int [] makeXFlippedFrame(int [] dataToFlip, int width, int height)
	{
		// Returns a new array with each row reversed and leaves the input unchanged; a 3-wide row
		// a, b, c becomes c, b, a.
		int [] tmpData = new int[width * height];
		int imageptr = 0;

		for (int i = 0; i < height; i++) {
			int start = imageptr;
			int end = imageptr + width - 1;

			for (int x = 0; x < width; x++) {
				tmpData[end--] = dataToFlip[start++];
			}

			imageptr += width;
		}

		return tmpData;
	}

	internal virtual int [] makeYFlippedFrame(int [] dataToFlip, int width, int height)
	{
		// Returns a new array with the row order reversed: row i of the input becomes row height -
		// 1 - i, writing from the last row's offset, size - width, upward.
		int size = width * height;
		int [] tmpData = new int[size];
		int start = 0;
		int end = size - width;

		for (int i = 0; i < height; i++) {
			int startY = start;
			int endY = end;

			for (int x = 0; x < width; x++) {
				tmpData[endY++] = dataToFlip[startY++];
			}

			end -= width;
			start += width;
		}

		return tmpData;
	}

	internal virtual short [] makeXFlippedFrame(short [] dataToFlip, int width, int height)
	{
		// Same row reversal as the int overload, for short pixels.
		short [] tmpData = new short[width * height];
		int imageptr = 0;

		for (int i = 0; i < height; i++) {
			int start = imageptr;
			int end = imageptr + width - 1;

			for (int x = 0; x < width; x++) {
				tmpData[end--] = dataToFlip[start++];
			}

			imageptr += width;
		}

		return tmpData;
	}

	internal virtual short [] makeYFlippedFrame(short [] dataToFlip, int width, int height)
	{
		// Same row-order reversal as the int overload, for short pixels.
		int size = width * height;
		short [] tmpData = new short[size];
		int start = 0;
		int end = size - width;

		for (int i = 0; i < height; i++) {
			int startY = start;
			int endY = end;

			for (int x = 0; x < width; x++) {
				tmpData[endY++] = dataToFlip[startY++];
			}

			end -= width;
			start += width;
		}

		return tmpData;
	}

	internal void greyScale(int greyValue)
	{
		greyScaleWithAlpha(greyValue, ALTERNATE_TRANSPARENT);
	}

	internal void greyScaleWithAlpha(int greyValue, int alphaAdjust)
	{
		// Scales greyValue by 32/290, caps it at 255, then copies it into all three weight bytes
		// so each output channel becomes a weighted sum of red, green and blue. greyValue 255
		// gives weight 28, and a white 4-bit pixel (15, 15, 15) gives 45 * 28 = 1260, capped at
		// 480 and shifted right by 5 to 15.
		int temp_value = greyValue << 5;

		temp_value = temp_value / (255 + 35);

		if (temp_value > 255) {
			temp_value = 255;
		}

		temp_value = temp_value * 65793; // temp_value into 3 bytes
		// The mask flag makes modColours record matrix mode in FLAGS_APPLIED, where
		// transform_colour then reads it.
		modColours(temp_value, temp_value, temp_value, alphaAdjust, BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS);
	}

	internal virtual void modColors(int redAdjust, int greenAdjust, int blueAdjust, int alphaAdjust, int flags)
	{
		modColours(redAdjust, greenAdjust, blueAdjust, alphaAdjust, flags);
	}

	internal virtual void modColours(int redAdjust, int greenAdjust, int blueAdjust, int alphaAdjust)
	{
		modColours(redAdjust, greenAdjust, blueAdjust, alphaAdjust, 0);
	}

	internal virtual void modColors(int redAdjust, int greenAdjust, int blueAdjust, int alphaAdjust)
	{
		modColours(redAdjust, greenAdjust, blueAdjust, alphaAdjust, 0);
	}

	internal virtual void modColours(int redAdjust, int greenAdjust, int blueAdjust, int alphaAdjust, int flags)
	{
		// Once set, the matrix flag stays in FLAGS_APPLIED; later calls without it leave it in
		// place.
		if ((flags & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS) > 0) {
			boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED] |= BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS;
		}

		// Realtime-depack images only record the transforms in colour_mod_info, for get_palette to
		// apply when draw depacks; other images have their stored pixels rewritten now.
		if (boximage_bools[boximage_bools_RTD] == true) {
			colour_mod_info = new int[4];
			colour_mod_info[COLOUR_INFO_RED_TRANSFORM] = redAdjust;
			colour_mod_info[COLOUR_INFO_GREEN_TRANSFORM] = greenAdjust;
			colour_mod_info[COLOUR_INFO_BLUE_TRANSFORM] = blueAdjust;
			colour_mod_info[COLOUR_INFO_ALPHA_TRANSFORM] = alphaAdjust;
		}
		else {
			modColours_do(redAdjust, greenAdjust, blueAdjust, alphaAdjust);
		}
	}

	internal virtual void modColours_do(int redAdjust, int greenAdjust, int blueAdjust, int alphaAdjust)
	{

		// Rewrites pixels in place, element by element, skipping null elements. Only pixels with
		// bit 0x1000 set change: opaque palette colours carry alpha 15, and transform_colour makes
		// any non-zero alpha odd, while transparent 0 pixels are left alone. Each call transforms
		// the already transformed values again.
		int elementNo = getElementCount();
		for (int elementNumber = 0; elementNumber < elementNo; elementNumber++) {
			if (pixelData[elementNumber] != null) {
				int pixelData_length = pixelData[elementNumber].Length;

				for (int pixelno = 0; pixelno < pixelData_length; pixelno++) {
					if ( ( pixelData[elementNumber][pixelno] & 0x1000 ) != 0 )
					{
						pixelData[elementNumber][pixelno] = transform_colour(pixelData[elementNumber][pixelno], boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED], redAdjust, greenAdjust, blueAdjust, alphaAdjust);
					}
				}
			}
		}
	}

    /// <summary>
    /// Works on 4-bit ARGB packed as alpha in bits 12-15, then red, green and blue. Flat mode takes
    /// each transform shifted right by 4 as the channel; simple mode multiplies each channel by its
    /// transform, where 256 leaves it unchanged; matrix mode mixes channels by the weight bytes.
    /// For example, raw red 8 with transform 384 gives 3072, under the 0xf00 cap, and 3072 &gt;&gt;
    /// 8 = 12.
    /// </summary>
    private static short transform_colour(short in_colour, int xform_mod_flags, int xform_red_mod, int xform_green_mod, int xform_blue_mod, int xform_alpha_mod)
    {
        int xf_red,
             xf_green,
             xf_blue,
             xf_alpha;

        if ((xform_mod_flags & FORCE_FLAT_COLOUR) != 0) {
            // Takes bits 4-11 of each transform as a signed byte, then caps each channel at 15.
            xf_red = (sbyte)(xform_red_mod >> 4);
            xf_green = (sbyte)(xform_green_mod >> 4);
            xf_blue = (sbyte)(xform_blue_mod >> 4);
            xf_alpha = (sbyte)(xform_alpha_mod >> 4);

            if (xf_red > 15) {
                xf_red = 15;
            }

            if (xf_green > 15) {
                xf_green = 15;
            }

            if (xf_blue > 15) {
                xf_blue = 15;
            }

            if (xf_alpha > 15) {
                xf_alpha = 15;
            }
            xf_alpha <<= 8;    // as the scaled alpha below, which is shifted back
        }
        else
		{
			// Unsigned view, so an alpha nibble of 8 or more does not sign-extend into the shifts
			// below.
			int unsigned_short = BoxALApplication.makeUnsignedShort(in_colour);
			int raw_blu =(unsigned_short      ) & 15;
		    int raw_green =(unsigned_short >> 4 ) & 15;
		    int raw_red =(unsigned_short >> 8 ) & 15;
		    int raw_alp =(unsigned_short >> 12 ) & 15;

            // Simple mode: each channel is multiplied by its own transform, capped at 0xf00 (15 *
            // 256) and shifted back by 8.
            if ((xform_mod_flags & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS) == 0) {
                xf_red = raw_red * xform_red_mod;
                if (xf_red > 0xf00) {
                    xf_red = 0xf00;
                }
                xf_green = raw_green * xform_green_mod;
                if (xf_green > 0xf00) {
                    xf_green = 0xf00;
                }
                xf_blue = raw_blu * xform_blue_mod;
                if (xf_blue > 0xf00) {
                    xf_blue = 0xf00;
                }

                xf_red = xf_red >> 8;
                xf_green = xf_green >> 8;
                xf_blue = xf_blue >> 8;
            }
            else {
                // Matrix mode: bits 25-28 of each transform add an offset of 0 to 15 to that input
                // channel. Output red then sums every input times bits 16-23 of its transform,
                // green uses bits 8-15 and blue bits 0-7.
                int rm = raw_red + ((xform_red_mod >> 25) & 15); //m[0] <0-f> = red
                int rg = raw_green + ((xform_green_mod >> 25) & 15); //m[1] <0-f> = green
                int rb = raw_blu + ((xform_blue_mod >> 25) & 15); //m[2] <0-f> = blue

                xf_red = rm * ((xform_red_mod >> 16) & 0xff);

                xf_red += rg * ((xform_green_mod >> 16) & 0xff);

                xf_red += rb * ((xform_blue_mod >> 16) & 0xff);

                // 480 is 15 * 32, so after >> 5 the channel is at most 15; bit 24 of the same
                // channel's transform then inverts it as 15 - value.
                if (xf_red > 480)
				{
                    xf_red = 480;
				}
                xf_red = xf_red >> 5;

                if ((xform_red_mod & 16777216) > 0)
				{
                    xf_red = 15 - xf_red;
				}

			    xf_green = rm * ((xform_red_mod >> 8) & 0xff);
                xf_green += rg * ((xform_green_mod >> 8) & 0xff);
                xf_green += rb * ((xform_blue_mod >> 8) & 0xff);

                if (xf_green > 480)
				{
                    xf_green = 480;
				}
                xf_green = xf_green >> 5;
                if ((xform_green_mod & 16777216) > 0)
				{
                    xf_green = 15 - xf_green;
				}


                xf_blue = rm * ((xform_red_mod >> 0) & 0xff);
                xf_blue += rg * ((xform_green_mod >> 0) & 0xff);
                xf_blue += rb * ((xform_blue_mod >> 0) & 0xff);

                if (xf_blue > 480)
				{
                    xf_blue = 480;
				}
                xf_blue = xf_blue >> 5;
                if ((xform_blue_mod & 16777216) > 0)
				{
                    xf_blue = 15 - xf_blue;
				}
            }

            // Alpha is always scaled the simple way, by the alpha transform over 256.
            xf_alpha = raw_alp * xform_alpha_mod;
        }

		if (xf_alpha > 0xf00)
		{
		    xf_alpha = 0xf00;
		}
		xf_alpha = xf_alpha >> 8;

    	// Any non-zero alpha gets its low bit set, so 2 becomes 3; that keeps bit 0x1000 on for
    	// every visible pixel, which modColours_do relies on to find the pixels to change.
    	if(xf_alpha > 0)
		{
			xf_alpha |= 1;
		}

        return BoxALApplication.makeSignedShort((xf_alpha << 12) +
                 (xf_red << 8) +
                 (xf_green << 4) +
                 xf_blue);
    }

	/// <summary>
	/// 8-bit ARGB counterpart of the short overload, with caps of 255, 0xff00 and 8160 (255 * 32).
	/// Flat mode uses the transform values directly, capped at 255.
	/// </summary>
	private static int transform_colour(int in_colour, int xform_mod_flags, int xform_red_mod, int xform_green_mod, int xform_blue_mod, int xform_alpha_mod)
	{
		int xf_red,
		     xf_green,
		     xf_blue,
		     xf_alpha;

		if ((xform_mod_flags & FORCE_FLAT_COLOUR) != 0) {
			xf_red =xform_red_mod;
			 xf_green =xform_green_mod;
			 xf_blue =xform_blue_mod;
			 xf_alpha =xform_alpha_mod;

			if (xf_red > 255) {
				xf_red = 255;
			}

			if (xf_green > 255) {
				xf_green = 255;
			}

			if (xf_blue > 255) {
				xf_blue = 255;
			}

			if (xf_alpha > 255) {
				xf_alpha = 255;
			}
		}
		else
		{
			int raw_blu = in_colour & 0xff;
			int raw_green = (in_colour >> 8) & 0xff;
			int raw_red = (in_colour >> 16) & 0xff;
			int raw_alp = (in_colour >> 24) & 0xff;


			if ((xform_mod_flags & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS) == 0) {
				xf_red = raw_red * xform_red_mod;

				if (xf_red > 0xff00) {
					xf_red = 0xff00;
				}

				xf_green = raw_green * xform_green_mod;

				if (xf_green > 0xff00) {
					xf_green = 0xff00;
				}

				xf_blue = raw_blu * xform_blue_mod;

				if (xf_blue > 0xff00) {
					xf_blue = 0xff00;
				}

				xf_red = xf_red >> 8;
				xf_green = xf_green >> 8;
				xf_blue = xf_blue >> 8;
			}
			else {
				// (mod >> 21) & 0xF0 lifts bits 25-28 into a 0 to 240 offset in steps of 16,
				// matching the 0 to 15 offset of the 4-bit overload.
				int rm = raw_red + ((xform_red_mod >> 21) &  0xF0); //m[0] <0-FF> = red
				int rg = raw_green + ((xform_green_mod >> 21) &  0xF0); //m[1] <0-FF> = green
				int rb = raw_blu + ((xform_blue_mod >> 21) &  0xF0); //m[2] <0-FF> = blue

				xf_red = rm * ((xform_red_mod >> 16) &  0xff);

				xf_red	+= rg * ((xform_green_mod >> 16)&  0xff);

				xf_red	+= rb * ((xform_blue_mod >> 16)&  0xff);

				if (xf_red > 8160)
				{
					xf_red = 8160;
				}
				xf_red = xf_red >> 5;

				if ((xform_red_mod & 16777216) > 0)
				{
					xf_red = 255 - xf_red;
				}


				xf_green  = rm * ((xform_red_mod >> 8 )&  0xff);
				xf_green	+= rg * ((xform_green_mod >> 8)&  0xff);
				xf_green	+= rb * ((xform_blue_mod >> 8 )&  0xff);

				if (xf_green > 8160)
				{
					xf_green = 8160;
				}
				xf_green = xf_green >> 5;
				if ((xform_green_mod & 16777216) > 0)
				{
					xf_green = 255 - xf_green;
				}

				xf_blue = rm * ((xform_red_mod >> 0)&  0xff);
				xf_blue += rg * ((xform_green_mod >> 0)&  0xff);
				xf_blue += rb * ((xform_blue_mod >> 0)&  0xff);

				if (xf_blue > 8160)
				{
					xf_blue = 8160;
				}
				xf_blue = xf_blue >> 5;
				if ((xform_blue_mod & 16777216) > 0)
				{
					xf_blue = 255 - xf_blue;
				}
			}

			xf_alpha = raw_alp * xform_alpha_mod;
		}

		if (xf_alpha > 0xff00)
		{
			xf_alpha = 0xff00;
		}
		xf_alpha = xf_alpha >> 8;

		if(xf_alpha > 0)
		{
			xf_alpha |= 1;
		}

		return ((xf_alpha << 24) +
		       (xf_red << 16) +
		       (xf_green << 8) +
		       xf_blue);

	}

	internal virtual void transform(int imageFlags)
	{
		// Applies to every element.
		transform(imageFlags, ELEMENT_FLAG_ALL);
	}

	internal virtual void transform(int imageFlags, int elementNumber)
	{
		// Realtime-depack images push [XFORM, element, flags] for draw to replay after each
		// depack; others have each chosen element's stored pixels rewritten now. The flags and
		// element number are stored as shorts.
		if(boximage_bools[boximage_bools_RTD] == true)
		{
			short [] temp_stack_element = new short[3];
			temp_stack_element[0] = MOD_STACK_XFORM;
			temp_stack_element[1] = (short)elementNumber;
			temp_stack_element[2] = (short)imageFlags;
			modification_stack_addElement(temp_stack_element);
		}
		else
		{
			int startelement = elementNumber;
			int endelement = elementNumber;

			if(elementNumber == ELEMENT_FLAG_ALL)
			{
				startelement = 0;
				endelement = getElementCount() - 1;
			}

			for(int count = startelement; count <= endelement; count++)
			{
				transform_do(imageFlags, count, pixelData[count]);
			}
		}
	}

	internal virtual void transform_do(int imageFlags, int elementNumber, short[] pixelData)
	{
		// Works in place on the given array, in a fixed order: checkerboard clearing, horizontal
		// flip, vertical flip, then a quarter turn. ROTATE180 is done as flipping both axes, and
		// ROTATE270 as both flips plus the quarter turn. XFLIP and YFLIP toggle on top, so
		// ROTATE180 with XFLIP leaves only a vertical flip.
		int height = getRealElementHeight(elementNumber);
		int width = getRealElementWidth(elementNumber);
		bool flipx = false;
		bool flipy = false;
		bool transpose = false;

		if ((imageFlags & 6144) > 0) {
			switch (imageFlags & 6144) {
				case ROTATE90:
					transpose = true;
					break;
				case ROTATE180:
					flipx =! flipx;
					flipy =! flipy;
					break;
				case ROTATE270:
					flipx =! flipx;
					flipy =! flipy;
					transpose = true;
					break;
			}
		}

		if ((imageFlags & XFLIP) > 0) {
			flipx = !flipx;
		}

		if ((imageFlags & YFLIP) > 0) {
			flipy = !flipy;
		}

		if ((imageFlags & ALTERNATE_TRANSPARENT) > 0) {
			int pno = 0;
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					if (((x + y) & 1) == 1) {
						pixelData[pno] = 0;
					}

					pno++;
				}
			}
		}

		// Half the row length: each step swaps one pixel from each end, and the middle pixel of an
		// odd-width row stays where it is.
		int size32 = width >> 1;

		// This applies the flips required
		if (flipx) {
			int xpos = 0;

			for (int y = 0; y < height; y++) {
				int xstart = xpos;
				int xend = xpos + width - 1;

				for (int x = 0; x < size32; x++) {
					short raw_data_alpha_word = pixelData[xstart];
					pixelData[xstart] = pixelData[xend];
					pixelData[xend] = raw_data_alpha_word; //now it's swapped.

					xstart++;
					xend--;
				}

				xpos += width;
			}
		}

		if (flipy) {
			// Loops over columns (named y) and swaps the top and bottom pixels of each column for
			// height / 2 pairs.
			int ybottom = width * (height - 1);

			for (int y = 0; y < width; y++) {
				int yleft = 0;

				for (int x = 0; x < height >> 1; x++) {
					short raw_data_alpha = pixelData[yleft + y];
					pixelData[yleft + y] = pixelData[y + ybottom - yleft];
					pixelData[y + ybottom - yleft] = raw_data_alpha;
					yleft += width;
				}
			}
		}

		// This does any rotations required.

		if (transpose) {
			bool odd_x = false;

			// The in-place four-way swap only works for square frames with even sides; any other
			// shape goes through a temporary array.
			if ((width != height) || ((width & 1) > 0)) {
				odd_x = true;
			}

			if (odd_x) {
				short [] temp_data = new short[width * height];
				int adr1 = 0;

				// Row y of the result is source column y read from bottom to top, a clockwise
				// quarter turn: the source pixel at row Lx, column y lands in row y, column height
				// - 1 - Lx. A frame 3 wide and 2 high becomes 2 wide and 3 high.
				for (int y = 0; y < width; y++) {
					int adr2 = 0;

					for (int Lx = 0; Lx < height; Lx++) {
						temp_data[adr1 + height - 1 - Lx] = pixelData[adr2 + y];
						adr2 += width;
					}

					adr1 += height;
				}



				System.Array.Copy(temp_data, pixelData, temp_data.Length);	// the turned frame, in the caller's array

				// The element's stored size is swapped to match; for uniform images this changes
				// the size shared by all elements.
				setElementHeight(elementNumber, width);
				setElementWidth(elementNumber, height);
			}
			else {
				// Cycles four pixels at a time, one from each quadrant, turning the square a
				// quarter turn without extra memory; first_half is the start of the last row.
				int first_half = width * (height - 1);
				int second_half = 0;

				for (int y = 0; y < (width >> 1); y++) {
					int right_Half_pixno = 0;

					for (int Lx = 0; Lx < (height >> 1); Lx++) {
						short tmp_data = pixelData[first_half - second_half + Lx]; //part 1

						pixelData[first_half - second_half + Lx] = pixelData[first_half - right_Half_pixno + width - 1 - y]; //part 2
						pixelData[first_half - right_Half_pixno + width - 1 - y] = pixelData[second_half + width - 1 - Lx]; //part 3
						pixelData[second_half + width - 1 - Lx] = pixelData[right_Half_pixno + y]; //part 4
						pixelData[right_Half_pixno + y] = tmp_data; //part 1..
						right_Half_pixno += width;
					}

					second_half += width;
				}
			}
		}
	}

	internal virtual void freeRotate(int angle, int xcentre, int ycentre)
	{
		freeRotate(angle, xcentre, ycentre, ELEMENT_FLAG_ALL);
	}

	internal virtual void freeRotate(int angle, int xcentre, int ycentre, int elementNumber)
	{
		// Wraps the angle into one full turn of 368640 units, four of the 92160 quarter turns used
		// in freeRotate_do.
		while (angle < 0) {
			angle +=368640 ;
		}

		while (angle >= 368640) {
			angle -=368640 ;
		}

		// Realtime-depack images store angle >> 4 so the largest value, 23039, fits in a short;
		// draw shifts it back, losing the low 4 bits.
		if(boximage_bools[boximage_bools_RTD] == true)
		{
			short [] temp_stack_element = new short[5];
			temp_stack_element[0] = MOD_STACK_FREE_ROTATE;
			temp_stack_element[1] = (short)elementNumber;
			temp_stack_element[2] = (short)(angle >> 4);
			temp_stack_element[3] = (short)xcentre;
			temp_stack_element[4] = (short)ycentre;
			modification_stack_addElement(temp_stack_element);
		}
		else
		{
			int startelement = elementNumber;
			int endelement = elementNumber;

			if(elementNumber == ELEMENT_FLAG_ALL)
			{
				startelement = 0;
				endelement = getElementCount() - 1;
			}

			for(int count = startelement; count <= endelement; count++)
			{
				// Each element is replaced by a new rotated array of the same size; corners turned
				// out of the frame are lost.
				pixelData[count] = freeRotate_do(angle, xcentre, ycentre, count, pixelData[count]);
			}
		}
	}

	internal virtual short [] freeRotate_do(int angle, int xcentre, int ycentre, int elementNumber, short [] pixelData)
	{
		// Maps each target pixel back to a source point. It takes the pixel's offset from the
		// centre, folds it into one quadrant by mirroring and measures its angle from the y axis
		// with approximateArctan. It then moves that angle by the rotation, rebuilds the offset
		// from the distance with sin and cos in 1/1024 pixels, and unmirrors. Target pixels whose
		// source falls outside the frame stay 0, and the input is only read.
		int height = getRealElementHeight(elementNumber);
		int width = getRealElementWidth(elementNumber);
		short [] pdata = new short[height * width];

		/* go through all pixels in target canvas */
		for (int Ltargx = -xcentre; Ltargx < width - xcentre; Ltargx++) {
			for (int Ltargy = -ycentre; Ltargy < height - ycentre; Ltargy++) {
				// srcx and srcy start as the offset itself, so the centre pixel, which skips the
				// block below, is copied from its own position.
				int srcx = Ltargx;
				int srcy = Ltargy;
				int subpix_x = 0;
				int subpix_y = 0;

				if ((Ltargx != 0) || (Ltargy != 0)) //If is not 0 then look for something to rotate.
				{
					bool mapb4rot = false;
					bool mirror_x = false;
					bool mirror_y = false;
					bool one_axis_mirrored = false;
					int angletouse = 92160; //90degrees2

					// Distance from the centre: sqrt returns the root times 1024, so an offset of
					// (3, 4) gives about 5120.
					int hyp = Ltargx * Ltargx + Ltargy * Ltargy; //make sqr the rotation vector
					hyp = sqrt(hyp);

					// An odd number of mirrored axes reverses the sense of rotation, so
					// one_axis_mirrored decides below whether the angle is added or subtracted.
					if (Ltargy < 0) {
						mirror_y = true;
						srcy =  - Ltargy;
						one_axis_mirrored = !one_axis_mirrored;
					}

					if (Ltargx < 0) {
						mirror_x = true;
						srcx =  - Ltargx;
					 	one_axis_mirrored = !one_axis_mirrored;
					}

					// x/y in 10-bit fixed point, both values being non-negative here; when y is 0
					// the angle stays at the quarter turn set above.
					if (Ltargy != 0) {
						int xytouse = srcx << 10;
						xytouse = xytouse / srcy; //computes the x/y
						angletouse = approximateArctan(xytouse); //gets the angle from the x/y
					}

					if (one_axis_mirrored)
					{
						angletouse -=( angle );
					}
					else
					{
						angletouse +=( angle );
					}

					// Past a quarter turn the point is in the next quadrant: the angle is brought
					// back, and mapb4rot swaps the coordinates below to make up for it.
					if (angletouse > 92160) {
						angletouse -= 92160;
						mapb4rot=!mapb4rot;
					}

					// Converts the angle measured from the y axis into one measured from the x
					// axis before sin and cos are taken.
					angletouse = 92160 - angletouse;

					srcx = hyp * cos(angletouse) >> 10; //recalculate the hyp along new angle
					srcy = hyp * sin(angletouse) >> 10; //recalculate the hyp along new angle

					if (mapb4rot) {
						if (one_axis_mirrored == false) {
							int tmp = -srcx;
							srcx = srcy;
							srcy = tmp;
						}
						else {
							int tmp1 = -srcy;
							srcy = srcx;
							srcx = tmp1;
						}
					}

					if (mirror_y) {
						srcy =  -srcy;
					}

					if (mirror_x) {
						srcx =  -srcx;
					}

					// Splits the source position, in 1/1024 pixel, into a whole pixel and a 10-bit
					// fraction. The shift rounds toward minus infinity, so -0.25 pixel becomes
					// pixel -1 with fraction 768.
					subpix_x = srcx & 1023;
					subpix_y = srcy & 1023;
					srcx = srcx >> 10;
					srcy = srcy >> 10;
				}

				srcx += xcentre;
				srcy += ycentre;

				if ((srcx >= 0) && (srcy >= 0) && ( srcx < width ) && (srcy < height)) {
					 pdata[( Ltargy + ycentre) * width + Ltargx + xcentre] =
					     interpolate(srcx, srcy, subpix_x, subpix_y, width, height, pixelData);
				}
			}
		}

		return pdata;
	}

	/// <summary>
	/// Bilinear sample with 10-bit fractions from 8-bit ARGB pixels. Each corner's weight is
	/// multiplied by its alpha, so transparent corners add no colour, and the colour is divided by
	/// the alpha-weighted sum; if all four are transparent the result is 0. Points off the frame
	/// give 0, and on the last row or column the neighbours are clamped to the edge.
	/// </summary>
	internal static int interpolate(int src_x, int src_y, int fract_x, int fract_y, int width, int height, int[] pixelData)
	{
		if ((src_x < 0) || (src_x >= width) || (src_y < 0) || (src_y >= height)) {
			return 0;
		}

		int x2 = src_x + 1;
		int y2 = src_y + 1;

		if (x2 >= width) {
			x2 = width - 1;
		}

		if (y2 >= height) {
			y2 = height - 1;
		}

		int reg1 = src_y * width + src_x;

		int colour_1 = pixelData[reg1];
		int colour_2 = pixelData[reg1 + x2 - src_x];

		if (src_y != y2) {
			reg1 += width;
		}

		int colour_3 = pixelData[reg1];
		int colour_4 = pixelData[reg1 + x2 - src_x];

		// The four weights sum to 1024 * 1024; with fract_x 256 and fract_y 0, the left pair gets
		// 768 * 1024 and the right pair 256 * 1024.
		int mp1 = (0x400 - fract_x) * (0x400 - fract_y);
		int mp2 = (0x400 - fract_x) * fract_y;
		int mp3 = fract_x * (0x400 - fract_y);
		int mp4 = fract_x * fract_y;

		// work out alpha
		int reg3 = (colour_1 >> 24 ) & 255;
		int reg6 = (colour_2 >> 24 ) & 255;
		int reg7 = (colour_3 >> 24 ) & 255;
		int reg8 = (colour_4 >> 24 ) & 255;

		mp1 *= reg3;
		mp3 *= reg6;
		mp2 *= reg7;
		mp4 *= reg8;

		// The alpha-scaled weights sum to at most 255 << 20, so >> 20 gives the blended alpha.
		int alpha = (mp1 + mp3 + mp2 + mp4) >> 20;

		if (alpha > 255) {
			alpha = 255;
		}

		// Scaled down before the colour sums so that weight * 255 stays well inside an int.
		mp1 >>= 18;
		mp2 >>= 18;
		mp3 >>= 18;
		mp4 >>= 18;

		int reg2 = mp1 + mp2 + mp3 + mp4;
		int result = 0;

		if (reg2 > 0) {
			for (int channel = 0; channel < 3; channel++) {
				int ans = (colour_1 >> ( channel << 3 ) & 255) * mp1;
				ans += (colour_2 >> ( channel << 3 ) & 255) * mp3;
				ans += (colour_3 >> ( channel << 3 ) & 255) * mp2;
				ans += (colour_4 >> ( channel << 3 ) & 255) * mp4;
				ans /= reg2;

				if (ans > 255) {
					ans = 255;
				}

				result |= ans << ( channel << 3 );
			}

			result |= alpha << 24;
		}

		return result;
	}

	/// <summary>
	/// Same scheme for 4-bit ARGB: alpha is capped at 15, and the weights are shifted right by 14
	/// before the colour sums.
	/// </summary>
	internal static short interpolate(int src_x, int src_y, int fract_x, int fract_y, int width, int height, short[] pixelData)
	{
		if ((src_x < 0) || (src_x >= width) || (src_y < 0) || (src_y >= height)) {
			return 0;
		}

		int x2 = src_x + 1;
		int y2 = src_y + 1;

		if (x2 >= width) {
			x2 = width - 1;
		}

		if (y2 >= height) {
			y2 = height - 1;
		}

		int reg1 = src_y * width + src_x;

		int colour_1 = pixelData[reg1];
		int colour_2 = pixelData[reg1 + x2 - src_x];

		if (src_y != y2) {
			reg1 += width;
		}

		int colour_3 = pixelData[reg1];
		int colour_4 = pixelData[reg1 + x2 - src_x];

		int mp1 = (0x400 - fract_x) * (0x400 - fract_y);
		int mp2 = (0x400 - fract_x) * fract_y;
		int mp3 = fract_x * (0x400 - fract_y);
		int mp4 = fract_x * fract_y;

		// work out alpha
		int reg3 = (colour_1 >> 12 ) & 15;
		int reg6 = (colour_2 >> 12 ) & 15;
		int reg7 = (colour_3 >> 12 ) & 15;
		int reg8 = (colour_4 >> 12 ) & 15;

		mp1 *= reg3;
		mp3 *= reg6;
		mp2 *= reg7;
		mp4 *= reg8;

		int alpha = (mp1 + mp3 + mp2 + mp4) >> 20;

		if (alpha > 15) {
			alpha = 15;
		}

		mp1 >>= 14;
		mp2 >>= 14;
		mp3 >>= 14;
		mp4 >>= 14;

		int reg2 = mp1 + mp2 + mp3 + mp4;
		int result = 0;

		if (reg2 > 0) {
			for (int channel = 0; channel < 3; channel++) {
				int ans = (colour_1 >> ( channel << 2 ) & 15) * mp1;
				ans += (colour_2 >> ( channel << 2 ) & 15) * mp3;
				ans += (colour_3 >> ( channel << 2 ) & 15) * mp2;
				ans += (colour_4 >> ( channel << 2 ) & 15) * mp4;
				ans /= reg2; // do not divide by 1024;

				if (ans > 255) {
					ans = 255;
				}

				result |= ans << ( channel << 2 );
			}

			result |= alpha << 12;
		}

		return ( short )result;
	}

	internal virtual void reSize(int newWidth, int newHeight)
	{
		reSize(newWidth, newHeight, ELEMENT_FLAG_ALL);
	}

	internal virtual void reSize(int newWidth, int newHeight, int elementNumber)
	{
		// Realtime-depack images record the target size and the source size (element 0's when all
		// elements are meant), so draw can reset the size before each replay.
		if(boximage_bools[boximage_bools_RTD] == true)
		{
			short [] temp_stack_element = new short[6];
			temp_stack_element[0] = MOD_STACK_RESIZE_WH;
			temp_stack_element[1] = (short)elementNumber;
			temp_stack_element[2] = (short)newWidth;
			temp_stack_element[3] = (short)newHeight;
			int sourceWidth = getRealElementWidth(0);
			int sourceHeigth = getRealElementHeight(0);

			if(elementNumber != ELEMENT_FLAG_ALL)
			{
				sourceWidth = getRealElementWidth(elementNumber);
				sourceHeigth = getRealElementHeight(elementNumber);
			}

			temp_stack_element[4] = (short)sourceWidth;
			temp_stack_element[5] = (short)sourceHeigth;
			modification_stack_addElement(temp_stack_element);
		}
		else
		{
			int startelement = elementNumber;
			int endelement = elementNumber;
			if(elementNumber == ELEMENT_FLAG_ALL)
			{
				startelement = 0;
				endelement = getElementCount() - 1;
			}

			// On uniform images only the last element updates the shared size; setting it earlier
			// would make the remaining elements read the new size as their source.
			bool setElementSizes = true;
			for(int count = startelement; count <= endelement; count++)
			{
				if(boximage_bools[boximage_bools_UNIFORM_TYPE] == true)
				{
					setElementSizes = (count == endelement);
				}

				pixelData[count] = reSize_do(newWidth, newHeight, -1, -1, count, pixelData[count], setElementSizes);
			}
		}
	}

	private bool have_backed_up_original_sizes()
	{
		// A backup is held past the normal entries, so any extra length means one exists. The
		// normal length is 2 for uniform images or 2 per element, plus 2 for a grid size.
		int backup_size_should_be = 2; // 2 for uniform, 2*num_ele for not uniform.

		if(boximage_bools[boximage_bools_UNIFORM_TYPE] == false)
		{
			backup_size_should_be = boximage_info[BOXIMAGE_INFO_NUMBER_OF_ELEMENTS] << 1;
		}

		if(boximage_bools[boximage_bools_HAS_GRID_FRAME_SIZE] == true)
		{
			backup_size_should_be += 2;
		}
		return(element_xy_sizes.Length > backup_size_should_be);
	}

	private void restoreOriginalSize(int elementNumber)
	{
		// The backup is stored mirrored at the end of element_xy_sizes, so width is read from
		// length - 1 - offset and height from length - 2 - offset. A uniform image backed up as
		// [w, h, h, w] gets w back from index 3 and h from index 2.
		int indexoffset = 0;
		if(boximage_bools[boximage_bools_UNIFORM_TYPE] == false)
		{
			indexoffset = elementNumber << 1;
		}

		element_xy_sizes[indexoffset] = element_xy_sizes[element_xy_sizes.Length - 1 - indexoffset];
		element_xy_sizes[indexoffset + 1] = element_xy_sizes[element_xy_sizes.Length - 2 - indexoffset];
	}

	internal virtual void reScale(int scaleFactor_x, int scaleFactor_y)
	{
		reScale(scaleFactor_x, scaleFactor_y, ELEMENT_FLAG_ALL);
	}

	internal virtual void reScale(int scaleFactor_x, int scaleFactor_y, int elementNumber)
	{
		// Factors are 8-bit fixed point: 256 keeps the size and 512 doubles it. Realtime-depack
		// images push the request and, the first time, back up the current sizes so draw can
		// restore them before each replay; other images are resized now.
		if(boximage_bools[boximage_bools_RTD] == true)
		{
			short [] temp_stack_element = new short[4];
			temp_stack_element[0] = MOD_STACK_RESCALE;
			temp_stack_element[1] = (short)elementNumber;
			temp_stack_element[2] = (short)scaleFactor_x;
			temp_stack_element[3] = (short)scaleFactor_y;
			modification_stack_addElement(temp_stack_element);
			int backup_element_sizes = 2; // 2 for uniform, 2*num_ele for not uniform.

			if(boximage_bools[boximage_bools_UNIFORM_TYPE] == false)
			{
				backup_element_sizes = (boximage_info[BOXIMAGE_INFO_NUMBER_OF_ELEMENTS] << 1);
			}

			if(have_backed_up_original_sizes() == false)
			{
				// Doubles the size array, writing each size at its own index and again mirrored
				// from the end.
				int new_array_size = backup_element_sizes << 1;

				if(boximage_bools[boximage_bools_HAS_GRID_FRAME_SIZE] == true)
				{
					new_array_size += 2;
				}

				short [] temp_element_xy_sizes = new short[new_array_size];

				for(int counter = 0; counter < backup_element_sizes; counter++)
				{
					temp_element_xy_sizes[new_array_size - 1 - counter] = element_xy_sizes[counter];
					temp_element_xy_sizes[counter] = element_xy_sizes[counter];
				}

				element_xy_sizes = temp_element_xy_sizes;
			}
		}
		else
		{
			int startelement = elementNumber;
			int endelement = elementNumber;

			if(elementNumber == ELEMENT_FLAG_ALL)
			{
				startelement = 0;
				endelement = getElementCount() - 1;
			}

			bool setElementSizes = true;
			for(int count = startelement; count <= endelement; count++)
			{
				if(boximage_bools[boximage_bools_UNIFORM_TYPE] == true)
				{
					setElementSizes = (count == endelement);
				}

				pixelData[count] = reSize_do(-1, -1, scaleFactor_x, scaleFactor_y, count, pixelData[count], setElementSizes);
			}
		}
	}

	private short [] reSize_do(int newWidth, int newHeight, int sizeFactor_x, int sizeFactor_y, int elementNumber, short [] inpixelData, bool setNewSize)
	{
		int height = getRealElementHeight(elementNumber);
		int width = getRealElementWidth(elementNumber);

		// Either an explicit size or a factor is given, the other being -1; factor 384 on a width
		// of 10 gives 3840 >> 8 = 15.
		if(newWidth == -1)
		{
			newWidth = (sizeFactor_x * width) >> 8;
		}

		if(newHeight == -1)
		{
			newHeight = (sizeFactor_y * height) >> 8;
		}

		// Returns the input array unchanged when the size would not change or when either side
		// would be 0 or less.
		if (((width == newWidth) && (height == newHeight)) || (newWidth <= 0) || (newHeight <= 0))
		{
			return inpixelData;
		}

		short [] pdata = new short[newWidth * newHeight];
		int Lsource_g_y = 0;
		// Source steps are 8-bit fixed point, and the fraction is shifted left by 2 to give the
		// 10-bit fraction interpolate expects. Growing width 10 to 20 gives step 128, so target x
		// 3 samples source pixel 1 with fraction 512, halfway to pixel 2.
		int src_step_x = (width << 8) / newWidth;
		int src_step_y = (height << 8) / newHeight;
		int Ltarg_strt = 0;

		for (int Ltarg_y = 0; Ltarg_y < newHeight; Ltarg_y++) {
			int src_g_x = 0;

			for (int Ltarg_x = 0; Ltarg_x < newWidth; Ltarg_x++) {
				pdata[Ltarg_strt + Ltarg_x] = interpolate(src_g_x >> 8 , Lsource_g_y >> 8 , (src_g_x & 255) << 2, (Lsource_g_y & 255) << 2, width, height, inpixelData);
				src_g_x += src_step_x;
			}

			Ltarg_strt += newWidth;
			Lsource_g_y += src_step_y;
		}

		if (setNewSize == true) {
			setElementWidth(elementNumber, newWidth);
			setElementHeight(elementNumber, newHeight);
		}

		return pdata;
	}

	internal virtual void setFlipable(int imageFlags, int elementNumber)
	{
		// Records the request on the modification stack and marks the start slot of each requested
		// flip set with FLAG_EXTEND_ARRAY_TO_FLIPABLE_VERSIONS.
		short [] temp_stack_element = new short[3];
		temp_stack_element[0] = MOD_ELEMENT_FLIPABLE;
		temp_stack_element[1] = (short)elementNumber;
		temp_stack_element[2] = (short)imageFlags;
		modification_stack_addElement(temp_stack_element);

		if ((imageFlags & XFLIPABLE) > 0) {
			boximage_info[BOXIMAGE_INFO_START_OF_XFLIPABLE_FRAMES] = FLAG_EXTEND_ARRAY_TO_FLIPABLE_VERSIONS;
		}

		if ((imageFlags & YFLIPABLE) > 0) {
			boximage_info[BOXIMAGE_INFO_START_OF_YFLIPABLE_FRAMES] = FLAG_EXTEND_ARRAY_TO_FLIPABLE_VERSIONS;
		}

		if ((imageFlags & XYFLIPABLE) == XYFLIPABLE) {
			boximage_info[BOXIMAGE_INFO_START_OF_XYFLIPABLE_FRAMES] = FLAG_EXTEND_ARRAY_TO_FLIPABLE_VERSIONS;
		}
	}

	internal virtual void draw(Graphics g, int xDrawPosition, int yDrawPosition, int flags)
	{
		draw(g, xDrawPosition, yDrawPosition, 0, flags);
	}

	internal virtual void draw(Graphics g, int xDrawPosition, int yDrawPosition, int elementNumber, int flags)
	{
      // Order matters here: handle bits shift the position, anchors then move it, the result is
      // tested against the cull area, and only then is the pixel data found. It comes from a frame
      // buffer after depacking for realtime images, from a prebuilt Image, or from pixelData.
      // Zero-area elements draw nothing.
      if (getRealElementWidth(elementNumber) * getRealElementHeight(elementNumber) == 0)
      {
         return;
      }

		short [] pixelData = null;
		Image image = null;
		bool draw_midp_image = false;

		// Uses the grid frame size when there is one, so handles align to the grid cell rather
		// than to the stored pixels.
		int element_width=getElementWidth(elementNumber);
		int element_height=getElementHeight(elementNumber);

		// HCENTRE wins over RIGHT and VCENTRE over BOTTOM. A 20 by 10 element drawn at (100, 50)
		// with HCENTRE | BOTTOM starts at (90, 40).
		if ((flags & HANDLE_MASK) > 0) {
			if ((flags & HCENTRE ) > 0) {
				xDrawPosition -= element_width >> 1;
			}
			else if ((flags & RIGHT ) > 0) {
				xDrawPosition -= element_width;
			}

			if ((flags & VCENTRE ) > 0) {
				yDrawPosition -= element_height>> 1;
			}
			else if ((flags & BOTTOM) > 0) {
				yDrawPosition -= element_height;
			}
		}

		// A single anchor uses entry 0 for every element and a per-frame anchor uses the element's
		// own entry; the per-frame setting wins if both are set.
		int anchorOffset=-1;
		if ( boximage_bools[ boximage_bools_HAS_SINGLE_ANCHOR ] == true )
		{
			anchorOffset=0;
		}

		if ( boximage_bools[ boximage_bools_HAS_ANCHOR_PER_FRAME ] == true )
		{
			anchorOffset=elementNumber;
		}

		if ( ( ( flags & SPECIAL_DRAW_FLAG_FILLING_MIDPIMAGE ) == 0 ) && ( anchorOffset >= 0 ) )
		{//anchors are relative to the screen
			int xanchor;
			int yanchor;
			// 12-bit anchors take three bytes: low x, low y, then x's top nibble in the low half
			// and y's in the high half. Values over 0x7ff are negative, so an x byte of 0xF0 with
			// a third byte of 0x0F gives 0xFF0, which is -16.
			if(boximage_bools[ boximage_bools_ANCHORS_12BIT ] == true)
			{
				anchorOffset*=3;
				xanchor=BoxALApplication.makeUnsignedByte(anchorData[originalResourceNumber][anchorOffset++]);
				yanchor=BoxALApplication.makeUnsignedByte(anchorData[originalResourceNumber][anchorOffset++]);
				int extra_12_bits=BoxALApplication.makeUnsignedByte(anchorData[originalResourceNumber][anchorOffset]);
				xanchor+=(( extra_12_bits & 0xf ) << 8 );
				yanchor+=(( extra_12_bits & 0xf0) << 4 );

				if(xanchor > 0x7ff)
				{
					xanchor-=0x1000;
				}

				if(yanchor > 0x7ff)
				{
					yanchor-=0x1000;
				}
			}
			else
			{
				// Otherwise each anchor is two signed bytes, giving -128 to 127.
				anchorOffset<<=1;
				xanchor=anchorData[originalResourceNumber][anchorOffset++];
				yanchor=anchorData[originalResourceNumber][anchorOffset];
			}

			// The flip state combines the draw flags with the flags already applied to the pixels,
			// each one toggling; a quarter turn also toggles the y flip before the anchor is
			// mirrored.
			bool flip_x=false;
			bool flip_y=false;
			bool rotate_90=false;

			if ((flags & ROTATE90) > 0)
			{
				rotate_90=true;
			}

			if ((flags & XFLIP) > 0)
			{
				flip_x=true;
			}

			if((flags&YFLIP ) > 0)
			{
				flip_y=true;
			}

			if((flags & ROTATE180 ) > 0)
			{
				flip_x=!flip_x;
				flip_y=!flip_y;
			}

			//second set flags
			int applied_flags =boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED];

			if((applied_flags & ROTATE90)>0)
			{
				rotate_90=!rotate_90;
			}

			if((applied_flags&XFLIP)>0)
			{
				flip_x=!flip_x;
			}

			if((applied_flags&YFLIP)>0)
			{
				flip_y=!flip_y;
			}

			if((applied_flags&ROTATE180)>0)
			{
				flip_x=!flip_x;
				flip_y=!flip_y;
			}


			if ( rotate_90 == true )
			{
				flip_y=!flip_y;
			}

			// Mirrors the anchor across the element. Without a grid, an anchor of -4 on a 16-wide
			// element flipped in x becomes -16 - (-4) = -12; with a grid, the cell size is added
			// so the mirror happens within the cell.
			if ( boximage_bools[boximage_bools_HAS_GRID_FRAME_SIZE] == true)
			{
				if(flip_x==true)
				{
					xanchor=element_width-getRealElementWidth(elementNumber)-xanchor;
				}

				if(flip_y==true)
				{
					yanchor=element_height-getRealElementHeight(elementNumber)-yanchor;
				}
			}
			else
			{
				if(flip_x==true)
				{
					xanchor=-getRealElementWidth(elementNumber)-xanchor;
				}

				if(flip_y==true)
				{
					yanchor=-getRealElementHeight(elementNumber)-yanchor;
				}
			}

			// A quarter turn swaps the anchor axes after mirroring.
			if ( rotate_90 == true )
			{
				int tempy=yanchor;
				yanchor=xanchor;
				xanchor=tempy;
			}
			xDrawPosition+=xanchor;
			yDrawPosition+=yanchor;
		}

		//check to see if the image is within the cull area..
		if((flags & DONT_USE_CULL_AREA) == 0)
		{
			// Skips the element if it lies wholly left of, above, right of or below the cull area;
			// touching the min edge counts as outside.
			if((xDrawPosition + element_width)<=cullXMin)
			{
				return;
			}

			if((yDrawPosition + element_height)<=cullYMin)
			{
				return;
			}

			if(xDrawPosition >= cullXMax)
			{
				return;
			}

			if(yDrawPosition >= cullYMax)
			{
				return;
			}
		}


		if (boximage_bools[boximage_bools_RTD] == true) {
			int imagesizeof = -1;


			// Flip and rotate bits are removed before building the frame ID and before
			// transform_do below, so only the other bits, such as ALTERNATE_TRANSPARENT, shape the
			// cached frame; the full flags still go to drawPixels.
			int my_mod_flags = flags & ~FLIPROTBITMASK;
			int the_framebuff_num =get_dedicated_frame_buffer(my_mod_flags, elementNumber);

			// -1 means no slot, so the element is depacked afresh on this draw.
			if (the_framebuff_num == -1) {
      			if(have_backed_up_original_sizes() == true){
					restoreOriginalSize(elementNumber);
				}
				overwrite_buffer = true;
				int width1 = getRealElementWidth(elementNumber);
				int height2 = getRealElementHeight(elementNumber);
				imagesizeof = width1 * height2;
				pixelData = getGenericDepackBuffer(imagesizeof);
			}
			else {
				if (boximage_bools[boximage_bools_RTD_MIDPIMAGE] == true) {
					draw_midp_image = true;
				}
				else {
					pixelData = framebuffer[the_framebuff_num];
				}
			}

			//The following post is to decrypt the data and make the pixeldat of the image
			if (overwrite_buffer == true) {
				// Backed-up sizes are restored first, so depacking uses the stored frame size
				// rather than a size left by an earlier rescale replay.
				if(have_backed_up_original_sizes() == true){
					restoreOriginalSize(elementNumber);
				}

				if (draw_midp_image == true) {
					pixelData = getGenericDepackBuffer(getRealElementWidth(elementNumber) * getRealElementHeight(elementNumber));
				}

				// Setting palno to 1 for local-palette images passes RLE_4BIT to unCompressData
				// below, so their frames are read as nibbles.
				int palno = 0;

				if(boximage_bools[boximage_bools_HAS_LOCAL_PAL] == true) {
					if (localPalleteBuffer[originalResourceNumber] == null) {
						return; //error image canot be made or loaded in locally if the source has been destroyed.
					}

					palno = 1;
				}

				int width, height;

				if (imagesizeof == -1) { // is not uniform....
					width = getRealElementWidth(elementNumber);
					height = getRealElementHeight(elementNumber);
					imagesizeof = width * height;
				}


				// Frames normally come from fileBuffer at the asset's start plus the header
				// offset; with USING_FILE_BUFFER set, they come from the per-resource encoded
				// copy, whose frame offsets start at 0.
				bool use_from_file_buffer = true;

				if (boximage_bools[boximage_bools_USING_FILE_BUFFER] == true) {
					use_from_file_buffer = false;
				}

				sbyte[] inarray;
				int inptr;

				if (use_from_file_buffer == true) {
					inarray = BoxALApplication.fileBuffer;
					int src_data_start = BoxALApplication.pointerToAssetInFile[originalResourceNumber];
					inptr = src_data_start + adrOfSourceFrameData[originalResourceNumber][elementNumber] + offsetTopixelData[originalResourceNumber];
				}
				else {
					if (encodedDataForThisImageBuffer[originalResourceNumber] == null) {
						return;
					}
					inarray = encodedDataForThisImageBuffer[originalResourceNumber];
					inptr = adrOfSourceFrameData[originalResourceNumber][elementNumber];
				}


				// unCompressData returns the input position just past the frame, which is where
				// the mask's run lengths begin.
				int pixelDataEnd = unCompressData(inarray, imagesizeof, null, inptr, 0, pixelData, null, palno, boximage_info[BOXIMAGE_INFO_COMPRESSION_TYPE]);

				// The colour-modified palette is fetched after depacking, and the unmodified one
				// serves as the mask palette.
				short [] palette = get_palette(true);

				if(newPalCacheHint >= 0)
				{
					boximage_info[BOXIMAGE_INFO_PAL_CACHE_HINT] = (short) newPalCacheHint;
				}

				short [] mask = null;

				if (boximage_bools[boximage_bools_HAS_MASK] == true) {
					mask = get_palette(false);

					if(newPalCacheHint >= 0)
					{
						boximage_info[BOXIMAGE_INFO_PAL_CACHE_HINT_NOMOD] = (short) newPalCacheHint;
					}
				}

				int widthtouse = getRealElementWidth(elementNumber);
				int heighttouse = getRealElementHeight(elementNumber);
				int ptrx = 0;
				bool drawnext = true;
				int maskremain = 0;
				// A local palette maps each depacked index to a byte, which is then used as the
				// index into the main palette.
				if (boximage_bools[boximage_bools_HAS_LOCAL_PAL] == true) {
					for (int yp = 0; yp < heighttouse; yp++) {
						for (int xp = 0; xp < widthtouse; xp++) { // x p
							int paletteIndex = pixelData[ptrx];
							sbyte [] locpal = localPalleteBuffer[originalResourceNumber];
							pixelData[ptrx] = BoxALApplication.makeUnsignedByte(locpal[paletteIndex]);
							ptrx++;
						}
					}
				}

				ptrx = 0;

				for (int yp = 0; yp < heighttouse; yp++) {
					for (int xp = 0; xp < widthtouse; xp++) { // x p
						int	colourpointer = pixelData[ptrx];
						pixelData[ptrx] = palette[colourpointer];

						// Mask runs alternate between keeping the palette colour and using the
						// unmodified mask colour. maskremain starts at 0, so the first run read
						// keeps colours, and zero-length runs just toggle again.
						if ((boximage_bools[boximage_bools_HAS_MASK] == true) && (maskremain!=255)) {
							while(maskremain < 1 ) {
								drawnext = !drawnext;
								maskremain = BoxALApplication.makeUnsignedByte(inarray[pixelDataEnd]);
								pixelDataEnd++;
							}

							maskremain-=1;

							if (drawnext == true) {
								pixelData[ptrx] = mask[colourpointer];
							}
						}

						ptrx++;
					}
				}

				// Replays the recorded modifications in the order they were made, each only for
				// entries naming this element or ELEMENT_FLAG_ALL; the rotate and resize steps
				// return new arrays.
				if ( modification_stack != null )
				{
					for(int element = 0; element < modification_stack.Length; element++)
					{
						short [] temp_stack_element = modification_stack[element];
						if(temp_stack_element != null)
						{
							if(temp_stack_element[0] == MOD_STACK_XFORM)
							{
								short applyToElement = temp_stack_element[1];
								if((applyToElement == ELEMENT_FLAG_ALL) || (applyToElement == elementNumber))
								{
									short mod_transform_to_apply = temp_stack_element[2];
									transform_do(mod_transform_to_apply, elementNumber, pixelData);
								}
							}
							else if(temp_stack_element[0] == MOD_STACK_FREE_ROTATE)
							{
								short applyToElement = temp_stack_element[1];
								if((applyToElement == ELEMENT_FLAG_ALL) || (applyToElement == elementNumber))
								{
									int angle_to_rotate = temp_stack_element[2];
									angle_to_rotate <<= 4;
									short pivot_point_x = temp_stack_element[3];
									short pivot_point_y = temp_stack_element[4];
									pixelData = freeRotate_do(angle_to_rotate, pivot_point_x, pivot_point_y, elementNumber, pixelData);
								}
							}
							else if(temp_stack_element[0] == MOD_STACK_RESIZE_WH)
							{
								short applyToElement = temp_stack_element[1];
								if((applyToElement == ELEMENT_FLAG_ALL) || (applyToElement == elementNumber))
								{
									short newWidth = temp_stack_element[2];
									short newHeight = temp_stack_element[3];
									// The element is first set back to the recorded source size,
									// so reSize_do scales from the same size on every replay.
									setElementWidth(elementNumber, temp_stack_element[4]);
									setElementHeight(elementNumber, temp_stack_element[5]);
									pixelData = reSize_do(newWidth, newHeight, -1, -1, elementNumber, pixelData, true);
								}
							}
							else if(temp_stack_element[0] == MOD_STACK_RESCALE)
							{
								short applyToElement = temp_stack_element[1];
								if((applyToElement == ELEMENT_FLAG_ALL) || (applyToElement == elementNumber))
								{
									short scaleFactor_x = temp_stack_element[2];
									short scaleFactor_y = temp_stack_element[3];
									// Rescale is measured from the backed-up original size, so
									// repeated draws do not compound the factor.
									restoreOriginalSize(elementNumber);
									pixelData = reSize_do(-1, -1, scaleFactor_x, scaleFactor_y, elementNumber, pixelData, true);
								}
							}
						}
					}
				}


				transform_do(my_mod_flags, elementNumber, pixelData);

				if (draw_midp_image == true) { //do the midp image..
					// Creates a fresh Image of the element's final size in the chosen slot.
					midpimage[the_framebuff_num] = Image.createImage(getRealElementWidth(elementNumber), getRealElementHeight(elementNumber));
				}
			}

			if (draw_midp_image == true) {
				image = midpimage[the_framebuff_num];
			}
		}
		else if (( boximage_bools[boximage_bools_PLAIN_MIDPI] == true) && ( ( flags & SPECIAL_DRAW_FLAG_FILLING_MIDPIMAGE ) == 0 ) ) { // normal midpImage
			draw_midp_image = true;
			image = midpimage[elementNumber];
			int useOffset = getEffectiveElementsStartForFlipState(flags);
			useOffset += elementNumber;

			bool wanted_element_is_null = true;

			if (useOffset < midpimage.Length) {
				if (midpimage[useOffset] != null) {
					image = midpimage[useOffset];
					wanted_element_is_null = false;
				}
			}

			if (wanted_element_is_null == true) {
				image = midpimage[elementNumber];
			}
		}
		else { // normal uniform boximage
			pixelData = this.pixelData[elementNumber];
		}

		if (draw_midp_image == true) {
			if (image != null) {
				g.drawImage(image, xDrawPosition, yDrawPosition, Graphics.TOP | Graphics.LEFT);
			}
		}
		else if (pixelData != null) {
			int w=getRealElementWidth(elementNumber);
			int h=getRealElementHeight(elementNumber);

			// Pixels are drawn at the element's real size, and flags, including the flip and
			// rotate bits, are passed on unchanged.
			g.drawPixels(pixelData, true, 0, w, xDrawPosition, yDrawPosition, w , h , flags, 1);
		}
	}

   internal static void drawBitmap(System.Drawing.Bitmap bmp, System.Drawing.Graphics gfx, int x, int y)
   {
      int w = bmp.Width;
      int h = bmp.Height;
      drawBitmap(bmp, gfx, x, y, w, h);
   }

   /// <summary>
   /// Draws the full w by h source onto an area of the same size at (x, y) using
   /// gdi_transparency_atr; any failure is caught and handed to SYSOUT, which discards it.
   /// </summary>
   internal static void drawBitmap(System.Drawing.Bitmap bmp, System.Drawing.Graphics gfx, int x, int y, int w, int h)
   {
      try
      {
         i_point.X = x;
         i_point.Y = y;
         i_rect.Location = i_point;
         i_rect.Height = h;
         i_rect.Width = w;

         gfx.DrawImage(bmp, i_rect, 0, 0, w, h, System.Drawing.GraphicsUnit.Pixel, gdi_transparency_atr);
      }
      catch( Exception )
      {
         SYSOUT("failed to draw");
      }
   }

	internal virtual int getEffectiveElementsStartForFlipState(int flags)
	{
		// Returns 0 when no flip bit is set; otherwise it returns the X, Y or XY start slot from
		// boximage_info, so XFLIP alone reads slot (512 >> 9) + 7 = 8.
		int start_element = 0;

		if ((flags & XYFLIP) != 0) {
			start_element = boximage_info[((flags & XYFLIP) >> FLIPFLAGSBITSHIFT) + 7];
		}

		return start_element;
	}

	private int get_dedicated_frame_buffer(int tflgs, int num)
	{
	   // Picks the frame buffer slot for this element and these flags. A slot whose stored ID
	   // matches is reused without depacking; otherwise the first never-used slot is taken, or
	   // else the least recently used one, and it must be refilled. Returns -1, with
	   // overwrite_buffer true, when the image has no buffer.
	   int framebuffer_sizeofframe = 0;
	   if ( framebuffer != null )
	   {
	       // The frame size is recovered from the row length, since each row is pixels, then the
	       // stamp, then the ID.
	       framebuffer_sizeofframe = framebuffer[0].Length - 1 - FRAME_BUFFER_ID_SIZE;
	   }

		overwrite_buffer = true;
		int match_in_buffer = -1;

		if (boximage_info[BOXIMAGE_INFO_BUFFER_SIZE] != 0) {
			short [] Lthe_depack_id = get_depack_image_id(tflgs, num);
			int buffr2check_for_match = boximage_info[BOXIMAGE_INFO_BUFFER_SIZE];

			if (buffr2check_for_match < 0) {
				buffr2check_for_match =  - buffr2check_for_match;
			}

			short [] vArray = boximage_info;
			// The per-image access counter is a short and wraps past 32767; a row's age is the
			// counter minus its stamp.
			vArray[BOXIMAGE_INFO_FRAME_BUFFER_ACCESS_COUNTER] = (short)(vArray[BOXIMAGE_INFO_FRAME_BUFFER_ACCESS_COUNTER] + 1);
			//search for a frame buffer that contains this data.
			for (int Lcounter = 0; (Lcounter < buffr2check_for_match) && (match_in_buffer == -1); Lcounter++) {
				if (checkForDepackIDMatch(Lthe_depack_id, framebuffer[Lcounter], framebuffer_sizeofframe)) {
					match_in_buffer = Lcounter;
				}
			}

			bool first_num_wrapped = false;

			if (match_in_buffer > -1) {
				overwrite_buffer = false;
			}
			else {
				overwrite_buffer = true;
				int lru_buffer_found = 0;
				int lru_buffer_count = 0;

				for(int count = 0; ( count < buffr2check_for_match ) && ( match_in_buffer == -1 ); count++ )
				{
					if(match_in_buffer < 0)
					{
						// -1 in the first ID short marks a row never filled, which is taken at
						// once.
						int fsz = framebuffer[count][framebuffer_sizeofframe + 1];

						if ( fsz == -1 )
						{
							match_in_buffer=count;
						}
						else
						{
							// The stamp is read with its top bit cleared. A negative difference
							// means the counter has wrapped since, so 0x10000 is added to restore
							// the age.
							int time_difference = boximage_info[BOXIMAGE_INFO_FRAME_BUFFER_ACCESS_COUNTER] - (framebuffer[ count ][ framebuffer_sizeofframe ]  & 0x7fff);

							if(time_difference < 0)
							{
								first_num_wrapped = true;
								time_difference += 0x10000;
							}

							if(time_difference > lru_buffer_count)
							{
								lru_buffer_count = time_difference;
								lru_buffer_found = count;
							}
						}
					}
				}

				if(match_in_buffer < 0)
				{
					match_in_buffer = lru_buffer_found;
				}
			}

			//store the access count and the depack id in the chosen framebuffer.
			framebuffer[match_in_buffer][framebuffer_sizeofframe] =boximage_info[BOXIMAGE_INFO_FRAME_BUFFER_ACCESS_COUNTER];

			for(int count = 0; count < FRAME_BUFFER_ID_SIZE; count++ )
			{
				framebuffer[ match_in_buffer ][ framebuffer_sizeofframe + 1 + count ]=Lthe_depack_id[count ];
			}
			// After a wrap, every stamp is divided by 4 and limited to 15 bits.
			if ( first_num_wrapped == true )
			{
				for(int framebufferplace = 0; framebufferplace < framebuffer.Length; framebufferplace++)
				{
					framebuffer[ framebufferplace ][ framebuffer_sizeofframe ] = (short)((framebuffer[ framebufferplace ][ framebuffer_sizeofframe ] >> 2) & 0x3fff);
				}
			}
		}

		return match_in_buffer;
	}

	private bool checkForDepackIDMatch(short [] the_depack_id, short [] the_framebuffer, int framebuffer_sizeofframe)
	{
		// Compares the FRAME_BUFFER_ID_SIZE ID shorts that follow the stamp; a null ID or row
		// never matches.
		if ((the_depack_id == null) || (the_framebuffer == null)) {
			return false;
		}

		for (int elem = 0; elem < FRAME_BUFFER_ID_SIZE; elem++) {
			if (the_framebuffer[framebuffer_sizeofframe + 1 + elem] != the_depack_id[elem]) {
				return false;
			}
		}

		return true;
	}

	private bool checkForDepackIDMatch(short [] the_depack_id, int [] the_framebuffer, int framebuffer_sizeofframe)
	{
		// The int-row overload compares each entry cut to a short.
		if ((the_depack_id == null) || (the_framebuffer == null)) {
			return false;
		}

		for (int elem = 0; elem < FRAME_BUFFER_ID_SIZE; elem++) {
			if ((short)the_framebuffer[framebuffer_sizeofframe + 1 + elem] != the_depack_id[elem]) {
				return false;
			}
		}

		return true;
	}

	private short [] get_depack_image_id(int tflgs, int num)
	{
		// The ID covers what changes a depacked frame: slot 0 the alpha transform >> 2, slot 1 the
		// low 16 bits of the element's data offset, slot 2 the flags and slot 3 the modification
		// stack hash. In matrix mode each colour transform is split into its low and high 16 bits;
		// otherwise each is stored >> 2 in slots 4 to 6.
		int the_frameData = adrOfSourceFrameData[originalResourceNumber][num];
		temp_frame_buffer_id[0] = 0;
		temp_frame_buffer_id[1] = (short)(the_frameData & 0xffff);
		temp_frame_buffer_id[2] = (short)tflgs;
		temp_frame_buffer_id[3] = boximage_info[BOXIMAGE_INFO_MODIFICATION_STACK_HASHCODE];

		if (colour_mod_info != null) {
			temp_frame_buffer_id[0] = (short)((colour_mod_info[COLOUR_INFO_ALPHA_TRANSFORM] >> 2) & 0x7fff);

			if ((boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED] & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS) > 0) {
				temp_frame_buffer_id[4] = (short)colour_mod_info[COLOUR_INFO_RED_TRANSFORM];
				temp_frame_buffer_id[5] = (short)(colour_mod_info[COLOUR_INFO_RED_TRANSFORM] >> 16);

				temp_frame_buffer_id[6] = (short)colour_mod_info[COLOUR_INFO_GREEN_TRANSFORM];
				temp_frame_buffer_id[7] = (short)(colour_mod_info[COLOUR_INFO_GREEN_TRANSFORM] >> 16);

				temp_frame_buffer_id[8] = (short)colour_mod_info[COLOUR_INFO_BLUE_TRANSFORM];
				temp_frame_buffer_id[9] = (short)(colour_mod_info[COLOUR_INFO_BLUE_TRANSFORM] >> 16);
			}
			else {
				temp_frame_buffer_id[4] = (short)(colour_mod_info[COLOUR_INFO_RED_TRANSFORM] >> 2);
				temp_frame_buffer_id[5] = (short)(colour_mod_info[COLOUR_INFO_GREEN_TRANSFORM] >> 2);
				temp_frame_buffer_id[6] = (short)(colour_mod_info[COLOUR_INFO_BLUE_TRANSFORM] >> 2);
			}
		}

		return temp_frame_buffer_id;
	}

	internal static int get_depack_image_id_split_non_simple_colour_xform(int in_mod)
	{
		// Packs a colour transform into one key: the top byte plus three 4-bit levels, one per
		// weight byte, added at bits 4, 8 and 12.
		int out_mod_test = in_mod >> 24; //Alpha
		out_mod_test +=get_depack_image_id_split_non_simple_colour_xform_do_a_value(in_mod & 0xff) << 4; //4 x 4 bit value..
		out_mod_test +=get_depack_image_id_split_non_simple_colour_xform_do_a_value((in_mod >> 8) & 0xff) << 8;
		out_mod_test +=get_depack_image_id_split_non_simple_colour_xform_do_a_value((in_mod >> 16) & 0xff) << 12;
		return out_mod_test;
	}

	internal static int get_depack_image_id_split_non_simple_colour_xform_do_a_value(int in_value)
	{
		// Maps 0 to 255 onto a level from 0 to 15, with finer steps near the bottom: 4 gives 0,
		// 100 gives 11 and 200 gives 15.
		if (in_value > 192) {
			return 15;
		}
		else if (in_value > 160) {
			return 14;
		}
		else if (in_value > 144) {
			return 13;
		}
		else if (in_value > 112) {
			return 12;
		}
		else if (in_value > 96) {
			return 11;
		}
		else if (in_value > 80) {
			return 10;
		}
		else if (in_value > 64) {
			return 9;
		}
		else if (in_value > 48) {
			return 8;
		}
		else if (in_value > 37) {
			return 7;
		}
		else if (in_value > 29) {
			return 6;
		}
		else if (in_value > 23) {
			return 5;
		}
		else if (in_value > 18) {
			return 4;
		}
		else if (in_value > 13) {
			return 3;
		}
		else if (in_value > 8) {
			return 2;
		}
		else if (in_value > 4) {
			return 1;
		}

		return 0;
	}

	/** No generic depack buffer is kept, so this always returns null.
	 * @param size defines the size that the buffer must be able to hold.
	 */
	private static short [] getGenericDepackBuffer(int size)
	{
		return null;
	}

	/** Removes all stacked modifications that have been made to a BoxImage.
	 */
	internal virtual void clearModificationList()
	{
		modification_stack = null;
	}

	/** Internal function to increase the size of a boxImages
	 * Stack of modification to be applied to depack and transform
	 * a BoxImage.
	 * @param t the new element to add to the modification changes.
	 */
	private void modification_stack_addElement(short [] t)
	{
		// Grows the array by one on each call and appends at the end, so entries keep the order in
		// which draw replays them.
		int size = 0;
		if(modification_stack == null)
		{
			modification_stack = new short[1][];
		}
		else
		{
			size = modification_stack.Length;
			var temparray = new short[ size + 1 ][ ];
			for(int call = 0; call<size; call++)
			{
				temparray[call]=modification_stack[ call];
			}
			modification_stack = temparray;
			garbCollect();
		}
		modification_stack[size] = t;
	}

	internal virtual short[] get_palette(bool do_mod)
	{
		// do_mod true uses the colour transforms from colour_mod_info, if any, and the
		// modified-palette hint. false uses neutral transforms of 256 and the unmodified hint,
		// which is how draw gets its mask palette. newPalCacheHint is reset to -1 first.
		newPalCacheHint = -1;
		int xform_red = ALTERNATE_TRANSPARENT;
		int xform_green = ALTERNATE_TRANSPARENT;
		int xform_blue = ALTERNATE_TRANSPARENT;
		int xform_alpha = ALTERNATE_TRANSPARENT;
		int palcacheto_use = boximage_info[BOXIMAGE_INFO_PAL_CACHE_HINT_NOMOD];
		int xform_mod_flags = 0;

		if (do_mod) {
			palcacheto_use = boximage_info[BOXIMAGE_INFO_PAL_CACHE_HINT];
			if (colour_mod_info != null) {
				xform_red = colour_mod_info[COLOUR_INFO_RED_TRANSFORM];
				xform_green = colour_mod_info[COLOUR_INFO_GREEN_TRANSFORM];
				xform_blue = colour_mod_info[COLOUR_INFO_BLUE_TRANSFORM];
				xform_alpha = colour_mod_info[COLOUR_INFO_ALPHA_TRANSFORM];
				palcacheto_use = boximage_info[BOXIMAGE_INFO_PAL_CACHE_HINT];
				xform_mod_flags = boximage_info[BOXIMAGE_INFO_FLAGS_APPLIED] & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS;
			}
		}

		return get_palette(BoxALApplication.paletteOrTypeForThisAsset[originalResourceNumber],										xform_red,
																	xform_green,
																	xform_blue,
																	xform_alpha,
																	palcacheto_use,
																	xform_mod_flags);
	}

	internal static short[] checkForCachedPallete(int pal_cache_hint, int pal_number, int red_xform, int green_xform, int blue_xform, int alpha_xform, int xform_mod_flags) {
		// Tries the hinted slot first and, on a hit, refreshes its stamp without setting
		// newPalCacheHint; otherwise it scans all slots and reports a match through
		// newPalCacheHint. Returns null on a miss. The array returned is the cache entry itself,
		// shared by every caller with the same key.
		if ((pal_cache_hint >= 0) && pal_cache_test(pal_cache_hint, pal_number, red_xform, green_xform, blue_xform, alpha_xform, xform_mod_flags)) {
			palleteCacheExtendedData[pal_cache_hint][PAL_CACHE_EX_DATA_WHEN_USED] = PalleteCacheCounter; //we keep track of how many times this has been used

			return palleteCache[pal_cache_hint];
		}

		for (int count = 0; count < PALLETE_CACHE_SIZE; count++) {
			if (pal_cache_test(count, pal_number, red_xform, green_xform, blue_xform, alpha_xform, xform_mod_flags)) {
				newPalCacheHint = count;
				palleteCacheExtendedData[count][PAL_CACHE_EX_DATA_WHEN_USED] = PalleteCacheCounter; //we keep track of how many times this has been used

				return palleteCache[count];
			}
		}

		return null;
	}

	internal static short[] get_palette(int pal_number, int red_xform, int green_xform, int blue_xform, int alpha_xform, int pal_cache_hint, int xform_mod_flags)
	{
		// On a miss, builds the palette from the file: entry 0 is 0 (transparent), and each
		// following entry is a two-byte little-endian colour whose three 4-bit fields sit at bits
		// 1, 6 and 11. The result is stored in the chosen cache slot along with its key.
		short[] returned_palette = checkForCachedPallete(pal_cache_hint, pal_number, red_xform, green_xform, blue_xform, alpha_xform, xform_mod_flags);

		if (returned_palette != null) {
			return returned_palette;
		}

		int fileMark = 0;
		sbyte[] buffer = null;

			fileMark = pointerToThisPallete[pal_number];
			buffer = BoxALApplication.fileBuffer;

      int readForThisCount = BoxALApplication.makeUnsignedByte(lastColourForThisPallete[pal_number]) + 1;
		short[] palete_to_make = new short[readForThisCount];
		bool palette_to_use_transforms = false;

		// Any non-neutral transform, or the matrix flag, sends the colours through
		// transform_colour.
		if (red_xform != ALTERNATE_TRANSPARENT || green_xform != ALTERNATE_TRANSPARENT ||
			blue_xform != ALTERNATE_TRANSPARENT || alpha_xform != ALTERNATE_TRANSPARENT ||
			xform_mod_flags > 0)
		{
			palette_to_use_transforms = true;
		}

		palete_to_make[0] = 0;

		for (int i = 1; i < readForThisCount; i++) {
			int three_rgb =BoxALApplication.makeUnsignedByte(buffer[fileMark++]);

			three_rgb +=BoxALApplication.makeUnsignedByte(buffer[fileMark++]) << 8;

			int ig = ((three_rgb >> 1) & 0xf);
			int ib = ((three_rgb >> 6) & 0xf);
			int ir = ((three_rgb >> 11) & 0xf);

			// Subtracting 0x1000 from a value below 0x1000 wraps the top nibble to 0xF, so every
			// colour read gets full alpha; for example, 0x0123 becomes 0xF123.
			short rgb = (short)(ir + (ib << 4) + (ig << 8) - 0x1000); //converting rgb to format for the rest..

			if( palette_to_use_transforms == true )
			{
				palete_to_make[i] = transform_colour(rgb, xform_mod_flags, red_xform, green_xform, blue_xform, alpha_xform);
			}
			else
			{
				palete_to_make[i] =BoxALApplication.makeSignedShort(rgb);
			}
		}
		int palcache2bUpdate = 0;
		int lastcount = 2147483647;

		// Chooses the slot to replace: an empty slot wins over any used one (the last empty slot
		// if there are several); otherwise it takes the slot with the smallest when-used stamp,
		// the first one on ties.
		for (int counter = 0; counter < PALLETE_CACHE_SIZE; counter++) {
			bool oldest_cache_counter_found = false;

			if (palleteCacheExtendedData[counter] == null) {
				oldest_cache_counter_found = true;
				lastcount = -2147483647;
			}
			else {
				if (palleteCacheExtendedData[counter][PAL_CACHE_EX_DATA_WHEN_USED] < lastcount) {
					oldest_cache_counter_found = true;
					lastcount = palleteCacheExtendedData[counter][PAL_CACHE_EX_DATA_WHEN_USED];
				}
			}

			if (oldest_cache_counter_found) {
				palcache2bUpdate = counter;
			}
		}

		if (palleteCacheExtendedData[palcache2bUpdate] == null) {
			palleteCacheExtendedData[palcache2bUpdate] = new int[PAL_CACHE_EX_DATA_SIZE];
		}

		palleteCacheExtendedData[palcache2bUpdate][PAL_CACHE_EX_DATA_WHEN_USED] = PalleteCacheCounter; //we keep track of how many times this has been used
		palleteCacheExtendedData[palcache2bUpdate][PAL_CACHE_EX_DATA_PAL_NUM] = pal_number;
		palleteCacheExtendedData[palcache2bUpdate][PAL_CACHE_EX_DATA_RED] = red_xform;
		palleteCacheExtendedData[palcache2bUpdate][PAL_CACHE_EX_DATA_GREEN] = green_xform;
		palleteCacheExtendedData[palcache2bUpdate][PAL_CACHE_EX_DATA_BLUE] = blue_xform;
		// Same alpha key as pal_cache_test: (alpha >> 3) & 127, plus -128 in matrix mode, so 256
		// gives 32, or -96 with the flag. Alpha transforms that differ only in their low 3 bits
		// share a key.
		sbyte alphaAndFlag  =0;
		if((xform_mod_flags & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS  ) != 0)
		{
             alphaAndFlag=-128;
         }
		alphaAndFlag +=(sbyte) ((alpha_xform >> 3)	& 127);
		palleteCacheExtendedData[palcache2bUpdate][PAL_CACHE_EX_DATA_ALPHA_AND_FLAG] = alphaAndFlag;
		palleteCache[palcache2bUpdate] = palete_to_make;
		newPalCacheHint = palcache2bUpdate;

		return palete_to_make;
	}

	internal static sbyte[] get_plain_pallete_data(int pal_num)
	{
		// Reads a palette's raw colour bytes, two per colour after entry 0, from the offset
		// initialise recorded.
		BoxALApplication.disopen( pointerToThisPallete[pal_num] );
		sbyte[] palur=new sbyte[ BoxALApplication.makeUnsignedByte(lastColourForThisPallete[pal_num]) << 1 ];
		BoxALApplication.disread( palur );
		BoxALApplication.disclose();
		return palur;
	}

	internal static bool pal_cache_test(int cache_to_check, int pal_num, int xform_red_mod, int xform_green_mod, int xform_blue_mod, int xform_alpha_mod, int xform_mod_flags)
	{
		// A slot matches only if it is filled and its palette number, three colour transforms and
		// packed alpha-and-flag all equal the request; an index at or past the cache length is a
		// miss.
		if (palleteCache == null) {
			return false;
		}

		if (palleteCache.Length <= cache_to_check) {
			return false;
		}

		int[] exdata = palleteCacheExtendedData[cache_to_check];

		if (exdata == null) {
			return false;
		}

		if (exdata[PAL_CACHE_EX_DATA_PAL_NUM] != pal_num) {
			return false;
		}

		if (exdata[PAL_CACHE_EX_DATA_RED] != xform_red_mod) {
			return false;
		}

		if (exdata[PAL_CACHE_EX_DATA_GREEN] != xform_green_mod) {
			return false;
		}

		if (exdata[PAL_CACHE_EX_DATA_BLUE] != xform_blue_mod) {
			return false;
		}

		sbyte alphaAndFlag = 0;

		if ((xform_mod_flags & BOXIMAGE_FLAGS_MASK_COLOUR_XFORMS) != 0) {
			alphaAndFlag =  - 128;
		}

		alphaAndFlag +=(sbyte)((xform_alpha_mod >> 3) & 0x7f);

		if (exdata[PAL_CACHE_EX_DATA_ALPHA_AND_FLAG] != alphaAndFlag) {
			return false;
		}

		return true;
	}

	internal virtual int getElementWidth()
	{
		return getElementWidth(0);
	}

	internal virtual int getElementHeight()
	{
		return getElementHeight(0);
	}

	internal virtual int getElementWidth(int elementNum)
	{
		// With a grid, every element reports the grid width stored just after the per-element
		// sizes, at index elements * 2.
		if ( boximage_bools[boximage_bools_HAS_GRID_FRAME_SIZE] == true)
		{
			return element_xy_sizes[boximage_info[BOXIMAGE_INFO_NUMBER_OF_ELEMENTS]<<1];
		}

		return getRealElementWidth(elementNum);
	}

	internal virtual int getElementHeight(int elementNum)
	{
		if ( boximage_bools[boximage_bools_HAS_GRID_FRAME_SIZE] == true)
		{
			return element_xy_sizes[(boximage_info[BOXIMAGE_INFO_NUMBER_OF_ELEMENTS]<<1)+1];
		}
		return getRealElementHeight(elementNum);
	}

	private int getRealElementWidth(int elementNum)
	{
		// Uniform images keep one size in slots 0 and 1, which serves every element number.
		if(boximage_bools[boximage_bools_UNIFORM_TYPE] == true)
		{
			return element_xy_sizes[0];
		}

		return element_xy_sizes[elementNum << 1];
	}

	private int getRealElementHeight(int elementNum)
	{
		if(boximage_bools[boximage_bools_UNIFORM_TYPE] == true)
		{
			return element_xy_sizes[1];
		}

		return element_xy_sizes[(elementNum << 1) + 1];
	}

	internal virtual void setElementWidth(int elementNumber, int w)
	{
		// For uniform images this writes slot 0, and so changes every element's width.
		int setindex = 0;

		if(boximage_bools[boximage_bools_UNIFORM_TYPE] == false)
		{
			setindex = elementNumber << 1;
		}

		element_xy_sizes[setindex] = (short)w;
	}

	internal virtual void setElementHeight(int elementNumber, int h)
	{
		int setindex = 1;

		if(boximage_bools[boximage_bools_UNIFORM_TYPE] == false)
		{
			setindex += elementNumber << 1;
		}

		element_xy_sizes[setindex] = (short)h;
	}

	internal virtual int endOfThisImagePointer()
	{
		// The last asset runs to the end of the file; every other asset ends where the next one
		// starts.
		if (originalResourceNumber >= (BoxALApplication.numberOfAssets - 1)) {
			return BoxALApplication.sizeOfAssetFile;
		}

		return BoxALApplication.pointerToAssetInFile[originalResourceNumber + 1];
	}

	public static int unCompressData(sbyte [] in_array, int sizeOfExpectedOutput, sbyte [] out_array, int source_offset, int target_offset, short [] out_array2, int [] out_array3, int rle_flags, int compression_type)
	{
		// Depacks RLE or raw data. Each RLE control value c either copies c - max literal values,
		// when c > max, or repeats the next value c + 2 times, where max is 127 for bytes and 7
		// for nibbles. A first control of 255 (15 for nibbles) means the rest is raw. Output goes
		// to out_array as sbytes when it is given, otherwise to out_array2 as unsigned shorts.
		// Returns the input offset just past the data.
		int singleval = 0;
		int curval = 0;
		int output_offset = target_offset;
		int read_pointer = source_offset;
		int singlemaxncontvalue = 127;
      bool use_4_bit_rle = ( ( rle_flags & RLE_4BIT) > 0);
		if(use_4_bit_rle == true)
		{
			// Nibble mode counts read_pointer in nibbles from source_offset, low nibble first.
			read_pointer = 0;
			singlemaxncontvalue = 7;
		}

      bool copy_data=(!(out_array==null));

		if(compression_type == COMPRESSION_TYPE_RLE ) {
			if ( use_4_bit_rle == true )
			{
				singleval = read_nibble(in_array, source_offset, read_pointer++);
				if ( singleval == 15)
				{ // if null data
					compression_type = COMPRESSION_TYPE_NONE;
				}
			}
			else
			{
            singleval = BoxALApplication.makeUnsignedByte(in_array[read_pointer++]);

				if(singleval == 255) { // if null data
					compression_type = COMPRESSION_TYPE_NONE;
				}
			}
		}

		if(compression_type == COMPRESSION_TYPE_NONE) {
			int output_over = sizeOfExpectedOutput;

			if(copy_data == false)
			{
				if ( use_4_bit_rle == true )
				{
					output_over+=output_offset;

					for(;output_offset<output_over;) {
						out_array2[output_offset++] = read_nibble(in_array, source_offset, read_pointer++);
					}
				}
				else
				{
					output_over+=output_offset;

					for(;output_offset<output_over;) {
						out_array2[output_offset++] =(short)(in_array[read_pointer++] & 0xff);
					}
				}
			}
			else if ( use_4_bit_rle == true )
			{ // output array is not null and the data is in nibbles
				output_over+=output_offset;

				for(;output_offset<output_over; ) {
					out_array[output_offset++]=read_nibble(in_array, source_offset, read_pointer++);
				}
			}
			else
			{ // output array is not null so we write data into the first output array
				for(int count=0; count<sizeOfExpectedOutput; count++) {
					out_array[target_offset++]=in_array[read_pointer++];
				}
			}

			// In nibble mode the nibble count is rounded up to whole bytes, so 5 nibbles read from
			// offset 10 return 13.
			if ( use_4_bit_rle == true )
			{
				return source_offset+( ( read_pointer+1 ) >> 1 );
			}
			else
			{
				return read_pointer;
			}
		}

      // Worked case with bytes 129, 5, 6, 3, 9: 129 > 127 copies the 2 literals 5 and 6, then 3
      // repeats 9 five times, giving 5, 6, 9, 9, 9, 9, 9. Decoding stops once the output count
      // equals sizeOfExpectedOutput after a whole block.
      if(copy_data == false) {
			if ( use_4_bit_rle == true )
			{
				for(;;) {
               if(singleval > singlemaxncontvalue) {
                  singleval-=singlemaxncontvalue;

						do {
							out_array2[output_offset++]= read_nibble( in_array, source_offset, read_pointer++ );
							-- singleval;
						}
						while(singleval > 0);
               }
               else {
                  singleval+=2;
						curval=read_nibble( in_array, source_offset, read_pointer++ );

						do {
							out_array2[output_offset++]=(short)curval;
							-- singleval;
						}
						while(singleval > 0);
               }

					if(output_offset == sizeOfExpectedOutput) {
						break;
               }

					singleval=read_nibble( in_array, source_offset,read_pointer++);
				}
			}
			else
			{
				for(;;) {
               if(singleval > singlemaxncontvalue) {
                  singleval-=singlemaxncontvalue;

						do {
							out_array2[output_offset++]=(short)(in_array[read_pointer++] & 0xff);
							-- singleval;
						}
						while(singleval > 0);
               }
               else {
                  singleval+=2;
						curval=in_array[read_pointer++] & 0xff;

						for(;singleval > 0; -- singleval) {
							out_array2[output_offset++]=(short) curval;
						}
               }

					if(output_offset == sizeOfExpectedOutput) {
						break;
               }

					singleval=in_array[read_pointer++] & 0xff;
				}
			}
      }
      else { // copy_data is true, will copy into a byte data thing.
         // Same control scheme, writing sbytes into out_array.
         for(;;) {
            if(singleval > singlemaxncontvalue) {
               singleval-=singlemaxncontvalue;

               if ( use_4_bit_rle == true )
               {
						do {
							out_array[ output_offset++ ]=read_nibble( in_array, source_offset,read_pointer++ );
							-- singleval;
						} while ( singleval>0 );
               }
               else
               {
						do {
							out_array[ output_offset++ ]= in_array[read_pointer++];
							-- singleval;
						} while ( singleval>0 );
               }
            }
            else {
               singleval+=2;
               sbyte lastsbtstopstore;

               if ( use_4_bit_rle == true )
               {
                  lastsbtstopstore=read_nibble( in_array, source_offset,read_pointer++ );
               }
               else
               {
                  lastsbtstopstore=in_array[read_pointer++];
               }
               do {
                  out_array[output_offset++]=lastsbtstopstore;
                  -- singleval;
               } while(singleval > 0);
            }

            if(output_offset == sizeOfExpectedOutput) {
               break;
            }
            if ( use_4_bit_rle == true )
            {
               singleval=read_nibble( in_array, source_offset,read_pointer++ );
            }
            else
            {
               singleval=in_array[read_pointer++] & 0xff;
            }
         }
      }

		if ( use_4_bit_rle == true )
		{
			return source_offset+( ( read_pointer+1 ) >> 1 );
		}
		else
		{
			return read_pointer;
		}

	}

	public static int compressDataRLE(sbyte [] in_array, sbyte [] out_array, int in_offset, int out_offset, int in_size, int rle_flags, int compression_type)
	{
		// Encoder for the format unCompressData reads. Runs of 2 to max + 2 equal values become a
		// control of length - 2 followed by the value. Other values go out as literal blocks with
		// control max + n, where n is at most max, so the control never reaches 255 (or 15), the
		// raw marker. Fewer than 3 remaining values are written as a literal block. Returns the
		// output end index, or 0 for empty input.
		if (in_size == 0) {
			return 0;
		}
		int input_handle;
		int output_handle;
		int loop_counter;
		int back_blocknum;
	   int singlemaxncontvalue=127;

		if((rle_flags & RLE_4BIT) > 0) {
			singlemaxncontvalue=7;
		}

		int singlemaxcp2=singlemaxncontvalue+2;
	   int singlemaxcplvl=singlemaxncontvalue+1;

	   singlemaxcplvl--;

	   input_handle=in_offset;
		output_handle=out_offset;
	   back_blocknum = 0;
		int in_size_copy=in_size+in_offset;
		do {
			if ( in_size_copy - input_handle < 3 )
			{
				out_array[output_handle++]=BoxALApplication.makeSignedByte( singlemaxncontvalue + in_size_copy - input_handle );
				do {
					out_array[output_handle++]=in_array[input_handle++];
				}
				while(input_handle < in_size_copy);
				break; // end of numbers to compress
			}
			// Input 4, 4, 4, 7, 8 gives a run control of 1 and the value 4, then, with two values
			// left, a literal control of 129 followed by 7 and 8; as signed bytes that is 1, 4,
			// -127, 7, 8.
			if(in_array[input_handle] == in_array[input_handle+1] ) {
				loop_counter = 1;
				do {
					loop_counter++;
				}
				while( ( loop_counter < singlemaxcp2 ) && ( input_handle+loop_counter < in_size_copy ) && ( in_array[input_handle]==in_array[input_handle+loop_counter] ) );

				input_handle+=loop_counter;

				back_blocknum=loop_counter;
				loop_counter-=2;
				out_array[output_handle++]=BoxALApplication.makeSignedByte( loop_counter );
				out_array[output_handle++]=in_array[input_handle-1];
			}
			else {
				
				int check_for_back_copy=0;
				// If the block just written was a run of exactly 2, it is rewritten as two
				// literals at the head of this literal block: its control byte becomes this
				// block's control and its value byte is copied once more.
				if(back_blocknum == 2)
				{
					check_for_back_copy=output_handle-2;
					out_array[ output_handle ] = out_array[ output_handle - 1 ];
					loop_counter = 2;
				}
				else
				{
					check_for_back_copy = output_handle;
					loop_counter =0;
				}

				back_blocknum=0;
				output_handle++;

				for(;;)
				{
					out_array[ output_handle++ ]=in_array[ input_handle++ ];
					loop_counter++;

					// Extends the literal block while the next two values differ, looking one
					// further ahead so a lone pair is absorbed rather than split off; it stops
					// before values that start a run.
					if ( ( loop_counter < singlemaxcplvl ) && ( input_handle + 1 < in_size_copy ) && ( in_array[input_handle] != in_array[input_handle + 1]))
					{
						continue;
					}

					if ( ( loop_counter + 1 < singlemaxcplvl ) && ( input_handle + 2 < in_size_copy ) && ( in_array[input_handle + 1] != in_array[input_handle + 2]))
					{
						continue;
					}

					break;
				}

				out_array[check_for_back_copy]=BoxALApplication.makeSignedByte(singlemaxncontvalue+loop_counter);
				singlemaxcplvl=singlemaxncontvalue+1;
			}
		}
		while(input_handle < in_size_copy);

		// Nibble output: each value byte holds one nibble, and pairs are merged with the first in
		// the low half, rounding up; output_handle is then the packed end.
		if((rle_flags & RLE_4BIT) > 0) {  // to nibble
			out_array[output_handle]=0;
			int output_handle2=out_offset;
			int outflow=( ( output_handle-output_handle2 ) + 1 ) >> 1;
			output_handle=output_handle2;

			for(loop_counter=0;loop_counter<outflow;loop_counter++) {
				out_array[output_handle++]=(sbyte)( ( out_array[output_handle2+1] << 4 ) | ( out_array[output_handle2] & 0xf ) );
				output_handle2+=2;
			}
		}

		return output_handle;
	}

	internal static void addToEncodedDataBuffer(int originalResourceNumber, sbyte [] t, int data_size) {
		addToEncodedDataBuffer(originalResourceNumber, t, 0, data_size);
	}

	internal static void addToEncodedDataBuffer(int originalResourceNumber, sbyte [] t, int src_posn, int data_size)
	{
		// Appends data_size bytes from t, starting at src_posn, to the resource's buffer,
		// reallocating and copying the existing bytes on each call.
		int current_size;

		if (encodedDataForThisImageBuffer[originalResourceNumber] != null) {
			current_size = encodedDataForThisImageBuffer[originalResourceNumber].Length;

			sbyte[] temp_array = new sbyte[data_size + current_size];

			for (int transcribe_count = 0; transcribe_count < current_size; transcribe_count++) {
				temp_array[transcribe_count] = encodedDataForThisImageBuffer[originalResourceNumber][transcribe_count];
			}

			encodedDataForThisImageBuffer[originalResourceNumber] = temp_array;
		}
		else {
			current_size = 0;
			encodedDataForThisImageBuffer[originalResourceNumber] = new sbyte[data_size];
		}

		for (int transcribe_count = 0; transcribe_count < data_size; transcribe_count++) {
			encodedDataForThisImageBuffer[originalResourceNumber][current_size++] = t[transcribe_count + src_posn];
		}

		garbCollect();
	}

   internal static sbyte read_nibble(sbyte [] in_array, int baseadr, int adr)
   {
      // An even adr reads the low nibble of byte baseadr + adr / 2 and an odd adr the high nibble;
      // adding 0x100 makes a negative sbyte positive before the shift. Byte 0xA3 gives 3 at the
      // even address, then 10 at the odd one.
      if((adr & 1) == 0)
      {
			return ( sbyte )( ( in_array[ baseadr + ( adr >> 1 ) ] ) & 15 );
      }
      else
      {
			return ( sbyte )( ( 0x100 + in_array[ baseadr + ( adr >> 1 ) ] ) >> 4 & 15 );
      }
   }

	internal static int getRoundedFixedPointValue(int fp_value, int upper_limit, int num_bits_fp) {
		// Rounds to nearest by adding half before shifting: 1536 with 10 fractional bits gives
		// 2048 >> 10 = 2. The result is capped at upper_limit only when that limit is above 0.
		int fp_copy = fp_value + ( 1 << (num_bits_fp - 1));

		fp_copy >>= num_bits_fp;

		if ( ( upper_limit > 0 ) & ( upper_limit < fp_copy ) ) {
			return upper_limit;
		}

		return fp_copy;
	}

	internal static void finaliseTheseBoxImages(BoxImage [] in_array)
	{
		finaliseTheseBoxImages(in_array, 0, in_array.Length - 1);
	}

	internal static void finaliseTheseBoxImages(BoxImage [] in_array, int min, int max)
	{
		// Finalises the entries from min to max inclusive, skipping nulls.
		for (int finalcounter = min; finalcounter <= max; finalcounter++) {
			if (in_array[finalcounter] != null) {
				in_array[finalcounter].finalise();
			}
		}
	}

	internal static int getPI(int bitshift)
	{
	    int pie = 1686629713;

		// Divides the constant by 2^(29 - bitshift): bitshift 29 returns it unchanged, and 19
		// divides it by 1024.
		pie /= (1 << (29 - bitshift));
		return pie;
	}

	internal static  int approximateArctan(int ratio) {
		// Takes x/y in 10-bit fixed point and returns an angle in units of 92160 per quarter turn.
		// Ratios over 1 are inverted and the result taken from a quarter turn, since atan(r) = 90
		// degrees - atan(1/r), so the polynomial only sees 0 to 1. A ratio of 1024 gives 46131,
		// close to 46080, half a quarter turn.
		int ratio_copy = ratio;
		bool opposite = false;

		if (ratio_copy > 0x400) {
			ratio_copy = 1048576 / ratio_copy;
			opposite = true;
		}

		// The ratio is scaled by 100 before the polynomial and the result is shifted back by 10
		// and divided by 10; at most 102400 * 6344 is formed, which fits in an int.
		ratio_copy *= 100;
		int result = -3155899;
		result += 6344 * ratio_copy;
		int r2 = 17 * ratio_copy;
		r2 >>= 10 ;
		r2 *= ratio_copy;
		result -= r2;
		result >>= 10 ;
		result /= 10;
	   int pie2 = 92160;

		if (opposite) {
			result = pie2 - result;
		}

		return result;
	}

	private static Image fakeimage()
	{
		// Returns a blank 16 by 16 Image after a collection.
		garbCollect();
		return Image.createImage(16, 16);
	}

	internal static int babylonian(int x, long s)
	{
		// One Heron step toward the root of s: (s * 1024 / x + x) / 2, with s widened to long so
		// the shift cannot overflow; x, s and the result all carry 10 fractional bits.
		s <<= 10 ;
		int y = (int) ( s / x );
		y += x;
		y >>= 1;
		return y;
	}

	/*
	* takes in the square of something and outputs the square root of the input using a babyonian algo
	* the init guess is between the range x < y <= 2x if x >1 (int before and for sqr imput after)
	*/
	internal static int calc_sqrt_babylonian(int value)
	{
		// Finds the smallest power of two at or above value and starts from 2 to half that power.
		// For value 4 the guess is 2, which one step confirms, returning 2048 (2 * 1024).
		int howbig = - 1;

		do {
			howbig++;
		}
		while((1 << howbig) < value);

		int xn = (1 << (howbig >> 1));

		value <<= 10 ;
		xn <<= 10 ;

		// Stops once a step changes the estimate by at most 1/128 of the starting guess, or by 10
		// units when that is larger.
		int range = xn >> 7;

		if(range < 10) {
			range = 10;
		}

		int diff = range + 1;

		do {
			int ynext = babylonian(xn, value);
			diff = ynext - xn;

			if(diff < 0) {
				diff = -diff;
			}

			xn = ynext;
		}
		while( diff > range );

		return xn;
	} //calc_sqrt_babylonioan

	internal static int cordic(int input)
	{ // all in 10 bits..
		// Rotation-mode CORDIC over 12 steps. The target angle is shifted left by 3 into the units
		// of cordicAngles, and each step turns the vector by the next table angle, adding while
		// the target is still ahead and subtracting once it is passed. z collects the sine
		// component, and the final >> 3 gives the 10-bit fraction that the >> 10 in freeRotate_do
		// undoes.
		int reg=AG_CONST;
		int z=0;
		int raw_ad_cv=input << 3;
		int Lbuild01=0;

		for(int Lcounter=0; Lcounter<12; Lcounter++) {
				if(raw_ad_cv > Lbuild01) {
					int tmpx=reg - ( z >> Lcounter );
					z=( reg >> Lcounter )+z;
					reg=tmpx;
					Lbuild01+=cordicAngles[ Lcounter ];
				}
				else {
					int tmpx=reg+( z >> Lcounter );
					z= - ( reg >> Lcounter )+z;
					reg=tmpx;
					Lbuild01-=cordicAngles[ Lcounter ];
				}
		}
		return z >> 3;
	}

	internal static int cos(int angle)
	{
		// A quarter turn ahead: cos(a) = sin(a + 92160).
		return sin(92160+angle);
	}

   internal static void generateSinTable()
   {
      // 721 entries, one per 128 angle units, from 0 to a quarter turn inclusive.
      fp_sintab=new int[ ( 90 << 3 )+1 ];

      for(int Lcounter=0; Lcounter<( fp_sintab.Length ); Lcounter++)
      {
		   fp_sintab[ Lcounter ]=cordic( Lcounter <<7 );
      }
   }

   public static void generateSqrtTable()
   {
      // Square roots of 0 to 1023, each times 1024.
      fp_sqrttab=new int[ 1024 ];

      for(int Lcounter=0; Lcounter < fp_sqrttab.Length; Lcounter++)
      {
		   fp_sqrttab[ Lcounter ]=calc_sqrt_babylonian( Lcounter );
      }
   }

	internal static int sqrt(int input)
	{
		// Divides the input by 4 until it is below 1024 and doubles the root once per division,
		// since sqrt(4x) = 2 sqrt(x). 5000 becomes 312 after two steps, giving table[312] << 2,
		// about 72350 against a true 72407 (70.71 * 1024); the dropped remainders make the result
		// slightly low.
		if ( fp_sqrttab==null)
		{
			generateSqrtTable();
		}
		int twopowercode=0;

		while(input >= 1024)
		{ // 2pwr 10 = 0x400
			input >>= 2;
			twopowercode++;
		}

		return fp_sqrttab[input] << twopowercode;
	}

	internal static int sin(int angle)
	{
		// Reduces any angle to the range 0 to a quarter turn, using sin(-a) = -sin(a), wrapping at
		// the 368640 full turn, and then sin(a) = -sin(a - half turn) and sin(a) = sin(half turn -
		// a). It then indexes the table by angle >> 7, so an angle of 100000 becomes 84320, index
		// 658.
		if ( fp_sintab==null)
		{
			generateSinTable();
		}

		if(angle < 0)
		{
			return -sin(-angle);
		}

		if(angle >= 368640)
		{
			angle%=368640;
		}

		if(angle >= 184320)
		{
			return -sin(angle - 184320);
		}
		if(angle > 92160)
		{
			return sin(184320 - angle);
		}
		angle >>= 7;
		return fp_sintab[ angle ];
	}

   /// <summary>
   /// Discards its text, so the failure reports that reach it show nothing.
   /// </summary>
   internal static void SYSOUT(string outstr) {
   }

	/// <summary>
	/// Releases the Image objects when the boximage is collected, clearing each slot after
	/// disposing it.
	/// </summary>
	~BoxImage()
	{
		if (midpimage != null && (shared_from == null || midpimage != shared_from.midpimage)) {	// shared images are the other boximage's to dispose
			for (int count = 0; count < midpimage.Length; count++) {
				if (midpimage[count] != null) {
					midpimage[count].Dispose();
					midpimage[count] = null;
				}
			}
		}
	}

   /// <summary>
   /// Aliases of draw, keeping the same argument order.
   /// </summary>
   internal static void drawimage(Graphics g, BoxImage iBoxImage, int xpos, int ypos, int handle) {
        iBoxImage.draw(g, xpos, ypos, handle);
   }

   internal virtual void drawimage(Graphics g, int xpos, int ypos, int handle) {
      draw(g, xpos, ypos, handle);
   }

   internal virtual void drawimage(Graphics g, int xpos, int ypos, int elem, int handle) {
      draw(g, xpos, ypos, elem, handle);
   }

   /// <summary>
   /// Creates an image from an asset number with no flags.
   /// </summary>
   internal static BoxImage CreateImage(int assetno) {
      return createBoxImage(assetno);
   }

   /// <summary>
   /// Forwards to disposeGenericBuffer.
   /// </summary>
   internal static void kill_realtime_depack_buffer() {
      disposeGenericBuffer();
   }
}
