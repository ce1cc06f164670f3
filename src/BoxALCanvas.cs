/*
 * Implements a canvas that drives a game from its own background thread and adapts it to a
 * MIDP-style lifecycle. Run loops once per tick and watches window focus to suspend or resume the
 * application. It calls the application's threadFrame and repaint, then sleeps to hold the tick
 * length. paint shows a blank screen, a rotate prompt when window and display orientation differ,
 * or the application's own drawing. Key handlers fold presses into static bitmasks of held keys
 * and triggers. BoxALMidlet's constructor creates the GoGoRescue application and wires it into the
 * canvas before creating the canvas, whose constructor starts the thread.
 */
using System;

public class BoxALCanvas : Canvas, IThreadRunnable
{
	internal static bool keep_going = true;
	
	/// <summary>
	/// Only one canvas exists. initBoxALCanvas creates it only while this is null, and the
	/// constructor also stores itself here.
	/// </summary>
	internal static BoxALCanvas iBoxALCanvas = null;
	private static bool mouseButtonLeftLastFrame = false;
	private static bool mouseButtonRightLastFrame = false;
	/// <summary>
	/// Cleared by the first loop pass that finds an application, so initApp runs once and its
	/// return value replaces MILLIS_PER_TICK.
	/// </summary>
	internal static bool firstframe = true;
	/// <summary>
	/// Target frame length in milliseconds, used until initApp supplies its own value.
	/// </summary>
	internal static long MILLIS_PER_TICK = 50;
	internal static int MINIMUM_SLEEP_MILLIS = 3;
	/// <summary>
	/// Set after each frame's sleep. The loop uses it to time the next frame's work, and
	/// applicationResume uses it to derive lastFrameDuration.
	/// </summary>
	internal static long millisAtLastFrame = 0;

	/// <summary>
	/// Starts true, so a window that is unfocused on the first pass gets an applicationSuspend call
	/// at once.
	/// </summary>
	private static bool focusLastFrame = true;
	/// <summary>
	/// Checked at the end of each pass. When false, the loop finishes its current frame, exits and
	/// clears mainthread.
	/// </summary>
	internal static bool keepLooping = true;
	internal static GoGoRescue iBoxALAppToPaint = null;
	internal static SupportClass.ThreadClass mainthread;
	internal static bool firstpaint = true;

	public const int leftSoftkey = 112;
	public const int rightSoftkey = 113;
	internal const bool skrev = false;

	/// <summary>
	/// Set while the rotate prompt is shown, so the application is suspended only once per mismatch
	/// and resumed only once when it ends.
	/// </summary>
	internal static bool rotateScreenMessageOn = false;

	internal static BoxImage reorientateImage = null;

	internal static void initBoxALCanvas()
	{
		if (iBoxALCanvas == null)
		{
			BoxALApplication.DebugOut(256, "initBoxALCanvas");
				iBoxALCanvas = new BoxALCanvas(); 
		}
	}

	/// <summary>
	/// The thread starts before iBoxALCanvas is assigned, so code on that thread cannot rely on the
	/// static being set yet.
	/// </summary>
	public BoxALCanvas() : base()
	{	
		launchMainThread();
		BoxALApplication.DebugOut(256, "mainthread.start();");

		iBoxALCanvas = this;
	}

	/// <summary>
	/// Set by applicationSuspend and passed to the application's applicationResume, which then
	/// clears it.
	/// </summary>
	internal static bool appHadBeenSuspended = false;
	
	internal void launchMainThread()
	{
		mainthread = new SupportClass.ThreadClass(new System.Threading.ThreadStart(Run));
		mainthread.Start();
	}


	
	/// <summary>
	/// Bit n is set while gameAction n is held. Triggers are set on press and are not cleared
	/// anywhere in this class.
	/// </summary>
	internal static int currentgamekeystates = 0;
	internal static int currentsoftkeystates = 0;
	/// <summary>
	/// Bit n marks digit key n as held, so '3' maps to bit 8.
	/// </summary>
	internal static int currentnumberkeystates = 0;
	internal static int currentgamekeytriggers = 0;
	internal static void handleMouse()
	{
	}

