/*
 * Draws shapes, images and pixel arrays either through a System.Drawing.Graphics surface or
 * straight into a 16-bit pixel buffer. The buffer can be a managed ushort array or raw memory at
 * an address. The constructor used decides the mode, and every drawing method branches on
 * DRAW_TO_RAM and DRAW_USING_POINTER. setColor turns the chosen RGB into either a brush and pen or
 * a packed 565 or 555 word in currentShortColour, which the buffer paths then write. In buffer
 * mode, lines, rectangles and triangles are broken down into fillRect calls. The setXmin, setYmin,
 * setXmax and setYmax helpers clamp each span to the buffer and the clip rectangle before any
 * pixel is written.
 */
using System;



using System.Drawing;



public class Graphics
{
    //----------------
    // constants
    //----------------
    private const int FORMAT_565 = 1;
    /// <summary>
    /// Pixel layout codes, compared with gfxRAMPixFormat, which is copied from BoxALForm.wFormat;
    /// any other value makes the colour converters return 0.
    /// </summary>
    private const int FORMAT_555 = 2;
    /// <summary>
    /// Anchor bit flags; drawImage tests BOTTOM, VCENTER, RIGHT and HCENTER with bitwise AND, so
    /// they can be combined, and the others leave the position unchanged.
    /// </summary>
    internal const int BASELINE = 64;
    internal const int BOTTOM = 32;
    internal const int DOTTED = 1;
    internal const int HCENTER = 1;
    internal const int LEFT = 4;
    internal const int RIGHT = 8;
    internal const int SOLID = 0;
    internal const int TOP = 16;
    internal const int VCENTER = 2;
    internal const int TYPE_USHORT_4444_ARGB = 1;
    internal const int TYPE_USHORT_1555_ARGB = 2;

    //----------------
    // variables 
    //----------------
    internal int gfxRAMPointer;
    /// <summary>
    /// Buffer size in pixels; setXmax and setYmax never let a span pass these bounds.
    /// </summary>
    internal int gfxRAMWidth;
    internal int gfxRAMHeight;
    /// <summary>
    /// Row stride in pixels, which may be larger than the width; pointer-mode code doubles it to
    /// get a byte stride.
    /// </summary>
    internal int gfxRAMScanLineLength;
    /// <summary>
    /// Packed 16-bit form of the current colour, set only by the buffer-mode branch of setColor and
    /// written by every buffer-mode primitive.
    /// </summary>
    internal ushort currentShortColour;
    internal int gfxRAMPixFormat;
    internal object currentfont;
    /// <summary>
    /// Clip width and height; clipx and clipy hold the clip origin, and the exclusive right edge is
    /// clipx + clipsx.
    /// </summary>
    internal int clipsx;
    internal int clipsy;

    /// <summary>
    /// Buffer mode flag; when it is true the GDI brush, pen and surface are never touched and stay
    /// null.
    /// </summary>
    internal bool DRAW_TO_RAM = false;
    /// <summary>
    /// Either 0 (array index) or 1 (byte address); it is used as a shift count, so offsets are
    /// multiplied by two bytes per pixel only in pointer mode.
    /// </summary>
    internal int DRAW_USING_POINTER = 0;
    internal System.Drawing.Graphics jsharpgraphics = null;
    internal SolidBrush local_brush = null;
    internal Pen local_pen = null;

    internal ushort[] gfxRAMArray = null;
    /// <summary>
    /// Offsets added to every coordinate before drawing and clipping.
    /// </summary>
    internal int trans_x = 0;
    internal int trans_y = 0;
    /// <summary>
    /// The last colour stored by setColor, kept as 0–255 components for the getters.
    /// </summary>
    internal int lred = 0;
    internal int lgreen = 0;
    internal int lblue = 0;
    internal int clipx = 0;
    internal int clipy = 0;


    /// <summary>
    /// Screen mode: the clip covers the whole BoxALForm screen, and the brush and pen start
    /// mid-grey while lred, lgreen and lblue stay 0, so getColor returns 0 until setColor is
    /// called.
    /// </summary>
    internal Graphics(System.Drawing.Graphics in_jsharpgraphics)
    {
        jsharpgraphics = in_jsharpgraphics;
        local_brush = new SolidBrush(System.Drawing.Color.FromArgb(128,128,128));
        local_pen = new Pen(local_brush.Color);
        clipsx = BoxALForm.SCREENWIDTH;
        clipsy = BoxALForm.SCREENHEIGHT;
        clipx = 0;
        clipy = 0;
    }

    /// <summary>
    /// Array mode: gfxRAMPointer is 0, so pixel offsets are used directly as indices into
    /// target_array.
    /// </summary>
    internal Graphics(ushort[] target_array, int w, int h, int ScanLineLength)
    {
        clipx = 0;
        clipy = 0;
        clipsy = h;
        clipsx = w;
        gfxRAMArray = target_array;
        gfxRAMPointer = 0;
        gfxRAMWidth = w;
        gfxRAMHeight = h;
        gfxRAMScanLineLength = ScanLineLength;
        gfxRAMPixFormat = BoxALForm.wFormat;
        DRAW_TO_RAM = true;
        DRAW_USING_POINTER = 0;
    }

