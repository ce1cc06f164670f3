public partial class BoxImage : imagelabels
{
	/** Holds the element dimensions.
	 The fields within this array represent the following...
	
	 0x0	- Width of element 0x0.
	 0x1	- Height of element 0x0.
	 0x2	- Width of element 0x1.
	 0x3	- Height of element 0x1.
	 ...
	 and so on. If all elements in a boximage have identical size then there is a "general" X and Y size for
	 the whole boximage that is maintained in slots 0x0 and 0x1 rather than containing the height and width that
	 all of the elements in the boximage have. depending on how the boximage is loaded determines how it's size is
	 dealt with, the size may be all the same, or each element may have its own size.
	 */
	private short[] element_xy_sizes = null;

	/** Holds the image data.
	 short_info[element_number][16_bits_of_information]
	 */
	private short[][] pixelData = null;

	/** Holds the framebuffer size, and decoded data if any.
	 Is null if no framebuffer data if present.
	 */
	private short[][] framebuffer = null;

	/** Alternate image rendering style that is made available, this is an array
	 of the Image class midp images, each of which corresponds to the image number
	 in the box asset file.
	 */
	internal Image[] midpimage = null;

	/** Set by modColours to give transforms to be done to
	 data that is being depackaged.
	 */
	private int[] colour_mod_info = null;

	/** Holds various boximage level flags.
	 [0] = number of elements in the boximage.
	 [1] = flags information on what transforms have been done to the boximage.
	 [2] = the compression/depack type that has been applied to the frames for this boximage.
	 [3] = rough speed rating for how fast this boximage is to depack.
	 [4] = the number of frames in the frame buffer.
	 [5] = the hash code of the modification stack.
	 [6] = the palette cache hint.
	 [7] = frame buffer access count.
	 [8] = the start of the x flipable frames.
	 [9] = the start of the y flipable frames.
	 [10] = the start of the xy flipable frames.
	 [11] = the palette cache hint for the unmodified palette.
	 */
	private short[] boximage_info = new short[12];

	/** Holds various boximage level booleans.
	 [0] is set if all of the elements are the same size as [0] and [1] in the element array.
	 [1] is set if we have a midpimage that is frame buffered.
	 [2] is set if we are to use realtime depack.
	 [3] set if we have a dedicated midpimage buffer for this image.
	 [4] set if we have a plain (non-framebuffered) image mid-p image.
	 [5] set if the image has been finalised.
	 [6] true if the anchor points are in the 12 bit packed mode.
	 [7] true if there is a midp image mask.
	 [8] true if the image has local palettes.
	 [9] true if currently drawing from a file buffer.
	 [10] the image has an anchor per frame.
	 [11] the image has one anchor for all frames.
	 [12] the image has a grid frame size/encoding.
	 [13] the image is not in the assets at all but is an external resource.
	 */
	private bool[] boximage_bools = new bool[14];

	/** Set of modification changes that have been made to the BoxImage data.
	 If there are no changes then this would be null. If there are then
	 there will be an array of modification elements. The very first element
	 will be stored in [0][], the second in [1][], and so on.
	 */
	internal short[][] modification_stack = null;

	/** The boximage whose frame buffer and midp images this one shares (see shareframebuffer),
	 or null. Holding it keeps those images alive while this boximage uses them.
	 */
	private BoxImage shared_from = null;

	/// <summary>
	/// Internal, so only code in this assembly can read or set it. It starts null, and readers must
	/// allow for that until it is assigned.
	/// </summary>
	internal object myObject = null;
}
