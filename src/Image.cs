/// <summary>
/// Holds one picture either as a System.Drawing bitmap or as an array of 16-bit values, chosen by
/// BoxALForm.render_type when the image is made, and gives out a Graphics over whichever one is
/// present. Pixels come in as 16-bit 4444 values (alpha, red, green, blue nibbles, high to low), or
/// as 32-bit ARGB ints cut down to that form first. The short overload of createRGBImage_withflip
/// applies rotation and then picks a builder: direct-buffer render types get a run-length encoded
/// array, and the other types get a bitmap. That bitmap is built either as a BMP file in memory or
/// pixel by pixel, as ImageMaker selects.
/// </summary>
internal class Image {

	/// <summary>
	/// Tag kept in imageUnderlyingType. GDI means jsharp_bitmap holds the pixels. UNCODED means
	/// pixelbuffer is a plain width*height array. ENCODED means pixelbuffer holds the run layout
	/// made by makeAsEncodedPixArray.
	/// </summary>
	internal const byte IMAGE_UNDERLYING_TYPE_EMPTY       = (byte) 0;
	internal const byte IMAGE_UNDERLYING_TYPE_GDI         = (byte) 1;
	internal const byte IMAGE_UNDERLYING_TYPE_UNCODED_PIXARRAY = (byte) 2;
	internal const byte IMAGE_UNDERLYING_TYPE_ENCODED_PIXARRAY = (byte) 3;
	

	/// <summary>
	/// Shared by all instances and built on the first constructor call.
	/// </summary>
	internal static System.Drawing.Imaging.ImageAttributes transparency_atr	=	null;
	/// <summary>
	/// Read on each createRGBImage_withflip call, so a change affects only images made later.
	/// </summary>
	internal static int ImageMaker = USE_BMP_MAKER;

	internal const int USE_SET_PIX = 0; // for NETCF or .NET
	internal const int USE_BMP_MAKER = 1; // for .NET
	internal const int USE_BMP_MAKER_DEBUG = 2; // for .NET

	internal int width = 1, height = 1;

	/// <summary>
	/// Each factory method fills just one of these two.
	/// </summary>
	internal System.Drawing.Bitmap jsharp_bitmap	=	null;
	internal ushort [] pixelbuffer	=	null;

	internal byte imageUnderlyingType = IMAGE_UNDERLYING_TYPE_EMPTY;
	
	internal Image() {
		if(transparency_atr == null) setup_transparency_atr();
	}

	internal int Width {
		get { return getWidth(); }
	}
	internal int Height {
		get { return getHeight(); }
	}

	internal virtual int getWidth() { return width;}
	internal virtual int getHeight() { return height;}

	/// <summary>
	/// The target follows the current render type, not imageUnderlyingType. The buffer branch
	/// passes width as the row stride, which matches the plain layout that createImage(int,int)
	/// allocates.
	/// </summary>
	internal Graphics getGraphics() {
		switch (BoxALForm.render_type) {
			case BoxALForm.RENDER_TYPE_GDI:
			case BoxALForm.RENDER_TYPE_GDI_FROM_BUFFER:
				return new Graphics( System.Drawing.Graphics.FromImage(jsharp_bitmap)  );
			case BoxALForm.RENDER_TYPE_DIRECT_TO_VIDEO_RAM:
			case BoxALForm.RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE:
			case BoxALForm.RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER:
			default:
				return new Graphics( pixelbuffer, width, height, width );
		}
	}

	/// <summary>
	/// Low and high keys are equal, so the transparent range is the single color 255,0,255.
	/// </summary>
	private static void setup_transparency_atr() {
		System.Drawing.Color transp_key = System.Drawing.Color.FromArgb(255, 0, 255); // 1111 and then 0000 0000 1111
		System.Drawing.Color transp_rep = System.Drawing.Color.FromArgb(255, 0, 255);
		transparency_atr = new System.Drawing.Imaging.ImageAttributes();
		transparency_atr.SetColorKey(transp_key,transp_rep);
	}