    /// <summary>
    /// Pointer mode: ram_pointer is the address of the first pixel, and offsets are added to it in
    /// bytes.
    /// </summary>
    internal Graphics(int ram_pointer, int w, int h, int ScanLineLength)
    {
        clipx = 0;
        clipy = 0;
        clipsy = h;
        clipsx = w;
        gfxRAMPointer = ram_pointer;
        gfxRAMWidth = w;
        gfxRAMHeight = h;
        gfxRAMScanLineLength = ScanLineLength;
        gfxRAMPixFormat = BoxALForm.wFormat;
        DRAW_TO_RAM = true;
        DRAW_USING_POINTER = 1;
    }
    

    //
    // GETTERS AND SETTERS
    //
    internal int getTranslateX()
    {
        return trans_x;
    }
    internal int getTranslateY()
    {
        return trans_y;
    }

    internal int getColor()
    {
        // Packs the stored components as 0xRRGGBB; for example (0x33, 0x66, 0x99) gives 0x336699.
        return (lred << 16) + (lgreen << 8) + lblue;
    }
    /// <summary>
    /// Splits a 0xRRGGBB value into its channels; any bits above bit 23 are masked off.
    /// </summary>
    internal void setColor(int value)
    {
        int b = (value >> 0) & 0xFF;
        int g = (value >> 8) & 0xFF;
        int r = (value >> 16) & 0xFF;
        
        this.setColor(r, g, b);
    }

    internal void setGrayScale(int value)
    {
        this.setColor(value, value, value);
    }

    internal int getRedComponent()
    {
        return lred;
    }
    internal int getGreenComponent()
    {
        return lgreen;
    }
    internal int getBlueComponent()
    {
        return lblue;
    }
    /// <summary>
    /// Integer mean of the three channels; (255, 0, 0) gives 85.
    /// </summary>
    internal int getGreyScale()
    {
        return ((lred + lgreen + lblue) / 3);
    }

    internal object getFont()
    {
        return currentfont;
    }
    internal void setFont(object val)
    {
        currentfont = val;
    }

    internal int getStrokeStyle()
    {
        return DOTTED;
    }
    internal void setStrokeStyle(int ss)
    { }

    internal int getClipX()
    {
        return clipx;
    }
    internal int getClipY()
    {
        return clipy;
    }

    internal int getClipWidth()
    {
        return clipsx;
    }
    internal int getClipHeight()
    {
        return clipsy;
    }

    internal void translate(int x, int y)
    {
    }


    /// <summary>
    /// Stores the colour for the getters and applies it; each channel is expected to be in 0–255.
    /// </summary>
    internal void setColor(int red, int green, int blue)
    {
        setColor(red, green, blue, true);

    }
    /// <summary>
    /// When setlast is false, only the drawing colour changes and getColor keeps returning the
    /// earlier value.
    /// </summary>
    internal void setColor(int red, int green, int blue, bool setlast)
    {
        if (setlast)
        {
            lred = red;
            lgreen = green;
            lblue = blue;
        }
        if (DRAW_TO_RAM)
        {
            // Keeps the top five bits of each channel. In 565 layout, white (255, 255, 255)
            // becomes 31<<11 | 63<<5 | 31 = 0xFFFF; green keeps six bits there. Any other format
            // leaves only the blue bits.
            int col = blue >> 3;

            if (gfxRAMPixFormat == FORMAT_565)
            {
                col += (red >> 3) << 11;
                col += (green >> 2) << 5;
            }
            else if (gfxRAMPixFormat == FORMAT_555)
            {
                col += (red >> 3) << 10;
                col += (green >> 3) << 5;
            }

            currentShortColour = (ushort)col;
            return;
        }

        // Only InvalidOperationException is caught here; Color.FromArgb throws ArgumentException
        // for a component outside 0–255, and that exception reaches the caller.
        try
        {
            local_brush.Color = System.Drawing.Color.FromArgb(red, green, blue);
            local_pen.Color = System.Drawing.Color.FromArgb(red, green, blue);
        }
        catch (InvalidOperationException ioe)
        {
        }
    }

    internal void fillPolygon(int[] xsides, int A,int[] ysides, int B, int numsides, int trgb)
    {
    }


    /// <summary>
    /// Clears the low three bits of each colour byte to match the five-bit precision of the buffer;
    /// 0x00FF7F01 becomes 0x00F87800.
    /// </summary>
    internal int getDisplayColor(int colour)
    {

        return (colour & unchecked((int)0xFFF8F8F8));

    }

    /// <summary>
    /// Stores the clip in untranslated coordinates; buffer-mode code reads these fields through the
    /// setX/setY helpers on every call.
    /// </summary>
    internal void setClip(int x, int y, int width, int height)
    {
        clipx = x;
        clipsx = width;
        clipy = y;
        clipsy = height;
        if (DRAW_TO_RAM)
        {
            return;
        }

        // The GDI clip is the requested rectangle shifted by the translation; it is built in the
        // shared static region, which is reset to infinite first so that earlier clips do not
        // narrow it.
        try
        {
            i_point.X = x + trans_x;
            i_point.Y = y + trans_y;
            i_rect.Location = i_point;
            i_rect.Height = height;
            i_rect.Width = width;
            i_region.MakeInfinite();
            i_region.Intersect(i_rect);
            this.jsharpgraphics.Clip = i_region;
        }
        catch (Exception fe)
        {
        }


    }

