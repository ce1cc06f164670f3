using System.Drawing;


internal class DirectUtils
{
    internal static DirectGraphics getDirectGraphics(Graphics g)
    {
        System.Drawing.Graphics the_sys_graphics = g.jsharpgraphics;
        DirectGraphics dgObject = new DirectGraphics(the_sys_graphics);
        return dgObject;
    }

    internal static Image createImage(int i1, int i2, int i3)
    {
        Image img = Image.createImage(i1, i2);
        if (i3 >=0)
        {
            Graphics g = img.getGraphics();
            g.setColor(255, 0, 255);    // env is clear	
            g.fillRect(0, 0, i1, i2);
            g.jsharpgraphics.Dispose();
        }
        return img;
    }
}
