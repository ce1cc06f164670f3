/*
 * Provides a screen object whose size comes from BoxALForm's constants and which draws through the
 * form's main graphics object. Constructing a Canvas allocates the key-release arrays, then
 * records the instance in the static made_canvas if none is set yet. repaint calls the overridable
 * paint with the current graphics, then copies or blits the frame to the screen according to
 * BoxALForm.render_type, and finally checks whether the key-release counters should be reset. Keys
 * map to game actions through getGameAction, and many other members return fixed values or do
 * nothing, for subclasses to override.
 */
using System;

public partial class Canvas
{
	public Canvas() 
	{
	    // InitBlock allocates the key-release arrays, so it runs before canvinit and before any
	    // key is stacked.
	    this.InitBlock();
	    this.canvinit();
	}
	
	public virtual void  canvinit()
	{
	    // Only the first Canvas constructed is kept as made_canvas; later ones leave it unchanged.
	    if (made_canvas == null) made_canvas = this;
	    if (local_graphics == null)
	        local_graphics = BoxALForm.getTheformMainGraphicsObject();
	}
	
	internal const int DOWN = 6;
	internal const int FIRE = 8;
	internal const int GAME_A = 9;
	internal const int GAME_B = 10;
	internal const int GAME_C = 11;
	internal const int GAME_D = 12;
	internal const int KEY_NUM0 = 48;
	internal const int KEY_NUM1 = 49;
	internal const int KEY_NUM2 = 50;
	internal const int KEY_NUM3 = 51;
	internal const int KEY_NUM4 = 52;
	internal const int KEY_NUM5 = 53;
	internal const int KEY_NUM6 = 54;
	internal const int KEY_NUM7 = 55;
	internal const int KEY_NUM8 = 56;
	internal const int KEY_NUM9 = 57;
	internal const int KEY_POUND = 120;
	internal const int KEY_STAR = 119;
	internal const int LEFT = 2;
	internal const int RIGHT = 5;
	internal const int UP = 1;
	
    /// <summary>
    /// Maps both BoxALForm key codes and keypad digits to an action; for example KEY_NUM2 (50)
    /// gives UP (1). Pound and star give GAME_D and GAME_C, and any other code gives 0.
    /// </summary>
    internal virtual int getGameAction(int keyCode)
    {
        int retval = 0;
	    
	    switch (keyCode)
		{
            case BoxALForm.KEY_UP:
            case KEY_NUM2:
	            {
		            retval = UP;
		            break;
	            }
				
            case BoxALForm.KEY_DOWN:
            case KEY_NUM8:
	            {
		            retval = DOWN;
		            break;
	            }
				
            case BoxALForm.KEY_LEFT:
            case KEY_NUM4:
	            {
		            retval = LEFT;
		            break;
	            }
				
            case BoxALForm.KEY_RIGHT:
            case KEY_NUM6:
	            {
		            retval = RIGHT;
		            break;
	            }
				
            case BoxALForm.KEY_FIRE:
            case KEY_NUM5:
	            {
                    retval = FIRE;
		            break;
	            }
				
            case KEY_POUND:
	            {
                    retval = GAME_D;
                    break;
                }

            case KEY_STAR:
	            {
                    retval = GAME_C;
                    break;
                }
			}
		return retval;
	}
	
    internal virtual int getKeyCode(int gameAction)
	{
	    return 0;
	}
	
    internal virtual System.String getKeyName(int keyCode)
	{
		return "getKeyName";
	}
	
    internal virtual bool hasPointerEvents()
	{
	    return false;
	}
	
    internal virtual bool hasPointerMotionEvents()
	{
		return false;
	}
	
	
    internal virtual bool hasRepeatEvents()
	{
		return false;
	}
	
    /// <summary>
    /// Reports the fixed screen size constant, not the form's current client size.
    /// </summary>
    internal virtual int Height
	{
	    get
		{
		    return BoxALForm.SCREENHEIGHT;
		}
	}
	
    internal virtual bool DoubleBuffered
	{
	    get
		{
		    return false;
		}
	}

    internal virtual bool FullScreenMode
	{
	    set
		{
		}
	}
	
    internal virtual System.String Title
	{
	    get
		{
		    return "TITLE";
		}
	    set
		{
		}
	}
	
    internal virtual int Width
	{
	    get
		{
		    return BoxALForm.SCREENWIDTH;
		}
	}

    internal virtual bool Shown
	{
	    get
		{
		    return true;
		}
	}

    internal virtual Canvas Current
	{
	    set
		{
		}
	}

	
	private void  InitBlock()
	{
	    keyreleasestack_frameco = new int[256];
	    keyreleasestack = new int[256];
	}
	