	public void  Run()
	{
		
		keepLooping = true;
		
		do
		{
			// Compares focus with the previous pass so that suspend and resume fire only on a
			// change, not on every frame.
			bool isFocused = BoxALForm.isActivated;
			if (focusLastFrame && !isFocused)
			{
				// Register that we are losing focus
				applicationSuspend();
			}
			else
			{
				if (isFocused && !focusLastFrame)
				{
					// Register that we are just gaining focus
					applicationResume();
				}
			}
			focusLastFrame = isFocused;
			
			if (iBoxALAppToPaint != null && firstframe)
			{
				firstframe = false;
				MILLIS_PER_TICK=iBoxALAppToPaint.initApp();
			}
			
			try
			{		
				BoxALApplication.DebugOut( 256, "Frame");

				if (iBoxALAppToPaint != null)
				{
					if (isFocused)
					{
						BoxALApplication.DebugOut( 256, "iBoxALAppToPaint.threadFrame()");
						handleMouse();
						iBoxALAppToPaint.threadFrame();
						BoxALApplication.DebugOut( 256, "iBoxALAppToPaint.threadFrame() DONE");
					}
				}
				// Repaints only while focused. An unfocused window gets no threadFrame and no
				// repaint, only sleeping and DoEvents.
				if (keepLooping)
				{
					if (isFocused)
					{
						BoxALApplication.DebugOut( 256, "repaint()");
						repaint();
					}
				}
				
				BoxALApplication.gc();
				long time = BoxALApplication.timeInMillis();
				// Measured from the end of the last sleep, so this covers only this frame's work
				// and not the previous sleep.
				long millisThisFrame = time - millisAtLastFrame;
				

				// handle the frame lock
				// this removes the need for complex sleep state-machining
				try
				{
					// With a 50 ms tick: 20 ms of work gives a 30 ms sleep, and 60 ms of work
					// gives -10, which is raised to 3. A negative elapsed time, such as after a
					// clock change, is capped at 50.
					long sleepThisTime = MILLIS_PER_TICK - millisThisFrame;

					if (sleepThisTime > MILLIS_PER_TICK)
					{
						sleepThisTime = MILLIS_PER_TICK;
					}
					if (sleepThisTime < MINIMUM_SLEEP_MILLIS)
					{
						sleepThisTime = MINIMUM_SLEEP_MILLIS;
					}
					if (sleepThisTime > 0)
					{
						System.Threading.Thread.Sleep((int) sleepThisTime);
					}
					if (!isFocused)
					{
						// Yield to let MIDP/WIN32 app have focus
						System.Windows.Forms.Application.DoEvents();
					}
				}
				catch (System.Exception e)
				{
					BoxALApplication.DebugOut( 256, "Exception "+e);
					BoxALApplication.DebugOut( 256, "EXCEPTION IN FRAMELOCK " + e);
				}

				// Stamped after the sleep, so the next frame measures only its own work.
				millisAtLastFrame = BoxALApplication.timeInMillis();
			}
			catch (System.Exception e)
			{
				BoxALApplication.DebugOut( 256, "EXCEPTION IN MAIN FRAME " + e);
			}
		}
		while (keepLooping);
		mainthread = null;
	}
	
	internal static void  notifydest()
	{ }
	