	// for Image objects made by myself as new one
	public static Image createImage(int xsize, int ysize) {
		Image newimage = new Image();
		newimage.width = xsize;
		newimage.height = ysize;
		// GDI render types get a new ARGB bitmap. Every other type gets a zero-filled buffer, so a
		// 10x4 image gets 40 ushorts.
		switch (BoxALForm.render_type) {
			case BoxALForm.RENDER_TYPE_GDI:
			case BoxALForm.RENDER_TYPE_GDI_FROM_BUFFER: {
				newimage.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_GDI;
				newimage.jsharp_bitmap = new System.Drawing.Bitmap( newimage.width, newimage.height);
				break;
			}
			case BoxALForm.RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE: {
				newimage.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_UNCODED_PIXARRAY;
				newimage.pixelbuffer = new ushort [xsize * ysize];
				break;
			}
			case BoxALForm.RENDER_TYPE_DIRECT_TO_VIDEO_RAM:
			case BoxALForm.RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER:
			default: {
				newimage.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_UNCODED_PIXARRAY;
				newimage.pixelbuffer = new ushort [xsize * ysize];
				break;
			}
		}
		return newimage;
	}

	/// <summary>
	/// Wraps the bitmap without copying it, and Dispose on the Image disposes it, so the Image
	/// takes over the bitmap's lifetime.
	/// </summary>
	public static Image createImage(System.Drawing.Bitmap bm) {
		Image newimage = new Image();
		newimage.width = bm.Width;
		newimage.height = bm.Height;
		newimage.jsharp_bitmap = bm;
		newimage.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_GDI;
		return newimage;
	}

	public void Dispose() {
		if(jsharp_bitmap != null) jsharp_bitmap.Dispose();
		if(pixelbuffer != null) pixelbuffer = null;
	}

	private static Image createRGBImageStacked( short [][] pixels, short [] widths, short [] heights, int midp_image_width, int num_to_stack, bool ignoreme ) {
		return	createRGBImageStacked_withflip( pixels, widths, heights, midp_image_width, num_to_stack, 0);
	}
	
	/// <summary>
	/// Stacks sub-images top to bottom into one buffer midp_image_width wide, with each row
	/// left-aligned. Each widths[i] must not exceed midp_image_width.
	/// </summary>
	private static Image createRGBImageStacked_withflip( short [][] pixels, short [] widths, short [] heights, int midp_image_width, int num_to_stack, int flipstate ) {
		int midp_image_total_height = 0;
		int i,j;
		for(i=0;i<num_to_stack;i++) {
			midp_image_total_height += heights[i];
		}
		short [] temponecombinedarray = new short [ midp_image_total_height * midp_image_width ];

		int pos_in_combined_array = 0;
		for(i=0;i<num_to_stack;i++) {
			int posincurrentarray=0;
			for(j=0;j<heights[i];j++) {
				for(int k=0;k<widths[i];k++) {
					temponecombinedarray[pos_in_combined_array] = pixels[i][posincurrentarray];
					pos_in_combined_array++;
					posincurrentarray++;
				}
				// Skips to the next combined row. Example: at width 4, images 4x1 and 2x2 fill
				// indices 0..3, then 4,5 and 8,9, and 6,7,10,11 stay 0, which has alpha nibble 0.
				pos_in_combined_array += midp_image_width - widths[i];
			}
		}
		return	createRGBImage_withflip(  temponecombinedarray, midp_image_width,  midp_image_total_height, flipstate );
	}
	