    protected internal virtual void  hideNotify()
	{
	}
	
    protected internal virtual void  keyPressed(int keyCode)
	{     
	}
	
    protected internal virtual void  keyReleased(int keyCode)
	{
	}

    protected internal virtual void  keyRepeated(int keyCode)
	{
	}
	
	public virtual void  launch_keyPressed(int key)
	{
	    this.keyPressed(key);
	}
	
	public virtual void  launch_keyReleased(int key)
	{
	    this.keyReleased(key);
	}
	
	public virtual void  putonkeyreleasestack(int keyCode)
	{
	    // Stores the key and a frame count of 4 at the same index of the two parallel arrays, then
	    // advances that index.
	    this.keyreleasestack[this.keyreleasestack_co] = keyCode;
	    this.keyreleasestack_frameco[this.keyreleasestack_co++] = 4;
	}
	
    public virtual bool processkeyreleasestack_resettest()
	{
		// Resets both counters to zero and returns true once the second counter has reached the
		// first, which includes the case where both are 0, or once the first reaches 224.
		// Otherwise the counters are left as they are.
		if (this.keyreleasestack_co2 >= this.keyreleasestack_co || this.keyreleasestack_co >= 224)
		{
		    this.keyreleasestack_co = 0;
		    this.keyreleasestack_co2 = 0;
		    return true;
		}
		return false;
	}
	
	
	
	
	public virtual void paint(Graphics g)
	{
		
	}
	
    protected internal virtual void  pointerDragged(int x, int y)
	{
	}
	
    protected internal virtual void  pointerPressed(int x, int y)
	{
	}
	
    protected internal virtual void  pointerReleased(int x, int y)
	{
	}
	
    internal void repaint()
	{
	    
	    // While BoxALCanvas.keepLooping is false nothing is painted, so neither the flag nor the
	    // counter changes.
	    if (!BoxALCanvas.keepLooping)
	        return ;
	    // The graphics object is fetched again on each repaint instead of using the one taken at
	    // construction.
	    local_graphics = BoxALForm.getTheformMainGraphicsObject();
	    Canvas.paintedthisframe = true;

	    Canvas.repaint_co++;
	                
	    this.paint(this.local_graphics);
	                
                
	    // After paint, the two GDI render types draw buffer_image scaled to the form's client
	    // size, and the memory-buffer type blits through DLLWrapper. The video-RAM and
	    // GDI-from-buffer types do nothing further here.
	    switch (BoxALForm.render_type)
	    {
	        case BoxALForm.RENDER_TYPE_GDI:
	            {
		            BoxALForm.screeng.DrawImage(BoxALForm.buffer_image, 0, 0, BoxALForm.the_form.ClientSize.Width, BoxALForm.the_form.ClientSize.Height);
		            break;
	            }

	        case BoxALForm.RENDER_TYPE_DIRECT_TO_GDI_BUFFER_IMAGE:
	            {
		            BoxALForm.screeng.DrawImage(BoxALForm.buffer_image, 0, 0, BoxALForm.the_form.ClientSize.Width, BoxALForm.the_form.ClientSize.Height);
		            break;
	            }
	        case BoxALForm.RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER:
	            {
                    DLLWrapper.BlitBufferToScreen();
		            break;
	            }

	        case BoxALForm.RENDER_TYPE_DIRECT_TO_VIDEO_RAM:
	            {
		            break;
	            }

	        case BoxALForm.RENDER_TYPE_GDI_FROM_BUFFER:
	            {
		            break;
	            }
	    }
		                        
	    // The result is discarded; the call matters only because it resets the key-release
	    // counters when its test holds.
	    this.processkeyreleasestack_resettest();
	}
	
    internal virtual void  repaint(int x, int y, int width, int height)
	{
	    // The rectangle is ignored and the whole screen is repainted.
	    this.repaint();
	}

    internal virtual void  serviceRepaints()
	{
	}
	
    protected internal virtual void  showNotify()
	{
	}

    protected internal virtual void  sizeChanged(int w, int h)
	{
	}
	
	public int getWidth()
	{
	    return BoxALForm.SCREENWIDTH;
	}
	public int getHeight()
	{
	    return BoxALForm.SCREENHEIGHT;
	}
    public static Canvas made_canvas = null;

	internal static bool paintedthisframe = false;
	
	internal Graphics local_graphics = null;

	internal static bool buffer_is_safe = true;
	
    internal int[] keyreleasestack;

    internal int[] keyreleasestack_frameco;
	
	internal static long repaint_co = 0;

    internal int keyreleasestack_co = 0;

    internal int keyreleasestack_co2 = 0;
}