    internal void clipRect(int x, int y, int width, int height)
    {
        this.setClip(x, y, width, height);
    }

    /// <summary>
    /// Straight horizontal and vertical lines go through fillRect; other lines are stepped along
    /// their longer axis using 20.12 fixed-point arithmetic.
    /// </summary>
    internal unsafe void drawLine(int x1, int y1, int x2, int y2)
    {
        
        if (x1 == x2) { this.fillRect(x1, y1, 1, y2 - y1 + 1); }
        if (y1 == y2) { this.fillRect(x1, y1, x2 - x1 + 1, 1); }
        if (x1 == x2 && y1 == y2) { return; }    // a point: filled above

        if (DRAW_TO_RAM)
        {
            // Swaps the endpoints so that the loop below always counts upward along the longer
            // axis.
            if (Math.Abs(x1 - x2) > Math.Abs(y1 - y2) ? x1 > x2 : y1 > y2)
            {
                (x1, y1, x2, y2) = (x2, y2, x1, y1);    // drawn from the low end of its long side
            }
            // These clip bounds come from setXmin/setXmax, so the upper ones are exclusive; each
            // pixel is tested against them, but ptr always advances, so pixels outside the clip
            // are skipped without losing position.
            int xmin = setXmin(Math.Min(x1, x2) + trans_x);
            int ymin = setYmin(Math.Min(y1, y2) + trans_y);
            int xmax = setXmax(Math.Max(x1, x2) + 1 + trans_x);
            int ymax = setYmax(Math.Max(y1, y2) + 1 + trans_y);
            int step = 0;
            // Start offset in pixels; the shift turns it into bytes in pointer mode, and the base
            // is 0 in array mode.
            int target = gfxRAMScanLineLength * (y1 + trans_y) + x1 + trans_x;    // the line's first pixel
            target <<= DRAW_USING_POINTER;
            target += gfxRAMPointer;
            int ptr = target;

            if (Math.Abs(x1 - x2) > Math.Abs(y1 - y2))
            {
                // Slope in 1/4096 pixel units. For (0,0)–(4,2), step = (−2<<12)/(−4) = 2048, and
                // fy starts at 2048 (half a pixel, for rounding), so the rows visited are 0, 1, 1,
                // 2, 2.
                step = (y1 - y2) << 12;
                step /= x1 - x2;
                int fy = (y1 << 12) + 2048;

                if (DRAW_USING_POINTER > 0)
                {
                    for (int px = x1; px <= x2; px++)
                    {
                        // fy >> 12 is the whole-pixel row; when it changes after a step, ptr moves
                        // by that many rows.
                        if (px >= xmin && px < xmax && (fy >> 12) >= ymin && (fy >> 12) < ymax)
                        {
                            *(ushort*)ptr = currentShortColour;
                        }
                        ptr += 2;    // a pixel is two bytes
                        int oldy = fy >> 12;
                        fy += step;
                        if (fy >> 12 != oldy)
                        {
                            ptr += ((fy >> 12) - oldy) * gfxRAMScanLineLength << 1;    // a row down or up
                        }
                    }
                    return;
                }

                // Array mode: the same walk as above, with ptr as an index that moves one element
                // per pixel and one stride per row.
                for (int px = x1; px <= x2; px++)
                {
                    if (px >= xmin && px < xmax && (fy >> 12) >= ymin && (fy >> 12) < ymax)
                    {
                        gfxRAMArray[ptr] = currentShortColour;
                    }
                    ptr++;
                    int oldy = fy >> 12;
                    fy += step;
                    if (fy >> 12 != oldy)
                    {
                        ptr += ((fy >> 12) - oldy) * gfxRAMScanLineLength;
                    }
                }
                return;
            }

            // Steep case: y counts up one row at a time while fx carries the fractional column,
            // using the same half-pixel start and 12-bit scaling.
            step = (x1 - x2) << 12;
            step /= y1 - y2;
            int fx = (x1 << 12) + 2048;

            if (DRAW_USING_POINTER > 0)
            {
                for (int py = y1; py <= y2; py++)
                {
                    if (py >= ymin && py < ymax && (fx >> 12) >= xmin && (fx >> 12) < xmax)
                    {
                        *(ushort*)ptr = currentShortColour;
                    }
                    ptr += gfxRAMScanLineLength << 1;
                    int oldx = fx >> 12;
                    fx += step;
                    if (fx >> 12 != oldx)
                    {
                        ptr += ((fx >> 12) - oldx) << 1;    // a pixel right or left
                    }
                }
                return;
            }

            for (int py = y1; py <= y2; py++)
            {
                if (py >= ymin && py < ymax && (fx >> 12) >= xmin && (fx >> 12) < xmax)
                {
                    gfxRAMArray[ptr] = currentShortColour;
                }
                ptr += gfxRAMScanLineLength;
                int oldx = fx >> 12;
                fx += step;
                if (fx >> 12 != oldx)
                {
                    ptr += (fx >> 12) - oldx;
                }
            }
            return;
        }
        
        try
        {
            jsharpgraphics.DrawLine(local_pen, x1 + trans_x, y1 + trans_y, x2 + trans_x, y2 + trans_y);


        }
        catch (Exception fe)
        {
        }
    }    