	/// <summary>
	/// These overloads pass flip state 0, and the bool is not used.
	/// </summary>
	public static Image createRGBImage(short [] pixdata, int width, int height, bool ignoreme) {
		return	createRGBImage_withflip( pixdata, width, height, 0);
	}
	public static Image createRGBImage(short [] pixdata, int width, int height) {
		return	createRGBImage_withflip( pixdata, width, height, 0);
	}
	public static Image createRGBImage(int [] pixdata, int width, int height, bool ignoreme) {
		return	createRGBImage_withflip( pixdata, width, height, 0);
	} 
	public static Image createRGBImage(int [] pixdata, int width, int height) {
		return	createRGBImage_withflip( pixdata, width, height, 0);
	}

	
	/// <summary>
	/// Keeps the top nibble of each ARGB byte. Example: 0xFF80C0FF shifted right by 4 is
	/// 0x0FF80C0F, which gives blue F, green C, red 8 and alpha F, so the result is 0xF8CF.
	/// </summary>
	public static Image createRGBImage_withflip(int [] pixdata_int, int width, int height, int flipflags) {
			try {
				short [] pixdata = new short[ pixdata_int.Length ];
				for(int i=0;i<pixdata.Length;i++) {
					int x = (pixdata_int[i] >> 4);
					int blue = x & 0xF;
					x = x >> 8;
					int green = x & 0xF;
					x = x >> 8;
					int red = x & 0xF;
					x = x >> 8;
					int translucency = x & 0xF;
					pixdata[i] = (short) ((translucency << 12) | (red << 8) | (green << 4) | (blue << 0));
				}
				return createRGBImage_withflip( pixdata, width, height, flipflags);
			}   catch ( System.Exception e ) {
				BoxALApplication.DebugOut(256,  "exception trying to make png " + e);
				if(pixdata_int == null) BoxALApplication.DebugOut(256,  "pixdata_int==null");
			}

		return null;
	}


	public static Image createRGBImage_withflip(short [] pixdata, int width, int height, int flipflags) {
		// With ROTATE180 set, only the bits of mask 3584 are toggled, and no separate half-turn
		// pass runs.
		if( (flipflags & BoxImage.ROTATE180) >0)	flipflags ^= 3584;
		int tryimagewidth = width;
		int tryimageheight = height;
		int z = 0;
		// A quarter turn swaps width and height and moves source (x, y) to row x, column
		// newWidth-1-y. Example: in a 3x2 image, (0,0) lands at index 1 and (0,1) lands at index
		// 0.
		if( (flipflags & BoxImage.ROTATE90)>0 )
		{
			short [] tempflipbuffer = new short [pixdata.Length];
			tryimagewidth = height;
			tryimageheight = width;
			for(int i=0;i<height;i++)
			{
				int tryy=i;
				for(int j=0;j<width;j++)
				{
					int tryx=j;
					z = tryy * width + tryx;

					tempflipbuffer[tryx * tryimagewidth + tryimagewidth - 1 - tryy] = pixdata[z];	// a quarter turn clockwise
				}
			}
			pixdata = null;
			BoxALApplication.gc();
			pixdata = tempflipbuffer;
		}
		Image image = null;
		switch (BoxALForm.render_type) {
			case BoxALForm.RENDER_TYPE_DIRECT_TO_VIDEO_RAM:
			case BoxALForm.RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE:
			case BoxALForm.RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER:
				image = makeAsEncodedPixArray(pixdata, tryimagewidth, tryimageheight, ((flipflags & BoxImage.XFLIP)>0), ((flipflags & BoxImage.YFLIP)>0) );
				image.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_ENCODED_PIXARRAY;
				break;
			default: {
				switch (ImageMaker) {
					case USE_SET_PIX:
						image = makeUsingSetPix( pixdata, tryimagewidth, tryimageheight, ((flipflags & BoxImage.XFLIP)>0), ((flipflags & BoxImage.YFLIP)>0) );
						break;
					case USE_BMP_MAKER: {
						image = makeUsingBMP32( pixdata, tryimagewidth, tryimageheight, ((flipflags & BoxImage.XFLIP)>0), ((flipflags & BoxImage.YFLIP)>0) );
						// A bitmap loaded from a stream depends on that stream, which
						// makeUsingBMP32 has already closed. Copying it and disposing the original
						// removes that dependency.
						System.Drawing.Bitmap oldbitmap = image.jsharp_bitmap;
						image.jsharp_bitmap = new System.Drawing.Bitmap(oldbitmap);
						oldbitmap.Dispose();
						oldbitmap = null;
						break;
					}
				}
				image.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_GDI;
				break;
			}
		}
		return image;
	}

