/*
 * Hosts the game in a maximised Windows Forms window, picks a drawing path and passes mouse and
 * key input to the game. The constructor hooks the mouse handlers, builds the off-screen bitmap in
 * setgfx and then calls init_vars. init_vars tries raw frame-buffer access through DLLWrapper for
 * render types 2 and 3, falls back to GDI if that fails, builds the shared brush and fonts and
 * starts the midlet last. getTheformMainGraphicsObject later builds one Graphics over the surface
 * the chosen render type names. Nearly all state is static, so the handlers and helpers share one
 * set of fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Main form hosting the game.
/// </summary>
public class BoxALForm : System.Windows.Forms.Form
{
    // RENDER TYPES
    internal const byte RENDER_TYPE_GDI = 0;            // stable - 16 bit
    internal const byte RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE = 1;    // 16 bit - not recommended
    internal const byte RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER = 2;//16 bit  - determinately more stable than RENDER_TYPE_DIRECT_TO_VIDEO_RAM (framebufer based)
    internal const byte RENDER_TYPE_DIRECT_TO_VIDEO_RAM = 3; // more accurate to what should be possible - p201 framebuffer memory to 16 bit screen - doesnt work great 
    /// <summary>
    /// Types 4 to 6 have no case in the switches below, so init_vars does no setup for them and
    /// getTheformMainGraphicsObject returns null.
    /// </summary>
    internal const byte RENDER_TYPE_GDI_FROM_BUFFER = 4;
    internal const byte RENDER_TYPE_DIRECT3DPIXARRAY = 5;
    internal const byte RENDER_TYPE_DIRECT3DTEXTURES = 6;

    /// <summary>
    /// These equal Windows key codes as given by KeyEventArgs.KeyValue: 13 is Enter, 112 and 113
    /// are F1 and F2, and 37 to 40 are the arrow keys.
    /// </summary>
    public const int KEY_FIRE = 13;
    public const int KEY_LEFT_SOFT = 112;    // these are keys that will be left and right soft buttons - changeable in canvas really to anything
    public const int KEY_RIGHT_SOFT = 113;    // cursors also keys
    public const int KEY_UP = 38;
    public const int KEY_DOWN = 40;
    public const int KEY_LEFT = 37;
    public const int KEY_RIGHT = 39;

    /// <summary>
    /// Points at the int block the native library fills; init_raw_video reads it into the fields
    /// below.
    /// </summary>
    private static unsafe int* frameBufferInfoPointer;

    /// <summary>
    /// init_vars may lower this to GDI through swapToSafeModeDrawing, so after start-up it holds
    /// the mode actually in use.
    /// </summary>
    internal static byte render_type = RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER;

    
    private static bool videoSystemInitialised = false;
    /// <summary>
    /// These are set only by init_raw_video. ypitch is bytes per row, as the stride sum in
    /// getTheformMainGraphicsObject shows, and m_framebuf and m_screenbuf hold buffer addresses as
    /// ints.
    /// </summary>
    private static int m_framebufwidth = 0;
    private static int m_framebufheight = 0;
    private static int m_xpitch = 0;
    private static int m_ypitch = 0;
    private static int m_cbpp = 0;
    private static int m_framebuf = 0;
    internal static int wFormat = 0;
    private static int m_screenbufsize = 0;
    private static int m_screenbuf = 0;


    /// <summary>
    /// Overwritten in the constructor from the form bounds, and again by init_raw_video when raw
    /// video succeeds.
    /// </summary>
    internal static int SCREENHEIGHT = 176;
    internal static int SCREENWIDTH = 176;
    internal static string the_path;

    public static System.Drawing.Graphics screeng = null;
    public static BoxALForm the_form = null;
    public static SolidBrush main_brush;
    public static bool done_screen_init = false;
    public static bool done_init_the_vars = false;
    public static System.Drawing.Graphics formSystemGraphicsObject = null;
    private static Graphics TheMainGraphicsObject = null;
    public static Bitmap buffer_image = null; // our memory buffer

    internal static MIDlet the_midlet;


    private SupportClass.ThreadClass mainthread = null;

    private static long frameco = 0;

    //serif java fonts
    public static System.Drawing.Font small_font;
    public static System.Drawing.Font medium_font;
    public static System.Drawing.Font big_font;

    //bold serif java fonts
    public static System.Drawing.Font small_font_bold;
    public static System.Drawing.Font medium_font_bold;
    public static System.Drawing.Font big_font_bold;

    /// <summary>
    /// Set by the Activated and Deactivate handlers; the key overrides pass keys to the game only
    /// while it is true.
    /// </summary>
    internal static bool isActivated = true;

    public static IntPtr pointerToBufferImage;

    /// <summary>
    /// These are 16.16 fixed-point scales from client pixels to game pixels, and -1 means not yet
    /// worked out. Only X is tested, so both are recomputed together on the next press.
    /// </summary>
    private static int mouseFactorX = -1;
    private static int mouseFactorY = -1;

    #region Windows Form Designer generated code
    public BoxALForm()
	{
        InitializeComponent();

        // Maximise this form
        this.ControlBox = false;    // Remove controlbox, means we can't quit, etc.
        this.WindowState = FormWindowState.Maximized;    // Maximised.
        this.Top = 0;
        this.Left = 0;
        this.Width = 640;
        this.Height = 480;
        this.Refresh();

        // Taken from the outer bounds after the assignments above; the client area is then set to
        // that same size.
        SCREENWIDTH = this.Right - this.Left;
        SCREENHEIGHT = this.Bottom - this.Top;

        this.ClientSize = new System.Drawing.Size(SCREENWIDTH, SCREENHEIGHT);



        this.MouseDown += new MouseEventHandler(BoxALFormMouseDown);    // MouseDown to mouse down input
        this.MouseMove += new MouseEventHandler(BoxALFormMouseMove);    // Move to mouse move input
        this.MouseUp += new MouseEventHandler(BoxALFormMouseUp);    // Up to mouse up input
        this.Resize += new EventHandler(BoxALFormResize);    // the picture is stretched to the new size


        //START Canvas
        the_form = this;
        setgfx();


        init_vars();


    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        // 
        // BoxALForm
        // 
        this.ClientSize = new System.Drawing.Size(176, 220);
        this.Location = new System.Drawing.Point(0, 0);
        this.Text = "GoGoRescueSquad";
        this.WindowState = FormWindowState.Maximized;    // Maximised.

        this.Deactivate += new System.EventHandler(BoxALForm_Deactivate);
        this.Activated += new System.EventHandler(BoxALForm_Activated);
    }
    #endregion
    #endregion



/// <summary>
/// The main entry point for the application.
/// </summary>
[STAThread]
static void  Main() 
{
	
	Application.Run(new BoxALForm());
}


    /// <summary>
    /// Builds the Graphics once and returns the cached object after that. In mode 1 it only
    /// switches to GDI and returns null, so the GDI object comes from the next call. Until the
    /// needed setup exists it returns null and tries again on the next call.
    /// </summary>
    internal static Graphics getTheformMainGraphicsObject()
    {
        if (TheMainGraphicsObject == null)
        {
            switch (render_type)
            {

                case RENDER_TYPE_GDI:
                    if (formSystemGraphicsObject != null)  // needs to be set in other function first
                        TheMainGraphicsObject = new Graphics(formSystemGraphicsObject);
                    break;
                case RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE:
                    swapToSafeModeDrawing();
                    break;
                // The row length passed is ypitch divided by bytes per pixel. For example, a
                // 480-byte pitch at 16 bits gives 480 / (16 >> 3) = 240 pixels.
                case RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER:
                    if (videoSystemInitialised)
                        TheMainGraphicsObject = new Graphics(m_screenbuf, m_framebufwidth, m_framebufheight, m_ypitch / (m_cbpp >> 3));
                    break;
                case RENDER_TYPE_DIRECT_TO_VIDEO_RAM:
                    if (videoSystemInitialised)
                    TheMainGraphicsObject = new Graphics(m_framebuf, m_framebufwidth, m_framebufheight, m_ypitch / (m_cbpp >> 3));
                    break;
            }
        }
        return TheMainGraphicsObject;
    }


    /// <summary>
    /// The body runs only once; later calls just reset the_form. For modes 2 and 3 a failed
    /// init_raw_video drops to GDI.
    /// </summary>
    public void init_vars()
    {
        the_form = this;

        if (done_init_the_vars)
            return;

        if (videoSystemInitialised == false)
        {
            switch (render_type)
            {

                case RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE:
                    swapToSafeModeDrawing();
                    break;
                case RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER:
                    if (!init_raw_video(true))
                    {
                        swapToSafeModeDrawing();
                    }
                    break;
                case RENDER_TYPE_DIRECT_TO_VIDEO_RAM:

                    if (!init_raw_video(false))
                    {
                        swapToSafeModeDrawing();
                    }
                    break;
                case RENDER_TYPE_GDI:
                    break;
            }
           

        // This is set even after a fallback. By then render_type is already GDI, so the raw cases
        // that test this flag are not reached.
        videoSystemInitialised = true;

        }
        

        done_init_the_vars = true;

        //Color
        main_brush = new SolidBrush(System.Drawing.Color.FromArgb(128,128,128));

        //Screen
        done_screen_init = false;

        System.Drawing.FontFamily thegenericsansserif = System.Drawing.FontFamily.GenericSansSerif;

        //"regular"fonts
        small_font = new System.Drawing.Font(thegenericsansserif, 8, System.Drawing.FontStyle.Regular);
        medium_font = new System.Drawing.Font(thegenericsansserif, 12, System.Drawing.FontStyle.Regular);
        big_font = new System.Drawing.Font(thegenericsansserif, 16, System.Drawing.FontStyle.Regular);

        // "bold" fonts
        small_font_bold = new System.Drawing.Font(thegenericsansserif, 8, System.Drawing.FontStyle.Bold);
        medium_font_bold = new System.Drawing.Font(thegenericsansserif, 12, System.Drawing.FontStyle.Bold);
        big_font_bold = new System.Drawing.Font(thegenericsansserif, 16, System.Drawing.FontStyle.Bold);


        // OK NOW INITIAL the MAIN MIDLET: we have our environment
        the_midlet = new BoxALMidlet();
        the_midlet.startApp();

    }

    private static void swapToSafeModeDrawing()
    {
        BoxALForm.render_type = BoxALForm.RENDER_TYPE_GDI;
    }



    /// <summary>
    /// Reads nine consecutive ints: width, height, x pitch, y pitch, bits per pixel, frame-buffer
    /// address, format, screen-buffer size and screen-buffer address. Any exception, such as the
    /// DLL or entry point not being found, returns false so the caller falls back to GDI.
    /// </summary>
    private static unsafe bool init_raw_video(bool use_memory_buffer)
    {
        try
        {
            frameBufferInfoPointer = DLLWrapper.GetRawFrameBufferInfo(use_memory_buffer);

            unsafe
            {
                int* options = frameBufferInfoPointer;
                m_framebufwidth = (*options);
                options++;
                m_framebufheight = (*options);
                options++;
                m_xpitch = (*options); ;
                options++;
                m_ypitch = (*options);
                options++;
                m_cbpp = (*options);
                options++;
                m_framebuf = (*options);
                options++;
                wFormat = (*options);
                options++;
                m_screenbufsize = (*options);
                options++;
                m_screenbuf = (*options);
                options++;
            }
            SCREENWIDTH = m_framebufwidth;
            SCREENHEIGHT = m_framebufheight;
        }
        catch (System.Exception re)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Makes a new on-screen Graphics on every call. The off-screen bitmap and its Graphics are
    /// made only once, while formSystemGraphicsObject is still null.
    /// </summary>
    public static void setgfx()
        {
        {

                screeng = the_form.CreateGraphics();

                if (formSystemGraphicsObject == null) 
                {
                    buffer_image = new Bitmap(SCREENWIDTH, SCREENHEIGHT);
                    formSystemGraphicsObject = System.Drawing.Graphics.FromImage(buffer_image);
                }
        }
    }


    /// <summary>
    /// Fills with the shared main_brush, so the colour is whatever setColour last set. Any
    /// exception from the fill is dropped.
    /// </summary>
    public virtual void fillRect(System.Drawing.Graphics jsharpgraphics, int x, int y, int width, int height)
    {
        try
        {
            try
            {
                jsharpgraphics.FillRectangle(main_brush, x, y, width, height);
            }
            catch (System.InvalidOperationException e3)
            {
            }
        }
        catch (System.Exception e1)
        {
        }
    }

    private void BoxALForm_Deactivate(object sender, EventArgs e)
    {
        isActivated = false;
    }

    private void BoxALForm_Activated(object sender, EventArgs e)
    {
        isActivated = true;
    }

    /// <summary>
    /// Changes the one shared brush, so it affects every later fillRect; main_brush exists only
    /// after init_vars.
    /// </summary>
    public static void setColour(int red, int green, int blue)
    {
        main_brush.Color = Color.FromArgb(red, green, blue);
    }
    /// <summary>
    /// Works out the scale on the first press after start-up or a resize. Example: a game width of
    /// 640 and a client width of 320 give (640 &lt;&lt; 16) / 320 = 131072, so a tap at X 100 maps
    /// to (100 * 131072) &gt;&gt; 16 = 200.
    /// </summary>
    private void BoxALFormMouseDown(object iObject, MouseEventArgs evargs)
    {
        if (mouseFactorX == -1)
        {
            mouseFactorX = SCREENWIDTH << 16;
            mouseFactorX /= this.ClientSize.Width;

            mouseFactorY = SCREENHEIGHT << 16;
            mouseFactorY /= this.ClientSize.Height;
        }
        BoxALApplication.bEnableTouch = true;


        BoxALApplication.pointerX = (evargs.X * mouseFactorX) >> 16;
        BoxALApplication.pointerY = (evargs.Y * mouseFactorY) >> 16;
            BoxALCanvas.iBoxALAppToPaint.pointerPressed(0);

    }
    private void BoxALFormResize(object iObject, EventArgs evargs)
    {
        screeng = this.CreateGraphics();    // Mono clips a Graphics to the size it was made at
        screeng.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;    // keeps the text sharp
        mouseFactorX = -1;    // taps are scaled by the new size
    }
    private void BoxALFormMouseUp(object iObject, MouseEventArgs evargs)
    {
        BoxALCanvas.iBoxALAppToPaint.pointerReleased(0);
    }

    private void BoxALFormMouseMove(object iObject, MouseEventArgs evargs)
    {
        if (mouseFactorX == -1)
            return;    // no scale yet: the next press works it out
        BoxALApplication.pointerX = (evargs.X * mouseFactorX) >> 16;
        BoxALApplication.pointerY = (evargs.Y * mouseFactorY) >> 16;

    }

    /// <summary>
    /// While inactive, keys go to the base handler and Handled is left alone. While active, the key
    /// code goes to the current canvas if one is set, and the key is marked handled.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs evargs)
    {
        if (!isActivated)
        {
            base.OnKeyDown(evargs);
            return;
        }
        else
        {
            if (Canvas.made_canvas != null)
                Canvas.made_canvas.launch_keyPressed(evargs.KeyValue);
        }

        evargs.Handled = true;
    }

   /// <summary>
   /// Marks character events handled while active, matching the key down and up overrides.
   /// </summary>
   protected override void OnKeyPress(KeyPressEventArgs evargs)
    {
        if (!isActivated)
            base.OnKeyPress(evargs);
        else
            evargs.Handled = true;
    }

    protected override void OnKeyUp(KeyEventArgs evargs)
    {
        if (!isActivated)
        {
            base.OnKeyUp(evargs);
            return;
        }
        else
        {
            if (Canvas.made_canvas != null)
                Canvas.made_canvas.launch_keyReleased(evargs.KeyValue);
        }
        evargs.Handled = true;
    }

    
}