    /// <summary>
    /// Lowest allowed start coordinate: the larger of 0 and the clip origin.
    /// </summary>
    internal int setXmin(int val_in)
    {
        int result = val_in;
        if (result < 0) result = 0;
        if (result < clipx) result = clipx;
        return result;
    }

    internal int setYmin(int val_in)
    {
        int result = val_in;
        if (result < 0) result = 0;
        if (result < clipy) result = clipy;
        return result;
    }

    /// <summary>
    /// Exclusive upper bound: the smallest of the value, the buffer width and the clip's right
    /// edge. With clipx = 10, clipsx = 20 and width 240, setXmax(300) gives 30.
    /// </summary>
    internal int setXmax(int val_in)
    {
        int result = val_in;
        if (result > gfxRAMWidth) result = gfxRAMWidth;
        if (result > clipx + clipsx) result = clipx + clipsx;
        return result;
    }

    internal int setYmax(int val_in)
    {
        int result = val_in;
        if (result > gfxRAMHeight) result = gfxRAMHeight;
        if (result > clipy + clipsy) result = clipy + clipsy;
        return result;
    }

    internal unsafe void fillRect(int x, int y, int width, int height)
    {
        if (DRAW_TO_RAM)
        {
            int xmin = x + trans_x;
            int ymin = y + trans_y;
            // The end is worked out from the unclamped start before the start is clamped, so the
            // right edge stays at x + width. For x = −5 and width 10, columns 0–4 are filled.
            int xmax = setXmax(xmin + width);
            int ymax = setYmax(ymin + height);
            xmin = setXmin(xmin);
            ymin = setYmin(ymin);
            int target = gfxRAMScanLineLength * ymin + xmin;
            target <<= DRAW_USING_POINTER;
            target += gfxRAMPointer;
            int rowTarget = target;

            // A zero or negative width or height, or a rectangle fully outside the clip, gives a
            // count or row range of zero or less, so nothing is written.
            for (int row = ymin; row < ymax; row++)
            {
                int count = xmax - xmin;
                if (DRAW_USING_POINTER > 0)
                {
                    ushort* dest = (ushort*)rowTarget;
                    while (count > 0)
                    {
                        *dest = currentShortColour;
                        dest++;
                        count--;
                    }
                }
                else
                {
                    int dest = rowTarget;
                    while (count > 0)
                    {
                        gfxRAMArray[dest] = currentShortColour;
                        dest++;
                        count--;
                    }
                }
                // Moves to the next row using the full stride, not the clamped width, so pixels
                // past the clip are left as they are.
                rowTarget += gfxRAMScanLineLength << DRAW_USING_POINTER;
            }
            return;
        }

        try
        {
            jsharpgraphics.FillRectangle(local_brush, x + trans_x, y + trans_y, width, height);
        }
        catch (Exception fe)
        {
        }
    
    }

    /// <summary>
    /// In buffer mode the outline is four one-pixel-wide fills inside the width × height box, so
    /// the corner pixels are written twice.
    /// </summary>
    internal void drawRect(int x, int y, int width, int height)
    {
        if (DRAW_TO_RAM)
        {
            this.fillRect(x, y, width, 1);
            this.fillRect(x, y, 1, height);
            this.fillRect(x + width-1, y, 1, height);
            this.fillRect(x, y+height-1, width, 1);
            return;
        }

        try
        {
            jsharpgraphics.DrawRectangle(local_pen, x + trans_x, y + trans_y, width, height);
        }
        catch (Exception fe)
        {
        }
    
    }

    internal void drawRegion(Image img, int x_src, int y_src, int width, int height, 
                         int transform, int x_dest, int y_dest, int anchor)
    {}