	/// <summary>
	/// The buffer starts with one entry per row giving that row's count of encoded entries,
	/// followed by the rows in order. A run of pixels with alpha nibble 0 is stored as a single
	/// count with the top bit clear. Any other run is stored as 0x8000|count followed by that many
	/// converted colors. The scratch size covers at most two entries per pixel plus the row table.
	/// </summary>
	private static Image makeAsEncodedPixArray(short [] pixdata, int use_width, int use_height, bool fx, bool fy) {
		int height = use_height;
		int width = use_width;
		ushort [] tempbuffer1 = new ushort [(width+3)*height*2];
		int i;
		int j;
		ushort k;
		int cnt;
		int index;
		int startlocation_in_encodedarray = height;
		int posinencodedarray = startlocation_in_encodedarray;
		int startrow=0;
		short k1;

		int posinsourcepixdata = 0;

		Image image = new Image();

		// Flips are made on a copy, because the encoder reads rows only forward.
		if(fx || fy) {
			short [] flipped = new short [width*height];
			for(i=0;i<height;i++)
				for(j=0;j<width;j++)
					flipped[i*width+j] = pixdata[(fy ? height-1-i : i)*width + (fx ? width-1-j : j)];
			pixdata = flipped;
		}
		
		// Example: a row of width 5 with alpha nibbles 0,0,F,F,0 encodes as 2, 0x8002, two colors,
		// 1, and the row table stores 5.
		for(i=0;i<height;i++) {
			startrow = posinencodedarray;
			cnt = 0;
			do {
				j=0;
				k=(ushort) pixdata[posinsourcepixdata];
				if((k>>12)==0) {
					bool hh;
					do {
						k = (ushort) pixdata[posinsourcepixdata+j];
						k1 = (short) (k>>12);

						hh = (k1==0);
						// Runs stop at the row end: when cnt+j+1 reaches width, the current pixel
						// is the last one considered.
						if(cnt+j+1>=width) hh = false;
						if(k1==0) j++;

					} while( hh );
					tempbuffer1[posinencodedarray] = (ushort) j;
					posinencodedarray++;
				} else {
					bool hh = true;
					startlocation_in_encodedarray = posinencodedarray;
					posinencodedarray++;
					do {
						k = (ushort) pixdata[posinsourcepixdata+j];
						k1 = (short) (k>>12);
						bool hhm = (k1!=0);
						hh = hhm;
						if(cnt+j+1>= width) hh = false;
						if(hhm) {
							tempbuffer1[posinencodedarray] = Graphics.convertRGB_444toUSHORT(k,BoxALForm.wFormat);
							j++;
							posinencodedarray++;
						}
					} while( hh );
					tempbuffer1[startlocation_in_encodedarray] = (ushort) (0x8000 | j);
				}
				cnt += j;
				posinsourcepixdata+=j;
			} while(cnt < width);
			tempbuffer1[i] = (ushort) (posinencodedarray-startrow);
		}
		// Copies only the used prefix, so the stored array has exactly the encoded length.
		image.pixelbuffer = new ushort [posinencodedarray];
		for(index=0;index<posinencodedarray;index++) image.pixelbuffer[index] = (tempbuffer1[index]);
		tempbuffer1 = null;
		image.width = width;
		image.height = height;
		image.imageUnderlyingType = IMAGE_UNDERLYING_TYPE_ENCODED_PIXARRAY;
		return image;
	}

