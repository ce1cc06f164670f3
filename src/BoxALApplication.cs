/*
 * Provides the static platform layer the game runs on: screen sizing with an emulated soft-key
 * command bar, key-state queries against the canvas bitmasks, save slots as files, localized
 * strings, sound playback through the CoreDll PlaySound import, and a byte reader over a packed
 * asset file. The first constructed instance copies the form's screen size and derives the bar
 * height, which in turn sets the renderable area. Strings come from bab, which reads either the
 * built-in table or the language data loaded by bab_init, using the dialect bab_init chose. Asset
 * reading needs initialiseAssetManager first: it loads the whole file into fileBuffer through
 * disopen and parses the header, and loadAsset and the dis* helpers then move the shared
 * fileInputPointer through that buffer. Many virtual hooks here have empty bodies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
public class BoxALApplication : imagelabels
{
    void InitBlock ()
    {
        DebugOut(256, "BoxALApp.paint()");
    }

    static internal bool   bEnableTouch = true;   // allow the developer to disable touch. We don't want it for text games
    static internal bool   pointerHasSupport = false;
    static internal bool   pointerHasMotionWhilePressed = true;
    static internal bool   pointerHasMotionFull = false;
    static internal bool   pointerHasWheel = false;
    static internal int    pointerNumButtons = 1;
    /// <summary>
    /// Both coordinates start at -1, which lies outside any on-screen position.
    /// </summary>
    static internal int pointerX = -1;
    static internal int pointerY = -1;

    /// <summary>
    /// Set by the constructor to the first instance created; later constructions leave it
    /// unchanged.
    /// </summary>
    public static BoxALApplication made_BoxALApplication = null;
    /// <summary>
    /// Returns the instance held by BoxALMidlet rather than made_BoxALApplication; the two are
    /// separate fields.
    /// </summary>
    internal static BoxALApplication ApplicationInstance {
        get { return BoxALMidlet.iBoxALApplication;  }
    }

    /// <summary>
    /// Every read calls initBoxALCanvas before returning the canvas instance, so the first access
    /// also initialises it; the constructor and activateCommandBar rely on this side effect.
    /// </summary>
    internal static BoxALCanvas BoxALCanvas {
        get {
            BoxALCanvas.initBoxALCanvas();
            return BoxALCanvas.iBoxALCanvas;
        }
    }

    static internal int fullScreenHeight = 0; // The height in pixels of the host draw buffer.
    static internal int fullScreenWidth = 0; // The width in pixels of the host draw buffer.
    /// <summary>
    /// Recomputed by setRenderableSize, and zero until the first constructor runs.
    /// </summary>
    static internal int renderableHeight = 0; // the height that can be drawn to by BoxAL (leaving room for the emulated buttons)
    static internal int renderableWidth = 0; // the width that can be drawn to by BoxAL (leaving room for the emulated buttons)

    static internal int    lastFrameDuration=0;  // The duration of the last frame drawn in milllis

    /// <summary>
    /// Reports the renderable area, so while a soft-key label is set the height excludes the
    /// command bar.
    /// </summary>
    virtual internal int Height {
        get { return renderableHeight; }
    }

    virtual internal int Width {
        get { return renderableWidth; }
    }

    static internal bool BoxALbuymoreForceOff = false;

    internal void pointerPressed(int buttonNum)
    {
    }
    internal void pointerReleased(int buttonNum)
    {
    }
    internal void pointerWheelMove(int increm)
    {
    }
    /**
    * The screen to ask to paint next time the framebuffer is blit()'d
    * to the screen.  (iIf the application doesn't ask it to paint
    * itself, the old screen will just be in the frame buffer,
    * untouched).
    */
    internal static void    setTheDisplay(GoGoRescue value)
    {
        // Replaces whatever screen the canvas was previously asked to paint.
        BoxALCanvas.iBoxALAppToPaint = value;
    }
    /** The coded key which represents an up-key. */
     static internal int KEY_UP = -1;
     /** The coded key which represents a left-key. */
     static internal int KEY_LEFT = -3;
     /** The coded key which represents a right-key. */
     static internal int KEY_RIGHT = -4;
     /** The coded key which represents a down-key. */
     static internal int KEY_DOWN = -2;
     /** The coded key which represents a fire-key. */
     static internal int KEY_FIRE = -5;

    /// <summary>
    /// Reports zero; saveData and loadData accept any slot number without consulting this value.
    /// </summary>
    internal static int    SaveSlotCount => 0;   // the device can hold this many save slots
    /// <summary>
    /// Equals fileReadBlockSize, which is 256.
    /// </summary>
    internal static int    VolumeFactor => BoxALApplication.fileReadBlockSize;

    /// <summary>
    /// Prefix for the save files; slot 3 is written as GoGoSave_3.sd, a relative path resolved
    /// against the process's working directory.
    /// </summary>
    private static readonly string saveName = "GoGoSave";

    internal const int NO_KEY_DEFINED = -1879048191;

    internal static void    resetWatchdog()
    {
    }

    static internal bool   paintedthisframe = false;
    static internal bool   buffer_is_safe = true;
    static internal long repaint_co = 0;

    public BoxALApplication ()
    {        InitBlock();                // The constructor.

        // Only the first instance sets up the shared static screen state; later instances only run
        // InitBlock.
        if (made_BoxALApplication == null){
            made_BoxALApplication = this;

            // The local is never used; reading the property is what forces the canvas to
            // initialise.
            BoxALCanvas _dummy = BoxALCanvas;
            fullScreenWidth = BoxALForm.SCREENWIDTH;
            fullScreenHeight = BoxALForm.SCREENHEIGHT;
            // This call must come after the two size assignments, because both the bar height and
            // the renderable size are derived from fullScreenHeight.
            emulatedCommandBarSetSizes();
        }
    }
    static internal int emulatedCommandBarColour= 0xC0C0C0;
    static internal int emulatedCommandBarTextColour= 0x0000FF;
    static internal int emulatedCommandBarTextOutlineColour=0x000000;
    static internal BoxFont emulatedCommandBarPreferedFont=null;
    /// <summary>
    /// The default of 12 stays until emulatedCommandBarSetSizes or font matching overwrites it.
    /// </summary>
    static internal int emulatedCommandBarHeight=12;

    /// <summary>
    /// While either label is non-null, setRenderableSize subtracts the bar height from the drawable
    /// height.
    /// </summary>
    static internal string emulatedCommandString1 = null;
    static internal string emulatedCommandString2 = null;

     static internal void    emulatedCommandBarSetSizes()
    {
        // The bar is one sixteenth of the screen height, with a floor of 8: a 320-pixel screen
        // gives 20, and a 100-pixel screen gives 6, which is raised to 8.
        emulatedCommandBarHeight =fullScreenHeight >>4;
        if (emulatedCommandBarHeight <8){
            emulatedCommandBarHeight = 8;
        }
        // Recomputes the renderable size so it reflects the new bar height.
        setRenderableSize();
    }

    internal virtual void softKeyPressed(bool is_skey_2)
    {
    }

    internal virtual void softKeyReleased(bool is_skey_2)
    {
    }

    protected internal virtual void keyPressed(int keyCode)
    {
    }

    protected internal virtual void keyReleased(int keyCode)
    {
    }

    internal virtual void keyRepeated(int keyCode)
    {
    }

    protected internal virtual void pointerDragged(int x, int y)
    {
    }

    public virtual void threadFrame()
    {
        DebugOut(256, "BoxALApp.frame()");
    }

    internal virtual void    paint(Graphics g)
    {
    }

    internal virtual int initApp()
    {
        DebugOut(256, "BoxALApp.initApp()");
        return 50;
    }

    protected internal virtual void applicationSuspend()
    {
    }

    protected internal virtual void applicationResume(bool appHadBeenSuspended)
    {
    }

    internal virtual void screenChanged(int w, int h)
    {
    }

    internal static bool launchBrowserURL(string URL)
    {
        // Any exception from platformRequest is reported as false, the same as a refused request.
        bool retVal = false;
        try {
            retVal = BoxALMidlet.iBoxALMidlet.platformRequest(URL);
        } catch (System.Exception) {
            return false;
        }
        return retVal;
    }

    internal static void    gc()
    {
        // Forces a full collection and then calls DisplayMem, whose body is empty.
        System.GC.Collect();
        DisplayMem();
    }

    internal static void    notifyDestroyed()
    {
        // Clears the canvas's keepLooping flag, then asks Windows Forms to end its message loops
        // and close the application's windows.
        BoxALCanvas.keepLooping = false;
        System.Windows.Forms.Application.Exit();
    }

    internal static void    Vibrate(int len)
    {
    }

    /** Returns the system time in milliseconds. */
    internal static long timeInMillis()
    {
        // DateTime ticks are 100-nanosecond units, so dividing by 10000 yields milliseconds. The
        // value is based on local time, so it can jump when the clock or daylight saving changes.
        long now = DateTime.Now.Ticks;
        return (now / 10000);
    }

    /** should give a prefence manager the chance to allocte a certain number of sved game slots,
    but allows the prefence manager to reject the numberif it is incapable of deailng with it */
    internal static bool    allocateSaveSlots(int numberOfSlots)
    {
        // Accepts any count without storing it.
        return true;
    }

    /** Saves a record store */
    internal static bool    saveData(int slotNumber, sbyte[] dataToSave)
    {
        try {
            // Casting each sbyte to byte keeps its bit pattern, so -1 is stored as 255 and the
            // file holds exactly the game's bytes.
            byte[] unsigned = new byte[dataToSave.Length];
            for (int i = 0; i < dataToSave.Length; i++) {
                unsigned[i] = (byte)dataToSave[i];
            }
            // FileMode.Create overwrites any existing file for this slot.
            System.IO.FileStream fs = new System.IO.FileStream(saveName + "_" + slotNumber + ".sd", System.IO.FileMode.Create);
            fs.Write(unsigned, 0, unsigned.Length);
            fs.Close();
            return true;
        } catch (System.Exception) {
            return false;
        }
    }

    /** loads a record store */
    internal static sbyte[] loadData(int slotNumber)
    {
        try {
            // FileMode.Open throws when the slot file does not exist, so an unsaved slot returns
            // null.
            System.IO.FileStream fs = new System.IO.FileStream(saveName + "_" + slotNumber + ".sd", System.IO.FileMode.Open);
            byte[] unsigned = new byte[fs.Length];
            fs.Read(unsigned, 0, unsigned.Length);
            fs.Close();

            sbyte[] signed = new sbyte[unsigned.Length];
            for (int i = 0; i < unsigned.Length; i++) {
                // This is the reverse of the cast in saveData: 255 read from disk becomes -1
                // again.
                signed[i] = (sbyte)unsigned[i];
            }
            return signed;
        } catch (System.Exception) {
            return null;
        }
    }

    internal static void activateCommandBar(string SoftKey1_str, string SoftKey2_str)
    {
        // Reading the property initialises the canvas; the null check covers the case where it is
        // still unavailable.
        BoxALCanvas hc = BoxALCanvas;
        if (hc == null) {
            DebugOut(256, "activateCommandBar - (hc==null) ");
            return;
        }
        emulatedCommandString1 = SoftKey1_str;
        emulatedCommandString2 = SoftKey2_str;
        // Passing two nulls hides the bar and restores the full drawable height.
        setRenderableSize();
    }

    static internal void setRenderableSize()
    {
        // For example, with a 320-pixel screen and a 20-pixel bar, any label gives a renderable
        // height of 300, and no labels gives 320.
        if (emulatedCommandString1 != null || emulatedCommandString2 != null) {
            renderableHeight = fullScreenHeight - emulatedCommandBarHeight;
        } else {
            renderableHeight = fullScreenHeight;
        }
        renderableWidth = fullScreenWidth;
    }

    static internal void drawEmulatedCommandBar(Graphics g)
    {
    }

    static internal void    setCommandBarStyle(int barColour, int textColour, int textOutlineColour, BoxFont preferedFont,
        bool matchBarHeightToFont)
    {
        emulatedCommandBarColour = barColour;
        emulatedCommandBarTextColour = textColour;
        emulatedCommandBarTextOutlineColour = textOutlineColour;
        setEmulatedCommandBarPreferedFont(preferedFont,matchBarHeightToFont);
    }


    static internal void    setEmulatedCommandBarPreferedFont(BoxFont preferedFont, bool matchBarHeightToFont)
    {
        // A null font leaves the previous font and bar height in place, but the renderable size is
        // still recalculated.
        if (preferedFont is not null) {
            emulatedCommandBarPreferedFont = preferedFont;
            if (matchBarHeightToFont) {
                int height = preferedFont.getHeight();
                // The padding is the font height plus 8, divided by 16, with a minimum of 1 on
                // each side. A 12-pixel font gives (20>>4)=1, so the bar is 14; a 24-pixel font
                // gives 32>>4=2, so the bar is 28.
                int bit = (height + 8) >> 4;
                if (bit<1) { bit=1; }
                emulatedCommandBarHeight = height + bit + bit;
            }
        }
        setRenderableSize();
    }

    /* DEVICE BUTTONS */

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
    /// Indexed by the game-action constants UP, DOWN, LEFT, RIGHT, FIRE and the two soft-key
    /// actions; the FIRE index of 8 means the array needs at least 9 entries before
    /// mapInputKeyToDefinesAccordingToAutoProperies reads it.
    /// </summary>
    internal static short[]    autoPropKeyCode = null;

    internal const int GAME_ACTION_SOFTKEY1 = 7;
    internal const int GAME_ACTION_SOFTKEY2 = 13;

    internal const int GAME_ACTION_LEFT_SOFTKEY = 3;
    internal const int GAME_ACTION_RIGHT_SOFTKEY = 4;

    /// <summary>
    /// Each mask is 1 shifted left by its action number: 128 is 1&lt;&lt;7, 8192 is 1&lt;&lt;13, 8
    /// is 1&lt;&lt;3 and 16 is 1&lt;&lt;4. These are the same bits that readGameKeyState tests with
    /// 1&lt;&lt;gAction.
    /// </summary>
    internal static readonly int GAME_ACTION_BITMASK_SOFTKEY1 = 128;
    internal static readonly int GAME_ACTION_BITMASK_SOFTKEY2 = 8192;

    internal static readonly int GAME_ACTION_BITMASK_LEFT_SOFTKEY = 8;
    internal static readonly int GAME_ACTION_BITMASK_RIGHT_SOFTKEY = 16;

    internal const bool SOFTKEYS_LEFT_THEN_RIGHT = true;
    /// <summary>
    /// The highest action constant is 13, so every action bit fits in the low 14 bits of the
    /// key-state masks.
    /// </summary>
    internal const int NUMBER_OF_GAME_ACTIONS = 14;
     static internal int[] nV = new int[4];
    /// <summary>
    /// Filled by checkForceLocale with one flag per babble_languages entry.
    /// </summary>
    static internal bool[] langAvailable = null;
    static internal int numLanguagesAvailable = 0;
    /// <summary>
    /// Set when an English entry was accepted only because the other English variant appeared in
    /// the language list.
    /// </summary>
    static internal bool bEnGBUSswapped = false;

    public const int GENERAL_DEBUG_ID = 0;

    internal static void DisplayMem()
    {
    }

    /// <summary>
    /// The body is empty, so the debug calls throughout this class produce no output.
    /// </summary>
    internal static void DebugOut(int priority, string msg)
    {
    }

    public static string dictionary(int w)
    {
        return bab(w);
    }

    /// <summary>
    /// Reads the HO-LangList property and marks each babble_languages entry that appears in it.
    /// en-GB and en-US stand in for each other. When exactly one language matches, its index is
    /// returned. Otherwise the result is -1; when nothing matches, every language is marked
    /// available. For example, "fr-FR" returns 1, while "en-US,de-DE" matches en-GB through the
    /// swap plus de-DE, so it returns -1 with those two entries marked.
    /// </summary>
    public static int checkForceLocale()
    {
        gc();
        int num_languages = babble_languages.Length;
        gc();
        langAvailable = new bool[num_languages];
        gc();
        numLanguagesAvailable = 0;
        int preferredLanguage = -1;
        string szDrakeLocale= getAppProperty("HO-LangList");
        if (szDrakeLocale is not null){
            for (int i = 0; i < num_languages;i ++) {
                // IndexOf finds the code anywhere in the list string, so "fr-FR" matches within
                // "en-GB fr-FR".
                if (szDrakeLocale.IndexOf(babble_languages[i]) >= 0) {
                    langAvailable[i] = true;
                    // With several matches, preferredLanguage ends up as the last matched index,
                    // but it is returned only when the count is one.
                    preferredLanguage = i;
                    numLanguagesAvailable++;
                } else if (string.CompareOrdinal(babble_languages[i], "en-GB") == 0 && szDrakeLocale.IndexOf("en-US")>=0) {
                    bEnGBUSswapped = true;
                    langAvailable[i] = true;
                    preferredLanguage = i;
                    numLanguagesAvailable++;
                } else if (string.CompareOrdinal(babble_languages[i], "en-US") == 0 && szDrakeLocale.IndexOf("en-GB") >= 0) {
                    bEnGBUSswapped = true;
                    langAvailable[i] = true;
                    preferredLanguage = i;
                    numLanguagesAvailable++;
                }
            }
        }
        if (numLanguagesAvailable == 1)
        {
            return preferredLanguage;
        }
        if (numLanguagesAvailable == 0) {   // Fallback
            numLanguagesAvailable = num_languages;
            for (int i = 0; i < num_languages; i++) {
                langAvailable[i] = true;
            }
        }
        return -1;
    }

     /// <summary>
     /// A null locale becomes "en-GB". An exact case-insensitive match returns its index. Otherwise
     /// the first language sharing the two-letter prefix is returned with bit 0x8000 set, which
     /// bab_init masks off. For example, "FR-fr" gives 1, "fr-CA" gives 1|0x8000 = 32769, and
     /// "ja-JP" gives -1.
     /// </summary>
     public static int bab_locale(string szLocale)
     {
         int preferredLangauge = -1;
         try{
             if (szLocale is null) {
                 szLocale = "en-GB";
             }
         } catch (System.Exception){
             szLocale = null;
         }
         if (szLocale is not null){
             for (int i = 0; i < babble_languages.Length; i++) {
                 if (String.CompareOrdinal(babble_languages[i].ToLower(), szLocale.ToLower()) == 0) {
                     preferredLangauge = i;
                     break;
                 }
             }
             if (preferredLangauge == -1) {
                 for (int i = 0; i < babble_languages.Length; i++) {
                     if (String.CompareOrdinal(babble_languages[i].ToLower().Substring(0, 2), szLocale.ToLower().Substring(0, 2)) == 0) {
                         preferredLangauge = i | 0x8000;
                         break;
                     }
                 }
             }
         }
         return preferredLangauge;
     }

    static public void bab_init(string szBin, string szLocale, int idxDialect)
    {
        DebugOut(256, "bab_init(String szBin, String szLocale, int idxDialect)");
        DisplayMem();
        try{
            // A negative index means the dialect is resolved from the locale string; an unmatched
            // locale falls back to index 0.
            if (idxDialect<0) {
                idxDialect = BoxALApplication.bab_locale(szLocale);
                if (idxDialect == -1) {
                    idxDialect = 0;
                }
            }
            // Masking removes the prefix-match bit, so 32769 becomes 1.
            babdialect = (sbyte)(idxDialect & 0x7FFF);
            // The resource name is the base name plus the language code; for example, base "text"
            // with dialect 1 opens "text.fr-FR".
            InputStream s = InputStream.getResourceAsStream(szBin + "." + babble_languages[babdialect]);
            DataInputStream dis = new DataInputStream(s);
            // The leading int gives the number of data bytes that follow, and babdata is sized
            // from it.
            int i1 = dis.readInt();
            babdata = new sbyte[i1];
            int i2 = 0;
            // A single read may return fewer bytes than requested, so the loop keeps reading until
            // i1 bytes have arrived. A negative count throws EndOfStreamException, which the
            // IOException handler catches and logs.
            do {
                int i3 = dis.read(babdata, i2, i1 - i2);
                if (i3 < 0)
                    throw new System.IO.EndOfStreamException();
                i2 += i3;
            } while (i2 < i1);
        } catch (System.IO.IOException localIOException) {
            DebugOut(1, "ERROR: Couldn't load babble file." + localIOException);
        }
        // The reader over babdata is created whether or not loading succeeded.
        babdis = new DataInputStream(new ByteArrayInputStream(babdata));
        BoxALApplication.gc();
        BoxALApplication.DebugOut(1, "bab_init DONE");
    }

    /// <summary>
    /// Indexes 0 to babble_source_end come from the built-in table, using the current dialect as
    /// the column. Higher indexes subtract 15, so index 15 is the first entry of the loaded data.
    /// Otherwise it rewinds babdis, skips 4 bytes per entry, reads an int, skips that many more
    /// bytes, skips 2 bytes, and reads the string. For example, index 17 becomes 2: it skips 8
    /// bytes, reads the int stored at bytes 8 to 11, and skips that distance counted from byte 12.
    /// </summary>
    public static string bab(int w)
    {
        try{
            int off = 0;
            if (w<= babble_source_end) {
                return babble_szSource[w-babble_source_start][  babdialect];
            }
            off = 15;
            w -= off;

            babdis.reset();
            babdis.skip(w<<2);
            babdis.skip(babdis.readInt());
            babdis.skip(2L);
            return babdis.readUTF();
        } catch (System.IO.IOException) {
        }
        // An IOException while seeking or reading yields null.
        return null;
    }

    internal static int    getAppValue(string theProperty)
    {
        return 0;
    }

    /// <summary>
    /// Three property names are answered with fixed values here; every other name is passed to the
    /// midlet.
    /// </summary>
    internal static string    getAppProperty(string theProperty)
    {
        if (theProperty.Equals("MIDlet-Vendor"))
        {
            return "Connect 2 Media Ltd.";
        }
        else if (theProperty.Equals("MIDlet-Name"))
        {
            return "GoGoRescueSquad";
        }
        else if (theProperty.Equals("MIDlet-Version"))
        {
            return "1.0.0";
        }
        else
        {
            return BoxALMidlet.iBoxALMidlet.getAppProperty(theProperty);
        }
    }

    /** Returns the coded key which represents the specified game-action key for the current game canvas. */
    static internal int gameAction(int in_key)
    {
        // Two raw key codes are mapped straight to the left and right soft-key actions; all other
        // keys are passed to the canvas.
        if (in_key == 112) return GAME_ACTION_LEFT_SOFTKEY;
        if (in_key == 113) return GAME_ACTION_RIGHT_SOFTKEY;

        return BoxALCanvas.getGameAction(in_key);
    }

    static internal bool readNumberKeyState(int num)
    {
        // Tests bit num of the number-key mask; for example, num 5 checks mask 32.
        return (((1<<num)& BoxALCanvas.currentnumberkeystates) > 0 );
    }

    static internal bool readGameKeyState(int gAction)
    {
        // The game-key and soft-key masks are combined, so soft-key actions such as
        // GAME_ACTION_LEFT_SOFTKEY also read as held.
        return ((1<<gAction & (BoxALCanvas.currentgamekeystates | BoxALCanvas.currentsoftkeystates)) > 0);
    }

    static internal bool readGameKeyTrigger(int gAction)
    {
        // A trigger bit stays set until clearGameKeyTrigger or clearAllKeyTriggers removes it.
        return ((1<<gAction & (BoxALCanvas.currentgamekeytriggers))>0);
    }

    /** Clears the specified game-action key trigger. */
    static internal void clearGameKeyTrigger(int gAction)
    {
        // Subtracting from 0x7fffffff clears bit gAction and also bit 31. For example, gAction 8
        // leaves the mask ANDed with 0x7FFFFEFF.
        BoxALCanvas.currentgamekeytriggers &= (0x7fffffff- (1<<gAction));
    }

    static internal void clearAllKeyTriggers()
    {
        BoxALCanvas.currentgamekeytriggers = 0;
    }

    /// <summary>
    /// Translates a device key code through the autoPropKeyCode table. Checks run in the order up,
    /// down, left, right, fire, then the soft keys, so a code listed twice maps to the earlier
    /// action. Soft keys become -6 and -7. An unmatched key, or any key when the table is null, is
    /// returned unchanged.
    /// </summary>
    static internal int mapInputKeyToDefinesAccordingToAutoProperies(int in_key)
    {
        int keySoftLeft = -6;
        int keySoftRight = -7;
        if (autoPropKeyCode == null) {
            DebugOut(256, "autoPropKeyCode IS NULL");
            return in_key;
        }

        // The dump loop runs on every call, even though DebugOut discards its output.
        DebugOut(256, "autoPropKeyCode = ");
        for (int i=0; i < autoPropKeyCode.Length; i++) {
            DebugOut(256, "[" + i + "]=" + autoPropKeyCode[i]);
        }

        if (in_key == autoPropKeyCode[UP]){
            return KEY_UP;
        }
        if (in_key == autoPropKeyCode[DOWN]){
            return KEY_DOWN;
        }
        if (in_key == autoPropKeyCode[LEFT]){
            return KEY_LEFT;
        }
        if (in_key == autoPropKeyCode[RIGHT]){
            return KEY_RIGHT;
        }
        if (in_key == autoPropKeyCode[FIRE]){
            return KEY_FIRE;
        }
        if (in_key == autoPropKeyCode[GAME_ACTION_LEFT_SOFTKEY]){
            return keySoftLeft;
        }
        if (in_key == autoPropKeyCode[GAME_ACTION_RIGHT_SOFTKEY]){
            return keySoftRight;
        }
        return in_key;
    }

    // This array is a list of all the languages we can possibly support.

    public static readonly string[] babble_languages = new String[] {
        "en-GB",
        "fr-FR",
        "de-DE",
        "it-IT",
        "es-ES"
    };

    public const int babble_untranslated_start = -1;
    public const int babble_untranslated_end = -2;

    public const int babble_source_start = 0;
    /// <summary>
    /// Indexes 0 to 14 match the 15 rows of babble_szSource; bab switches to the loaded language
    /// data above 14.
    /// </summary>
    public const int babble_source_end = 14;

    internal const int NO_VALUE_SET = -134217728;// 0xf8000000

    // This 2d array is the source strings in each language.
    public static readonly String[][] babble_szSource = new String[15][] {
        new String[] {"ENGLISH", "FRANÇAIS", "DEUTSCH", "ITALIANO", "ESPAÑOL"},
        new String[] {"Select", "Sélect.", "Ausw.", "Selez.", "Selec."},
        new String[] {"Exit", "Quitter", "Beenden", "Esci", "Salir"},
        new String[] {"Back", "Retour", "Zurück", "Indietro", "Atrás"},
        new String[] {"Continue", "Continuer", "Weiter", "Continua", "Continuar",},
        new String[] {"Retry", "Retenter", "Erneut versuchen", "Riprova", "Reintentar"},
        new String[] {"Buy", "Acheter", "Kaufen", "Compra", "Comprar"},
        new String[] {"No", "Non", "Nein", "No", "No"},
        new String[] {"Yes", "Oui", "Ja", "Sì", "Sí"},
        new String[] {"Pause", "Pause", "Pause", "Pausa", "Pausa"},
        new String[] {"Aim", "Viser", "Zielen", "Obiettivo", "Apuntar"},
        new String[] {"Cancel Aim", "Annuler ", "Abbrechen", "Cancella", "Cancelar"},
        new String[] {"Throw", "Lancer", "Werfen", "Lancia", "Lanzar"},
        new String[] {"Loading", "Chargement", "Lädt", "Caricamento", "Cargando"},
        new String[] {
            "Game Suspended - Press any key to resume",
            "Partie interrompue - Appuie sur une touche pour reprendre le jeu.",
            "Spiel unterbrochen - Drücke beliebige Taste, um fortzufahren",
            "Partita Sospesa - Premi un tasto per riprendere",
            "En pausa - Pulsa cualquier tecla para reanudar"
        }
    };

    /// <summary>
    /// Holds the whole loaded language data; babdis reads from it and bab rewinds it for each
    /// lookup.
    /// </summary>
    internal static sbyte[] babdata = null;

    static internal bool _isSoundOn = true;
    /// <summary>
    /// Selects the column in each babble_szSource row and the babble_languages entry used for the
    /// file name.
    /// </summary>
    static internal sbyte babdialect = 0;
    static internal DataInputStream babdis = null;
    /// <summary>
    /// Raw sound bytes for each sound index; an entry is null until it is loaded, or after it has
    /// been dropped.
    /// </summary>
    static private byte[][] fxPlayer = null;
    static private string[] soundFileNames = null;
    static private  bool[] BoxalFXPlayerIsMusic = null;

    public static int lastsoundplayed = -1;
    static private int numSounds = -1;
    static private int lastTune = -1;

    static private uint SAMPLE_RES = 16;
    static internal int numberOfTunePlaying=-1;

    internal const int SOUND_KEEP_LOOPING = -1;
    internal const int SOUND_DO_NOT_LOOP = 1;
    internal const int SOUND_NO_TUNE_PLAYING = -1;
    internal const int SOUND_EMPTY = -1;

    static internal void loadSounds(String[] fnames)
    {
        // Passing an all-false array treats every sound as an effect, so all of them are loaded at
        // once.
        loadSounds(fnames, new bool[fnames.Length]);
    }

    /// <summary>
    /// isMusic must be at least as long as fnames. Music entries are not loaded here; playSound
    /// loads them when they are first played. An exception for one file is swallowed, which leaves
    /// that slot null.
    /// </summary>
    static internal void loadSounds(String[] fnames, bool[] isMusic)
    {
        BoxalFXPlayerIsMusic = isMusic;
        numSounds = fnames.Length;
        soundFileNames = fnames;
        fxPlayer = new byte[numSounds][];
        SAMPLE_RES = 8;
        for (int i =0; i<numSounds; i++){
            try{
                String fname = soundFileNames[i];
                if (!BoxalFXPlayerIsMusic[i]){
                    loadASound(fname, i);
                }
            }   catch (System.Exception){  }
        }
    }

    /// <summary>
    /// Binds the Windows CE PlaySound function. With SND_MEMORY, the first argument is the
    /// in-memory sound data rather than a name.
    /// </summary>
    [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    private static extern int WCE_PlaySoundBytes(byte[] szSound, IntPtr hMod, int flags);
    private enum CoreDLLSoundFlags
    {
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_MEMORY = 0x0004,
        SND_LOOP = 0x0008,
        SND_NOSTOP = 0x0010,
        SND_NOWAIT = 0x00002000,
        SND_ALIAS = 0x00010000,
        SND_ALIAS_ID = 0x00110000,
        SND_FILENAME = 0x00020000,
        SND_RESOURCE = 0x00040004
    }

    /// <summary>
    /// Reads the whole resource into a new array sized from the stream's length. A null stream
    /// leaves the slot unchanged.
    /// </summary>
    private static void loadASound(String fname, int SoundIndex) {
        InputStream src = InputStream.getResourceAsStream(fname);
        System.IO.Stream stream = src.jsharpfilestream;
        if (stream is not null) {
            fxPlayer[SoundIndex] = new byte[stream.Length];
            stream.Read(fxPlayer[SoundIndex], 0, fxPlayer[SoundIndex].Length);
            stream.Close();
        }
    }

    static internal void setSoundOn(bool value)
    {
        _isSoundOn = value;
        // Turning sound off also stops the current tune, ignoring any exception; turning it on
        // only allows future plays.
        if (!value)
        {
            try
            {
                stopTune();
            }
            catch
            {
            }
        }
    }

    static internal void playSound(int soundIndex)
    {
        playSound(soundIndex,SOUND_DO_NOT_LOOP,false);
    }

    static internal void playSound(int soundIndex, int iLoop, bool isTune)
    {
        // Returns silently when sound is off, when no sounds have been loaded, or when the index
        // is outside the table.
        if (!_isSoundOn) {
            return;
        }
        if (fxPlayer is null) {
            return;
        }
        if (soundIndex >= fxPlayer.Length) {
            return;
        }
        if (soundIndex<0) {
            return;
        }
        // Playing a music entry drops the cached bytes of every other music entry, so only one
        // tune is kept in memory at a time. Effect entries stay cached.
        if (BoxalFXPlayerIsMusic[soundIndex]){
            for (int i=0;i<BoxalFXPlayerIsMusic.Length; i++){
                if ((i!=soundIndex)){
                    if ((BoxalFXPlayerIsMusic[i])) {
                        if (fxPlayer[i] is not null) {
                            fxPlayer[i] = null;
                        }
                    }
                }
            }
        }
        if (fxPlayer[soundIndex] is null) {
            loadASound(soundFileNames[soundIndex], soundIndex);
        }

        // Looping is set for any iLoop other than SOUND_DO_NOT_LOOP, so SOUND_KEEP_LOOPING loops.
        // The flags add up to 21 (0x15) for a single play and 29 (0x1D) when looping.
        CoreDLLSoundFlags flags = (CoreDLLSoundFlags)
            (0
            + (iLoop != SOUND_DO_NOT_LOOP ? (int)CoreDLLSoundFlags.SND_LOOP : 0)
            + (int)CoreDLLSoundFlags.SND_ASYNC
            + (int)CoreDLLSoundFlags.SND_MEMORY           // SND_MEMORY - the sound is passed as bytes in memory.
            + (int)CoreDLLSoundFlags.SND_NOSTOP           // SND_NOSTOP - If the driver is already busy with a sound, the function fails (do not interrupt the currently playing sound).
            );

        // The return value is ignored, so a play refused under SND_NOSTOP gives no indication to
        // the caller.
        WCE_PlaySoundBytes(fxPlayer[soundIndex], System.IntPtr.Zero, (int)flags);
    }

    static internal void stopSound(int soundIndex)
    {
        // PlaySound with a null sound stops whatever waveform sound is currently playing, so
        // soundIndex has no effect here.
        WCE_PlaySoundBytes(null, System.IntPtr.Zero, 0x00000000);
    }

    static internal void UnloadSound(int soundIndex)
    {
    }

    static internal void stopAllSounds()
    {
        // numSounds is -1 before loadSounds runs, so the loop body is skipped. After loading,
        // every iteration makes the same stop call.
        for (int i = 0; i < numSounds; i++) {
            stopSound(i);
        }
    }

    /** Sets the non-tune sound's volume level. 'level' is a value in the range 0 (silence) to 100 (maximum volume). */
    static internal bool    setVolume(int soundnum, int level)
    {
        // Volume control is not supported, so this reports false for every sound.
        return false;
    }

    static internal void playTune(int soundIndex)
    {
        playTune(soundIndex,false);
    }

    static internal void playTune(int soundIndex, int iLoop)
    {
        // The remembered index is what stopTune, pauseTune, restartTune and setTuneVolume act on.
        lastTune = soundIndex;
        playSound(soundIndex, iLoop, true);
    }

    static internal void playTune(int soundIndex, bool bLoop)
    {
        lastTune = soundIndex;
        playSound(soundIndex, bLoop ? SOUND_KEEP_LOOPING : SOUND_DO_NOT_LOOP, true);
    }

    virtual public void playTune(int soundIndex, bool bLoop, sbyte[] data)
    {
    }

    static internal void stopTune()
    {
        stopSound(lastTune);
    }

    public static void pauseTune()
    {
        stopSound(lastTune);
    }

    public static void restartTune()
    {
        try
        {
            // Replays the last tune once without looping. A lastTune of -1 is rejected by
            // playSound's range check.
            playSound(lastTune);
        }
        catch
        {
        }
    }

    public static bool setTuneVolume(int level)
    {
        return setVolume(lastTune, level);
    }

    static private int            segmentNumberBeingRead = 0;
    static private int            segmentReadPointer = 0;
    static private char           segmentNameBeingRead = 'A';

    static private string images_fname = null;

    static internal int            loadAsset_offset;
    static internal int            loadAsset_len;
    static internal short          loadAsset_info;

    internal const int fileReadBlockSize = 256;
    static private sbyte[] fileReadBlock=null;
    static private int fileReadBlockContains=-1;

    static bool fileIsOpen = false;

    /// <summary>
    /// Holds the entire asset file as signed bytes. fileInputPointer is the next read position,
    /// shared by every dis* reader.
    /// </summary>
    public static sbyte[] fileBuffer = null;
    public static int fileInputPointer = 0;

    public static bool fileCacheOn = true;

    static sbyte[] disread_buff2 = new sbyte[2];
    static sbyte[] disread_buff1 = new sbyte[1];

    static internal bool keep_file_open = false;

    internal const bool USE_DATAINPUTSTREAM = false;
    internal const bool DONT_CLOSE_INPUTSTREAM = false;
    internal const bool USE_ARRAYCOPY = false;

    public static void               disopen(int posn)
    {
        // Opening rewinds to byte 0, so posn is an absolute offset into the cached file.
        disopen();
        disskip(posn);
    }

    static bool header_been_read=false;

    internal const bool FILE_CACHE_ALWAYS_OFF = false;
    internal const bool FILE_CACHE_ALWAYS_ON = true;

    /// <summary>
    /// When no buffer is cached, this reads FILE_SIZE_OF_I bytes and takes the 24-bit little-endian
    /// size from the first three bytes. If that size matches the buffer, the loop ends; otherwise
    /// it drops the buffer and rereads using the reported size. For example, a first read of 5000
    /// bytes and a header of 7000 lead to a second read of 7000, which matches. The pointer is
    /// reset in every case, so each call rewinds the cached file.
    /// </summary>
    public static void   disopen()
    {
        if (fileBuffer is null) {
            // We don't have it set up
            if ((FILE_CACHE_ALWAYS_ON)|| ((fileCacheOn)&&(keep_file_open))) {
                int ALLOC_BUFF_SIZE = FILE_SIZE_OF_I;
                bool not_yet_measured_asset = true;
                do {
                    sizeOfAssetFile = 6; // No assets smaller than this
                    try {
                        byte[] temp = new byte[ALLOC_BUFF_SIZE];
                        System.IO.FileStream stream = InputStream.OpenRead(images_fname);
                        stream.Read(temp, 0, temp.Length);
                        stream.Close();
                        stream = null;
                        fileBuffer = new sbyte[temp.Length];
                        for (int ii=0;ii<temp.Length; ii++) {
                            fileBuffer[ii] = (sbyte) temp[ii];
                        }
                        temp = null;
                        // The header bytes 0x58, 0x1B, 0x00 give 0x1B58, which is 7000.
                        sizeOfAssetFile=makeUnsignedByte(fileBuffer[0]);
                        sizeOfAssetFile+=makeUnsignedByte(fileBuffer[1])<<8;
                        sizeOfAssetFile+=makeUnsignedByte(fileBuffer[2])<<16;
                        if (ALLOC_BUFF_SIZE == sizeOfAssetFile) {
                            not_yet_measured_asset = true;
                        } else {
                            not_yet_measured_asset = false;
                            ALLOC_BUFF_SIZE = sizeOfAssetFile;
                            fileBuffer = null;
                        }
                    } catch (System.Exception e) {
                        e.Message.ToLower();
                    }
                } while (!not_yet_measured_asset);
            }
        }
        fileInputPointer=0;
    }

    public static int disread_ushort()
    {
        disread_new(disread_buff2);
        // Reads two bytes as a little-endian unsigned value; the bytes 0x34, 0x12 give 0x1234,
        // which is 4660.
        return ((disread_buff2[0]&0xff) | ((disread_buff2[1]&0xff)<<8)); // make unsigned
    }

    public static short[] disread_unsigned_bytes(short[] the_array)
    {
        if (the_array is not null) {
            sbyte[] temp_array = new sbyte[the_array.Length];
            disread_new(temp_array);
            for (int i = 0; i<the_array.Length; i++) {
                // Masking turns signed -1 into 255, so every element ends up in the range 0 to
                // 255.
                the_array[i] = (short) (temp_array[i]&0xff);
            }
        }
        return the_array;
    }

    public static sbyte[] disread(sbyte[] the_array)
    {
        if (the_array is not null) {
            disread_new(the_array);
        }
        return the_array;
    }

    public static short[] disread_unsigned_bytes(int the_array_size)
    {
        short[] the_array = new short[the_array_size];
        return disread_unsigned_bytes(the_array);
    }

    public static int disread()
    {
        // Returns a single signed byte from -128 to 127 and advances the pointer by one.
        return fileBuffer[fileInputPointer++];
    }

    public static void disread_new(sbyte[] dest)
    {
        int len = dest.Length;
        // When the pointer is at or past the file size, dest is left untouched. Otherwise all
        // dest.Length bytes are copied and the pointer advances by that amount.
        if (fileInputPointer >= sizeOfAssetFile) {
            return;
        }
        for (int i=0; i<len; i++) {
            dest[i] = fileBuffer[fileInputPointer++];
        }
    }

    public static void disskip(int bytes2skip)
    {
        // Only moves the pointer. A skip past the end makes later disread_new calls leave their
        // destination untouched.
        fileInputPointer+= bytes2skip;
    }

    /// <summary>
    /// Empty body, so the cached buffer stays in memory between opens.
    /// </summary>
    public static void disclose()
    {
    }

    public static void diskill()
    {
        gc();
    }

    internal static int        makeUnsignedShort(short signed_in)
    {
        // For example, -1 becomes 65535.
        return signed_in&0xffff;
    }

    internal static short      makeSignedShort(int unsigned_in)
    {
        return (short)unsigned_in;
    }

    internal static short     makeUnsignedByte(sbyte signedbyte)
    {
        // For example, -1 becomes 255.
        return (short)(((signedbyte))&0xff);
    }
    internal static sbyte      makeSignedByte(int unsignedbyte)
    {
        return (sbyte)unsignedbyte;
    }

    internal static InputStream getResourceAsStream(string res_name)
    {
        return InputStream.getResourceAsStream(res_name);
    }

    static private InputStream            fileInputStream = null;

    /// <summary>
    /// Parses the header once: a 24-bit file size, a 16-bit asset count and a one-byte palette
    /// count, followed by 4 bytes per asset holding a 24-bit offset and a type byte. For example,
    /// the entry bytes 0x10, 0x02, 0x00, 0xFC give offset 528 and type byte (sbyte)252 = -4, which
    /// marks a binary asset.
    /// </summary>
    static internal void    initialiseAssetManager(string fileName)
    {
        if (header_been_read) {
            return;
        }
        // The flag is set before reading, so later calls return at once.
        header_been_read = true;
        images_fname = fileName;
        disopen();
        {
            short[] temp = disread_unsigned_bytes(6);
            sizeOfAssetFile=temp[0]+(temp[1]<<8)+(temp[2]<<16);
            numberOfAssets= temp[3]+(temp[4]<<8);
            numberOfPalettes= temp[5];
            pointerToAssetInFile = new int[numberOfAssets];
            paletteOrTypeForThisAsset = new sbyte[numberOfAssets];
            for (int i=0; i<numberOfAssets; i++) {
                temp = new short[4];
                disread_unsigned_bytes(temp);
                pointerToAssetInFile[i]=temp[0]+(temp[1]<<8)+(temp[2]<<16);
                paletteOrTypeForThisAsset[i]=(sbyte) temp[3];
            }
            header_been_read= true;
        }
        disclose();
    }

    public static int               sizeOfAssetFile = -1;
    public static int               numberOfAssets = -1;
    public static int               numberOfPalettes = -1;
    public static int[]              pointerToAssetInFile = null;

    public static sbyte[]            paletteOrTypeForThisAsset = null;

    static internal int             getAssetType(int assetnum)
    {
        // Only stored bytes from -4 to -1 are returned as they are. Every other value, including 0
        // and all positive values, is reported as ASSET_TYPE_IMAGE.
        if (paletteOrTypeForThisAsset is null) {
            return ASSET_TYPE_NOT_INITIALISED;
        }
        if ((paletteOrTypeForThisAsset[assetnum]< ASSET_TYPE_NOT_INITIALISED)
            &&
            (paletteOrTypeForThisAsset[assetnum]>= ASSET_TYPE_IS_BINARY))
        {
            return paletteOrTypeForThisAsset[assetnum];
        }
        return ASSET_TYPE_IMAGE;
    }

    internal const sbyte ASSET_TYPE_NOT_INITIALISED = 0;
    internal const sbyte ASSET_TYPE_IMAGE = 1;
    internal const sbyte ASSET_TYPE_IS_POLYGON = -1;
    internal const sbyte ASSET_TYPE_IS_EMPTY = -2;
    internal const sbyte ASSET_TYPE_IS_AUDIO = -3;
    internal const sbyte ASSET_TYPE_IS_BINARY = -4;

    /// <summary>
    /// Binary and audio assets start with a 4-byte record: one info byte, then a 24-bit length. The
    /// returned array is the whole cached file, not a copy; the caller reads loadAsset_len bytes
    /// starting at loadAsset_offset. For example, offset 528 with the bytes 1, 0, 1, 0 gives info
    /// 1, length 256 and data at 532. All other asset types return null.
    /// </summary>
    static internal sbyte[] loadAsset(int assetNumber)
    {
        switch (getAssetType(assetNumber))
        {
        case ASSET_TYPE_IS_BINARY:
        case ASSET_TYPE_IS_AUDIO:
            loadAsset_offset = pointerToAssetInFile[assetNumber];
            disopen(loadAsset_offset);
            {
                short[] temp = disread_unsigned_bytes(4);
                loadAsset_offset += 4;
                loadAsset_info = temp[0];
                loadAsset_len = temp[1] + (temp[2] << 8) + (temp[3] << 16);
            }
            disclose();
            return BoxALApplication.fileBuffer;
        default:
            return null;
        }
    }
}
