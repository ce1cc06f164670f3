/*
 * Adds ARGB colour and a five-argument drawImage on top of the game's Graphics class, built from a
 * System.Drawing.Graphics.
 */
using System.Drawing;

internal class DirectGraphics : Graphics
{
    internal const int FLIP_HORIZONTAL = 8192;
    internal const int FLIP_VERTICAL = 16384;
    internal const int ROTATE_90 = 90;
    internal const int ROTATE_180 = 180;
    internal const int ROTATE_270 = 270;


    internal const int TYPE_BYTE_1_GRAY = 1;
    internal const int TYPE_BYTE_1_GRAY_VERTICAL = -1;
    internal const int TYPE_BYTE_2_GRAY = 2;
    internal const int TYPE_BYTE_4_GRAY = 4;
    internal const int TYPE_BYTE_8_GRAY = 8;
    internal const int TYPE_BYTE_332_RGB = 332;
    internal const int TYPE_USHORT_4444_ARGB = 4444;
    internal const int TYPE_USHORT_444_RGB = 444;
    internal const int TYPE_USHORT_555_RGB = 555;
    internal const int TYPE_USHORT_1555_ARGB = 1555;
    internal const int TYPE_USHORT_565_RGB = 565;
    internal const int TYPE_INT_888_RGB = 888;
    internal const int TYPE_INT_8888_ARGB = 8888;
    
    /// <summary>
    /// Uses the low 24 bits as RGB and switches to magenta when alpha is below 128. Example:
    /// 0xFF000000 is negative, but &gt;&gt; 24 gives -1 and &amp; 0xFF gives 255, so it stays
    /// black; 0x7F00FF00 gives 127 and draws magenta.
    /// </summary>
    internal void setARGBColor(int col)
    {
        setColor(col & 0xFFFFFF);
        int a = (col >> 24);
        a &= 0xFF;
        if (a < 128)
            setColor(255,0,255);   // dont draw transparent
    }

    internal DirectGraphics(System.Drawing.Graphics in_jsharpgraphics)
        : base(in_jsharpgraphics)
    {
    }

    /// <summary>
    /// The manipulation value is not passed on; only position and anchor reach drawImage.
    /// </summary>
    internal virtual void drawImage(Image img, int x, int y, int anchor, int manipulation)
    {
        drawImage(img, x, y, anchor);
    }

}