    internal unsafe void drawRGB(int[] rgbData, int offset, int scanlength,
                          int x_begin, int y_begin, int width,
                          int height, bool processAlpha)
    {
        if (DRAW_TO_RAM)
        {
            int xmin = x_begin + trans_x;
            int ymin = y_begin + trans_y;
            int xmax = setXmax(xmin + width);
            int ymax = setYmax(ymin + height);
            xmin = setXmin(xmin);
            ymin = setYmin(ymin);
            // These count the source columns and rows cut off by the left and top clip. With
            // x_begin = −3 and no translation, xmin is 0 and xoffset is 3, so reading starts three
            // entries into the row.
            int xoffset = xmin - (x_begin + trans_x);
            int yoffset = ymin - (y_begin + trans_y);
            int src = offset + scanlength * yoffset + xoffset;
            int target = gfxRAMScanLineLength * ymin + xmin;
            target <<= DRAW_USING_POINTER;
            target += gfxRAMPointer;
            int rowTarget = target;

            for (int row = ymin; row < ymax; row++)
            {
                int srcptr = src;
                if (DRAW_USING_POINTER > 0)
                {
                    ushort* dest = (ushort*)rowTarget;
                    for (int col = xmin; col < xmax; col++)
                    {
                        int argb = rgbData[srcptr++];
                        // Any non-zero alpha byte draws the pixel fully opaque, and alpha 0 skips
                        // it; a high alpha makes the shifted value negative but still non-zero.
                        if (argb >> 24 != 0)
                        {
                            *dest = convertRGB_888toUSHORT(argb, gfxRAMPixFormat);
                        }
                        dest++;
                    }
                }
                else
                {
                    int dest = rowTarget;
                    for (int col = xmin; col < xmax; col++)
                    {
                        int argb = rgbData[srcptr++];
                        if (argb >> 24 != 0)
                        {
                            gfxRAMArray[dest] = convertRGB_888toUSHORT(argb, gfxRAMPixFormat);
                        }
                        dest++;
                    }
                }
                src += scanlength;
                rowTarget += gfxRAMScanLineLength << DRAW_USING_POINTER;
            }
            return;
        }

        int tx = 0;
        int ty = 0;
        int indata = offset;

        for (ty = y_begin; ty < height + y_begin; ty++)
        {
            int loopcnt = indata;
            int cs = 0;
            for (tx = x_begin; tx < width + x_begin; tx++)
                {
                    if (tx >= 0 && ty >= 0 && tx < BoxALForm.SCREENWIDTH 
                        && ty < BoxALForm.SCREENHEIGHT &&
                        rgbData[loopcnt] >> 24 != 0)
                    {
                        try
                        {
                            System.Drawing.Color col
                                = System.Drawing.Color.FromArgb(
                                (rgbData[loopcnt] & 0x00FFFFFF)-0x1000000);
                        }
                        catch (System.Exception e)
                        {
                            cs += 1;
                        }
                      
                    }
                    
                        loopcnt++;
                }

            

            indata += scanlength;
        }
    }

    /// <summary>
    /// Takes the red, green and blue nibbles of a 4444 ARGB word and puts each one in the top four
    /// bits of its field, leaving the low bits 0.
    /// </summary>
    internal static ushort convertRGB_444toUSHORT(ushort argb,
        int gfxRAMPixFormat)
    {

        int ored = (argb >> 8) & 0xF;
        int ogreen = (argb >> 4) & 0xF;
        int oblue = argb & 0xF;
        
        switch (gfxRAMPixFormat)
        {
            case FORMAT_555:
                // 555 layout: red goes to bits 11–14, green to bits 6–9 and blue to bits 1–4.
                return (ushort)((ored << 11) + (ogreen << 6) + (oblue << 1));
            case FORMAT_565:
                // 565 layout: 0xFF80 (r = F, g = 8, b = 0) gives 0xF000 + 0x0400 = 0xF400.
                return (ushort)((ored << 12) + (ogreen << 7) + (oblue << 1));

        }
        return 0;
    }
    internal static ushort convertRGB_888toUSHORT(int argb,
        int gfxRAMPixFormat)
    {

        // Keeps the top five bits of each 8-bit channel; the alpha byte is ignored here.
        int ored = (argb >> 19) & 0x1F;
        int ogreen = (argb >> 11) & 0x1F;
        int oblue = (argb >> 3) & 0x1F;

        switch (gfxRAMPixFormat)
        {
            case FORMAT_555:
                return (ushort)((ored << 10) + (ogreen << 5) + (oblue));
            case FORMAT_565:
                // In 565 layout green keeps only five bits, placed in the upper five bits of its
                // six-bit field, so the lowest green bit is always 0.
                return (ushort)((ored << 11) + (ogreen << 6) + (oblue));

        }
        return 0;
    }

    // This is to handle the graphics
    // creation from arrays