	/// <summary>
	/// Reading starts at the corner the flips select, then steps backwards along rows for fx and
	/// upwards for fy.
	/// </summary>
	private static Image makeUsingSetPix(short [] pixdata, int use_width, int use_height, bool fx, bool fy) {
		System.Drawing.Bitmap bm_a_1 = new System.Drawing.Bitmap( use_width, use_height);
		int xx=0;
		if(fy)	xx+= (use_height-1)*use_width;
		if(fx)	xx+= use_width-1;
		int x,y,c;
		int r,g,b,a;
		for(y=0;y<use_height;y++)
		{
			int posx=xx;
			for(x=0;x<use_width;x++)
			{
				c = pixdata[posx];
				// Multiplying a nibble by 17 spreads 0..15 over 0..255, so 0xF becomes 255 and 0x8
				// becomes 136.
				b = (c&0xF)*17;	c = c >> 4;
				g = (c&0xF)*17;	c = c >> 4;
				r = (c&0xF)*17;	c = c >> 4;
				a = (c&0xF)*17;	

				// Green is nudged to 1 so an opaque pixel never equals the key color in
				// transparency_atr.
				if(b==255 && r == 255 && g==0) {
					g=1;
				}

				// Because nibble*17 is either 0 or at least 17, only alpha nibble 0 matches here.
				if(a<7) {
					b=255; r=255; g=0;
				}
				// Packs alpha<<24 | red<<16 | green<<8 | blue for Color.FromArgb(int).
				c = a<<8;
				c += r; c = c << 8;
				c += g; c = c << 8;
				c += b;
				System.Drawing.Color colorget = System.Drawing.Color.FromArgb(c);
				bm_a_1.SetPixel(x,y,colorget);
				if(fx) posx--; else posx++;
			}
			if(fy) xx -= use_width; else xx += use_width;
		}

		return createImage(bm_a_1);
	}

