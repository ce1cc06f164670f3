/*
 * Wraps an existing Graphics's System.Drawing surface as a DirectGraphics, and makes images that
 * non-negative colours fill with magenta.
 */
using System.Drawing;


internal class DirectUtils
{
    internal static DirectGraphics getDirectGraphics(Graphics g)
    {
        return new DirectGraphics(g.jsharpgraphics);
    }

    internal static Image createImage(int width, int height, int argbColor)
    {
        Image img = Image.createImage(width, height);
        if (argbColor >=0)
        {
            Graphics g = img.getGraphics();
            g.setColor(255, 0, 255);    // env is clear	
            g.fillRect(0, 0, width, height);
            g.jsharpgraphics.Dispose();
        }
        return img;
    }
}