    internal unsafe void drawPixels(short[] rgbData, bool transparency,
                          int offset, int scanlength, int x_begin,
                          int y_begin, int width, int height, int manipulation,
                          int format)
    {
        // XFLIP and YFLIP bits from BoxImage select horizontal and vertical mirroring.
        bool mirror_left = (manipulation & BoxImage.XFLIP) > 0;
        bool mirror_vertical = (manipulation & BoxImage.YFLIP) > 0;

        if (DRAW_TO_RAM)
        {
            int xmin = x_begin + trans_x;
            int ymin = y_begin + trans_y;
            int xmax = setXmax(xmin + width);
            int ymax = setYmax(ymin + height);
            xmin = setXmin(xmin);
            ymin = setYmin(ymin);
            int xoffset = xmin - (x_begin + trans_x);
            int yoffset = ymin - (y_begin + trans_y);
            int src = offset + scanlength * yoffset + xoffset;
            int target = gfxRAMScanLineLength * ymin + xmin;
            target <<= DRAW_USING_POINTER;
            target += gfxRAMPointer;
            int rowTarget = target;

            // For a vertical mirror, writing starts at the last clipped row and moves up one
            // stride after each source row.
            if (mirror_vertical)
            {
                rowTarget += (ymax - 1 - ymin) * (gfxRAMScanLineLength << DRAW_USING_POINTER);
            }
            // For a horizontal mirror, writing starts at the last clipped column, and dest moves
            // left for each source pixel.
            if (mirror_left)
            {
                rowTarget += (xmax - 1 - xmin) * (1 << DRAW_USING_POINTER);
            }

            for (int row = ymin; row < ymax; row++)
            {
                int srcptr = src;
                if (DRAW_USING_POINTER > 0)
                {
                    ushort* dest = (ushort*)rowTarget;
                    for (int col = xmin; col < xmax; col++)
                    {
                        // Source words are 4444 ARGB; an alpha nibble of 0 leaves the destination
                        // pixel unchanged, and any other value draws it opaque.
                        ushort argbdat = (ushort)rgbData[srcptr++];
                        if (argbdat >> 12 != 0)
                        {
                            *dest = convertRGB_444toUSHORT(argbdat, gfxRAMPixFormat);
                        }
                        if (mirror_left) dest--;
                        else dest++;
                    }
                }
                else
                {
                    int dest = rowTarget;
                    for (int col = xmin; col < xmax; col++)
                    {
                        ushort argbdat = (ushort)rgbData[srcptr++];
                        if (argbdat >> 12 != 0)
                        {
                            gfxRAMArray[dest] = convertRGB_444toUSHORT(argbdat, gfxRAMPixFormat);
                        }
                        if (mirror_left) dest--;
                        else dest++;
                    }
                }
                src += scanlength;
                if (mirror_vertical)
                {
                    rowTarget -= gfxRAMScanLineLength << DRAW_USING_POINTER;
                }
                else
                {
                    rowTarget += gfxRAMScanLineLength << DRAW_USING_POINTER;
                }
            }
            return;
        }

        int ry, rx;
        int indata, loopcnt;
        loopcnt = 0;
        indata = offset;

        for (ry = y_begin; ry < height + y_begin; ry++)
        {
            

            // Screen mode: each visible, non-transparent pixel becomes a 1×1 fillRect after its
            // nibbles are scaled to 8 bits (0xF becomes 0xF0).
            loopcnt = indata;
            int cs = 0;
            for (rx = x_begin; rx < width + x_begin; rx++)
            {
            
                
                if (rx >= 0 && ry >= 0 && 
                    rx < BoxALForm.SCREENWIDTH && 
                    ry < BoxALForm.SCREENHEIGHT &&
                    rgbData[loopcnt] >> 12 != 0)
                    {
                    
                        try
                        {
                            // This goes through the three-argument setColor, so after the call the
                            // stored colour is that of the last pixel drawn.
                            this.setColor(((rgbData[loopcnt] >> 8) & 0xF) << 4,
                                          ((rgbData[loopcnt] >> 4) & 0xF) << 4, 
                                          ((rgbData[loopcnt] >> 0) & 0xF) << 4
                                            );
                            this.fillRect(rx, ry, 1,1);

                        }
                        catch (System.Exception e)
                        {
                            cs += 1;
                        }
                    }
                loopcnt++;
            }

            indata += scanlength;
        }
    }

    /// <summary>
    /// The arc size is not used; the plain rectangle outline is drawn.
    /// </summary>
    internal void drawRoundRect(int x, int y, int width, int height,
                              int arcWidth, int arcHeight)
    {
        this.drawRect(x, y, width, height);
    }

    /// <summary>
    /// The arc size is not used; the full rectangle is filled.
    /// </summary>
    internal void fillRoundRect(int x, int y, int width, int height,
                              int arcWidth, int arcHeight)
    {
        this.fillRect(x, y, width, height);
    }


    // Draws filled, arbitrary-sided triangles.
    private static Point i_point;
    /// <summary>
    /// Scratch objects shared by every instance, used by setClip, drawImage and fillTriangle in
    /// screen mode.
    /// </summary>
    private static Rectangle i_rect;
    private static Region i_region;
    static Point[] tri_points;
    static bool made_tri_points;
    /// <summary>
    /// Allocates the shared scratch objects once for the type.
    /// </summary>
    static Graphics()
    {
        i_region = new Region();
        i_rect = new Rectangle();
        i_point = new Point();

        tri_points = new Point[3];
        made_tri_points = false;
    }
    internal void fillTriangle(int x1, int y1,
                              int x2, int y2,
                              int x3, int y3)
    {
        if (DRAW_TO_RAM)
        {
            // a row at a time, between the edges that cross it
            int[] xs = { x1, x2, x3 };
            int[] ys = { y1, y2, y3 };
            // For each row from the lowest vertex to the highest, it finds the leftmost and
            // rightmost x where the triangle's edges cross that row.
            for (int y = Math.Min(y1, Math.Min(y2, y3)); y <= Math.Max(y1, Math.Max(y2, y3)); y++)
            {
                int left = int.MaxValue;
                int right = int.MinValue;
                for (int e = 0; e < 3; e++)
                {
                    int xa = xs[e], ya = ys[e], xb = xs[(e + 1) % 3], yb = ys[(e + 1) % 3];
                    // Edges whose y range does not include this row add nothing.
                    if (y < Math.Min(ya, yb) || y > Math.Max(ya, yb))
                        continue;
                    // A sloped edge gives one crossing, with integer division rounding toward
                    // zero. A flat edge adds both of its ends. For (0,0), (4,0), (0,4) at y = 2,
                    // the crossings are 2 and 0.
                    int xl = (ya == yb) ? Math.Min(xa, xb) : xa + (xb - xa) * (y - ya) / (yb - ya);
                    int xr = (ya == yb) ? Math.Max(xa, xb) : xl;
                    left = Math.Min(left, xl);
                    right = Math.Max(right, xr);
                }
                // Both ends are included, so the row from the example above fills three pixels
                // from x = 0; fillRect then applies translation and clipping.
                this.fillRect(left, y, right - left + 1, 1);
            }
            return;
        }

        if (!made_tri_points)
        {
            tri_points[0] = new Point();
            tri_points[1] = new Point();
            tri_points[2] = new Point();
            made_tri_points = true;
        }

        // The corners are written into the shared static array with translation added, and
        // FillPolygon then uses the current brush.
        tri_points[0].X = x1 + trans_x;
        tri_points[1].X = x2 + trans_x;
        tri_points[2].X = x3 + trans_x;
        
        tri_points[0].Y = y1 + trans_y;
        tri_points[1].Y = y2 + trans_y;
        tri_points[2].Y = y3 + trans_y;



        try
        {

            jsharpgraphics.FillPolygon(local_brush, tri_points);

        }
        catch (InvalidOperationException usye)
        {
        }
        catch (Exception fe)
        {
        }
    }