	/// <summary>
	/// Writes an 18-byte TGA header with width and height stored little-endian, then 4 bytes per
	/// pixel in blue, green, red, alpha order.
	/// </summary>
	private static Image makeUsingTarga32(short [] pixdata, int use_width, int use_height, bool fx, bool fy) {
		byte [] tga_pixdata = new byte[(pixdata.Length<<2)+18];
		tga_pixdata[0] = 0;
		tga_pixdata[1] = 0;
		tga_pixdata[2] = 2;
		int i=3;
		for(;i<12;i++) tga_pixdata[i] = 0;
		i=use_width;
		tga_pixdata[12] = (byte) (i&0xFF);
		i = i>>8;
		tga_pixdata[13] = (byte) (i&0xFF);
		i = use_height;
		tga_pixdata[14] = (byte) (i&0xFF);
		i = i>>8;
		tga_pixdata[15] = (byte) (i&0xFF);
		tga_pixdata[16] = 0x20;
		tga_pixdata[16] = 32; // RGBA	
		tga_pixdata[17] = 0x8; // left to right, bottom to top

		

		int newpixoffset = 18;
		int x,y,t;
		int ff = 0;

		// Rows are written last source row first unless fy is set.
		if(!fy)	ff+= (use_height-1)*use_width;
		if(fx)	ff+= use_width-1;
		for(y=0;y<use_height;y++)
		{
			int posx=ff;
			for(x=0;x<use_width;x++)
			{
				t = pixdata[posx];
				tga_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); t=t >> 4;
				tga_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); t=t >> 4;
				tga_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); t=t >> 4;
				tga_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); 
				if(fx) posx--; else posx++;
			}
			if(!fy) ff-= use_width; else ff += use_width;
		}

		System.IO.MemoryStream ms_a_1 = new System.IO.MemoryStream(tga_pixdata);
		System.Drawing.Bitmap bm_a_1 = new System.Drawing.Bitmap(ms_a_1);
		ms_a_1.Close();

		return createImage(bm_a_1);
	}


	/// <summary>
	/// The 14-byte file header plus the 40-byte info header make 0x36 bytes. At 4 bytes per pixel,
	/// rows never need padding.
	/// </summary>
	private static Image makeUsingBMP32(short [] pixdata, int use_width, int use_height, bool fx, bool fy) {
		byte [] bmp_pixdata = new byte[(pixdata.Length<<2)+0x36];
		bmp_pixdata[0] = 66; // 'B';
		bmp_pixdata[1] = 22+55; // 'M';
		int i=bmp_pixdata.Length;
		bmp_pixdata[0x2] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x3] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x4] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x5] = (byte) (i&0xFF);

		i=0x36;
		bmp_pixdata[0xA] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0xB] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0xC] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0xD] = (byte) (i&0xFF);
		bmp_pixdata[0xE] = 0x28;
		bmp_pixdata[0xF] = 0x00;
		bmp_pixdata[0x10] = 0x00;
		bmp_pixdata[0x11] = 0x00;

		i = use_width;
		bmp_pixdata[0x12] = (byte) (i & 0xFF);
		i = i >> 8;
		bmp_pixdata[0x13] = (byte) (i & 0xFF);
		i = i >> 8;
		bmp_pixdata[0x14] = (byte) (i & 0xFF);
		i = i >> 8;
		bmp_pixdata[0x15] = (byte) (i & 0xFF);
		// A positive height means rows are stored bottom row first.
		i = use_height;
		bmp_pixdata[0x16] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x17] = (byte) (i&0xFF);
		i=i>>8;
		bmp_pixdata[0x18] = (byte) (i&0xFF);
		i=i>>8;
		bmp_pixdata[0x19] = (byte) (i&0xFF);
		bmp_pixdata[0x1A] = 1;
		bmp_pixdata[0x1B] = 0;
		bmp_pixdata[0x1C] = 32;
		bmp_pixdata[0x1D] = 0;
		bmp_pixdata[0x1E] = 0;
		bmp_pixdata[0x1F] = 0;
		bmp_pixdata[0x20] = 0;
		bmp_pixdata[0x21] = 0;
		i = use_width*use_height*4;
		bmp_pixdata[0x22] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x23] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x24] = (byte) (i&0xFF);
		i = i>>8;
		bmp_pixdata[0x25] = (byte) (i&0xFF);
		// Both resolutions are 0x1000, which is 4096 pixels per metre.
		bmp_pixdata[0x26] = 0;
		bmp_pixdata[0x27] = 16;
		bmp_pixdata[0x28] = 0;
		bmp_pixdata[0x29] = 0;
		bmp_pixdata[0x2A] = 0;
		bmp_pixdata[0x2B] = 16;
		bmp_pixdata[0x2C] = 0;
		bmp_pixdata[0x2D] = 0;
		bmp_pixdata[0x2E] = 0;
		bmp_pixdata[0x2F] = 0;
		bmp_pixdata[0x30] = 0;
		bmp_pixdata[0x31] = 0;
		bmp_pixdata[0x32] = 0;
		bmp_pixdata[0x33] = 0;
		bmp_pixdata[0x34] = 0;
		bmp_pixdata[0x35] = 0;
		
		int newpixoffset = 0x36;
		int x,y,t;
		int ff = 0;
		
		// Starting on the last source row keeps a bottom-up BMP upright, and fy turns it upside
		// down.
		if(!fy) ff += (use_height-1)*use_width;
		if(fx)	ff+= use_width-1;
		for(y=0;y<use_height;y++)
		{
			int posx=ff;
			for(x=0;x<use_width;x++)
			{
				t = pixdata[posx];
				// In GDI render types only, every pixel whose alpha bit 0x8000 is clear ends as
				// 0x0F0F, which is written as blue 255, green 0, red 255, alpha 0.
				if(BoxALForm.render_type == BoxALForm.RENDER_TYPE_GDI || BoxALForm.render_type == BoxALForm.RENDER_TYPE_GDI_FROM_BUFFER) {
					if( (t & 0xFFF) == 0xF0F) {
						t = 0x0F1F;
					}
					if( (t & 0x8000) == 0) {
						t = 0x0F0F;
					}
				}
				// Low nibble first gives BMP's blue, green, red, alpha byte order. Masking each
				// nibble makes the sign extension of negative shorts harmless.
				bmp_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); t=t >> 4;
				bmp_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); t=t >> 4;
				bmp_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); t=t >> 4;
				bmp_pixdata[newpixoffset++] = (byte) ( (( t&0xF)*17)); 
			

				if(fx) posx--; else posx++;
			}
			if(!fy) ff-= use_width; else ff += use_width;
		}

		System.Drawing.Bitmap bm_a_1 = null;
		try {
			System.IO.MemoryStream ms_a_1 = new System.IO.MemoryStream(bmp_pixdata);
			bm_a_1 = new System.Drawing.Bitmap(ms_a_1);
			ms_a_1.Close();
			

		}
		catch ( System.Exception e ) {
			System.Console.WriteLine("Exception making BMP "+ e.GetType() );
			return makeUsingSetPix( pixdata, use_width, use_height, fx, fy);
		}
		return createImage(bm_a_1);
	}

}