	public override void  paint(Graphics g)
	{
		if (iBoxALAppToPaint == null)
		{
			g.setColor(0xFFFFFF);
			g.fillRect(0, 0, BoxALApplication.fullScreenWidth, BoxALApplication.fullScreenHeight);
			return ;
		}

		// For example, a 240x320 display shown in a 320x240 window is a mismatch, so the rotate
		// prompt is drawn instead of the game.
		bool displayDimensionsPortrait = (BoxALForm.SCREENWIDTH < BoxALForm.SCREENHEIGHT);
		bool windowDimensionsPortrait = (BoxALForm.the_form.Size.Width < BoxALForm.the_form.Size.Height);
		if (displayDimensionsPortrait != windowDimensionsPortrait )
		{
			if (!rotateScreenMessageOn)
			{
				applicationSuspend();
			}
			rotateScreenMessageOn = true;
			g.setClip(0, 0, getWidth(), getHeight());
			g.setColor(0xFFFFFF);
			g.fillRect(0, 0, getWidth(), getHeight());

			if (reorientateImage == null)
			{
				// Loaded and finalised once, then reused on every later mismatch.
				reorientateImage = BoxImage.createBoxImage(imagelabels.IMG_REORIENTATE);
				reorientateImage.finalise();
			}
			reorientateImage.drawimage(g, getWidth() >> 1, getHeight() >> 1, Graphics.VCENTER | Graphics.HCENTER);
			return;
		}

		// The first paint after orientation matches again only resumes the application and
		// returns. Game drawing starts on the next repaint.
		if (rotateScreenMessageOn)
		{
			applicationResume();
			rotateScreenMessageOn = false;
			return;
		}

		iBoxALAppToPaint.paint(g);
		BoxALApplication.drawEmulatedCommandBar(g);
		
	}
	
	
	protected internal override void  keyPressed(int in_key)
	{
		
		if (iBoxALAppToPaint == null)
			return ;
		int in_key_mapped_for_game_key = in_key;
		// Soft keys and game keys use the mapped code, but digit tracking below uses the raw key.
		in_key_mapped_for_game_key = BoxALApplication.mapInputKeyToDefinesAccordingToAutoProperies(in_key);
		
		BoxALApplication.DebugOut(256, "protected void keyPressed(" + in_key+");");
		
		if (in_key_mapped_for_game_key == leftSoftkey)
		{
			softKeyPressed(false);
			return ;
		}
		if (in_key_mapped_for_game_key == rightSoftkey)
		{
			softKeyPressed(true);
			return ;
		}
		if (in_key >= '0' && in_key <= '9')
		{
			// Digit '3' sets bit 1<<3, which is 8.
			currentnumberkeystates |= (1 << (in_key - '0'));
		}
		
		iBoxALAppToPaint.keyPressed(in_key_mapped_for_game_key);
		
		// One bit per game action marks it both held and newly triggered.
		int key_trigger_and_state = 1 << BoxALApplication.gameAction(in_key_mapped_for_game_key);
		currentgamekeystates |= key_trigger_and_state;
		currentgamekeytriggers |= key_trigger_and_state;
	}
	protected internal override void  keyReleased(int in_key)
	{
		
		if (iBoxALAppToPaint == null)
			return ;
		int in_key_mapped_for_game_key = in_key;
		{
			in_key_mapped_for_game_key = BoxALApplication.mapInputKeyToDefinesAccordingToAutoProperies(in_key);
		}
		
		if (in_key_mapped_for_game_key == leftSoftkey)
		{
			softKeyReleased(false);
			return ;
		}
		if (in_key_mapped_for_game_key == rightSoftkey)
		{
			softKeyReleased(true);
			return ;
		}
		if (in_key >= '0' && in_key <= '9')
		{
			// Subtracting from 0x0FFF clears the digit's bit. For '3', 0x0FFF-8 is 0xFF7.
			currentnumberkeystates &= (0x0FFF - (1 << (in_key - '0')));
		}
		
		iBoxALAppToPaint.keyReleased(in_key_mapped_for_game_key);
		
		// For an action below 31, subtracting its bit from 0x7FFFFFFF clears that held bit.
		// Triggers are left set.
		currentgamekeystates &= (0x7FFFFFFF - (1 << BoxALApplication.gameAction(in_key_mapped_for_game_key)));
	}
	/// <summary>
	/// bIs_skey_right is always false, so the right key clears SOFTKEY2|RIGHT_SOFTKEY and the left
	/// key clears SOFTKEY1|LEFT_SOFTKEY.
	/// </summary>
	internal void  softKeyReleased(bool is_skey_2)
	{
		bool bIs_skey_right = false;
		if (iBoxALAppToPaint == null)
			return ;
		int state = 0;
		if (is_skey_2)
		{
			state = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY2;
		}
		else
		{
			state = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY1;
		}
		if (is_skey_2 ^ bIs_skey_right)
		{
			state |= BoxALApplication.GAME_ACTION_BITMASK_RIGHT_SOFTKEY;
		}
		else
		{
			state |= BoxALApplication.GAME_ACTION_BITMASK_LEFT_SOFTKEY;
		}
		currentsoftkeystates &= (0x7FFFFFFF - state);
		
		iBoxALAppToPaint.softKeyReleased(is_skey_2);
	}
	
	protected internal override void  showNotify()
	{
		applicationResume();
	}
	
	protected internal override void  hideNotify()
	{
		applicationSuspend();
	}
	