    internal void drawArc(int x, int y, int width, int height,
                        int startAngle, int arcAngle)
    {
    
    }


    // This is a pure hack, because the Graphics interface
    // doesn't support arcs.

    internal void fillArc(int x, int y, int width, int height,
                        int startAngle, int arcAngle)
    {

        // Each pass calls drawArc with a box around the same centre that grows by two pixels per
        // axis until its half-size would drop below 1. For a 10×6 area, the widths are 0, 2, 4, 6,
        // 8 and the heights stop at 4.
        int wid = width >> 1;
        int hei = height >> 1;
        int times = wid;

        if (times < hei) times = hei;
        for (int t = 0; t < times; t++)
        {

            this.drawArc(x + wid, y + hei,
                         width - wid - wid, height - hei - hei,
                         startAngle, arcAngle);
            wid--;
            hei--;
            if (wid < 1) wid = 1;
            if (hei < 1) hei = 1;
        
        }

    
    }


    internal void drawString(String str, int x, int y, int anchor)
    {

    }

    /// <summary>
    /// String.Substring throws ArgumentOutOfRangeException if offset and len go past the string.
    /// </summary>
    internal void drawSubstring(string str, int offset, int len, int x, int y,
                              int anchor)
    {
        this.drawString(str.Substring(offset, len), x, y, anchor);
    }

    internal void drawChar(char character, int x, int y, int anchor)
    {        
        this.drawString("" + character, x, y, anchor);
    }
    /// <summary>
    /// Builds the text from data[offset] to data[offset + length − 1]; a length of zero or less
    /// gives an empty string.
    /// </summary>
    internal void drawChars(char[] data, int offset, int length,
                            int x, int y, int anchor)
    {
        string str = "";
        for (int t = offset; t < length + offset; t++)
        {
            str += data[t];
        }
        this.drawString(str, x, y, anchor);
    }


    internal unsafe void drawImage(Image img, int x, int y, int anchor)
    {

        int w = img.getWidth();
        int h = img.getHeight();


        // Moves the top-left corner according to the anchor bits. With HCENTER|BOTTOM on a 20×10
        // image at (100, 50), drawing starts at (90, 40).
        if ((anchor & BOTTOM) > 0) y -= h;
        if ((anchor & VCENTER) > 0) y -= img.getHeight() >> 1;
        if ((anchor & RIGHT) > 0) x -= w;
        if ((anchor & HCENTER) > 0) x -= w >> 1;

        // Holds raw 16-bit pixels in the buffer's format, or a run-length stream when the image
        // type is the encoded one.
        ushort[] pixels = img.pixelbuffer;

        if (DRAW_TO_RAM)
        {
            int imgWidth = img.width;
            int xmin = x + trans_x;
            int ymin = y + trans_y;
            int xmax = setXmax(xmin + w);
            int ymax = setYmax(ymin + h);
            xmin = setXmin(xmin);
            ymin = setYmin(ymin);
            int xoffset = xmin - (x + trans_x);
            int yoffset = ymin - (y + trans_y);
            int target = gfxRAMScanLineLength * ymin + xmin;
            target <<= DRAW_USING_POINTER;
            target += gfxRAMPointer;

            // Encoded images are decoded only when the clipped area is not inverted; raw images
            // are copied row by row with no transparency test.
            if (img.imageUnderlyingType == Image.IMAGE_UNDERLYING_TYPE_ENCODED_PIXARRAY)
            {
                if (xmax >= xmin && ymax >= ymin)
                {
                    drawFromEncodedPixelData(img, target, imgWidth, xmin, xmax,
                                             xoffset, ymin, ymax, yoffset);
                }
            }
            else
            {
                // Source rows are imgWidth apart, and reading starts past the rows and columns cut
                // off at the top and left.
                int rowTarget = target;
                int src = imgWidth * yoffset + xoffset;
                for (int row = ymin; row < ymax; row++)
                {
                    int srcptr = src;
                    int count = xmax - xmin;
                    if (DRAW_USING_POINTER > 0)
                    {
                        ushort* dest = (ushort*)rowTarget;
                        while (count > 0)
                        {
                            *dest = pixels[srcptr++];
                            dest++;
                            count--;
                        }
                    }
                    else
                    {
                        int dest = rowTarget;
                        while (count > 0)
                        {
                            gfxRAMArray[dest] = pixels[srcptr++];
                            dest++;
                            count--;
                        }
                    }
                    src += imgWidth;
                    rowTarget += gfxRAMScanLineLength << DRAW_USING_POINTER;
                }
            }
        }
        else
        {
            try
            {
                i_point.X = x + this.trans_x;
                i_point.Y = y + this.trans_y;
                i_rect.Location = i_point;
                i_rect.Height = h;
                i_rect.Width = w;
                // Screen mode draws the image's bitmap at full size, passing
                // Image.transparency_atr as the image attributes.
                jsharpgraphics.DrawImage(img.jsharp_bitmap, i_rect
                                 , 0, 0, w, h, GraphicsUnit.Pixel,
                                 Image.transparency_atr);
            }
            catch (Exception fe)
            {
            }
        }
    }

    // Draws run-length encoded image rows. The buffer starts with one
    // length entry per row, followed by the row data. Each run begins with
    // a word holding the run type in its top two bits (0 = skip,
    // 1 = fill with the following colour, 2 = literal pixels follow) and
    // the run length in its lower fourteen bits.
    private unsafe void drawFromEncodedPixelData(Image img, int pTargetBase, int scanlength,
        int x_min_target, int x_max_target, int x_min_trg_ost,
        int y_min_target, int y_max_target, int y_min_trg_ost)
    {
        // The stream is read from the image's own pixelbuffer; the target offsets and clip bounds
        // come from drawImage.
        ushort[] data = img.pixelbuffer;
        if (data == null) return;

        // Moves past the table of row lengths (one entry per image row), then adds the lengths of
        // the rows cut off by the top clip, to reach the first visible row.
        int rowStart = img.height;
        for (int t = 0; t < y_min_trg_ost; t++)
        {
            rowStart += data[t];
        }

        int rowTarget = pTargetBase;
        for (int row = y_min_target; row < y_max_target; row++)
        {
            int src = rowStart;
            int run = 0;
            ushort fill = 0;
            int runType = 0;
            int skip = x_min_trg_ost;

            // Uses up runs until x_min_trg_ost pixels are skipped. A run that crosses the boundary
            // keeps its remaining length in run and its type in runType, so the draw loop
            // continues it.
            while (skip > 0)
            {
                run = data[src++];
                runType = (run >> 14) & 3;
                run &= 0x3FFF;
                int skipped = run;
                // For a literal run, src moves forward only by the pixels skipped, so its
                // remaining literals follow; a fill run's colour word is always read.
                if (skip < run)
                {
                    skipped = skip;
                    run -= skip;
                    skip = 0;
                }
                else
                {
                    skip -= run;
                    run = 0;
                }
                switch (runType)
                {
                    case 1:
                        fill = data[src++];
                        break;
                    case 2:
                        src += skipped;
                        break;
                }
            }

            int xpos = x_min_target;
            ushort* dest = null;
            int destIndex = 0;
            if (DRAW_USING_POINTER > 0)
            {
                dest = (ushort*)rowTarget;
            }
            else
            {
                destIndex = rowTarget;
            }

            // Reads a new run header only when the current run is used up, and cuts each run short
            // at the right clip edge.
            while (xpos < x_max_target)
            {
                if (run == 0)
                {
                    run = data[src++];
                    runType = (run >> 14) & 3;
                    run &= 0x3FFF;
                    if (runType == 1)
                    {
                        fill = data[src++];
                    }
                }
                if (xpos + run >= x_max_target)
                {
                    run = x_max_target - xpos;
                }
                xpos += run;

                switch (runType)
                {
                    // Skip runs move the destination without writing; both the pointer and the
                    // index are advanced because only one of them is used, depending on mode.
                    case 0:
                        dest += run;
                        destIndex += run;
                        run = 0;
                        break;
                    case 1:
                        if (DRAW_USING_POINTER > 0)
                        {
                            while (run > 0)
                            {
                                *dest = fill;
                                dest++;
                                run--;
                            }
                        }
                        else
                        {
                            while (run > 0)
                            {
                                gfxRAMArray[destIndex] = fill;
                                destIndex++;
                                run--;
                            }
                        }
                        break;
                    case 2:
                        if (DRAW_USING_POINTER > 0)
                        {
                            while (run > 0)
                            {
                                *dest = data[src++];
                                dest++;
                                run--;
                            }
                        }
                        else
                        {
                            while (run > 0)
                            {
                                gfxRAMArray[destIndex] = data[src++];
                                destIndex++;
                                run--;
                            }
                        }
                        break;
                }
            }

            // The next row starts from the length table and not from src, because a run cut off at
            // the right edge leaves src in the middle of the row. The index maps the screen row
            // back to its image row: screen row 5 with a top offset of 2 uses data[2].
            rowStart += data[row + y_min_trg_ost - y_min_target];
            rowTarget += gfxRAMScanLineLength << DRAW_USING_POINTER;
        }
    }

}