	protected internal static void  applicationResume()
	{
		// Converts DateTime ticks to milliseconds since 1970 and subtracts the last frame stamp.
		// This runs even when no application is attached.
		BoxALApplication.lastFrameDuration = (int) (((System.DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond) - millisAtLastFrame);
		if (iBoxALAppToPaint == null)
			return ;
		iBoxALAppToPaint.applicationResume(appHadBeenSuspended);
		appHadBeenSuspended = false;
	}
	
	internal static void  applicationSuspend()
	{
		if (iBoxALAppToPaint == null)
			return ;
		iBoxALAppToPaint.applicationSuspend();
		appHadBeenSuspended = true;
	}
	
	/// <summary>
	/// Forwards the new size only once an application is attached.
	/// </summary>
	protected internal override void  sizeChanged(int w, int h)
	{
		if (iBoxALAppToPaint == null)
			return ;
		iBoxALAppToPaint.screenChanged(w, h);
	}
	/// <summary>
	/// Notifies the application first, then sets the same soft-key bits that softKeyReleased
	/// clears, in both held and trigger masks.
	/// </summary>
	private void  softKeyPressed(bool is_skey_2)
	{
		bool bIs_skey_right = false;
		if (iBoxALAppToPaint == null)
			return ;
		iBoxALAppToPaint.softKeyPressed(is_skey_2);
		int state = 0;
		if (is_skey_2)
		{
			state = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY2;
		}
		else
		{
			state = BoxALApplication.GAME_ACTION_BITMASK_SOFTKEY1;
		}
		if (is_skey_2 ^ bIs_skey_right)
		{
			state |= BoxALApplication.GAME_ACTION_BITMASK_RIGHT_SOFTKEY;
		}
		else
		{
			state |= BoxALApplication.GAME_ACTION_BITMASK_LEFT_SOFTKEY;
		}
		currentsoftkeystates |= state;
		currentgamekeytriggers |= state;
	}
}

/// <summary>
/// Minimal lifecycle base: lifecycle notifications do nothing, getAppProperty echoes the key with a
/// prefix, platformRequest returns false and checkPermission returns 0.
/// </summary>
public abstract class MIDlet
{
	protected internal abstract void startApp();
	protected internal abstract void pauseApp();
	protected internal abstract void destroyApp(bool unconditional);
	public MIDlet()
	{
	}
	internal void notifyDestroyed()
	{
	}
	internal void notifyPaused()
	{
	}
	internal string getAppProperty(string key)
	{
		return "property - " + key;
	}
	internal void resumeRequest()
	{
	}
	
	internal bool platformRequest(string url)
	{
		return false;
	}
	internal int checkPermission(string permission)
	{
		return 0;
	}
}

public class BoxALMidlet : MIDlet
{
	public const bool DEBUG = false;
	
	internal static GoGoRescue iBoxALApplication;
	internal static BoxALMidlet iBoxALMidlet = null;
	internal static string HANDSET = "";
	internal static int HANDSET_MANUF = 0; /*HANDSET_MANUF_UNKNOWN */
	internal static int HANDSET_GROUP = 0; /*HANDSET_GROUP_UNKNOWN */
	internal static bool bFirstTime = true;
	
	internal virtual string getProperty(string id)
	{
		return null;
	}
	
	/// <summary>
	/// True only if the name resolves to a loaded type. Lookup failure or an exception gives false.
	/// </summary>
	internal virtual bool exists(string classname)
	{
		try
		{
			return !(System.Type.GetType(classname) == null);
		}
		catch (System.Exception)
		{
			return false;
		}
	}
	
	/// <summary>
	/// Case-insensitive substring test. An empty s2 always matches, and a null argument throws out
	/// of ToLower.
	/// </summary>
	internal static bool lookforinstring(string s1, string s2)
	{
		string st1 = s1.ToLower();
		string st2 = s2.ToLower();
		if (st1.IndexOf(st2) >= 0)
		{
			return true;
		}
		return false;
	}
	internal static bool readConfigData()
	{
		return false;
	}
	internal const int HANDSET_GROUP_UNKNOWN = 0;
	internal const int HANDSET_MANUF_UNKNOWN = 0;
	internal const int HANDSET_MANUF_NOKIA = 1;
	internal const int HANDSET_MANUF_SAMSUNG = 2;
	internal const int HANDSET_MANUF_MOTOROLA = 3;
	internal const int HANDSET_MANUF_SHARP = 4;
	internal const int HANDSET_MANUF_SONYERICSSON = 5;
	internal const int HANDSET_MANUF_PROBABLY_JBLEND = 6;
	internal const int HANDSET_MANUF_BENQ_SMNS = 7;
	internal const int HANDSET_MANUF_PANASONIC = 8;
	internal const int HANDSET_MANUF_SAGEM = 9;
	
	/// <summary>
	/// The application is attached to the canvas before initBoxALCanvas starts the loop thread, so
	/// early frames can see it. HANDSET receives null because getProperty returns null here.
	/// </summary>
	public BoxALMidlet() : base()
	{
		iBoxALMidlet = this;
		bFirstTime = false;
		makeBoxALApplication();
		BoxALCanvas.initBoxALCanvas();
		HANDSET = getProperty("microedition.platform");

	}
	
	
	/// <summary>
	/// Creates a new GoGoRescue on each call and points the canvas at it, replacing any earlier
	/// instance.
	/// </summary>
	internal static void  makeBoxALApplication()
	{
		iBoxALApplication = new GoGoRescue();
		BoxALCanvas.iBoxALAppToPaint = iBoxALApplication;
	}
	
	protected internal override void  startApp()
	{ }
	protected internal override void  pauseApp()
	{ }
	
	protected internal override void  destroyApp(bool u)
	{ }
	
	public static void vibrate( int param)
	{
	}
}
