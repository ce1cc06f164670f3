using System;
using System.Collections;
using System.Drawing;


public partial class GamePlay
{
    #region -- CONSTS --
  
    // ALLOW CONSTANT PROPAGATION PARTIES	 
	internal const string ho_string		="(c)2008 Sample Studio Ltd.";
	internal const string ho_string2	="www.samplestudio.example";
	internal const string sd_string		="zerodat";
	
	#region >> CHEAT CODES
	
	internal const int BODGETOUCHY		= 56;		// GIVES A GOOD CHANCE OF SUCCEEDING OR FAILING. CAN BE VARIED TO SUIT PLATFORM.
	/// <summary>
	/// These switches are compile-time constants, so changing one needs a rebuild. They cannot be
	/// set while the game runs, and branches under a false test never execute.
	/// </summary>
	internal const bool ALWAYSRETAIL	= false;	// DON'T HONOUR RESTART REQUESTS, USE FOR FINAL BUILD TO STRIP THEM OUT
	internal const bool SKIPMENUS		= false;	// RUNS THROUGH GAME WITHOUT MENU SYSTEM.
	internal const bool SKIPCAPTIONS	= false;	// DON'T DISPLAY CUTSCENE DIALOGUE
	internal const int TESTLEVEL		= 36;		// WHICH LEVEL TO RUN IN TEST SETUP
	internal const int HASHCODE_RETAIL	= -617740400;		// FOR CHECKING THE EXECUTABLE FILE ISN'T BEING MESSED WITH!
	
	#endregion
	#region >> CHEAT FLAGS
	
    internal const int CHEAT_ALLLEVELS    = (1 << 0);     // unlock all levels
    internal const int CHEAT_NODAMAGE     = (1 << 1);     // unlimited life
    internal const int CHEAT_DEBUG        = (1 << 2);     // extra keypresses
    internal const int CHEAT_START        = (1 << 0);     // code needed to unlock all levels
    
    #endregion
    #region >> KEYS

    /// <summary>
    /// There are three separate sentinels. NONE and LASTPOS are negative and INVALID is positive,
    /// so a check against one must use ==, not a sign test.
    /// </summary>
    internal const int NONE = -1;
    internal const int LASTPOS = -2;
    internal const int INVALID = 9876;

    // directions
    internal const int GKEY_LEFT = (1 << 0);
    internal const int GKEY_RIGHT = (1 << 1);
    internal const int GKEY_UP = (1 << 2);
    internal const int GKEY_DOWN = (1 << 3);

    /// <summary>
    /// Each key owns one bit so that a whole frame of presses fits in one int. Bit 11 has no key,
    /// and bits 28..31 are unused.
    /// </summary>
    internal const int GKEY_FIRE = (1 << 4);
    internal const int GKEY_A = (1 << 5);
    internal const int GKEY_B = (1 << 6);
    internal const int GKEY_C = (1 << 7);
    internal const int GKEY_D = (1 << 8);
    internal const int GKEY_SOFT1 = (1 << 9);
    internal const int GKEY_SOFT2 = (1 << 10);

    /// <summary>
    /// Digits take bits 12..21 in order, so GKEY_n is 1 &lt;&lt; (12 + n). For example, GKEY_7 = 1
    /// &lt;&lt; 19 = 524288.
    /// </summary>
    internal const int GKEY_0 = (1 << 12);
    internal const int GKEY_1 = (1 << 13);
    internal const int GKEY_2 = (1 << 14);
    internal const int GKEY_3 = (1 << 15);
    internal const int GKEY_4 = (1 << 16);
    internal const int GKEY_5 = (1 << 17);
    internal const int GKEY_6 = (1 << 18);
    internal const int GKEY_7 = (1 << 19);
    internal const int GKEY_8 = (1 << 20);
    internal const int GKEY_9 = (1 << 21);

    internal const int GKEY_GAMEACTION_D = (1 << 22);
    internal const int GKEY_GAMEACTION_C = (1 << 23);
    internal const int GKEY_DOUBLETAP	= (1 << 24);

	internal const int GKEY_CLEAR		= (1 << 25);
	internal const int GKEY_TOUCH		= (1 << 26);
	/// <summary>
	/// Bit 27 is the highest key bit in use. A key at bit 31 would make every mask containing it
	/// negative.
	/// </summary>
	internal const int GKEY_QWERTY		= (1 << 27);

	/// <summary>
	/// Combined masks accept any of their keys when tested with (keys &amp; mask) != 0. GKEY_SELECT
	/// = 512 | 16 | 131072 = 131600 fires on SOFT1, FIRE or 5.
	/// </summary>
	internal const int GKEY_SELECT	= GKEY_SOFT1|GKEY_FIRE|GKEY_5;
	internal const int GKEY_USE		= GKEY_FIRE|GKEY_5;
    internal const int GKEY_SELECT_NO5 = GKEY_SOFT1|GKEY_FIRE;     // select, but not the FIRE+5 'skip' function
    internal const int GKEY_BACK	= GKEY_SOFT2;
    /// <summary>
    /// No direction bit is included, so a press of a direction key alone does not count here.
    /// </summary>
    internal const int GKEY_ANYKEY	= GKEY_SOFT1|GKEY_SOFT2|GKEY_FIRE|GKEY_5;
    internal const int GKEY_DIRKEY	= GKEY_LEFT|GKEY_RIGHT|GKEY_UP|GKEY_DOWN;
	/// <summary>
	/// Every digit except 0 and 5 is included, plus touch. 5 never reads as a direction; it stays
	/// with GKEY_USE and GKEY_SELECT.
	/// </summary>
	internal const int GKEY_MOREDIRKEYS = GKEY_DIRKEY|GKEY_1|GKEY_2|GKEY_3|GKEY_4|GKEY_6|GKEY_7|GKEY_8|GKEY_9|GKEY_TOUCH;	
	internal const int GKEY_NUMBER	= GKEY_0|GKEY_1|GKEY_2|GKEY_3|GKEY_4|GKEY_5|GKEY_6|GKEY_7|GKEY_8|GKEY_9;

	/// <summary>
	/// Each direction pairs a cursor key with a keypad digit: 4 left, 6 right, 2 up, 8 down.
	/// </summary>
	internal const int GKEY_DIR_LEFT	= GKEY_LEFT|GKEY_4;
	internal const int GKEY_DIR_RIGHT	= GKEY_RIGHT|GKEY_6;
	internal const int GKEY_DIR_UP		= GKEY_UP|GKEY_2;
	internal const int GKEY_DIR_DOWN	= GKEY_DOWN|GKEY_8;
	/// <summary>
	/// This is the union of the four GKEY_DIR_* masks: 15 + 16384 + 65536 + 262144 + 1048576 =
	/// 1392655.
	/// </summary>
	internal const int GKEY_ANY_DIR		= GKEY_LEFT|GKEY_RIGHT|GKEY_UP|GKEY_DOWN|GKEY_2|GKEY_4|GKEY_6|GKEY_8;
	        
    #endregion
    #region >> MENU ITEMS

    internal const int GGA_FAIL = -1879048191;

    /// <summary>
    /// A table sized by both holds 11 × 8 = 88 entries.
    /// </summary>
    internal const int NUM_KEY_SETS = 11;
    internal const int NUM_KEYS_PER_SET = 8;

    /// <summary>
    /// Anchors are bit sets: bit 0 horizontal centre, bit 1 vertical middle, bit 2 left, bit 3
    /// right, bit 4 top, bit 5 bottom. One horizontal and one vertical bit are ORed: TOPLEFT = 16 |
    /// 4 = 20, MIDCENTRE = 2 | 1 = 3, BOTTOMRIGHT = 32 | 8 = 40.
    /// </summary>
    internal const int TOPLEFT = (0x01 << 4) | (0x01 << 2);
    internal const int TOPCENTRE = (0x01 << 4) | (0x01 << 0);
    internal const int TOPRIGHT = (0x01 << 4) | (0x01 << 3);
    internal const int MIDLEFT = (0x01 << 1) | (0x01 << 2);
    internal const int MIDCENTRE = (0x01 << 1) | (0x01 << 0);
    internal const int MIDRIGHT = (0x01 << 3) | (0x01 << 1);
    internal const int BOTTOMLEFT = (0x01 << 5) | (0x01 << 2);
    internal const int BOTTOMCENTRE = (0x1 << 5) | (0x1 << 0);
    internal const int BOTTOMRIGHT = (0x01 << 5) | (0x01 << 3);

    /// <summary>
    /// The H set leaves top and left without a bit, so HTOPLEFT is 0 and a missing vertical or
    /// horizontal bit means top or left. HMIDCENTRE (3) and HBOTTOMRIGHT (40) equal their plain
    /// counterparts, but HTOPRIGHT (8) does not equal TOPRIGHT (24).
    /// </summary>
    internal const int HTOPLEFT = (0x00);
    internal const int HTOPCENTRE = (0x01 << 0);
    internal const int HTOPRIGHT = (0x01 << 3);
    internal const int HMIDLEFT = (0x01 << 1);
    internal const int HMIDCENTRE = (0x01 << 1) | (0x01 << 0);
    internal const int HMIDRIGHT = (0x01 << 3) | (0x01 << 1);
    internal const int HBOTTOMLEFT = (0x01 << 5);
    internal const int HBOTTOMCENTRE = (0x01 << 0) | (0x01 << 5);
    internal const int HBOTTOMRIGHT = (0x01 << 5) | (0x01 << 3);
    /// <summary>
    /// Bits 9 and 13 lie above the anchor bits 0..5, so they can be ORed onto any H value without
    /// moving its placement.
    /// </summary>
    internal const int HXFLIP = (0x01 << 9);
    internal const int HXFLIPABLE = (0x01 << 13);

    internal const int RTDEPACK = 0;			// CHANGE SO ALL STORED INT DATA IS #BYTES#
    internal const int TRANSLUCENT = 2;			// DEFINE FOR TRANSLUCENT TEXT BOXES
    #endregion
    #region >> GAME STATES

    internal const int GAMESTATE_INIT = 0;
    internal const int GAMESTATE_EXIT = 1;
    internal const int GAMESTATE_MENUS = 2;
    internal const int GAMESTATE_ISLAND = 3;
    internal const int GAMESTATE_LOADGAME = 4;
    internal const int GAMESTATE_GAME = 5;
    internal const int GAMESTATE_GAMEPAUSED = 6;
    internal const int GAMESTATE_GO_URL = 7;		// SHOW WEBSITE
    internal const int GAMESTATE_VIDEO  = 8;		// SHOW THE PROMOTIONAL VIDEO

    internal const int MENUSTATE_STANDARD = 0;
    internal const int MENUSTATE_INITIALISE = 1;
    internal const int MENUSTATE_INGAME_PAUSE = 2;
    internal const int MENUSTATE_FROM_ISLAND = 3;

    #endregion
    #region >> DISPLAY_STATES

    internal const int DISPLAY_INIT = 0;
    internal const int DISPLAY_LOGO = 1;
    internal const int DISPLAY_SPLASH1 = 2;
    internal const int DISPLAY_SPLASH2 = 3;
    internal const int DISPLAY_SPLASH3 = 4;
    internal const int DISPLAY_LOADING = 6;
    internal const int DISPLAY_MENU = 7;
    internal const int DISPLAY_ISLAND = 8;
    internal const int DISPLAY_GAME = 9;
    internal const int DISPLAY_PAUSE = 10;
    internal const int DISPLAY_EXIT = 11;
    internal const int DISPLAY_VIDEO = 12;
    #endregion
    #region >> MENU SYSTEM

    internal const int MENU_LANG			= 0;										// LANGUAGE PICK SCREEN		// REMOVED
    internal const int MENU_ENABLE_SOUND	= 1;										// SOUND ENABLE(1)	// REMOVED										
    internal const int MENU_MAIN			= 2;										// MAIN MENU				
    internal const int MENU_ABOUT			= 3;												
    internal const int MENU_CREDITS			= 4;                                    							
    internal const int MENU_BUYMORE_MENU	= 5;										// BUYMORE SCREEN			
    internal const int MENU_BUYMORE_EXIT	= 6;										// BUYMORE CONFIRM			
    internal const int MENU_FINISH_DEMO		= 7;										// CAN'T PLAY THIS LEVEL	
    internal const int MENU_CON_EXIT		= 8;										// CONFIRM  DELETE GAME		
    internal const int MENU_CLOSE			= 9;
    internal const int MENU_QA_LEVEL		= 10;
    internal const int MENU_OPTIONS			= 11;
    internal const int MENU_SOUND			= 12;
    internal const int MENU_VIBRATION		= 13;
    internal const int MENU_RESET			= 14;
    internal const int MENU_GAME_RESET		= 15;
    internal const int MENU_HELP			= 16;
    internal const int MENU_HELP_0			= 17;
    internal const int MENU_HELP_1			= 18;
    internal const int MENU_HELP_2			= 19;
    internal const int MENU_HELP_3			= 20;
    internal const int MENU_HELP_4			= 21;
    internal const int MENU_HELP_5			= 22;
    internal const int MENU_HELP_6			= 23;
    internal const int MENU_PAUSE			= 24;
    internal const int MENU_CON_QUIT		= 25;
    internal const int MENU_GAME_INTRO		= 26;
    internal const int MENU_LOAD_SCREEN		= 27;
    internal const int MENU_GAME			= 28;
    internal const int MENU_FADEOUT			= 29;
    internal const int MENU_RETRY			= 30;
    internal const int MENU_GAMEOVER		= 31;
    internal const int MENU_LEVEL_COMPLETE	= 32;
    internal const int MENU_ISLAND_DISTRICT = 33;
    internal const int MENU_ISLAND_LEVEL	= 34;
	/// <summary>
	/// This currently equals MENU_MAIN. It is the first id after the two entries marked removed.
	/// </summary>
	internal const int FIRST_SOUND_MENU		= 2; // UPDATE WHENEVER ADDING TO LIST ABOVE
    #endregion
    #region >> SERIAL DATA

    /// <summary>
    /// Saved-data slots run 0..18, one per index.
    /// </summary>
    internal const int SD_SOUND			= 0;
    internal const int SD_LANGUAGE		= 1;
    internal const int SD_OPT_VIBRATION	= 2;
    internal const int SD_SEEN_WINSCREEN	= 3;
    internal const int SD_VOLUME_MUSIC	= 4;
    internal const int SD_VOLUME_SOUND	= 5;
    /// <summary>
    /// Best-score slots 03..15 sit at 6..18, so the slot for suffix n is n + 3. For example,
    /// SD_BESTSCORE_07 = 10.
    /// </summary>
    internal const int SD_BESTSCORE_03	= 6;
    internal const int SD_BESTSCORE_04	= 7;
    internal const int SD_BESTSCORE_05	= 8;
    internal const int SD_BESTSCORE_06	= 9;
    internal const int SD_BESTSCORE_07	= 10;
    internal const int SD_BESTSCORE_08	= 11;
    internal const int SD_BESTSCORE_09	= 12;
    internal const int SD_BESTSCORE_10	= 13;
    internal const int SD_BESTSCORE_11	= 14;
    internal const int SD_BESTSCORE_12	= 15;
    internal const int SD_BESTSCORE_13	= 16;
    internal const int SD_BESTSCORE_14	= 17;
    internal const int SD_BESTSCORE_15	= 18;

	/// <summary>
	/// This is one past SD_BESTSCORE_15 (18). A new slot takes 19 and raises this count.
	/// </summary>
	internal const int NUM_SDS			= 19;
	
	// SERIAL DATA SIZES CAN BE FOUND ELSEWHERE...
    #endregion
    #region >> LEVEL MANAGEMENT

    internal const int MAX_LEVELS		= 100;

    /// <summary>
    /// Level states rise from unplayed (0) through rosette, bronze and silver to gold (4). The
    /// order of the awards matches the order of the numbers.
    /// </summary>
    internal const int LEVELSTATE_UNPLAYED	= 0;
    internal const int LEVELSTATE_ROSETTE	= 1;
    internal const int LEVELSTATE_BRONZE	= 2;
    internal const int LEVELSTATE_SILVER	= 3;
    internal const int LEVELSTATE_GOLD		= 4;
    #endregion
    #region >> TUNES

    internal const int TUNE_INTRO_THEME       = 0;
    internal const int TUNE_ISLAND_SELECT     = 1;
    internal const int TUNE_TRAINING_CAMP     = 2;
    internal const int TUNE_PIMLICO_HEIGHTS   = 3;
    internal const int TUNE_ZARGOMANS_LAB     = 4;
    internal const int TUNE_ARMY_BASE         = 5;
    internal const int TUNE_BLIMPYS           = 6;
    internal const int TUNE_DANGER_ROOM       = 7;
    internal const int TUNE_PANIC_ROOM        = 8;
    internal const int TUNE_BONUS_ROOM        = 9;
    internal const int TUNE_LEV_COMPLETE      = 10;
    internal const int TUNE_LEVEL_FAILED      = 11;
    internal const int TUNE_LESSON_ROOM       = 12;
    internal const int TUNE_GAME_COMPLETE     = 13;
    /// <summary>
    /// The two spare slots keep tunes at 0..15 so that SFX_APPEAR stays at 16. Tunes and effects
    /// share one number range, so a seventeenth tune would collide with SFX_APPEAR.
    /// </summary>
    internal const int TUNE_SPARE_1           = 14;
    internal const int TUNE_SPARE_2           = 15;
    #endregion
    #region >> SOUND EFFECTS

    /// <summary>
    /// Effects continue straight on from the tune numbers and run 16..102 with no gaps, 87 in all.
    /// </summary>
    internal const int SFX_APPEAR                = 16;
    internal const int SFX_DOOR_OPEN             = 17;
    internal const int SFX_DOOR_CLOSED           = 18;
    internal const int SFX_EXPLOSION             = 19;
    internal const int SFX_FIRE_OUT              = 20;
    internal const int SFX_FINGER_FLICK          = 21;
    internal const int SFX_GLASS_BREAK           = 22;
    internal const int SFX_MATTRESS_BOUNCE       = 23;
    internal const int SFX_SWITCH                = 24;
    internal const int SFX_DROWN                 = 25;
    internal const int SFX_BOMBBEEP_1            = 26;
    internal const int SFX_BOMBBEEP_23           = 27;
    internal const int SFX_BONUS_COIN            = 28;
    internal const int SFX_CHEMICAL_EXPLODE      = 29;
    internal const int SFX_CHEMICAL_PUTDOWN      = 30;
    internal const int SFX_EXPLODE_1             = 31;
    internal const int SFX_EXPLODE_2             = 32;
    internal const int SFX_EXPLODE_3             = 33;
    internal const int SFX_FIRE_SMALL_LOOP       = 34;
    internal const int SFX_FIRE_WALL_LOOP        = 35;
    internal const int SFX_FMAN_CATCH            = 36;
    internal const int SFX_FMAN_CELEBRATE1       = 37;
    internal const int SFX_FMAN_CELEBRATE2       = 38;
    internal const int SFX_FMAN_LANDING          = 39;
    internal const int SFX_FMAN_PICKUP           = 40;
    internal const int SFX_FMAN_PUTDOWN          = 41;
    internal const int SFX_FMAN_THROW            = 42;
    internal const int SFX_FMAN_WAKEUP           = 43;
    internal const int SFX_FOOTSTEP_1            = 44;
    internal const int SFX_FOOTSTEP_2            = 45;
    internal const int SFX_FOOTSTEP_3            = 46;
    internal const int SFX_FOOTSTEP_4            = 47;
    internal const int SFX_FOOTSTEP_5            = 48;
    internal const int SFX_FOOTSTEP_6            = 49;
    internal const int SFX_FOOTSTEP_7            = 50;
    internal const int SFX_FUNZ_BOUNCE_1         = 51;
    internal const int SFX_FUNZ_BOUNCE_2         = 52;
    internal const int SFX_FUNZ_CELEBRATE        = 53;
    internal const int SFX_FUNZ_DEATH            = 54;
    internal const int SFX_FUNZ_FINGER_CLICK     = 55;
    internal const int SFX_FUNZ_PICKUP           = 56;
    internal const int SFX_FUNZ_USE_OBJECT       = 57;
    internal const int SFX_HELICOPTER            = 58;
    internal const int SFX_ROBOT_ALERT           = 59;
    internal const int SFX_ROBOT_INTERMITTENT_1  = 60;
    internal const int SFX_ROBOT_INTERMITTENT_2  = 61;
    internal const int SFX_ROBOT_INTERMITTENT_3  = 62;
    internal const int SFX_ROBOT_INTERMITTENT_4  = 63;
    internal const int SFX_ROBOT_KILL            = 64;
    internal const int SFX_ROBOT_LAND            = 65;
    internal const int SFX_SCREEB_BOUNCE_1       = 66;
    internal const int SFX_SCREEB_BOUNCE_2       = 67;
    internal const int SFX_SCREEB_CELEBRATE      = 68;
    internal const int SFX_SCREEB_DEATH	         = 69;
    internal const int SFX_SCREEB_TURN_FALL      = 70;
    internal const int SFX_TELEPORTER            = 71;
    internal const int SFX_SHUTTER_CLOSE         = 72;
    internal const int SFX_SHUTTER_OPEN          = 73;
    internal const int SFX_TWONK_BOUNCE_1        = 74;
    internal const int SFX_TWONK_BOUNCE_2        = 75;
    internal const int SFX_TWONK_CELEBRATE       = 76;
    internal const int SFX_TWONK_DEATH           = 77;
    internal const int SFX_TWONK_TURN            = 78;
    internal const int SFX_WATER_FLOOD           = 79;
    internal const int SFX_WATER_SPLASH          = 80;
    internal const int SFX_WOOD_BREAK            = 81;
    internal const int SFX_WOOD_CREAK            = 82;
    internal const int SFX_LAND_PILLOW           = 83;
    internal const int SFX_EXTINGUISHER_BOUNCE_1 = 84;
    internal const int SFX_EXTINGUISHER_BOUNCE_2 = 85;
    internal const int SFX_EXTINGUISHER_BOUNCE_3 = 86;
    internal const int SFX_PACHINKO_BOUNCE_1     = 87;
    internal const int SFX_PACHINKO_BOUNCE_2     = 88;
    internal const int SFX_PACHINKO_BOUNCE_3     = 89;
    internal const int SFX_KEY_BOUNCE_1          = 90;
    internal const int SFX_KEY_BOUNCE_2          = 91;
    internal const int SFX_KEY_BOUNCE_3          = 92;
    internal const int SFX_KEY_UNLOCKS_DOOR      = 93;
    internal const int SFX_REWIND                = 94;
    internal const int SFX_CAPTION_APPEARS       = 95;
    internal const int SFX_GRIM_REAPER		     = 96;
    internal const int SFX_FUNZ_THROWN_1	     = 97;
    internal const int SFX_FUNZ_THROWN_2	     = 98;
    internal const int SFX_TWONK_THROWN_1	     = 99;
    internal const int SFX_TWONK_THROWN_2	     = 100;
    internal const int SFX_SCREEB_THROWN_1	     = 101;
    internal const int SFX_SCREEB_THROWN_2	     = 102;
    #endregion
    #region >> TOUCH CONTROLS

	internal const int TOUCH_CENTRE_REGION					= 50;
    #endregion
    #region >> TOUCH BOXES

    //TBOXS stands for 'Touch Boxes'
    //These constants represent the indicies to the variables you can access for any
    //touch box.

    internal const int TBOX_REF = 0;
    /// <summary>
    /// After the reference, each touch box holds two corners, (X, Y) and (X2, Y2). NUM_TBOX_VARS
    /// (5) is the row length.
    /// </summary>
    internal const int TBOX_X = 1;
    internal const int TBOX_Y = 2;
    internal const int TBOX_X2 = 3;
    internal const int TBOX_Y2 = 4;
    internal const int NUM_TBOX_VARS = 5;

    //These constants are the indicies into the main tBoxs array, so if you want
    //to access a value in the array, use tbox...[TBREF_WHICHEVER][TBOX_?]

    internal const int TBREF_SLIDER = 0;
    internal const int TBREF_UP_ARROW = 1;
    internal const int TBREF_DOWN_ARROW = 2;
    /// <summary>
    /// Menu boxes take rows 3..12, so TBREF_MENU_n is 3 + n. There are ten of them, fewer than
    /// MAX_MENU_ITEMS (16).
    /// </summary>
    internal const int TBREF_MENU_0 = 3;
    internal const int TBREF_MENU_1 = 4;
    internal const int TBREF_MENU_2 = 5;
    internal const int TBREF_MENU_3 = 6;
    internal const int TBREF_MENU_4 = 7;
    internal const int TBREF_MENU_5 = 8;
    internal const int TBREF_MENU_6 = 9;
    internal const int TBREF_MENU_7 = 10;
    internal const int TBREF_MENU_8 = 11;
    internal const int TBREF_MENU_9 = 12;
    /// <summary>
    /// There are 13 rows, indexed 0..12.
    /// </summary>
    internal const int NUM_TBOXS = 13;

    //This is NOT the last.  Its the dummy index, used for invalid or un-IDed tboxes
    internal const int TBREF_DUMMY = 12;
	#endregion
    #region >> MIDP

    /// <summary>
    /// 50 ms × 20 ticks = 1000 ms. These two are written separately and must be changed together.
    /// DONT_CATCH_TIME and BLOCK_FALL_TIME are counted in these ticks.
    /// </summary>
    internal const int MILLIS_PER_TICK	= 50;
    internal const int TICKS_PER_SEC	= 20;

    internal const int MAX_MENU_ITEMS	= 16;						// MAXIMUM NUMBER OF ITEMS IN ANY GIVEN MENU

    internal const int SOFTFRAMES			= 40;						// FAKED FRAMECOUNT IN APPLET

    // Other things
    internal const int MAX_DOUBLETAP_TIME	= 400;
    internal const long NO_HIDE_NOTIFY_TIME	= 6000;
	#endregion
    #region >> EDITABLE STRINGS

    internal const int EDIT_TAPTIME			= 1000;
    internal const int EDIT_TYPE_TEXT		= 0x00;
    internal const int EDIT_TYPE_NUMERIC	= 0x01;
    #endregion
    #region >> LOADING CONSTANTS

	// LOAD STATES
	//

    internal const int LS_LOADED		= 0x01;
    /// <summary>
    /// Load states are bits, so one value can hold several. For example, REQUIRED | PERMANENT is 6,
    /// and 7 once LOADED is added.
    /// </summary>
    internal const int LS_REQUIRED		= 0x02;
    internal const int LS_PERMANENT		= 0x04;
	#endregion
    #region >> GRAPHIC CONSTANTS / LIST

    internal const int GFX_PLACEHOLDER                  =   0;
    /// <summary>
    /// GFX ids are not IMG ids: GFX_TITLE is 1 here while IMG_TITLE is 6. The two lists also differ
    /// in length (152 against 182).
    /// </summary>
    internal const int GFX_TITLE                        =   1;
    internal const int GFX_SPLASH1                      =   2;
    internal const int GFX_LEVEL_END                    =   3;
    internal const int GFX_LEVEL_LIGHTS                 =   4;
    internal const int GFX_MENU_BG                      =   5;
    internal const int GFX_MENU_CLOUD                   =   6;
    internal const int GFX_MENU_SUN                     =   7;
    internal const int GFX_ARROWS                       =   8;
    internal const int GFX_BACKGROUND                   =   9;
    internal const int GFX_GENERIC                      =  10;
    internal const int GFX_BLOCKS                       =  11;
    internal const int GFX_FLOORS                       =  12;
    internal const int GFX_LADDERS                      =  13;
    internal const int GFX_FIREMAN                      =  14;
    internal const int GFX_TWONK                        =  15;
    internal const int GFX_SCREEB                       =  16;
    internal const int GFX_FUNZEE                       =  17;
    internal const int GFX_ELECTROCUTED                 =  18;
    internal const int GFX_BURNED                       =  19;
    internal const int GFX_FIRE                         =  20;
    internal const int GFX_EXTINGUISHER                 =  21;
    internal const int GFX_DOOR                         =  22;
    internal const int GFX_DOORKEY                      =  23;
    internal const int GFX_EXIT                         =  24;
    internal const int GFX_WATER                        =  25;
    internal const int GFX_FLAMES                       =  26;
    internal const int GFX_ROBOT                        =  27;
    internal const int GFX_BOMB                         =  28;
    internal const int GFX_STICKY_BOMB                  =  29;
    internal const int GFX_CHEMICALS                    =  30;
    internal const int GFX_BOUNCY_MATT                  =  31;
    internal const int GFX_SAFETY_MATT                  =  32;
    internal const int GFX_SWITCHES                     =  33;
    internal const int GFX_SHUTTER_HORI                 =  34;
    internal const int GFX_SHUTTER_HORI_R               =  35;
    internal const int GFX_SHUTTER_VERT                 =  36;
    internal const int GFX_ELEVATOR                     =  37;
    internal const int GFX_MINE                         =  38;
    internal const int GFX_EXPLOSION                    =  39;
    internal const int GFX_EXPLOSION_SMALL              =  40;
    internal const int GFX_SMOKE                        =  41;
    internal const int GFX_IMPACT                       =  42;
    internal const int GFX_DEBRIS_GLASS                 =  43;
    internal const int GFX_DEBRIS_GLASS_SMALL           =  44;
    internal const int GFX_DEBRIS_CONCRETE              =  45;
    internal const int GFX_DEBRIS_WOOD                  =  46;
    internal const int GFX_DEBRIS_WOOD_SMALL            =  47;
    internal const int GFX_BOMB_FUSE                    =  48;
    internal const int GFX_FEATHERS                     =  49;
    internal const int GFX_POINTER                      =  50;
    internal const int GFX_PACHINKO                     =  51;
    internal const int GFX_COIN                         =  52;
    internal const int GFX_WEE_SKULL                    =  53;
    internal const int GFX_WEE_SMILEY                   =  54;
    internal const int GFX_LOOK_AROUND                  =  55;
    internal const int GFX_SWITCH_LETTERS               =  56;
    internal const int GFX_TOUCH_ICONS                  =  57;
    internal const int GFX_TOUCH_ARROW                  =  58;
    internal const int GFX_TOUCH_ARC                    =  59;
    internal const int GFX_TOUCH_CIRCLES                =  60;
    internal const int GFX_MINITILES                    =  61;
    internal const int GFX_MAP_BACK                     =  62;
    internal const int GFX_MAP_BOMB                     =  63;
    internal const int GFX_MAP_CHEMICALS                =  64;
    internal const int GFX_MAP_DOOR                     =  65;
    internal const int GFX_MAP_ELEVATOR                 =  66;
    internal const int GFX_MAP_EXTINGUISHER             =  67;
    internal const int GFX_MAP_FIRE                     =  68;
    internal const int GFX_MAP_FIREDUDE                 =  69;
    internal const int GFX_MAP_FUNZEE                   =  70;
    internal const int GFX_MAP_HORI_SHUTTER             =  71;
    internal const int GFX_MAP_KEY                      =  72;
    internal const int GFX_MAP_MATTRESS                 =  73;
    internal const int GFX_MAP_PILLOW                   =  74;
    internal const int GFX_MAP_ROBOT                    =  75;
    internal const int GFX_MAP_SCREEB                   =  76;
    internal const int GFX_MAP_STICKY_BOMB              =  77;
    internal const int GFX_MAP_SWITCH_BLUE              =  78;
    internal const int GFX_MAP_SWITCH_GREEN             =  79;
    internal const int GFX_MAP_SWITCH_PURPLE            =  80;
    internal const int GFX_MAP_SWITCH_RED               =  81;
    internal const int GFX_MAP_TWONK                    =  82;
    internal const int GFX_MAP_VERT_SHUTTER             =  83;
    internal const int GFX_MAP_EXITDOOR                 =  84;
    internal const int GFX_MAP_MINE                     =  85;
    internal const int GFX_MAP_COIN                     =  86;
    internal const int GFX_MAP_PACHINKO                 =  87;
    internal const int GFX_RB_ARROW                     =  88;
    internal const int GFX_RB_CLOCK                     =  89;
    internal const int GFX_RB_BARS                      =  90;
    internal const int GFX_RB_DEATH                     =  91;
    internal const int GFX_ISLAND                       =  92;
    internal const int GFX_ARMYBASE                     =  93;
    internal const int GFX_ARMYBASE_FLAGS               =  94;
    internal const int GFX_TRAINING_CAMP                =  95;
    internal const int GFX_LIGHTS_BLUE                  =  96;
    internal const int GFX_LIGHTS_RED                   =  97;
    internal const int GFX_DEATHTRAP                    =  98;
    internal const int GFX_BLIMPYS                      =  99;
    internal const int GFX_RESEARCH                     = 100;
    internal const int GFX_RADAR                        = 101;
    internal const int GFX_PIMLICO                      = 102;
    internal const int GFX_BUILD_O                      = 103;
    internal const int GFX_BUILD_Y                      = 104;
    internal const int GFX_TREE                         = 105;
    internal const int GFX_SPIKE                        = 106;
    internal const int GFX_STARS                        = 107;
    internal const int GFX_SELECT_DUDE                  = 108;
    internal const int GFX_LEVEL_ARMY                   = 109;
    internal const int GFX_LEVEL_BLIMPY                 = 110;
    internal const int GFX_LEVEL_DEATHTRAP              = 111;
    internal const int GFX_LEVEL_PIMLICO                = 112;
    internal const int GFX_LEVEL_RESEARCH               = 113;
    internal const int GFX_LEVEL_TRAINING               = 114;
    internal const int GFX_LEVEL_TUTORIAL               = 115;
    internal const int GFX_LEVEL_BONUS                  = 116;
    internal const int GFX_LEVEL_DANGER                 = 117;
    internal const int GFX_MEDAL_BRONZE                 = 118;
    internal const int GFX_MEDAL_SILVER                 = 119;
    internal const int GFX_MEDAL_GOLD                   = 120;
    internal const int GFX_ROSETTE                      = 121;
    internal const int GFX_PANICROOM                    = 122;
    internal const int GFX_LOCKED                       = 123;
    internal const int GFX_MEDAL_ICONS                  = 124;
    internal const int GFX_SHIPS                        = 125;
    internal const int GFX_BUOYS                        = 126;
    internal const int GFX_DOLPHIN                      = 127;
    internal const int GFX_FURNITURE                    = 128;
    internal const int GFX_HELI                         = 129;
    internal const int GFX_WINSCREEN                    = 130;
    internal const int GFX_TOUCH_BUBBLE                 = 131;
    internal const int GFX_BUTTON_MENU                  = 132;
    internal const int GFX_BUTTON_TICK                  = 133;
    internal const int GFX_BUTTON_CROSS                 = 134;
    internal const int GFX_BUTTON_PLAY                  = 135;
    internal const int GFX_BUTTON_PAUSE                 = 136;
    internal const int GFX_BUTTON_LOOK                  = 137;
    internal const int GFX_BUTTON_REWIND                = 138;
    internal const int GFX_CLOUD_REFLECT                = 139;
    internal const int GFX_BIG_MEDAL_BRONZE             = 140;
    internal const int GFX_BIG_MEDAL_SILVER             = 141;
    internal const int GFX_BIG_MEDAL_GOLD               = 142;
    internal const int GFX_BIG_ROSETTE                  = 143;
    internal const int GFX_WEE_THUMBS                   = 144;
    internal const int GFX_WATER_FILL                   = 145;
    internal const int GFX_INTRO_BORDER                 = 146;
    internal const int GFX_VOLUME_BAR                   = 147;
    internal const int GFX_VOLUME_SLIDER                = 148;
    internal const int GFX_TICK_BOX                     = 149;
    internal const int GFX_TICK                         = 150;
    internal const int GFX_WINSPRITES                   = 151;

    // SPECIAL DIRECT INDEXING CONSTANTS
    internal const int GFX_SPARK                        = 999;
    /// <summary>
    /// GFX_SPARK and GFX_FIREBABY share 999, far beyond NUM_GFXS (152). A table sized by NUM_GFXS
    /// cannot be indexed with them, and completeMedal starts out holding this value.
    /// </summary>
    internal const int GFX_FIREBABY                     = 999;
    /// <summary>
    /// This is one past GFX_WINSPRITES (151). A new graphic takes 152 and raises this count.
    /// </summary>
    internal const int NUM_GFXS                         = 152;
	#endregion
	#region >> COLOURS

    //
    // -- COMMON FIXED PT COLOURS
    //

    // MASK AND MANTISSA 
    internal const int MASK_FFF				= ~0xFFF;
    /// <summary>
    /// 0xFF000000 is larger than int.MaxValue, so it needs unchecked to become the int -16777216.
    /// It sets only the top byte, which in a 32-bit ARGB colour of the kind System.Drawing uses is
    /// full alpha.
    /// </summary>
    internal const int ALPHA				= unchecked((int)0xFF000000);
    /// <summary>
    /// Coordinates and speeds use 8-bit fixed point: the low 8 bits are the fraction. MANTISSA_ONE
    /// is 256, MANTISSA_TWO 512 and MANTISSA_HALF 128, so 3.5 px is stored as 896. Changing
    /// MANTISSA rescales every value built from these, including SIZE_ROLLBACK_BUFFERS and
    /// GFXCOORDSHIFT.
    /// </summary>
    internal const int MANTISSA				= 8;
    internal const int MANTISSA_ONE			= (0x01 << MANTISSA);
    internal const int MANTISSA_TWO			= (0x02 << MANTISSA);
    internal const int MANTISSA_HALF		= (MANTISSA_ONE >> 1);
    /// <summary>
    /// MANTISSA_MASK is 255 and keeps only the fraction. For example, 896 &amp; 255 = 128, the half
    /// pixel, and 896 &gt;&gt; MANTISSA = 3, the whole part.
    /// </summary>
    internal const int MANTISSA_MASK		= (MANTISSA_ONE - 1);
	#endregion
	#region >> GAMEPLAY STUFF
	
    /// <summary>
    /// Level flags start at bit 16, leaving the low 16 bits clear of them. Bits 16..23 are taken,
    /// so LEVEL_TUTORIAL | LEVEL_INTRO = 65536 + 8388608 = 8454144.
    /// </summary>
    internal const int LEVEL_TUTORIAL     = (1 << 16);    // tutorial level
    internal const int LEVEL_BONUS        = (1 << 17);    // bonus level
    internal const int LEVEL_DANGER       = (1 << 18);    // danger level
    internal const int LEVEL_PANIC        = (1 << 19);    // panic level
    internal const int LEVEL_HAS_SCORE    = (1 << 20);    // level has multi-main-character score
    internal const int LEVEL_HAS_TIMER    = (1 << 21);    // level has timer counting down rather than up
    internal const int LEVEL_HAS_TIMELIMIT= (1 << 22);    // level has timer counting down rather than up
    internal const int LEVEL_INTRO        = (1 << 23);    // level has intro text to read

	internal const int MAX_SPLASH_SCREENS		= 2;	// NUMBER OF LOGOS ON OPENING SPLASH SCREEN
	internal const int ABOUTSCROLLSPEED			= 2;
	internal const int SCROLLSPEED				= 4;	// APPLIED EVERY FRAME HORIZONTALLY

    /// <summary>
    /// Font ids run 0..4 and NUM_FONTS is one past them. TXTSCREEN_FONT is not a sixth font; it
    /// reuses SMLFONT (0).
    /// </summary>
    internal const int SMLFONT							= 0;
    internal const int LRGFONT							= 1;
    internal const int LRGFONT_RED						= 2;
    internal const int MENUFONT							= 3;
    internal const int MENUFONT_RED						= 4;
    internal const int NUM_FONTS						= 5;
    internal const int TXTSCREEN_FONT					= 0;
							
	internal const int EXIT_TIME						= 5000;
	
	/// <summary>
	/// Public constants are copied into each use when code is built. Another assembly keeps the old
	/// value until it is rebuilt against the new one.
	/// </summary>
	public const int TIME_INTRO_MINIMUM = 4000;
	public const int TIME_SPLASH_MINIMUM = 2000;
	public const int TIME_OUTRO_MINIMUM = 4000;

	internal const int FONT_SML_CHARSPACE				= -3;
    internal const int FONT_SML_LINESPACE				= -1;
    internal const int FONT_LRG_CHARSPACE				= -2;
    internal const int FONT_LRG_LINESPACE				= -6;
    internal const int FONT_GAME_CHARSPACE				= -2;

    internal const int SOFT_YOFF						= 31;
    internal const int SOFT_YOFF_SML					= 20;

    internal const int HORIZON							= 162;
    internal const int MAX_NUM_PATHS					= 16;
    internal const int MAX_NUM_NODES					= 24;
    internal const int MAX_NUM_NETNODES					= 50;							// MAXIMUM NUMBER OF INDEPENDENTLY CONTROLLED NODES FROM SCRIPT FILE
    /// <summary>
    /// Node rows hold X, Y and FLAGS, three values each.
    /// </summary>
    internal const int NODE_X							= 0;
    internal const int NODE_Y							= 1;
    internal const int NODE_FLAGS						= 2;
    internal const int NUM_NODE_PARAMS					= 3;
    #endregion
    #region >> MAP CONSTANTS

    /// <summary>
    /// Drawing positions come from fixed-point coordinates shifted right by this amount. For
    /// example, 4096 &gt;&gt; 8 = 16 px, one tile.
    /// </summary>
    internal const int GFXCOORDSHIFT					= MANTISSA;
    /// <summary>
    /// TILE_SIZE and TILE_SHIFT are written out separately, so TILE_SIZE must stay 1 &lt;&lt;
    /// TILE_SHIFT. TILE_MASK, COLLISION_BLOCK, TRAJECTORY_*, FIREMAN_HEIGHT and COORD2TILE all
    /// follow from it.
    /// </summary>
    internal const int TILE_SIZE						= 1 << 4;
    internal const int TILE_SHIFT						= 4;
    
    internal const int ICON_BUTTON_W                    = 43;
    internal const int ICON_BUTTON_H                    = 25;
    internal const int ICON_BUTTON_EDGE                 = 4;

    /// <summary>
    /// TILE_MASK is 15, the position inside a tile. For example, pixel 37 is 37 &gt;&gt; 4 = tile
    /// 2, and 37 &amp; 15 = 5 px into it.
    /// </summary>
    internal const int TILE_MASK						= (TILE_SIZE - 1);
    internal const int MINIMAP_SIZE						= 8;
    /// <summary>
    /// This equals MANTISSA + TILE_SHIFT (8 + 4): a fixed-point coordinate shifted right by 12
    /// gives its tile. MASK_FFF (~0xFFF) clears the same 12 bits to snap to the tile's corner. For
    /// example, 5000 &gt;&gt; 12 = 1 and 5000 &amp; MASK_FFF = 4096. If TILE_SIZE or MANTISSA
    /// changes, this and MASK_FFF must change with them.
    /// </summary>
    internal const int COORD2TILE						= 12;
    internal const int SCRIPTCOORDSHIFT					= 8;							// THIS ALLOWS UP TO 2^^16 WIDE MAPS BEFORE POSSIBLE OVERFLOW
    internal const int DEATH_DROP						= 20224;						// SAME AS 79 BY MANTISSA, FOR WHEN OUT OF MAP SAFETY LIMITS		
    #endregion
    #region >> MAP TILE CONSTANTS

    internal const int MAP_MAX_X_SIZE					= 56;
    internal const int MAP_MAX_Y_SIZE					= 40;
    internal const int BGD_MAX_X_SIZE					= 32;							// NUMBER OF X TILES THAT FIT HORIZONTALLY ON A LEVEL
    internal const int BGD_MAX_Y_SIZE					= 32;

    internal const int MAX_NUM_OBJS						= 64;
    internal const int MAX_NUM_BUCKETS					= 24;

    internal const int BUCKET_SMOKE						= 21;
    internal const int BUCKET_DEATHDROP					= 22;
    // -- BUCKETS IMPLEMENTATION

    internal const int BUCKET_SHIFT						= 2;							// 2^2 = 4
    /// <summary>
    /// BUCKET_MASK must stay (1 &lt;&lt; BUCKET_SHIFT) - 1, which is 3, for the shift and mask to
    /// split a value cleanly. For example, 13 &gt;&gt; 2 = 3 and 13 &amp; 3 = 1.
    /// </summary>
    internal const int BUCKET_MASK						= 3;
        
    // These are the tiles that the map constant refers to
    internal const int NUM_TILES					= 208;
                                                
    #endregion
    #region >> DARWIN STUFF

    /// <summary>
    /// All carry and throw offsets are in fixed point. 20 * 256 = 5120 is 20 px, CARRY_SNAP 768 is
    /// 3 px, and THROW_OFFSET 3072 is 12 px. A zero entry keeps the multiply so that all of them
    /// scale together if MANTISSA changes.
    /// </summary>
    internal const int CARRY_HEIGHT_DARWIN          = 20*MANTISSA_ONE;
    internal const int CARRY_OFFSET_DARWIN          = 0*MANTISSA_ONE;

    internal const int CARRY_HEIGHT_OBJ             = 13*MANTISSA_ONE;
    internal const int CARRY_OFFSET_OBJ             = 3*MANTISSA_ONE;

    internal const int CARRY_SNAP			        = 3*MANTISSA_ONE;

    internal const int THROW_HEIGHT                 = 0*MANTISSA_ONE;
    internal const int THROW_OFFSET                 = 12*MANTISSA_ONE;
    #endregion
    #region >> OBJECT STRUCTURE

    /// <summary>
    /// Each object is one int row of NUM_OBJVARS (31) slots addressed by these indices. A new field
    /// takes 31 and raises NUM_OBJVARS; an inserted one would shift every later index.
    /// </summary>
    internal const int OBJ_TYPE						= 0;
    // not component, used for visualization    
    internal const int OBJ_SUBTYPE					= 1;
    internal const int OBJ_STATE					= 2;
    internal const int OBJ_NEXT						= 3;						// used for changing lists
    // spatial components
    internal const int OBJ_X						= 4;
    internal const int OBJ_Y						= 5;
    internal const int OBJ_DIR						= 6;
    internal const int OBJ_SPEED					= 7;
    internal const int OBJ_FRAME                    = 8;
    internal const int OBJ_FLAGS					= 9;
    internal const int OBJ_COUNT					= 10;
    internal const int OBJ_MAX_Y					= 11;
    internal const int OBJ_BUCKETLIST				= 12;
    // script components
    internal const int OBJ_GROUP					= 13;
    internal const int OBJ_TARGET					= 14;
    internal const int OBJ_MSG_SENT					= 15;
    internal const int OBJ_CARRY_LINK				= 16;
    internal const int OBJ_CARRY_TYPE				= 17;
    internal const int OBJ_SPEED_X                  = 18;
    internal const int OBJ_SPEED_Y                  = 19;
    internal const int OBJ_REGION					= 20;
    internal const int OBJ_ROLLBACK_INDEX           = 21;

    // Animation struct members
    internal const int OBJ_ANIM1_SEQ					= 22;
    /// <summary>
    /// The animation state is eight consecutive slots, 22..29, starting at OBJ_ANIM1_SEQ.
    /// </summary>
    internal const int OBJ_ANIM1_INDEX					= 23;
    internal const int OBJ_ANIM1_GFX					= 24;
    internal const int OBJ_ANIM1_FRAME					= 25;
    internal const int OBJ_ANIM1_XOFF					= 26;
    internal const int OBJ_ANIM1_YOFF					= 27;
    internal const int OBJ_ANIM1_DUR					= 28;
    internal const int OBJ_ANIM1_FLAGS					= 29;

    internal const int OBJ_TIMER						= 30;
    /// <summary>
    /// This is one past OBJ_TIMER (30). It is the length of each obj row.
    /// </summary>
    internal const int NUM_OBJVARS						= 31;

    /// <summary>
    /// Per-type property rows hold NUM_OBJPROPS (7) values, indexed 0..6.
    /// </summary>
    internal const int OBJPROP_SIZE						= 0;
    internal const int OBJPROP_HEIGHT					= 1;
    internal const int OBJPROP_DRAW						= 2;
    internal const int OBJPROP_GFX						= 3;
    internal const int OBJPROP_MAP						= 4;
    internal const int OBJPROP_ANIM						= 5;
    internal const int OBJPROP_FLAGS					= 6;
    internal const int NUM_OBJPROPS						= 7;
	#endregion
	#region >> OBJECT FLAGS
	
    /// <summary>
    /// Object flags are single bits of an int, up to bit 30. Bits 4, 19, 21, 22, 26 and 27 are
    /// free. A flag at bit 31 would make the flags word negative.
    /// </summary>
    internal const int OBJFLAG_NONE						= (0);
    internal const int OBJFLAG_KILL						= (1 <<  0);
    internal const int OBJFLAG_DONTDEACT				= (1 <<  1);
    internal const int OBJFLAG_FLIP_LOGIC				= (1 <<  2);				// USED FOR CHANGING AI X/Y DIRECTIONAL SPEEDS FOR ROBOT RE: PACHINKO SPAWN
    internal const int OBJFLAG_DRAW_ID					= (1 <<  3);				// OVERLAY SEQUENCE NUMBER AND SPEED VALUES
    internal const int OBJFLAG_XFLIP					= (1 <<  5);
    internal const int OBJFLAG_SETUP					= (1 <<  6);
    internal const int OBJFLAG_CAN_BREAK_GLASS			= (1 <<  7);
    internal const int OBJFLAG_USE_ANIMS				= (1 <<  8);
    internal const int OBJFLAG_DARWIN					= (1 <<  9);
    internal const int OBJFLAG_NOCOL					= (1 << 10);
    internal const int OBJFLAG_CAN_PICKUP               = (1 << 11);
    internal const int OBJFLAG_FIXED					= (1 << 12);				// CAN'T BE MOVED BY ROSTER
    internal const int OBJFLAG_DONTFREEZE				= (1 << 13);
    internal const int OBJFLAG_SETTLE					= (1 << 14);				// X MOVEMENT RESOLVED BEFORE OTHER Y RESOLUTION COMPLETE
    internal const int OBJFLAG_HITWALL					= (1 << 15);
    internal const int OBJFLAG_ACTIVATED				= (1 << 16);				// SCRIPT ACTIVATION
    internal const int OBJFLAG_ONLYLOCAL				= (1 << 17);
    internal const int OBJFLAG_RUN						= (1 << 18);
    internal const int OBJFLAG_MOVING					= (1 << 20);
    internal const int OBJFLAG_DONT_CATCH_ME			= (1 << 23);
    internal const int OBJFLAG_STILL_IN_RANGE			= (1 << 24);
    internal const int OBJFLAG_BOUNCED                  = (1 << 25);
    internal const int OBJFLAG_KILL_BY_BOMB             = (1 << 28);            // OBJ CAN BE KILLED BY BLAST FROM BOMB
    internal const int OBJFLAG_CAN_FALL                 = (1 << 29);
    internal const int OBJFLAG_DYING					= (1 << 30);
    /// <summary>
    /// 1024 | 8192 | 131072 = 140288.
    /// </summary>
    internal const int OBJFLAG_STD_EFFECT				= (OBJFLAG_NOCOL | OBJFLAG_DONTFREEZE | OBJFLAG_ONLYLOCAL);
    /// <summary>
    /// This adds up to 805323138. Unlike the carriable set it includes DONTDEACT and KILL_BY_BOMB,
    /// and it does not include CAN_PICKUP.
    /// </summary>
    internal const int OBJFLAG_STD_PERSON				= (OBJFLAG_DONTDEACT | OBJFLAG_CAN_BREAK_GLASS | OBJFLAG_USE_ANIMS | OBJFLAG_SETTLE | OBJFLAG_KILL_BY_BOMB | OBJFLAG_CAN_FALL);
    /// <summary>
    /// 128 | 256 | 2048 | 16384 | 536870912 = 536889728. This is the only standard set with
    /// CAN_PICKUP.
    /// </summary>
    internal const int OBJFLAG_STD_CARRIABLE			= (OBJFLAG_CAN_BREAK_GLASS | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_PICKUP | OBJFLAG_SETTLE | OBJFLAG_CAN_FALL);



    // OBJECT types
    internal const int OBJTYPE_NONE						=  0;
    /// <summary>
    /// Object type ids run 0..36 and NUM_OBJTYPES is one past them. The alias lines below add
    /// names, not ids.
    /// </summary>
    internal const int OBJTYPE_TRAJ_LINE				=  1;
    internal const int OBJTYPE_FIREBABY					=  2;
    internal const int OBJTYPE_SWITCH_HOLD				=  3;
    internal const int OBJTYPE_SWITCH_SINGLE			=  4;
    internal const int OBJTYPE_SWITCH_TIMED				=  5;
    internal const int OBJTYPE_SWITCH_TOGGLE			=  6;
    internal const int OBJTYPE_SECURITY_SHUTTER_VERT	=  7;
    internal const int OBJTYPE_SECURITY_SHUTTER_HORI	=  8;
    internal const int OBJTYPE_SECURITY_SHUTTER_HORI_R	=  9;
    /// <summary>
    /// These repeat 8 and 9 from the two lines above. Either pair of names can be used, but not
    /// both in one switch.
    /// </summary>
    internal const int OBJTYPE_SECURITY_SHUTTER_HORI_LEFT=  8;
    internal const int OBJTYPE_SECURITY_SHUTTER_HORI_RIGHT=  9;
    internal const int OBJTYPE_FIREMAN					= 10;
    internal const int OBJTYPE_TWONK					= 11;
    internal const int OBJTYPE_SCREEB					= 12;
    internal const int OBJTYPE_FUNZEE					= 13;
    internal const int OBJTYPE_ROBOT					= 14;
    internal const int OBJTYPE_EXTINGUISHER				= 15;
    internal const int OBJTYPE_BOMB						= 16;
    internal const int OBJTYPE_BOMB_STICKY				= 17;
    internal const int OBJTYPE_CHEMICALS				= 18;
    internal const int OBJTYPE_DOOR_KEY					= 19;
    internal const int OBJTYPE_PACHINKO					= 20;
    internal const int OBJTYPE_COIN						= 21;
    internal const int OBJTYPE_MINE						= 22;
    internal const int OBJTYPE_BOUNCEY_MATTRESS			= 23;
    internal const int OBJTYPE_SAFETY_MATTRESS			= 24;
    internal const int OBJTYPE_DOOR						= 25;
    internal const int OBJTYPE_TELEPORTER				= 26;
    internal const int OBJTYPE_FIRE						= 27;
    internal const int OBJTYPE_EXIT						= 28;
    internal const int OBJTYPE_HAZARD_WATER				= 29;
    internal const int OBJTYPE_HAZARD_FIRE				= 30;
    internal const int OBJTYPE_EFFECT_ZZ				= 31;
    internal const int OBJTYPE_EFFECT_TXT				= 32;
    internal const int OBJTYPE_EFFECT_LETTER			= 33;
    internal const int OBJTYPE_EFFECT_DIGITS			= 34;
    internal const int OBJTYPE_ARROW					= 35;
    internal const int OBJTYPE_EXPLOSION				= 36;
    internal const int NUM_OBJTYPES						= 37;

   // "alternative" names to match collision logic vs. media
    internal const int OBJTYPE_FIRE_BIG					= OBJTYPE_FIRE;
    /// <summary>
    /// Aliases are the same compile-time value as their target: OBJTYPE_VICTIM and OBJTYPE_DARWIN
    /// are both 11, OBJTYPE_TWONK. A type test against either matches twonks only, not screebs (12)
    /// or funzees (13). A switch cannot list an alias and its target as separate cases.
    /// </summary>
    internal const int OBJTYPE_FIRE_SMALL				= OBJTYPE_FIRE;
    internal const int OBJTYPE_VICTIM					= OBJTYPE_TWONK;
    internal const int OBJTYPE_DARWIN					= OBJTYPE_TWONK;
    internal const int OBJTYPE_LIFT						= OBJTYPE_TELEPORTER;

    /// <summary>
    /// These two are aliases too: OBJTYPE_UNSTABLE is 18 and OBJTYPE_STICKYBOMB is 17.
    /// </summary>
    internal const int OBJTYPE_UNSTABLE					= OBJTYPE_CHEMICALS;
    internal const int OBJTYPE_STICKYBOMB				= OBJTYPE_BOMB_STICKY;

    //OBJ_SUBTYPEs are here
    
    // victim subtypes
    internal const int VICTIM_TWONK						= 0;
    internal const int VICTIM_SCREEB					= 0;
    internal const int VICTIM_FUNZEE					= 0;

    // switch pad subtypes
    internal const int PADTYPE_ONECLICK					= 0;
    /// <summary>
    /// Pad subtypes are numbered differently from the switch object types: ONECLICK 0, TIMED 1,
    /// TOGGLE 2, HOLD 3, against OBJTYPE_SWITCH_HOLD 3, SINGLE 4, TIMED 5, TOGGLE 6. One cannot be
    /// turned into the other by adding an offset.
    /// </summary>
    internal const int PADTYPE_TIMED					= 1;
    internal const int PADTYPE_TOGGLE					= 2;
    internal const int PADTYPE_HOLD						= 3;

    // door subtypes:
    internal const int DOORTYPE_KEY						= 0;
    internal const int DOORTYPE_SWITCH					= 1;

    // fxa smoke subtypes
    internal const int FX_SMOKE_SIMPLE					= 0;						// ANIMATION JUST DOES ITS THING
    internal const int FX_SMOKE_RANDOM					= 1;						// RANDOM FRAME SELECTION WITHIN LOOP STARTING AT SEQ 0
    internal const int FX_SMOKE_MULTIPLE				= 2;						// RANDOM INDEX SELECTION STARTING FROM JUMP 1S
    internal const int FX_EXPLOSION						= 3;

    internal const int PART_SPLASH                      = 0;
    internal const int PART_BLUEPOWER                   = 1;
    internal const int PART_GREENPOWER                  = 2;
    internal const int PART_YELLOWPOWER                 = 3;
    internal const int PART_GREYFLOAT                   = 4;
    internal const int PART_RAIN                        = 5;
    internal const int PART_RAIN2                       = 6;
    internal const int PART_EXPL                        = 7;
    internal const int PART_EXPL2                       = 8;
    internal const int PART_BLOOD                       = 9;
    internal const int PART_IMPACT                      = 10;
	#endregion
	#region >> OBJECT STATES

	// States
	//
	//
	// UNITS UNIVERSAL STATES

    internal const int STATE_INACTIVE						= 32;
    /// <summary>
    /// State numbers are not contiguous. Sleeping starts at 2, the fireman states take 15..20, and
    /// the dead states sit at 30 and 31, with STATE_INACTIVE above them at 32. Nothing uses 1 or
    /// 14.
    /// </summary>
    internal const int STATE_NORMAL							= 0;
    internal const int STATE_DEAD							= 30;											// DEAD
    internal const int STATE_SLEEPING						= 2;
    internal const int STATE_CLIMBING						= 3;
    internal const int STATE_CARRYING						= 4;
    internal const int STATE_AIMING							= 5;                                            // AIM STATE
    internal const int STATE_FLYING							= 6;
    internal const int STATE_DROPPED						= 7;
    internal const int STATE_CARRIED						= 8;
    internal const int STATE_RUN_OFF						= 9;
    internal const int STATE_ACTIVATED						= 10;
    internal const int STATE_CHASING						= 11;
    internal const int STATE_ATTACKING						= 12;
    internal const int STATE_EXITING						= 13;
    internal const int STATE_DEAD_REMOVAL					= 31;											// INLINE DEATH

    //Fireman specific
    internal const int STATE_COMATOSE						= 15;
    /// <summary>
    /// The fireman-only states take 15..20, above the universal states 0..13.
    /// </summary>
    internal const int STATE_AWAKE							= 16;
    internal const int STATE_DEBOUNCE_DROP					= 17;
    internal const int STATE_ACTIVE							= 18;
    internal const int STATE_TELEPORT_FROM					= 19;
    internal const int STATE_TELEPORT_TO					= 20;


	// Animation Sequence Enum
	//
	//
	// -- UNIVERSAL ANIMATION SEQUENCES

	internal const int ANIMSEQ_NONE							= 0;

	// Fireman animations
	internal const int ANIMSEQ_FIREMAN_IDLE					= 1; //IDLE
	/// <summary>
	/// Each creature's sequences form one contiguous block laid out in the order of the ANIM_*
	/// offsets further down, so block start + offset = sequence. The fireman block starts at 1:
	/// ANIM_SLEEP (3) gives 4, which is ANIMSEQ_FIREMAN_SLEEP, and ANIM_DROP (23) gives 24, which
	/// is ANIMSEQ_FIREMAN_DROP. Inserting a sequence anywhere shifts every later block and breaks
	/// that sum for all of them.
	/// </summary>
	internal const int ANIMSEQ_FIREMAN_CELEBRATE			= 2; //CELEBRATE
	internal const int ANIMSEQ_FIREMAN_FALL					= 3; //FALL
	internal const int ANIMSEQ_FIREMAN_SLEEP				= 4; //SLEEP
	internal const int ANIMSEQ_FIREMAN_WAKEUP				= 5; //WAKEUP
	internal const int ANIMSEQ_FIREMAN_TELEPORT				= 6;
	internal const int ANIMSEQ_FIREMAN_THROW				= 7; //THROW
	internal const int ANIMSEQ_FIREMAN_READY_THROW			= 8; //READY_THROW
	internal const int ANIMSEQ_FIREMAN_AIM_IDLE				= 9;
	internal const int ANIMSEQ_FIREMAN_AIM_MOVE				= 10;
	internal const int ANIMSEQ_FIREMAN_RETURN_TO_CARRY		= 11;
	internal const int ANIMSEQ_FIREMAN_JUMP					= 12; //JUMP
	internal const int ANIMSEQ_FIREMAN_RUN					= 13; //WALK
	internal const int ANIMSEQ_FIREMAN_RUN_TURN				= 14; //TURN_LEDGE
	internal const int ANIMSEQ_FIREMAN_TURN_FIRE			= 15; //TURN_FIRE
	internal const int ANIMSEQ_FIREMAN_DIE_FALL				= 16; //DEATH_DROPPED
	internal const int ANIMSEQ_FIREMAN_DIE_BURNED			= 17; //DEATH_BURNED
	internal const int ANIMSEQ_FIREMAN_DIE_DROWNED			= 18; //DEATH_DROWNED
	internal const int ANIMSEQ_FIREMAN_DIE_ELECTROCUTED		= 19; //DEATH_ELECTROCUTED
	internal const int ANIMSEQ_FIREMAN_CLIMB				= 20;
	internal const int ANIMSEQ_FIREMAN_PICKUP				= 21; //PICKED_UP
	internal const int ANIMSEQ_FIREMAN_CARRY_IDLE			= 22; //CARRIED_IDLE
	internal const int ANIMSEQ_FIREMAN_CARRY_MOVE			= 23; //CARRIED_MOVE
	internal const int ANIMSEQ_FIREMAN_DROP					= 24; //DROPPED
	/// <summary>
	/// The twonk block runs 25..43 and uses the shared 0..18 offsets. For example, 25 + ANIM_WALK
	/// (12) = 37 = ANIMSEQ_TWONK_WALK, and 25 + ANIM_DEATH_ELECTROCUTED (18) = 43.
	/// </summary>
	internal const int ANIMSEQ_TWONK_IDLE					= 25; //IDLE
	internal const int ANIMSEQ_TWONK_SAVED_EXIT				= 26; //SAVED_EXIT
	internal const int ANIMSEQ_TWONK_FALL					= 27; //FALL
	internal const int ANIMSEQ_TWONK_PICKED_UP				= 28; //PICKED_UP
	internal const int ANIMSEQ_TWONK_CARRIED_IDLE			= 29; //CARRIED_IDLE
	internal const int ANIMSEQ_TWONK_CARRIED_MOVE			= 30; //CARRIED_MOVE
	internal const int ANIMSEQ_TWONK_DROPPED				= 31; //DROPPED
	internal const int ANIMSEQ_TWONK_READY_THROWN			= 32; //READY_THROWN
	internal const int ANIMSEQ_TWONK_AIMED_IDLE				= 33;
	internal const int ANIMSEQ_TWONK_AIMED_MOVE				= 34;
	internal const int ANIMSEQ_TWONK_RETURN_TO_CARRIED		= 35;
	internal const int ANIMSEQ_TWONK_THROWN					= 36; //THROWN
	internal const int ANIMSEQ_TWONK_WALK					= 37; //WALK
	internal const int ANIMSEQ_TWONK_TURN_LEDGE				= 38; //TURN_LEDGE
	internal const int ANIMSEQ_TWONK_TURN_FIRE				= 39; //TURN_FIRE
	internal const int ANIMSEQ_TWONK_DEATH_DROPPED			= 40; //DEATH_DROPPED
	internal const int ANIMSEQ_TWONK_DEATH_BURNED			= 41; //DEATH_BURNED
	internal const int ANIMSEQ_TWONK_DEATH_DROWNED			= 42; //DEATH_DROWNED
	internal const int ANIMSEQ_TWONK_DEATH_ELECTROCUTED		= 43;	//DEATH_ELECTROCUTED
	/// <summary>
	/// The screeb block runs 44..63. It is one entry longer than the twonk's because of
	/// ANIM_RUN_OFF_EDGE (19): 44 + 19 = 63.
	/// </summary>
	internal const int ANIMSEQ_SCREEB_IDLE					= 44; //IDLE
	internal const int ANIMSEQ_SCREEB_SAVED_EXIT			= 45; //SAVED_EXIT
	internal const int ANIMSEQ_SCREEB_FALL					= 46; //FALL
	internal const int ANIMSEQ_SCREEB_PICKED_UP				= 47; //PICKED_UP
	internal const int ANIMSEQ_SCREEB_CARRIED_IDLE			= 48; //CARRIED_IDLE
	internal const int ANIMSEQ_SCREEB_CARRIED_MOVE			= 49; //CARRIED_MOVE
	internal const int ANIMSEQ_SCREEB_DROPPED				= 50; //DROPPED
	internal const int ANIMSEQ_SCREEB_READY_THROWN			= 51; //READY_THROWN
	internal const int ANIMSEQ_SCREEB_AIMED_IDLE			= 52;
	internal const int ANIMSEQ_SCREEB_AIMED_MOVE			= 53;
	internal const int ANIMSEQ_SCREEB_RETURN_TO_CARRIED		= 54;
	internal const int ANIMSEQ_SCREEB_THROWN				= 55; //THROWN
	internal const int ANIMSEQ_SCREEB_WALK					= 56; //JUMP
	internal const int ANIMSEQ_SCREEB_TURN_LEDGE			= 57; //TURN_LEDGE
	internal const int ANIMSEQ_SCREEB_TURN_FIRE				= 58; //TURN_FIRE
	internal const int ANIMSEQ_SCREEB_DEATH_DROPPED			= 59; //DEATH_DROPPED
	internal const int ANIMSEQ_SCREEB_DEATH_BURNED			= 60; //DEATH_BURNED
	internal const int ANIMSEQ_SCREEB_DEATH_DROWNED			= 61; //DEATH_DROWNED
	internal const int ANIMSEQ_SCREEB_DEATH_ELECTROCUTED	= 62; //DEATH_ELECTROCUTED
	internal const int ANIMSEQ_SCREEB_RUN_OFF_EDGE			= 63; //RUN_OFF_EDGE
	/// <summary>
	/// The funzee block runs 64..87. It uses offset 19 as ANIM_CLIMB and 20..23 for its own
	/// carrying, the same offsets the fireman uses: 64 + ANIM_CLIMB (19) = 83 and 64 + ANIM_DROP
	/// (23) = 87.
	/// </summary>
	internal const int ANIMSEQ_FUNZEE_IDLE					= 64; //IDLE
	internal const int ANIMSEQ_FUNZEE_SAVED_EXIT			= 65; //SAVED_EXIT
	internal const int ANIMSEQ_FUNZEE_FALL					= 66; //FALL
	internal const int ANIMSEQ_FUNZEE_PICKED_UP				= 67; //PICKED_UP
	internal const int ANIMSEQ_FUNZEE_CARRIED_IDLE			= 68; //CARRIED_IDLE
	internal const int ANIMSEQ_FUNZEE_CARRIED_MOVE			= 69; //CARRIED_MOVE
	internal const int ANIMSEQ_FUNZEE_DROPPED				= 70; //DROPPED
	internal const int ANIMSEQ_FUNZEE_READY_THROWN			= 71; //READY_THROWN
	internal const int ANIMSEQ_FUNZEE_AIMED_IDLE			= 72;
	internal const int ANIMSEQ_FUNZEE_AIMED_MOVE			= 73;
	internal const int ANIMSEQ_FUNZEE_RETURN_TO_CARRIED		= 74;
	internal const int ANIMSEQ_FUNZEE_THROWN				= 75; //THROW
	internal const int ANIMSEQ_FUNZEE_WALK					= 76; //WALK
	internal const int ANIMSEQ_FUNZEE_TURN_LEDGE			= 77; //TURN_LEDGE
	internal const int ANIMSEQ_FUNZEE_TURN_FIRE				= 78; //TURN_FIRE
	internal const int ANIMSEQ_FUNZEE_DEATH_DROPPED			= 79; //DEATH_DROPPED
	internal const int ANIMSEQ_FUNZEE_DEATH_BURNED			= 80; //DEATH_BURNED
	internal const int ANIMSEQ_FUNZEE_DEATH_DROWNED			= 81; //DEATH_DROWNED
	internal const int ANIMSEQ_FUNZEE_DEATH_ELECTROCUTED	= 82; //DEATH_ELECTROCUTED
	internal const int ANIMSEQ_FUNZEE_CLIMB					= 83; //CLIMB
	internal const int ANIMSEQ_FUNZEE_PICKUP				= 84;
	internal const int ANIMSEQ_FUNZEE_CARRY_IDLE			= 85;
	internal const int ANIMSEQ_FUNZEE_CARRY_MOVE			= 86;
	internal const int ANIMSEQ_FUNZEE_DROP					= 87;
	internal const int ANIMSEQ_FIREBABY_FALL				= 88;
	internal const int ANIMSEQ_FIREBABY_RUN					= 89;
	internal const int ANIMSEQ_COIN_IDLE					= 90;
	internal const int ANIMSEQ_COIN_COLLECT					= 91;
	/// <summary>
	/// The pachinko block runs 92..103 and follows the 0..11 carriable layout, with ANIM_USE at 1.
	/// So 92 + ANIM_THROWN (11) = 103.
	/// </summary>
	internal const int ANIMSEQ_PACHINKO_IDLE				= 92; //IDLE
	internal const int ANIMSEQ_PACHINKO_USE					= 93; //USE
	internal const int ANIMSEQ_PACHINKO_FALL				= 94; //FALL
	internal const int ANIMSEQ_PACHINKO_PICKED_UP			= 95; //PICKED_UP
	internal const int ANIMSEQ_PACHINKO_CARRIED_IDLE		= 96; //CARRIED_IDLE
	internal const int ANIMSEQ_PACHINKO_CARRIED_MOVE		= 97; //CARRIED_MOVE
	internal const int ANIMSEQ_PACHINKO_DROPPED				= 98; //DROPPED
	internal const int ANIMSEQ_PACHINKO_READY_THROWN		= 99; //READY_THROWN
	internal const int ANIMSEQ_PACHINKO_AIMED_IDLE			= 100; //AIM_IDLE
	internal const int ANIMSEQ_PACHINKO_AIMED_MOVE			= 101; //AIM_MOVE
	internal const int ANIMSEQ_PACHINKO_RETURN_TO_CARRIED	= 102; //RETURN_TO_CARRY
	internal const int ANIMSEQ_PACHINKO_THROWN				= 103; //THROW

	// -- INTELLIGENT OBJECTS

	internal const int ANIMSEQ_ROBOT_IDLE				= 108; //IDLE
	/// <summary>
	/// The robot block starts at 108 and has its own offsets: 1 for death, 2 for fall, and
	/// ANIM_PATROL through ANIM_TAKE_DAMAGE at 3..8. So 108 + ANIM_TAKE_DAMAGE (8) = 116. No name
	/// here uses 104..107.
	/// </summary>
	internal const int ANIMSEQ_ROBOT_DEATH				= 109; //DEATH
	internal const int ANIMSEQ_ROBOT_FALL				= 110; //FALL
	internal const int ANIMSEQ_ROBOT_PATROL				= 111; //PATROL
	internal const int ANIMSEQ_ROBOT_SPOT_PLAYER		= 112; //SPOT_PLAYER
	internal const int ANIMSEQ_ROBOT_LOST_PLAYER		= 113; //LOST_PLAYER
	internal const int ANIMSEQ_ROBOT_ADVANCE			= 114; //ADVANCE
	internal const int ANIMSEQ_ROBOT_ATTACK				= 115; //ATTACK
	internal const int ANIMSEQ_ROBOT_DAMAGED			= 116; //TAKE_DAMAGE
	/// <summary>
	/// The extinguisher block runs 117..128 in the same 0..11 carriable order as the pachinko. 117
	/// + ANIM_THROWN (11) = 128.
	/// </summary>
	internal const int ANIMSEQ_EXTINGUISHER_IDLE		= 117; //IDLE
	internal const int ANIMSEQ_EXTINGUISHER_USE_UP		= 118; //USE_UP
	internal const int ANIMSEQ_EXTINGUISHER_FALL		= 119; //FALL
	internal const int ANIMSEQ_EXTINGUISHER_PICKED_UP	= 120; //PICKED_UP
	internal const int ANIMSEQ_EXTINGUISHER_CARRIED_IDLE= 121; //CARRIED_IDLE
	internal const int ANIMSEQ_EXTINGUISHER_CARRIED_MOVE= 122; //CARRIED_MOVE
	internal const int ANIMSEQ_EXTINGUISHER_DROPPED		= 123; //DROPPED
	internal const int ANIMSEQ_EXTINGUISHER_READY_THROWN= 124; //READY_THROWN
	internal const int ANIMSEQ_EXTINGUISHER_AIMED_IDLE	= 125; //AIM_IDLE
	internal const int ANIMSEQ_EXTINGUISHER_AIMED_MOVE	= 126; //AIM_MOVE
	internal const int ANIMSEQ_EXTINGUISHER_RETURN_TO_CARRIED	= 127; //RETURN_TO_CARRY
	internal const int ANIMSEQ_EXTINGUISHER_THROWN		= 128; //THROW
	/// <summary>
	/// The bomb block runs 129..141. It adds ANIM_FIZZ at offset 12 after the carriable set, so 129
	/// + 12 = 141.
	/// </summary>
	internal const int ANIMSEQ_BOMB_IDLE				= 129; //IDLE
	internal const int ANIMSEQ_BOMB_EXPLODE				= 130; //EXPLODE
	internal const int ANIMSEQ_BOMB_FALL				= 131; //FALL
	internal const int ANIMSEQ_BOMB_PICKED_UP			= 132; //PICKED_UP
	internal const int ANIMSEQ_BOMB_CARRIED_IDLE		= 133; //CARRIED_IDLE
	internal const int ANIMSEQ_BOMB_CARRIED_MOVE		= 134; //CARRIED_MOVE
	internal const int ANIMSEQ_BOMB_DROPPED				= 135; //DROPPED
	internal const int ANIMSEQ_BOMB_READY_THROWN		= 136; //READY_THROWN
	internal const int ANIMSEQ_BOMB_AIMED_IDLE			= 137; //AIM_IDLE
	internal const int ANIMSEQ_BOMB_AIMED_MOVE			= 138; //AIM_MOVE
	internal const int ANIMSEQ_BOMB_RETURN_TO_CARRIED	= 139; //RETURN_TO_CARRY
	internal const int ANIMSEQ_BOMB_THROWN				= 140; //THROW
	internal const int ANIMSEQ_BOMB_FIZZ				= 141; //FIZZ
	/// <summary>
	/// The sticky bomb repeats the bomb layout: 142 + ANIM_FIZZ (12) = 154. Chemicals (155..166)
	/// and door key (167..178) repeat the 0..11 layout without a fizz.
	/// </summary>
	internal const int ANIMSEQ_STICKYBOMB_IDLE			= 142; //IDLE
	internal const int ANIMSEQ_STICKYBOMB_EXPLODE		= 143; //EXPLODE
	internal const int ANIMSEQ_STICKYBOMB_FALL			= 144; //FALL
	internal const int ANIMSEQ_STICKYBOMB_PICKED_UP		= 145; //PICKED_UP
	internal const int ANIMSEQ_STICKYBOMB_CARRIED_IDLE	= 146; //CARRIED_IDLE
	internal const int ANIMSEQ_STICKYBOMB_CARRIED_MOVE	= 147; //CARRIED_MOVE
	internal const int ANIMSEQ_STICKYBOMB_DROPPED		= 148; //DROPPED
	internal const int ANIMSEQ_STICKYBOMB_READY_THROWN	= 149; //READY_THROWN
	internal const int ANIMSEQ_STICKYBOMB_AIMED_IDLE	= 150; //AIM_IDLE
	internal const int ANIMSEQ_STICKYBOMB_AIMED_MOVE	= 151; //AIM_MOVE
	internal const int ANIMSEQ_STICKYBOMB_RETURN_TO_CARRIED	= 152; //RETURN_TO_CARRY
	internal const int ANIMSEQ_STICKYBOMB_THROWN		= 153; //THROW
	internal const int ANIMSEQ_STICKYBOMB_FIZZ			= 154; //FIZZ
	internal const int ANIMSEQ_CHEMICALS_IDLE			= 155; //IDLE
	internal const int ANIMSEQ_CHEMICALS_EXPLODE		= 156; //EXPLODE
	internal const int ANIMSEQ_CHEMICALS_FALL			= 157; //FALL
	internal const int ANIMSEQ_CHEMICALS_PICKED_UP		= 158; //PICKED_UP
	internal const int ANIMSEQ_CHEMICALS_CARRIED_IDLE	= 159; //CARRIED_IDLE
	internal const int ANIMSEQ_CHEMICALS_CARRIED_MOVE	= 160; //CARRIED_MOVE
	internal const int ANIMSEQ_CHEMICALS_DROPPED		= 161; //DROPPED
	internal const int ANIMSEQ_CHEMICALS_READY_THROWN	= 162; //READY_THROWN
	internal const int ANIMSEQ_CHEMICALS_AIMED_IDLE		= 163; //AIM_IDLE
	internal const int ANIMSEQ_CHEMICALS_AIMED_MOVE		= 164; //AIM_MOVE
	internal const int ANIMSEQ_CHEMICALS_RETURN_TO_CARRIED	= 165; //RETURN_TO_CARRY
	internal const int ANIMSEQ_CHEMICALS_THROWN			= 166; //THROW
	internal const int ANIMSEQ_DOORKEY_IDLE				= 167; //IDLE
	internal const int ANIMSEQ_DOORKEY_USE				= 168; //USE
	internal const int ANIMSEQ_DOORKEY_FALL				= 169; //FALL
	internal const int ANIMSEQ_DOORKEY_PICKED_UP		= 170; //PICKED_UP
	internal const int ANIMSEQ_DOORKEY_CARRIED_IDLE		= 171; //CARRIED_IDLE
	internal const int ANIMSEQ_DOORKEY_CARRIED_MOVE		= 172; //CARRIED_MOVE
	internal const int ANIMSEQ_DOORKEY_DROPPED			= 173; //DROPPED
	internal const int ANIMSEQ_DOORKEY_READY_THROWN		= 174; //READY_THROWN
	internal const int ANIMSEQ_DOORKEY_AIMED_IDLE		= 175; //AIM_IDLE
	internal const int ANIMSEQ_DOORKEY_AIMED_MOVE		= 176; //AIM_MOVE
	internal const int ANIMSEQ_DOORKEY_RETURN_TO_CARRIED	= 177; //RETURN_TO_CARRY
	internal const int ANIMSEQ_DOORKEY_THROWN			= 178; //THROW
	internal const int ANIMSEQ_MINE_IDLE				= 179; //IDLE
	internal const int ANIMSEQ_MINE_EXPLODE				= 180; //EXPLODE
	internal const int ANIMSEQ_BOUNCY_MATT_IDLE			= 181; //IDLE
	internal const int ANIMSEQ_BOUNCY_MATT_BOUNCE		= 182; //BOUNCE
	internal const int ANIMSEQ_SAFETY_MATT_IDLE 		= 183;
	internal const int ANIMSEQ_SAFETY_MATT_BOUNCE		= 184;
	internal const int ANIMSEQ_SWITCH_HOLD_IDLE			= 185; //IDLE
	internal const int ANIMSEQ_SWITCH_HOLD_DOWN			= 186; //PRESSED
	internal const int ANIMSEQ_SWITCH_SINGLE_IDLE		= 187; //IDLE
	internal const int ANIMSEQ_SWITCH_SINGLE_DOWN		= 188; //PRESSED
	internal const int ANIMSEQ_SWITCH_TIMED_IDLE		= 189; //IDLE
	internal const int ANIMSEQ_SWITCH_TIMED_DOWN		= 190; //PRESSED
	internal const int ANIMSEQ_SWITCH_TOGGLE_IDLE		= 191; //IDLE
	internal const int ANIMSEQ_SWITCH_TOGGLE_DOWN		= 192; //PRESSED
	/// <summary>
	/// Each shutter kind takes five entries, in the order of ANIM_OPENING, ANIM_OPEN, ANIM_CLOSING
	/// and ANIM_JITTER after the closed frame. So 193 + ANIM_JITTER (4) = 197, and the next shutter
	/// starts at 198.
	/// </summary>
	internal const int ANIMSEQ_SHUTTER_HORI_CLOSED		= 193; //CLOSED
	internal const int ANIMSEQ_SHUTTER_HORI_OPENING		= 194; //OPENING
	internal const int ANIMSEQ_SHUTTER_HORI_OPEN		= 195; //OPEN
	internal const int ANIMSEQ_SHUTTER_HORI_CLOSING		= 196; //CLOSING
	internal const int ANIMSEQ_SHUTTER_HORI_JITTER		= 197; //JITTER
	internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSED	= 198; //CLOSED
	internal const int ANIMSEQ_SHUTTER_HORI_R_OPENING	= 199; //OPENING
	internal const int ANIMSEQ_SHUTTER_HORI_R_OPEN		= 200; //OPEN
	internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSING	= 201; //CLOSING
	internal const int ANIMSEQ_SHUTTER_HORI_R_JITTER	= 202; //JITTER
	internal const int ANIMSEQ_SHUTTER_VERT_CLOSED		= 203; //CLOSED
	internal const int ANIMSEQ_SHUTTER_VERT_OPENING		= 204; //OPENING
	internal const int ANIMSEQ_SHUTTER_VERT_OPEN		= 205; //OPEN
	internal const int ANIMSEQ_SHUTTER_VERT_CLOSING		= 206; //CLOSING
	internal const int ANIMSEQ_SHUTTER_VERT_JITTER		= 207; //JITTER
	internal const int ANIMSEQ_DOOR_CLOSED				= 208; //CLOSED
	internal const int ANIMSEQ_DOOR_OPENS				= 209; //OPENS
	internal const int ANIMSEQ_TELEPORT_CLOSED			= 210; //CLOSED
	internal const int ANIMSEQ_TELEPORT_OPENING			= 211; //OPENING
	internal const int ANIMSEQ_TELEPORT_OPEN			= 212; //OPEN
	internal const int ANIMSEQ_TELEPORT_CLOSING			= 213; //CLOSING

	// Fire animation sequences
    internal const int ANIMSEQ_FIRE_IDLE				= 214; //IDLE
    /// <summary>
    /// The fire block starts at 214. Its die entry sits at offset 1, which is ANIM_PUT_OUT, and 214
    /// + ANIM_EAT (4) = 218.
    /// </summary>
    internal const int ANIMSEQ_FIRE_DIE					= 215; //DIE
	internal const int ANIMSEQ_FIRE_GLOAT				= 216; //GLOAT
	internal const int ANIMSEQ_FIRE_BARK				= 217; //BARK
	internal const int ANIMSEQ_FIRE_EAT					= 218; //EAT

	internal const int ANIMSEQ_EXIT_IDLE				= 219; //IDLE
	internal const int ANIMSEQ_EXIT_OPEN				= 220; //OPEN
	internal const int ANIMSEQ_MISC_EXPLOSION			= 221;
	internal const int ANIMSEQ_MISC_EXPLOSION_SMALL		= 222;
	internal const int ANIMSEQ_MISC_TRANSPORTER			= 223;
	internal const int ANIMSEQ_MISC_SMOKE				= 224;
	internal const int ANIMSEQ_MISC_SPARK				= 225;
	internal const int ANIMSEQ_MISC_IMPACT				= 226;
	internal const int ANIMSEQ_MISC_DEBRIS_GLASS		= 227;
	internal const int ANIMSEQ_MISC_DEBRIS_WALL			= 228;
	internal const int ANIMSEQ_ARROW_UP					= 229;
	internal const int ANIMSEQ_ARROW_RIGHT				= 230;
	internal const int ANIMSEQ_ARROW_DOWN				= 231;
	internal const int ANIMSEQ_ARROW_LEFT				= 232;
    #endregion
    #region >> ANIMATION STRUCTURE

    /// <summary>
    /// These are offsets into a kind's ANIMSEQ block, not sequence numbers. The same value means
    /// different things for different kinds: ANIM_USE, ANIM_SAVED_EXIT, ANIM_CELEBRATE,
    /// ANIM_BOUNCE, ANIM_PRESSED, ANIM_OPENING and ANIM_PUT_OUT are all 1. A switch over mixed
    /// kinds would have duplicate case labels and will not build.
    /// </summary>
    internal const int ANIM_IDLE						= 0;
    internal const int ANIM_USE							= 1;
    internal const int ANIM_FALL						= 2;
    internal const int ANIM_SAVED_EXIT					= 1;
    internal const int ANIM_PICKED_UP					= 3;
    internal const int ANIM_CARRIED_IDLE				= 4;
    internal const int ANIM_CARRIED_MOVE				= 5;
    internal const int ANIM_DROPPED						= 6;
    internal const int ANIM_READY_THROWN				= 7;
    internal const int ANIM_AIMED_IDLE					= 8;
    internal const int ANIM_AIMED_MOVE					= 9;
    internal const int ANIM_RETURN_TO_CARRIED			= 10;
    internal const int ANIM_THROWN						= 11;
    internal const int ANIM_FIZZ						= 12;
    /// <summary>
    /// ANIM_JUMP equals ANIM_THROWN (11) and ANIM_WALK equals ANIM_FIZZ (12). The first of each
    /// pair belongs to the fireman and creature layouts, the second to carriables.
    /// </summary>
    internal const int ANIM_JUMP						= 11;
    internal const int ANIM_WALK						= 12;
    internal const int ANIM_TURN_LEDGE					= 13;
    internal const int ANIM_TURN_FIRE					= 14;
    internal const int ANIM_DEATH_DROPPED				= 15;
    internal const int ANIM_DEATH_BURNED				= 16;
    internal const int ANIM_DEATH_DROWNED				= 17;
    internal const int ANIM_DEATH_ELECTROCUTED			= 18;
    /// <summary>
    /// ANIM_RUN_OFF_EDGE (screeb) and ANIM_CLIMB (funzee and fireman) share 19. Only the object's
    /// kind tells them apart.
    /// </summary>
    internal const int ANIM_RUN_OFF_EDGE				= 19;
    internal const int ANIM_CLIMB						= 19;
    internal const int ANIM_PICKUP						= 20;
    internal const int ANIM_CARRY_IDLE					= 21;
    internal const int ANIM_CARRY_MOVE					= 22;
    internal const int ANIM_DROP						= 23;
    internal const int ANIM_CELEBRATE					= 1;
    internal const int ANIM_SLEEP						= 3;
    internal const int ANIM_WAKEUP						= 4;
    internal const int ANIM_TELEPORT					= 5;
    internal const int ANIM_THROW						= 6;
    internal const int ANIM_READY_THROW					= 7;
    internal const int ANIM_AIM_IDLE					= 8;
    internal const int ANIM_AIM_MOVE					= 9;
    internal const int ANIM_RETURN_TO_CARRY				= 10;
    internal const int ANIM_PATROL						= 3;
    internal const int ANIM_SPOT_PLAYER					= 4;
    internal const int ANIM_LOST_PLAYER					= 5;
    internal const int ANIM_ADVANCE						= 6;
    internal const int ANIM_ATTACK						= 7;
    internal const int ANIM_TAKE_DAMAGE					= 8;
    internal const int ANIM_BOUNCE						= 1;
    internal const int ANIM_PRESSED						= 1;
    internal const int ANIM_OPENING						= 1;
    internal const int ANIM_OPEN						= 2;
    internal const int ANIM_CLOSING						= 3;
    internal const int ANIM_JITTER						= 4;
    internal const int ANIM_PUT_OUT						= 1;
    internal const int ANIM_GLOAT						= 2;
    internal const int ANIM_BARK						= 3;
    internal const int ANIM_EAT							= 4;
    #endregion
    #region >> COMMANDS

    // -- ANIMATION COMMANDS
    //
    // ** if an animation is updated the current sequence is set to the sequence 
    //    specified in OBJ_ANIM1_SEQ (OBJ_ANIM2_SEQ) and the index into that sequence
    //    is set OBJ_ANIM1_INDEX (OBJ_ANIM2_INDEX).
    //
    // ** Anim OUT effect (exit etc OBJFLAG_DYING)
    //    Must haves are xx_ANIM_SMOKE  (To show darwin is going)
    //                   xx_ANIM_EXIT   (To disappear)
    //                   OBJTYPE_EXIT   (Is the item being carried)
    //                   OBJFLAG_DYING  (Does special code to put object away)
    internal const int ANIMCMD_END						= -1;
    /// <summary>
    /// Animation commands count down from -1 to -13 with no gaps, so a new command takes -14. Keep
    /// them negative and distinct from every non-negative entry in a sequence.
    /// </summary>
    internal const int ANIMCMD_HOLD						= -2;				// hold on current frame (paused)
    internal const int ANIMCMD_LOOP						= -3;				// loop, each object has its own startvalue for looping
    internal const int ANIMCMD_JUMP						= -4;				// global JUMP to an index, countdown
    internal const int ANIMCMD_NEXT						= -5;
    internal const int ANIMCMD_LAST						= -6;
    internal const int ANIMCMD_REWIND					= -7;
    internal const int ANIMCMD_SET_STATE				= -8;				// set objects state chaging the index sequence

    internal const int ANIMCMD_PLAY_SOUND				= -9;
    internal const int ANIMCMD_SET_FLAG					= -10;
    internal const int ANIMCMD_CLEAR_FLAG				= -11;
    internal const int ANIMCMD_FOOTSTEP					= -12;				// plays a generic footstep sound
    internal const int ANIMCMD_PUTDOWN_SOUND			= -13;

    internal const int ANIMFLAG_NONE					= 0;    
	/// <summary>
	/// Frame flags are single bits from 1 to 128, fitting one byte. They are ORed, so XFLIP |
	/// BEHIND is 3.
	/// </summary>
	internal const int ANIMFLAG_XFLIP					= 1;				// FLIP THE FRAME ON THE X AXIS (FOR DIRECTION FLIPPING)
	internal const int ANIMFLAG_BEHIND					= 2;				// DRAW FRAME BEHIND OTHERS
	internal const int ANIMFLAG_FREEZE_MOVEMENT			= 4;				// DON'T UPDATE OBJECT X OR Y BUT DO UPDATE FRAME
	internal const int ANIMFLAG_TRIGGER					= 8;				// THIS FRAME IS A MAJOR TRIGGER, CAN BE USED TO UPDATE STATE
	internal const int ANIMFLAG_DEATH_REMOVAL			= 16;				// USED FOR INLINE DEATH ANIMATION FX ONLY!
	internal const int ANIMFLAG_SMOKE_TRAIL				= 32;				// EMIT SMOKE DURING THIS FRAME SEQUENCE
    internal const int ANIMFLAG_EXPLOSION				= 64;
	internal const int ANIMFLAG_INVISIBLE				= 128;				// HIDE FRAME
    #endregion
    #region >> SCRIPT COMMANDS

    /// <summary>
    /// Script opcodes start at 100 and share the short[] script with their operands. No name here
    /// uses 132, 133, 142, 143, 149, 150 or 152. The reaper pair below takes 176 and 177, so the
    /// next free number after SPT_SET_WEELINE (175) is 178, not 176.
    /// </summary>
    internal const int SPT_END					= 100;	// END OF SCRIPT
	internal const int SPT_JUMP					= 101;	// JUMP TO INDEX
	internal const int SPT_CALL					= 102;	// CALL/SAVE CURRENT POS AND JUMP TO COUNT
	internal const int SPT_RETURN				= 103;	// RESTORE INDEX
	internal const int SPT_LOOP					= 104;	// LOOP CURRENT INDEX COUNT TIMES
	internal const int SPT_ENDLOOP				= 105;	// RE-JUMP TO LOOP COMMAND
	internal const int SPT_PAUSE				= 106;	// STOP SCRIPT PROCESSING FOR COUNT FRAMES
	internal const int SPT_WAITKEYPRESS			= 107;	// WAIT UNTIL ANY KEY IS PRESSED
	internal const int SPT_SET_TIMER			= 108;	// JUMP TO TARGET AFTER COUNT FRAMES - IMPLEMENTED AS CALL	
	internal const int SPT_SCRIPT_MARKER		= 109;	// ADD A MAP LOCATION FLAG IN SCRIPT TO REMEMBER
	// task management functions
	internal const int SPT_TASK					= 110;	// MANAGE SCRIPT TASKS
	internal const int SPT_REMOVETASK			= 111;	// KILL SCRIPT TASKS
	internal const int SPT_CONDITION			= 112;	// JUST A BOOLEAN FLAG
	internal const int SPT_WAITFOR				= 113;	// HOLD SCRIPTING UNTIL CONDITION EXPERIENCED	
	internal const int SPT_WAITEVENT			= 114;	// HOLD SCRIPTING UNTIL EVENT RECEIVED
	// object manipulation functions
	internal const int SPT_SETSUBTYPE			= 115;	// NO PARAMETERS - INITIALISE OBJECT MEMBERS IAW SUBTYPE	
	internal const int SPT_SETSTATE				= 116;
	internal const int SPT_GRP_SETSTATE			= 117;	
	internal const int SPT_SETDS					= 118;
	internal const int SPT_GRP_SETDS			= 119;	
	internal const int SPT_SETOBJFLAG			= 120;
	internal const int SPT_GRP_SETOBJFLAG		= 121;	
	internal const int SPT_CLROBJFLAG			= 122;
	internal const int SPT_GRP_CLROBJFLAG		= 123;	
	internal const int SPT_MOVE					= 124;
	internal const int SPT_SETALERTMASK			= 125;
	internal const int SPT_GRP_SETALERTMASK		= 126;
	internal const int SPT_CLRALERTMASK			= 127;
	internal const int SPT_GRP_CLRALERTMASK		= 128;	
	internal const int SPT_FINDOBJECT			= 129;	// SEARCH FOR AN ACTIVE OBJECT MEETING SPECIFICATION	
	internal const int SPT_KILL_OBJECT			= 130;	// KILL SPECIFIC OBJECT B Y TARGET POINTER
	internal const int SPT_KILL_GROUP			= 131;	// KILL SPECIFIC GROUP BY ID
	/// <summary>
	/// These two are numbered 176 and 177, after the last command in the list, not in sequence with
	/// their neighbours 130 and 134. Keep them in mind before giving out numbers above 175.
	/// </summary>
	internal const int SPT_DISABLE_REAPER		= 176;	// script cmd to show the reaper or not
	internal const int SPT_ENABLE_REAPER		= 177;
	// game state functions
	internal const int SPT_SETGAMEFLAG			= 134;
	internal const int SPT_CLRGAMEFLAG			= 135;
	internal const int SPT_MISSION_COMPLETE		= 136;	// USED FOR NEXT LEVEL ETC	
	internal const int SPT_MISSION_FAILED		= 137;	// USED TO REPEAT LEVEL	
	// camera manipulation functions
	internal const int SPT_SETGAMEMODE			= 138;	
	internal const int SPT_SETCAMERAMODE		= 139;
	internal const int SPT_SETCAMERAPOS			= 140;
	internal const int SPT_SHAKE				= 141;
	// text mode channel functions
	internal const int SPT_OVERLAY				= 144;	// DISPLAY GFX_LOADED STRING ON MIDSCREEN OVERLAY 
	internal const int SPT_CAPTION				= 145;	// DON'T HOLD FOR READING, JUST SET REST IS CAREFREE	
	internal const int SPT_OVERLAY_HIGH			= 146;	//... WITH HIGH VERSIONS = DISPLAYED AT TOP OF SCREEN
	internal const int SPT_CAPTION_HIGH			= 147;
	// AREA MANAGEMENT AND EDIT FUNCTION
	internal const int SPT_COPY_REGION			= 148;

	// GROUP SELF DESTRUCT
	internal const int SPT_GRP_FAILIFKILLED		= 151;
	
	// AREA MANAGEMENT
	internal const int SPT_SET_GOAL				= 153;	// SPECIFY AREA WE WANT TO GET TO
	internal const int SPT_REMOVE_GOAL			= 154;	
	internal const int SPT_SET_REGION			= 155;	// SET AN REGION TO SEND MESSAGES VIA
	internal const int SPT_REMOVE_REGION		= 156;	
	internal const int SPT_CHECK_REGIONS		= 157;
	internal const int SPT_PLAY					= 158;

	// -- OBJECT BEHAVIOR ENABLING

	internal const int SPT_SET_DROP_OBJ = 159;

	internal const int SPT_ALERT                = 160;	// ROBOTS ONLY - ALERT ALL ROBOTS AFFECTING LEVEL
	internal const int SPT_GROUP_ALERT          = 161;	// ""					- SPECIFIC GROUP
    internal const int SPT_AREA_ALERT           = 162;	// ""					- IN A SPECIFIC NODENET AREA

    // -- MORE GROUP MANIPULATION
    internal const int SPT_KILL_ALL_OBJECTS     = 163;
	internal const int SPT_CHECK_TASKS	        = 164;
	
	// -- PRELIMINARY LINK NEEDED
	
	internal const int SPT_LINK_TO_LAST_OBJ		= 165;

	// -- INFRASTRUCTURE

	internal const int SPT_START_ANIM						= 166;
	internal const int SPT_PRELOAD							= 167;
	internal const int SPT_NUM_ROLLBACKS					= 168;

	internal const int SPT_SETOBJTIMER						= 169;
	internal const int SPT_TARGETS							= 170;
	internal const int SPT_NUM_VICTIMS						= 171;


	internal const int SPT_ADD_SCORE						= 172;
	internal const int SPT_SET_GAME_TIME					= 173;

	internal const int SPT_SCROLL_LIMIT						= 174;
    internal const int SPT_SET_WEELINE						= 175;
    #endregion
    #region >> KILL EVENTS

    // TASK EVENTS
    internal const int EVENT_NEVER                         = (1 << 0);
    /// <summary>
    /// Event kinds are bits 0..8, so one wait can name several with |. For example, TIMER |
    /// KEYPRESS is 258.
    /// </summary>
    internal const int EVENT_TIMER                         = (1 << 1);
    internal const int EVENT_IDGROUPKILLED                 = (1 << 2);
    internal const int EVENT_READOVERLAY                   = (1 << 3);
    internal const int EVENT_VMARKER                       = (1 << 4);
    internal const int EVENT_VMARKER_LOW                   = (1 << 5);   
    internal const int EVENT_CAMERAHALT                    = (1 << 6);
    internal const int EVENT_WAITFOR                       = (1 << 7);
    internal const int EVENT_KEYPRESS                      = (1 << 8);
    #endregion
    #region >> GAME MODES

    // GAME MODES
    internal const int GMODE_RUNNING = 0;
    internal const int GMODE_FLYBY = 1;
    internal const int GMODE_OVERLAY = 2;
    internal const int GMODE_WON = 3;
    internal const int GMODE_FAILED = 4;
    internal const int GMODE_USERQUIT = 5;
    #endregion
    #region >> CAMERA MODES

    // CAMERA MOTION
    internal const int CAM_NORMAL = 0;
    internal const int CAM_SLOW = 1;
    internal const int CAM_FAST = 2;
    internal const int CAM_CONSTANT = 3;
    internal const int CAM_LOOKAROUND = 4;
	#endregion
	#region >> DIRECTIONS

	// DIRECTION
    //

    internal const int N = 0;
    /// <summary>
    /// Directions use 256 steps per full turn, 32 per compass point: E is a quarter turn (64), S a
    /// half (128), W three quarters (192). The default active_dir is E.
    /// </summary>
    internal const int NE = 32;
    internal const int E = 64;
    internal const int SE = 96;
    internal const int S = 128;
    internal const int SW = 160;
    internal const int W = 192;
    internal const int NW = 224;

    #endregion
    #region >> VIBRATION
    internal const int VIBRATE_SHORT = 300;
    internal const int VIBRATE_LONG = 800;
	#endregion
	#region >> ROLLBACK!

	// MIN AND MAX ROLLBACKS AND ASSOCIATED TIMES
    internal const int TARGET_ROLLBACK_GOLD         = 0;
    /// <summary>
    /// Medal targets are tiers. Gold needs 0 rollbacks and silver 3. Bronze's 999999999 is far
    /// beyond any real count, and the same value is used for bronze time.
    /// </summary>
    internal const int TARGET_ROLLBACK_SILVER       = 3;
    internal const int TARGET_ROLLBACK_BRONZE       = 999999999;
	/// <summary>
	/// 60 &lt;&lt; 1 = 120 for gold and 60 * 5 = 300 for silver. The unit is the one the level time
	/// is kept in.
	/// </summary>
	internal const int TARGET_TIME_GOLD             = (60<<1);
    internal const int TARGET_TIME_SILVER           = (60*5);
    internal const int TARGET_TIME_BRONZE           = 999999999;
    internal const int TARGET_POINTS_GOLD           = 1000;
    /// <summary>
    /// Each tier halves the one above: 1000, then 1000 &gt;&gt; 1 = 500, then 500 &gt;&gt; 1 = 250.
    /// </summary>
    internal const int TARGET_POINTS_SILVER         = (TARGET_POINTS_GOLD>>1);
    internal const int TARGET_POINTS_BRONZE         = (TARGET_POINTS_SILVER>>1);
    /// <summary>
    /// 60 &lt;&lt; 0 is simply 60.
    /// </summary>
    internal const int DEFAULT_TIMELIMIT            = (60<<0);

    internal const int TUT_ALL_FLAGS = 0;
	#endregion
	#region >> TILE PROPERTIES
	
    /// <summary>
    /// Tile properties are single bits so one short per tile can carry several, e.g. SOLID|GLASS =
    /// 65. Test them with &amp;.
    /// </summary>
    internal const int TILEPROP_SOLID       = (1 <<  0);    // RESTRICT OBJ MOVEMENT
    internal const int TILEPROP_DUMMY       = (1 <<  1);    // UNUSED
    internal const int TILEPROP_POLE        = (1 <<  2);    // CLIMBABLE
    internal const int TILEPROP_FLOOR       = (1 <<  3);    // ADVISORY
    internal const int TILEPROP_CLIMABLE    = (1 <<  4);    // CLIMBABLE AND TALLER // NOW REDUNDANT
    internal const int TILEPROP_WOOD        = (1 <<  5);    // CAN BE BROKEN, VOLUME "WOOD_BREAK"
    internal const int TILEPROP_GLASS       = (1 <<  6);    // CAN BE BROKEN, VOLUME "GLASS_BREAK"
    internal const int TILEPROP_ICE         = (1 <<  7);    // FACTOR FOR MOVEMENT
    internal const int TILEPROP_SAFETY      = (1 <<  8);    // DARWIN CAN LAND LOW
    internal const int TILEPROP_TRAMPOLINE  = (1 <<  9);    // CONCRETE CHANGES TO SPRUNG BASE
    internal const int TILEPROP_BOUNCER     = (1 << 10);    // CONTROL OBJS CONTINUE TO BOUNCE OVER
    internal const int TILEPROP_CRACKABLE   = (1 << 11);    // CONCRETE CAN BE CRACKED TO LEAD
    internal const int TILEPROP_NOTONMINIMAP= (1 << 12);    // map shouldn't display locations over this tile (eg unreachable tiles)

    internal const int TILEPROP_OBSCURE1    = (1 << 14);    // OBSCURE TILE
    /// <summary>
    /// Bit 15 is 32768, which is out of range for the short[][] tileprops. Storing it needs an
    /// unchecked cast and reads back as -32768. Masking with &amp; still works because the widened
    /// short keeps bit 15 set, but a test like &gt; 0 would miss it. Bit 13 has no property.
    /// </summary>
    internal const int TILEPROP_OBSCURE2    = (1 << 15);    // OBSCURE TILE
	#endregion
	#region >> PLATFORM ARRAY

    /// <summary>
    /// Platforms are rows of PLATFORM_DATA_SIZE (7) ints, at most 16 of them, so 16 × 7 = 112
    /// values.
    /// </summary>
    internal const int PLATFORM_TYPE        = 0;
    internal const int PLATFORM_X           = 1;
    internal const int PLATFORM_Y           = 2;
    internal const int PLATFORM_XS          = 3;
    internal const int PLATFORM_YS          = 4;
    internal const int PLATFORM_COUNT       = 5;
    internal const int PLATFORM_TIMER       = 6;
    internal const int PLATFORM_DATA_SIZE   = 7;
    internal const int MAX_NUM_PLATFORMS    = 16;

    #endregion
	#region >> LEVEL
	/// <summary>
	/// Level rows hold NUM_LEV_PARAMS (14) values indexed 0..13. A new parameter takes 14 and
	/// raises the count.
	/// </summary>
	internal const int LEV_MAP					= 0;
    internal const int LEV_PATHS                = 1;
    internal const int LEV_TILESET              = 2;
    internal const int LEV_SCRIPT               = 3;
    internal const int LEV_TXT_MSN              = 4;
    internal const int LEV_MAP_XS               = 5;
    internal const int LEV_MAP_YS               = 6;
    internal const int LEV_MAX_XSCROLL          = 7;
    internal const int LEV_MAX_YSCROLL          = 8;
    internal const int LEV_DR                   = 9;
    internal const int LEV_DG                   = 10;
    internal const int LEV_DB                   = 11;
    internal const int LEV_BESTSCORE            = 12;
    internal const int LEV_TYPE                 = 13;
    internal const int NUM_LEV_PARAMS           = 14;

    internal const int LEVTYPE_OBJECTIVE        = 0;
    internal const int LEVTYPE_MISSION          = 1;
    internal const int LEVTYPE_CUTSCENE         = 2;
	#endregion
	#region >> GAME FLAGS

	// LEVEL FLAG	
	// (brings (non exhaustive) general script flags into line)
	
    internal const int GFLAG_PAUSED				= (1 << 0) ;
    internal const int GFLAG_DISABLE_PLAYER		= (1 << 1) ;
    internal const int GFLAG_DISABLE_EVERYTHING = (1 << 2);
    internal const int GFLAG_PLAYER_SEEN		= (1 << 3);
    internal const int GFLAG_SHAKE_SCREEN		= (1 << 4);
    internal const int GFLAG_DARWIN_EXITING     = (1 << 5);
    internal const int GFLAG_DISABLE_THROWING	= (1 << 6);	// STOP PLAYER CHUCKING
    internal const int GFLAG_DISABLE_AIMING     = (1 << 7);	// STOP PLAYER AIMING
    internal const int GFLAG_DISABLE_AIM_EXITING= (1 << 8);    // STOP PLAYER EXITING DURING AIM
    internal const int GFLAG_DISABLE_AIM_UPDOWN = (1 << 9);    // STOP PLAYER CHUCKING UP/DOWN
    internal const int GFLAG_DISABLE_ROLLBACK   = (1 <<10);    // STOP PLAYER FROM MOVING BACKWARDS
    internal const int GFLAG_KILL_STENOGRAPHER  = (1 <<11);
	internal const int GFLAG_REWIND_TUTORIAL	= (1 <<12);	// REWIND FLAG FOR TUTORIALS
    /// <summary>
    /// Bit 14 (16384) is the highest positive bit a short holds. Any further game flag has to go
    /// into bit 13 or reuse the negative form used below.
    /// </summary>
    internal const int GFLAG_CUTSCENE_MODE      = (1 <<14);
	/// <summary>
	/// -(1 &lt;&lt; 15) is -32768, the one short value with only bit 15 set. This lets the flag sit
	/// in the short gameflags alongside bits 0..14. Written as a plain 1 &lt;&lt; 15 it would be
	/// 32768, which a short cannot hold. Bit 13 has no flag.
	/// </summary>
	internal const int GFLAG_SCRIPT_ERROR		= -(1 <<15);

    internal const int QUITYPE_NONE             = 0;    // no quit
    internal const int QUITYPE_DIED				= 1;	// fireman died
    internal const int QUITYPE_WON				= 2;	// victim killed
    internal const int QUITYPE_COMPLETE			= 3;	// complete level
    internal const int QUITYPE_FIREMAN_DIED		= 4;	// fireman died
    internal const int QUITYPE_VICTIM_DIED		= 5;	// someone who needs saving died	
	#endregion
	#region >> GROUP & TASK VARIABLES

    /// <summary>
    /// Tasks are rows of NUM_TASKVARS (12), so nine tasks take 9 × 12 = 108 shorts.
    /// </summary>
    internal const int MAX_NUM_TASKS            = 9;
    internal const int TASK_NUM_CONDITIONS      = 0;        // number of conditions in a task, 0 = just call, no condition required
    internal const int TASK_CALL                = 1;        // index to jump to or call
    internal const int TASK_FRAG                = 2;        // task complete flag, for call type tasks

    // same sequence for each task...
    internal const int TASK_1_GROUP             = 3;
    /// <summary>
    /// Condition n (1..3) of a task sits at index 3n for the group, 3n + 1 for the message and 3n +
    /// 2 for the all flag. For example, condition 2 uses 6, 7 and 8. A fourth condition would take
    /// 12..14 and raise NUM_TASKVARS to 15.
    /// </summary>
    internal const int TASK_1_MSG               = 4;
    internal const int TASK_1_ALL               = 5;
    internal const int TASK_2_GROUP             = 6;
    internal const int TASK_2_MSG               = 7;
    internal const int TASK_2_ALL               = 8;
    internal const int TASK_3_GROUP             = 9;
    internal const int TASK_3_MSG               = 10;
    internal const int TASK_3_ALL               = 11;
    internal const int NUM_TASKVARS             = 12;

    //
    // Task types
    //
    internal const int TASKDEF_JUMP             = 0;        // jump to label depending on condition true
    /// <summary>
    /// TASKDEF_JUMP and TASKDEF_ANY are both 0, and CALL and ALL are both 1. The pairs describe
    /// different fields, so the value alone does not say which meaning applies.
    /// </summary>
    internal const int TASKDEF_CALL             = 1;        // call subroutine depending on condition true

    internal const int TASKDEF_ANY              = 0;        // at least one kommand executed
    internal const int TASKDEF_ALL              = 1;        // all kommands executed

    //
    // Messages types
    //
    internal const int MSGTYPE_ANY              = 0;
    internal const int MSGTYPE_ALL              = 1;

    //
    // Message kinds
    //
    internal const int MSG_NONE                 = 0;
    internal const int MSG_DEATH                = (1 <<  0);
    internal const int MSG_CONTROL_FOCUS        = (1 <<  1);
    internal const int MSG_PICKUP_DARWIN        = (1 <<  2);
    internal const int MSG_OBJ_PICKED_UP        = (1 <<  3);
    internal const int MSG_ENTER_AIM_MODE       = (1 <<  5);
    internal const int MSG_DARWIN_EXIT          = (1 <<  6);
    internal const int MSG_CONTROL_SPECIAL      = (1 <<  7);
    /// <summary>
    /// Bit 4 is listed here, after bit 7. Message bits 0..14 are all taken, plus bit 15 through
    /// MSG_OUT_OF_TIME, so no bit is free for a new kind in a 16-bit message.
    /// </summary>
    internal const int MSG_OBJ_DROPPED          = (1 <<  4);
    internal const int MSG_REGION0              = (1 <<  8);
    internal const int MSG_REGION1              = (1 <<  9);
    internal const int MSG_REGION2              = (1 << 10);
    internal const int MSG_ROLLBACK_OCCURS      = (1 << 11);
    internal const int MSG_DARWIN_THROWN        = (1 << 12);
    internal const int MSG_DARWIN_KILLED        = (1 << 13);
    internal const int MSG_OBJ_THROWN           = (1 << 14);
    /// <summary>
    /// Like GFLAG_SCRIPT_ERROR, this is -32768, so it sets bit 15 of a short in the short[][]
    /// messages rows. Once widened to int, the value has every bit from 15 up set. Test it with
    /// &amp; MSG_OUT_OF_TIME or ==, never with a sign or range check against the other bits.
    /// </summary>
    internal const int MSG_OUT_OF_TIME          = -(1 << 15);
	#endregion

	// NODE FLAGS

	internal const int NODE_NORMAL					= 0;
    /// <summary>
    /// Node flags are bits, with NODE_NORMAL meaning none set.
    /// </summary>
    internal const int NODE_EXITPATH                = 1;
    internal const int NODE_PINGPONG                = 2; // ROUNDTRIP, RETURN THE WAY YOU CAME....
    internal const int NODE_MESSAGE                 = 4;
    internal const int NODE_EVENT1                  = 8;
    internal const int NODE_EVENT2                  = 16;
    internal const int NODE_EVENT3                  = 32;
    internal const int NODE_EVENT4                  = 64;
    internal const int NODE_EVENT5                  = 128;
    /// <summary>
    /// 8 | 16 | 32 | 64 | 128 = 248, the five event bits together.
    /// </summary>
    internal const int NODE_ALL_EVENTS              = (NODE_EVENT1|NODE_EVENT2|NODE_EVENT3|NODE_EVENT4|NODE_EVENT5);
    /// <summary>
    /// 4 | 16 = 20, the message bit with the second event bit.
    /// </summary>
    internal const int NODE_FLAG_REMAP              = (NODE_MESSAGE|NODE_EVENT2);
	
	// MENU

	internal const int PARALLAX_SCALE				= 384;
	/// <summary>
	/// This is an RGB value with no alpha byte, so it is 0 in the top byte. ORed with ALPHA it
	/// becomes fully opaque: 0xFFFFFF | ALPHA is -1.
	/// </summary>
	internal const int SCROLL_BAR_COL				= 0xFFFFFF  ;   
    internal const int MENU_AUTO_SCROLL             = 12;

	internal const int NUM_RLE_CHANNELS				= 3;

	internal const int INACTIVE_BORDER				= 76800;       // 4*384*50
	internal const int MAX_MOVEMENT					= 2048;
    internal const int MAX_NUM_WORDWRAPS            = 3;
	
    // CAMERA

	internal const int MAX_CAM_SPEED				= 32;
	internal const int MAX_CAM_ACCEL				= 4;
	internal const int CAMSPEED						= 4;

	// SCRIPT	
	
	internal const int SCRIPT_STACK_SIZE	= 8;
	internal const int SCRIPT_JUMPQUEUE_SIZE= 16;

	internal const int MAX_NUM_GROUPS		= 0x10;		// MULTIPLE OF 2
	internal const int MAX_NUM_GOALS		= 3;
	internal const int MAX_NUM_REGIONS		= 3;
    internal const int MAX_NUM_COL_LOOPS = 10;

	// OTHER
	
	internal const int SHAKE_VAL					= 2;	// BY ADDITION
    internal const int BLAST_RANGE          = 1000;
    internal const int BLAST_DAMAGE         = 4000;

	// END RESULTS

    internal const int NUM_STAT_LINES       = 7;

	// STAMP - TO BE USED WITH STENOGRAPHER FUNCTION EACH VALUE 0..NUM_STAMPS REPRESENTS NUMBER OF PAGES AVAILABLE
	// RECORDS THE GRAPHICS FRAME CURRENTLY BEING DRAWN AANND USED WHEN DISPLAYING OR PRINTING OVER TOPSCREEN

	internal const int STAMP_ANIM_LENGTH			= 8;			

	// STATUS

    internal const int OVERLAY_PAUSETIME            = 500;

    /// <summary>
    /// Caption positions are bits 1..16. CAPTION_CONTINUE can be ORed onto a placement, e.g. LOW |
    /// CONTINUE is 20.
    /// </summary>
    internal const int CAPTION_HIGH                 = 1;
    internal const int CAPTION_MIDSCREEN            = 2;
    internal const int CAPTION_LOW                  = 4;
    internal const int CAPTION_PANEL                = 8;
    internal const int CAPTION_CONTINUE             = 16;
    
    internal const int NUM_TEST_LEVELS              = 16;

	#region >> GAMNEPLAY TUNABLES!!!!
	// TUNABLES
	//
	internal const int GRAVITY						= 128;			// DON'T CHANGE THESE
	/// <summary>
	/// In 8-bit fixed point, -768 is -3.0 and GRAVITY 128 is 0.5, so six additions of GRAVITY
	/// cancel JUMP_SPEED. The two are tuned as a pair.
	/// </summary>
	internal const int JUMP_SPEED					= -768;			// DON'T CHANGE

	/// <summary>
	/// 1024 is 4.0 in 8-bit fixed point. Acceleration MANTISSA_HALF is 128 (0.5) and deceleration
	/// MANTISSA_HALF &lt;&lt; 1 is 256 (1.0), so stopping takes half as many steps as starting.
	/// </summary>
	internal const int FIREMAN_WALK_SPEED			= 1024;					// TUNABLE; 
	internal const int FIREMAN_WALK_ACCEL			= MANTISSA_HALF;
	internal const int FIREMAN_WALK_DECEL			= MANTISSA_HALF<<1;

	/// <summary>
	/// MANTISSA_HALF &lt;&lt; 1 is 256, or 1.0. It is written from HALF but equals MANTISSA_ONE.
	/// </summary>
	internal const int VICTIM_WALK_SPEED			= MANTISSA_HALF<<1;     // TUNABLE
	internal const int FUNZEE_CLIMB_SPEED			= MANTISSA_TWO;			// TUNABLE
	internal const int ROBOT_PATROL_SPEED			= MANTISSA_ONE;		// TUNABLE
	/// <summary>
	/// MANTISSA_TWO | MANTISSA_ONE = 512 | 256 = 768, or 3.0. The OR acts as addition only because
	/// the two bits do not overlap. Adding a fractional part the same way needs care.
	/// </summary>
	internal const int ROBOT_ATTACK_SPEED			= MANTISSA_TWO|MANTISSA_ONE;			// TUNABLE
    internal const int HAZARD_SURGE_SPEED           = (MANTISSA_ONE<<1);
    /// <summary>
    /// (256 &lt;&lt; 2) | 256 = 1280, or 5.0. The reflect speed below is 768, or 3.0.
    /// </summary>
    internal const int PILLOW_THRESHOLD_SPEED       = (MANTISSA_ONE<<2)|MANTISSA_ONE;
	internal const int PILLOW_REFLECT_SPEED			= MANTISSA_TWO|MANTISSA_ONE;
	/// <summary>
	/// 15 &lt;&lt; 8 = 3840, a cap of 15.0 in fixed point.
	/// </summary>
	internal const int MAX_Y_SPEED					= (15<<MANTISSA);
	internal const int COLLISION_WIDTH				= 1024;	 // SEE OBJECT TYPE HIT TESTING - IS HORIZONTAL "NORMAL" TEST
	internal const int DEATH_SPEED					= 2000;
	internal const int EXTINGUISHER_RANGE_SQR		= 2000;

	// PUZZLE

	internal const int ARROW_TIME					= 16;
	internal const int MIN_THROW_ANGLE				= 0;
    internal const int MAX_THROW_ANGLE              = 96;

	internal const int QUIT_TIME					= 83;
	internal const int MAX_NUM_ROLLBACKS			= 5;
	/// <summary>
	/// 8 &lt;&lt; MANTISSA = 2048. It uses the fixed-point shift even though it is a buffer size,
	/// so changing MANTISSA also changes this size.
	/// </summary>
	internal const int SIZE_ROLLBACK_BUFFERS		= (8 << MANTISSA);
	/// <summary>
	/// 40 ticks at MILLIS_PER_TICK 50 is 2000 ms. The "2 seconds" holds only while a tick stays 50
	/// ms.
	/// </summary>
	internal const int DONT_CATCH_TIME				= 40;       // 2 seconds
	internal const int MENU_HILITE_CYCLE			= 16;       // completion screen highlight cycle


	internal const int MINI_SCROLL_SPEED			= 2;
	internal const int LOOK_SCROLL_SPEED            = 4;

	internal const int REPLACE_BLOCK				= 0;
    internal const int CRUMBLE_TIME                 = 16;
    /// <summary>
    /// One second's worth of ticks (20). It follows TICKS_PER_SEC if that changes.
    /// </summary>
    internal const int BLOCK_FALL_TIME              = TICKS_PER_SEC;
 	internal const int RUNOFF_TIME_1				= 7;
	internal const int RUNOFF_TIME_2				= 16;

	/// <summary>
	/// (16 &lt;&lt; 1) - 1 = 31, one less than two tiles.
	/// </summary>
	internal const int COLLISION_BLOCK				= (TILE_SIZE<<1)-1;
 
	// LIFT

 	internal const int PAD_RESET_TIME				= 32;

    internal const int DONT_CLIMB_TIME				= 6;

	// MISSION
 
	internal const int BONUS_MINE_SCORE				= 500;

	internal const int BONUS_COIN_SCORE				= 50;
	internal const int BONUS_COIN_INCREMENT			= 10;

    internal const int NUM_REWIND_TUTORIALS = 4;
	#endregion
	#region >> TRAJECTORY LINE
	
    /// <summary>
    /// (16 &lt;&lt; 2) + 16 = 80, and TRAJECTORY_EXTRA is 16 + 32 = 48. Both scale with TILE_SIZE.
    /// </summary>
    internal const int TRAJECTORY_MAX               = (TILE_SIZE<<2)+TILE_SIZE;
    internal const int TRAJECTORY_EXTRA             = TILE_SIZE+(TILE_SIZE<<1);
    internal const int TRAJECTORY_SPEED             = 2;
	#endregion
	#region >> DARWIN

    internal const int THROW_OK                     = 0;
    internal const int THROW_LANDED                 = 1;
    internal const int THROW_CAUGHT                 = 4;
    internal const int THROW_ACTION_EVENT           = 5;
    internal const int THROW_STUCK_WALL             = 6;
    internal const int THROW_FELL_TOO_FAR           = 8;
    internal const int THROW_BURNED                 = 9;

	/// <summary>
	/// 16 + (16 &gt;&gt; 2) = 20. This is in the same unit as TILE_SIZE, with no MANTISSA factor,
	/// unlike CARRY_HEIGHT_DARWIN, which is 20 &lt;&lt; 8.
	/// </summary>
	internal const int FIREMAN_HEIGHT					= TILE_SIZE+(TILE_SIZE>>2);
	#endregion
	#region >> MISC

	// ANIMATIONS (OBLIGATORY)
	//

    internal const int ANIM_NONE                    = 0;
    /// <summary>
    /// The curve kind takes the low values 0..4 and ANIM_REVERSE is bit 4 (16), so the two combine:
    /// ANIM_DECEL | ANIM_REVERSE = 19, and &amp; 15 recovers the curve. These share the ANIM_
    /// prefix with the sequence offsets above but are a different numbering, e.g. ANIM_LINEAR and
    /// ANIM_USE are both 1.
    /// </summary>
    internal const int ANIM_LINEAR                  = 1;
    internal const int ANIM_ACCEL                   = 2;
    internal const int ANIM_DECEL                   = 3;
    internal const int ANIM_SMOOTH                  = 4;
    internal const int ANIM_REVERSE                 = (1 << 4);
	#endregion

	// LEGALS
	// LEVEL INTRODUCTION
	// ETC

	public const int TXT_LANGUAGE							= 0;
    /// <summary>
    /// These ids are public constants and are copied into callers when built; see the note on
    /// TIME_INTRO_MINIMUM. The run is 0..381 with no gaps.
    /// </summary>
    public const int TXT_SELECT                             = 1;
    public const int TXT_EXIT                               = 2;
    public const int TXT_BACK                               = 3;
    public const int TXT_CONTINUE                           = 4;
    public const int TXT_RETRY                              = 5;
    public const int TXT_BUY                                = 6;
    public const int TXT_NO                                 = 7;
    public const int TXT_YES                                = 8;
    public const int TXT_PAUSE                              = 9;
    public const int TXT_AIM                                = 10;
    public const int TXT_CANCEL_AIM                         = 11;
    public const int TXT_THROW                              = 12;
    public const int TXT_LOADING                            = 13;
    public const int TXT_GAMESUSPENDED                      = 14;
    public const int TXT_DEMO                               = 15;
    public const int TXT_MAIN_MENU                          = 16;
    public const int TXT_PLAY                               = 17;
    public const int TXT_PROFILE                            = 18;
    public const int TXT_OPTIONS                            = 19;
    public const int TXT_HELP                               = 20;
    public const int TXT_ROLLBACK                           = 21;
    public const int TXT_RESTART                            = 22;
    public const int TXT_QUIT_ISLAND                        = 23;
    public const int TXT_QUIT_MENU                          = 24;
    public const int TXT_ABOUT                              = 25;
    public const int TXT_BUYMORE                            = 26;
    public const int TXT_BUYGAME                            = 27;
    public const int TXT_EXIT_GAME                          = 28;
    public const int TXT_SOUNDS                             = 29;
    public const int TXT_ENABLE_SOUND                       = 30;
    public const int TXT_SOUND_ON                           = 31;
    public const int TXT_SOUND_OFF                          = 32;
    public const int TXT_ENABLE_VIBRATION                   = 33;
    public const int TXT_VIBRATION_ON                       = 34;
    public const int TXT_VIBRATION_OFF                      = 35;
    public const int TXT_CONFIRM_RESET                      = 36;
    public const int TXT_CONFIRMEXIT                        = 37;
    public const int TXT_GAME_WAS_RESET                     = 38;
    public const int TXT_ARE_YOU_SURE                       = 39;
    public const int TXT_CON_BUYMORE                        = 40;
    public const int TXT_DEMO_MESSAGE                       = 41;
    public const int TXT_DEMO_MESSAGE2                      = 42;
    public const int TXT_ABOUT_TEXT                         = 43;
    public const int TXT_CREDITS_TEXT                       = 44;
    public const int TXT_ABOUT_URL                          = 45;
    public const int TXT_TUTORIAL                           = 46;
    public const int TXT_VIBRATION                          = 47;
    public const int TXT_DIFFICULTY                         = 48;
    public const int TXT_RESET                              = 49;
    public const int TXT_CREDITS                            = 50;
    public const int TXT_HTITLE_0                           = 51;
    public const int TXT_HTITLE_1                           = 52;
    public const int TXT_HTITLE_2                           = 53;
    public const int TXT_HTITLE_3                           = 54;
    public const int TXT_HTITLE_4                           = 55;
    public const int TXT_HTITLE_5                           = 56;
    public const int TXT_HTITLE_6                           = 57;
    public const int TXT_HELP_0                             = 58;
    public const int TXT_HELP_1                             = 59;
    public const int TXT_HELP_2                             = 60;
    public const int TXT_HELP_2_MORE                        = 61;
    public const int TXT_HELP_2_FULL                        = 62;
    public const int TXT_HELP_2_END                         = 63;
    public const int TXT_HELP_3                             = 64;
    public const int TXT_HELP_4                             = 65;
    public const int TXT_HELP_5                             = 66;
    public const int TXT_HELP_6                             = 67;
    public const int TXT_HELP_6B                            = 68;
    public const int TXT_FIGHT                              = 69;
    public const int TXT_DISTRICT_LOCKED                    = 70;
    public const int TXT_DISTRICT_LOCKED_DEMO               = 71;
    public const int TXT_CONGRATULATIONS                    = 72;
    public const int TXT_CONGRATS_2                         = 73;
    public const int TXT_DARWINS_LEFT_1                     = 74;
    public const int TXT_DARWINS_LEFT_X                     = 75;
    public const int TXT_TUTORIAL_COMPLETE                  = 76;
    public const int TXT_MISSION_COMPLETE                   = 77;
    public const int TXT_TIME_UP                            = 78;
    public const int TXT_LEVEL_FAILED                       = 79;
    public const int TXT_ROLLBACKSUSED                      = 80;
    public const int TXT_TIME_TAKEN                         = 81;
    public const int TXT_POINTS_SCORED                      = 82;
    public const int TXT_WON_ROSETTE                        = 83;
    public const int TXT_WON_BRONZE                         = 84;
    public const int TXT_WON_SILVER                         = 85;
    public const int TXT_WON_GOLD                           = 86;
    public const int TXT_REWIND_SECONDS                     = 87;
    public const int TXT_REWIND_NOW                         = 88;
    public const int TXT_LEVEL                              = 89;
    public const int TXT_DISTRICT_TRAINING                  = 90;
    public const int TXT_DISTRICT_PIMLICO                   = 91;
    public const int TXT_DISTRICT_RESEARCH                  = 92;
    public const int TXT_DISTRICT_ARMY                      = 93;
    public const int TXT_DISTRICT_BLIMPY                    = 94;
    public const int TXT_DISTRICT_DEATHTRAP                 = 95;
    public const int TXT_TRAINING_00                        = 96;
    public const int TXT_TRAINING_01                        = 97;
    public const int TXT_TRAINING_02                        = 98;
    public const int TXT_TRAINING_03                        = 99;
    public const int TXT_TRAINING_04                        = 100;
    public const int TXT_TRAINING_05                        = 101;
    public const int TXT_TRAINING_06                        = 102;
    public const int TXT_TRAINING_07                        = 103;
    public const int TXT_TRAINING_08                        = 104;
    public const int TXT_TRAINING_09                        = 105;
    public const int TXT_PIMLICO_01                         = 106;
    public const int TXT_PIMLICO_02                         = 107;
    public const int TXT_PIMLICO_03                         = 108;
    public const int TXT_PIMLICO_04                         = 109;
    public const int TXT_PIMLICO_05                         = 110;
    public const int TXT_PIMLICO_06                         = 111;
    public const int TXT_PIMLICO_07                         = 112;
    public const int TXT_PIMLICO_08                         = 113;
    public const int TXT_PIMLICO_09                         = 114;
    public const int TXT_PIMLICO_10                         = 115;
    public const int TXT_PIMLICO_11                         = 116;
    public const int TXT_PIMLICO_12                         = 117;
    public const int TXT_RESEARCH_01                        = 118;
    public const int TXT_RESEARCH_02                        = 119;
    public const int TXT_RESEARCH_03                        = 120;
    public const int TXT_RESEARCH_04                        = 121;
    public const int TXT_RESEARCH_05                        = 122;
    public const int TXT_RESEARCH_06                        = 123;
    public const int TXT_RESEARCH_07                        = 124;
    public const int TXT_RESEARCH_08                        = 125;
    public const int TXT_RESEARCH_09                        = 126;
    public const int TXT_RESEARCH_10                        = 127;
    public const int TXT_ARMY_01                            = 128;
    public const int TXT_ARMY_02                            = 129;
    public const int TXT_ARMY_03                            = 130;
    public const int TXT_ARMY_04                            = 131;
    public const int TXT_ARMY_05                            = 132;
    public const int TXT_ARMY_06                            = 133;
    public const int TXT_ARMY_07                            = 134;
    public const int TXT_ARMY_08                            = 135;
    public const int TXT_ARMY_09                            = 136;
    public const int TXT_ARMY_10                            = 137;
    public const int TXT_ARMY_11                            = 138;
    public const int TXT_BLIMPY_01                          = 139;
    public const int TXT_BLIMPY_02                          = 140;
    public const int TXT_BLIMPY_03                          = 141;
    public const int TXT_BLIMPY_04                          = 142;
    public const int TXT_BLIMPY_05                          = 143;
    public const int TXT_BLIMPY_06                          = 144;
    public const int TXT_BLIMPY_07                          = 145;
    public const int TXT_BLIMPY_08                          = 146;
    public const int TXT_BLIMPY_09                          = 147;
    public const int TXT_DEATHTRAP_01                       = 148;
    public const int TXT_DEATHTRAP_02                       = 149;
    public const int TXT_DEATHTRAP_03                       = 150;
    public const int TXT_DEATHTRAP_04                       = 151;
    public const int TXT_DEATHTRAP_05                       = 152;
    public const int TXT_DEATHTRAP_06                       = 153;
    public const int TXT_DEATHTRAP_07                       = 154;
    public const int TXT_DEATHTRAP_08                       = 155;
    public const int TXT_DEATHTRAP_09                       = 156;
    public const int TXT_DEATHTRAP_10                       = 157;
    public const int TXT_DEATHTRAP_11                       = 158;
    public const int TXT_DEATHTRAP_12                       = 159;
    public const int TXT_DEATHTRAP_13                       = 160;
    public const int TXT_PRESS_0                            = 161;
    public const int TXT_PRESS_RSK                          = 162;
    public const int TXT_PRESS_HASH                         = 163;
    public const int TXT_HOY                                = 164;
    public const int TXT_NNGH                               = 165;
    public const int TXT_GOTCHA                             = 166;
    public const int TXT_CRABCAKES                          = 167;
    public const int TXT_WOO                                = 168;
    public const int TXT_MSN_1_1_TIP_00                     = 169;
    public const int TXT_MSN_1_1_TIP_00A                    = 170;
    public const int TXT_MSN_1_1_TIP_01                     = 171;
    public const int TXT_MSN_1_1_TIP_02                     = 172;
    public const int TXT_MSN_1_1_TIP_03                     = 173;
    public const int TXT_MSN_1_1_TIP_04A                    = 174;
    public const int TXT_MSN_1_1_TIP_04B                    = 175;
    public const int TXT_MSN_1_1_TIP_04C                    = 176;
    public const int TXT_MSN_1_1_TIP_04D                    = 177;
    public const int TXT_MSN_1_1_TIP_05                     = 178;
    public const int TXT_MSN_1_1_TIP_05B                    = 179;
    public const int TXT_MSN_1_1_TIP_05A                    = 180;
    public const int TXT_MSN_1_1_TIP_06                     = 181;
    public const int TXT_MSN_1_1_TIP_06A                    = 182;
    public const int TXT_MSN_1_1_TIP_06B                    = 183;
    public const int TXT_MSN_1_1_TIP_07                     = 184;
    public const int TXT_MSN_1_1_TIP_07B                    = 185;
    public const int TXT_MSN_1_1_TIP_07C                    = 186;
    public const int TXT_MSN_1_1_TIP_08                     = 187;
    public const int TXT_MSN_1_1_TIP_08A                    = 188;
    public const int TXT_MSN_1_1_TIP_09                     = 189;
    public const int TXT_MSN_1_1_TIP_09A                    = 190;
    public const int TXT_MSN_1_1_TIP_10                     = 191;
    public const int TXT_MSN_1_1_TIP_11                     = 192;
    public const int TXT_MSN_1_1_TIP_12                     = 193;
    public const int TXT_MSN_1_1_TIP_13                     = 194;
    public const int TXT_MSN_1_1_TIP_13A                    = 195;
    public const int TXT_MSN_1_2_TIP_00                     = 196;
    public const int TXT_MSN_1_3_TIP_00                     = 197;
    public const int TXT_MSN_1_3_TIP_01                     = 198;
    public const int TXT_MSN_1_3_TIP_02                     = 199;
    public const int TXT_MSN_1_3_TIP_03                     = 200;
    public const int TXT_MSN_1_3_TIP_04                     = 201;
    public const int TXT_MSN_1_5_TIP_00                     = 202;
    public const int TXT_MSN_1_5_TIP_01                     = 203;
    public const int TXT_MSN_1_5_TIP_02                     = 204;
    public const int TXT_MSN_1_5_TIP_03                     = 205;
    public const int TXT_MSN_1_5_TIP_04                     = 206;
    public const int TXT_MSN_1_5_TIP_05                     = 207;
    public const int TXT_MSN_1_5_TIP_06                     = 208;
    public const int TXT_MSN_2_1_TIP_00                     = 209;
    public const int TXT_MSN_2_1_TIP_01                     = 210;
    public const int TXT_MSN_2_1_TIP_02                     = 211;
    public const int TXT_MSN_2_1_TIP_03                     = 212;
    public const int TXT_MSN_2_1_TIP_04                     = 213;
    public const int TXT_MSN_2_1_TIP_05                     = 214;
    public const int TXT_MSN_2_3_TIP_00                     = 215;
    public const int TXT_MSN_2_3_TIP_01                     = 216;
    public const int TXT_MSN_2_3_TIP_02                     = 217;
    public const int TXT_MSN_2_3_TIP_03                     = 218;
    public const int TXT_MSN_2_3_TIP_04                     = 219;
    public const int TXT_MSN_2_3_TIP_05                     = 220;
    public const int TXT_MSN_2_7_TIP_00                     = 221;
    public const int TXT_MSN_2_7_TIP_00A                    = 222;
    public const int TXT_MSN_2_7_TIP_01                     = 223;
    public const int TXT_MSN_2_7_TIP_01A                    = 224;
    public const int TXT_MSN_2_7_TIP_02                     = 225;
    public const int TXT_MSN_3_1_TIP_00                     = 226;
    public const int TXT_MSN_3_1_TIP_01                     = 227;
    public const int TXT_MSN_3_1_TIP_02                     = 228;
    public const int TXT_MSN_3_1_TIP_03                     = 229;
    public const int TXT_MSN_3_1_TIP_04                     = 230;
    public const int TXT_MSN_3_1_TIP_05                     = 231;
    public const int TXT_MSN_3_1_TIP_06                     = 232;
    public const int TXT_MSN_3_2_TIP_00                     = 233;
    public const int TXT_MSN_3_2_TIP_01                     = 234;
    public const int TXT_MSN_3_2_TIP_02                     = 235;
    public const int TXT_MSN_3_2_TIP_03                     = 236;
    public const int TXT_MSN_3_2_TIP_04                     = 237;
    public const int TXT_MSN_3_2_TIP_05                     = 238;
    public const int TXT_MSN_3_2_TIP_06                     = 239;
    public const int TXT_MSN_3_2_TIP_07                     = 240;
    public const int TXT_MSN_3_2_TIP_08                     = 241;
    public const int TXT_MSN_3_2_TIP_09                     = 242;
    public const int TXT_MSN_3_2_TIP_10                     = 243;
    public const int TXT_MSN_3_2_TIP_11                     = 244;
    public const int TXT_MSN_3_2_TIP_12                     = 245;
    public const int TXT_MSN_3_2_TIP_13                     = 246;
    public const int TXT_MSN_3_5_TIP_00                     = 247;
    public const int TXT_MSN_3_5_TIP_01                     = 248;
    public const int TXT_MSN_3_5_TIP_02                     = 249;
    public const int TXT_MSN_3_5_TIP_03                     = 250;
    public const int TXT_MSN_3_5_TIP_04                     = 251;
    public const int TXT_MSN_3_5_TIP_05                     = 252;
    public const int TXT_MSN_3_5_TIP_07                     = 253;
    public const int TXT_MSN_3_5_TIP_08                     = 254;
    public const int TXT_MSN_3_5_TIP_09                     = 255;
    public const int TXT_MSN_4_1_TIP_00                     = 256;
    public const int TXT_MSN_4_1_TIP_01                     = 257;
    public const int TXT_MSN_4_1_TIP_02                     = 258;
    public const int TXT_MSN_4_1_TIP_03                     = 259;
    public const int TXT_MSN_4_1_TIP_04                     = 260;
    public const int TXT_MSN_4_1_TIP_05                     = 261;
    public const int TXT_MSN_4_1_TIP_06                     = 262;
    public const int TXT_MSN_4_1_TIP_07                     = 263;
    public const int TXT_MSN_4_1_TIP_08                     = 264;
    public const int TXT_MSN_4_1_TIP_09                     = 265;
    public const int TXT_MSN_4_1_TIP_10                     = 266;
    public const int TXT_MSN_4_1_TIP_11                     = 267;
    public const int TXT_MSN_4_1_TIP_12                     = 268;
    public const int TXT_MSN_4_1_TIP_13                     = 269;
    public const int TXT_MSN_4_1_TIP_14                     = 270;
    public const int TXT_MSN_4_1_TIP_15                     = 271;
    public const int TXT_MSN_4_1_TIP_16                     = 272;
    public const int TXT_MSN_5_1_TIP_00                     = 273;
    public const int TXT_MSN_5_1_TIP_01                     = 274;
    public const int TXT_MSN_5_1_TIP_02                     = 275;
    public const int TXT_MSN_5_3_TIP_00                     = 276;
    public const int TXT_MSN_5_3_TIP_00B                    = 277;
    public const int TXT_MSN_5_3_TIP_01                     = 278;
    public const int TXT_MSN_5_3_TIP_02                     = 279;
    public const int TXT_MSN_5_3_TIP_03                     = 280;
    public const int TXT_MSN_5_3_TIP_04                     = 281;
    public const int TXT_TUTOR_CONTROLS_00                  = 282;
    public const int TXT_TUTOR_CONTROLS_01                  = 283;
    public const int TXT_TUTOR_CONTROLS_02                  = 284;
    public const int TXT_TUTOR_CONTROLS_03                  = 285;
    public const int TXT_TUTOR_CONTROLS_04                  = 286;
    public const int TXT_TUTOR_CONTROLS_05                  = 287;
    public const int TXT_TUTOR_CONTROLS_06                  = 288;
    public const int TXT_TUTOR_CONTROLS_07                  = 289;
    public const int TXT_TUTOR_CONTROLS_08                  = 290;
    public const int TXT_TUTOR_CONTROLS_09                  = 291;
    public const int TXT_TUTOR_CONTROLS_10                  = 292;
    public const int TXT_TUTOR_CONTROLS_11                  = 293;
    public const int TXT_TUTOR_CONTROLS_12                  = 294;
    public const int TXT_TUTOR_CONTROLS_13                  = 295;
    public const int TXT_TUTOR_CONTROLS_14                  = 296;
    public const int TXT_TUTOR_CONTROLS_15                  = 297;
    public const int TXT_TUTOR_CONTROLS_16                  = 298;
    public const int TXT_TUTOR_CONTROLS_17                  = 299;
    public const int TXT_TUTOR_CONTROLS_18                  = 300;
    public const int TXT_TUTOR_CONTROLS_19                  = 301;
    public const int TXT_TUTOR_CONTROLS_20                  = 302;
    public const int TXT_TUTOR_CONTROLS_21                  = 303;
    public const int TXT_TUTOR_CONTROLS_22                  = 304;
    public const int TXT_TUTOR_CONTROLS_23                  = 305;
    public const int TXT_TUTOR_CONTROLS_24                  = 306;
    public const int TXT_TUTOR_CONTROLS_25                  = 307;
    public const int TXT_TUTOR_REWIND_1                     = 308;
    public const int TXT_TUTOR_REWIND_2                     = 309;
    public const int TXT_TUTOR_REWIND_3                     = 310;
    public const int TXT_TUTOR_REWIND_4                     = 311;
    public const int TXT_MSN_5_9_TIP_00                     = 312;
    public const int TXT_MSN_5_9_TIP_01                     = 313;
    public const int TXT_MSN_5_9_TIP_02                     = 314;
    public const int TXT_MSN_5_9_TIP_03                     = 315;
    public const int TXT_MSN_5_9_TIP_04                     = 316;
    public const int TXT_MSN_1_8_TIP_00                     = 317;
    public const int TXT_MSN_1_8_TIP_01                     = 318;
    public const int TXT_MSN_1_8_TIP_02                     = 319;
    public const int TXT_MSN_1_8_TIP_03                     = 320;
    public const int TXT_MSN_2_12_TIP_00                    = 321;
    public const int TXT_MSN_2_12_TIP_01                    = 322;
    public const int TXT_MSN_3_10_TIP_00                    = 323;
    public const int TXT_MSN_4_11_TIP_00                    = 324;
    public const int TXT_MSN_4_11_TIP_01                    = 325;
    public const int TXT_MSN_6_13_TIP_00                    = 326;
    public const int TXT_MSN_6_13_TIP_01                    = 327;
    public const int TXT_PANIC_42_01                        = 328;
    public const int TXT_PANIC_42_02                        = 329;
    public const int TXT_PANIC_42_02b                       = 330;
    public const int TXT_PANIC_42_03                        = 331;
    public const int TXT_PANIC_39_01                        = 332;
    public const int TXT_PANIC_39_02                        = 333;
    public const int TXT_PANIC_39_03                        = 334;
    public const int TXT_PANIC_70_02                        = 335;
    public const int TXT_PANIC_53_02                        = 336;
    public const int TXT_PANIC_22_01                        = 337;
    public const int TXT_PANIC_22_02                        = 338;
    public const int TXT_PANIC_22_02b                       = 339;
    public const int TXT_PANIC_22_03                        = 340;
    public const int TXT_DANGER_WARNING_01                  = 341;
    public const int TXT_DANGER_WARNING_02                  = 342;
    public const int TXT_LEGALS_INTRO                       = 343;
    public const int TXT_MSN_1_1_TIP_08B                    = 344;
    public const int TXT_MSN_1_1_TIP_08C                    = 345;
    public const int TXT_TUTOR_CONTROLS_15a                 = 346;
    public const int TXT_UNLOCK_LEVELS                      = 347;
    public const int TXT_UNLOCK_DISTRICT                    = 348;
    public const int TXT_LEVEND_ALREADYROSETTE              = 349;
    public const int TXT_LEVEND_ALREADYBRONZE               = 350;
    public const int TXT_LEVEND_ALREADYSILVER               = 351;
    public const int TXT_LEVEND_ALREADYGOLD                 = 352;
    public const int TXT_LEVEND_LESSON                      = 353;
    public const int TXT_LEVEND_PUZZLE                      = 354;
    public const int TXT_LEVEND_PANIC                       = 355;
    public const int TXT_LEVEND_PUZZLE_01                   = 356;
    public const int TXT_LEVEND_PUZZLE_02                   = 357;
    public const int TXT_LEVEND_BONUS                       = 358;
    public const int TXT_LEVEND_BONUS_01                    = 359;
    public const int TXT_LEVEND_BONUS_02                    = 360;
    public const int TXT_LEVEND_DANGER                      = 361;
    public const int TXT_LEVEND_DANGER_A                    = 362;
    public const int TXT_LEVEND_DANGER_B                    = 363;
    public const int TXT_LEVEND_DANGER_01                   = 364;
    public const int TXT_LEVEND_DANGER_02                   = 365;
    public const int TXT_BONUS_COMPLETE                     = 366;
    public const int TXT_LEVEND_BONUS_03                    = 367;
    public const int TXT_LEVEND_BONUS_04                    = 368;
    public const int TXT_LEVEND_PANIC_COMPLETE              = 369;
    public const int TXT_LEVEND_PANIC_01                    = 370;
    public const int TXT_LEVEND_FAILED_01                   = 371;
    public const int TXT_SELECT_DISTRICT                    = 372;
    public const int TXT_SELECT_PUZZLE                      = 373;
    public const int TXT_CHANGE_LANGUAGE                    = 374;
    public const int TXT_FULL_SCREEN                        = 375;
    public const int TXT_VOLUME_MUSIC                       = 376;
    public const int TXT_VOLUME_SOUND                       = 377;
    public const int TXT_LOOK_AROUND                        = 378;
    public const int TXT_DISTRICT_INTRO                     = 379;
    public const int TXT_CONGRATS_3                         = 380;
    public const int TXT_CONGRATS_4                         = 381;
	/// <summary>
	/// This is one past the last text id (TXT_CONGRATS_4, 381). A new id takes 382 and raises this
	/// count by one.
	/// </summary>
	public const int babble_num_strings						= 382;

    #region -- IMAGE STINGS --
    
    /// <summary>
    /// Image ids 0..181 are a separate numbering from GFX_*. For example, IMG_TITLE is 6 but
    /// GFX_TITLE is 1, so one cannot stand in for the other. The first six ids are font image and
    /// font data pairs.
    /// </summary>
    public const short IMG_FONT_SMALL = 0;
    public const short HF_FONT_SMALL = 1;
    public const short IMG_FONT_LARGE = 2;
    public const short HF_FONT_LARGE = 3;
    public const short IMG_FONT_OOGIE = 4;
    public const short HF_FONT_OOGIE = 5;
    public const short IMG_TITLE = 6;
    public const short IMG_SPLASH1 = 7;
    public const short IMG_LEVEL_END = 8;
    public const short IMG_LEVEL_LIGHTS = 9;
    public const short IMG_MENU_BG = 10;
    public const short IMG_MENU_CLOUD = 11;
    public const short IMG_MENU_SUN = 12;
    public const short IMG_ARROWS = 13;
    public const short IMG_BACKGROUND_00 = 14;
    public const short IMG_BACKGROUND_01 = 15;
    public const short IMG_BACKGROUND_02 = 16;
    public const short IMG_BACKGROUND_03 = 17;
    public const short IMG_BACKGROUND_04 = 18;
    public const short IMG_BACKGROUND_05 = 19;
    public const short IMG_BACKGROUND_06 = 20;
    public const short IMG_BACKGROUND_07 = 21;
    public const short IMG_GENERIC_TILES = 22;
    public const short IMG_BLOCKS_00 = 23;
    public const short IMG_BLOCKS_01 = 24;
    public const short IMG_BLOCKS_02 = 25;
    public const short IMG_BLOCKS_03 = 26;
    public const short IMG_BLOCKS_04 = 27;
    public const short IMG_BLOCKS_05 = 28;
    public const short IMG_FLOORS_00 = 29;
    public const short IMG_FLOORS_01 = 30;
    public const short IMG_FLOORS_02 = 31;
    public const short IMG_FLOORS_03 = 32;
    public const short IMG_FLOORS_04 = 33;
    public const short IMG_FLOORS_05 = 34;
    public const short IMG_LADDERS_00 = 35;
    public const short IMG_LADDERS_01 = 36;
    public const short IMG_LADDERS_02 = 37;
    public const short IMG_LADDERS_03 = 38;
    public const short IMG_LADDERS_04 = 39;
    public const short IMG_LADDERS_05 = 40;
    public const short IMG_FIREMAN = 41;
    public const short IMG_TWONK = 42;
    public const short IMG_SCREEB = 43;
    public const short IMG_FUNZEE = 44;
    public const short IMG_ELECTROCUTED = 45;
    public const short IMG_BURNED = 46;
    public const short IMG_FIRE = 47;
    public const short IMG_EXTINGUISHER = 48;
    public const short IMG_DOOR = 49;
    public const short IMG_DOORKEY = 50;
    public const short IMG_EXIT = 51;
    public const short IMG_WATER = 52;
    public const short IMG_FLAMES = 53;
    public const short IMG_ROBOT = 54;
    public const short IMG_BOMB = 55;
    public const short IMG_STICKY_BOMB = 56;
    public const short IMG_CHEMICALS = 57;
    public const short IMG_MATTRESS = 58;
    public const short IMG_PILLOW = 59;
    public const short IMG_SWITCHES = 60;
    public const short IMG_SHUTTER_HORI = 61;
    public const short IMG_SHUTTER_HORI_R = 62;
    public const short IMG_SHUTTER_VERT = 63;
    public const short IMG_ELEVATOR = 64;
    public const short IMG_MINE = 65;
    public const short IMG_EXPLOSION = 66;
    public const short IMG_EXPLOSION_SMALL = 67;
    public const short IMG_SMOKE_SPHERE = 68;
    public const short IMG_SMOKE_CLOUD = 69;
    public const short IMG_SMOKE_CLOUD_LARGE = 70;
    public const short IMG_SPARK = 71;
    public const short IMG_IMPACT = 72;
    public const short IMG_GLASS = 73;
    public const short IMG_GLASS_SMALL = 74;
    public const short IMG_CONCRETE = 75;
    public const short IMG_WOOD = 76;
    public const short IMG_WOOD_SMALL = 77;
    public const short IMG_BOMB_FUSE = 78;
    public const short IMG_BOMB_NUMBERS = 79;
    public const short IMG_FEATHER = 80;
    public const short IMG_POINTER = 81;
    public const short IMG_FIREWORK = 82;
    public const short IMG_BABYFLAME = 83;
    public const short IMG_PACHINKO = 84;
    public const short IMG_COIN = 85;
    public const short IMG_WEE_SKULL = 86;
    public const short IMG_WEE_SMILEY = 87;
    public const short IMG_LOOK_AROUND = 88;
    public const short IMG_SWITCH_LETTERS = 89;
    public const short IMG_TOUCH_ICONS = 90;
    public const short IMG_TOUCH_ARROW = 91;
    public const short IMG_TOUCH_ARC = 92;
    public const short IMG_TOUCH_CIRCLES = 93;
    public const short IMG_TOUCH_BUBBLE = 94;
    public const short IMG_MAP_TILES = 95;
    public const short IMG_MAP_BACK = 96;
    public const short IMG_MAP_BOMB = 97;
    public const short IMG_MAP_CHEMICALS = 98;
    public const short IMG_MAP_DOOR = 99;
    public const short IMG_MAP_ELEVATOR = 100;
    public const short IMG_MAP_EXTINGUISHER = 101;
    public const short IMG_MAP_FIRE = 102;
    public const short IMG_MAP_FIREDUDE = 103;
    public const short IMG_MAP_FUNZEE = 104;
    public const short IMG_MAP_HORI_SHUTTER = 105;
    public const short IMG_MAP_KEY = 106;
    public const short IMG_MAP_MATTRESS = 107;
    public const short IMG_MAP_PILLOW = 108;
    public const short IMG_MAP_ROBOT = 109;
    public const short IMG_MAP_SCREEB = 110;
    public const short IMG_MAP_STICKY_BOMB = 111;
    public const short IMG_MAP_SWITCH_BLUE = 112;
    public const short IMG_MAP_SWITCH_GREEN = 113;
    public const short IMG_MAP_SWITCH_PURPLE = 114;
    public const short IMG_MAP_SWITCH_RED = 115;
    public const short IMG_MAP_TWONK = 116;
    public const short IMG_MAP_VERT_SHUTTER = 117;
    public const short IMG_MAP_EXIT = 118;
    public const short IMG_MAP_MINE = 119;
    public const short IMG_MAP_COIN = 120;
    public const short IMG_MAP_PACHINKO = 121;
    public const short IMG_RB_ARROW = 122;
    public const short IMG_RB_CLOCK = 123;
    public const short IMG_RB_BARS = 124;
    public const short IMG_RB_DEATH = 125;
    public const short IMG_COMPANYLOGO = 126;
    public const short IMG_ISLAND = 127;
    public const short IMG_ARMYBASE = 128;
    public const short IMG_ARMYBASE_FLAGS = 129;
    public const short IMG_TRAINING_CAMP = 130;
    public const short IMG_LIGHTS_BLUE = 131;
    public const short IMG_LIGHTS_RED = 132;
    public const short IMG_DEATHTRAP = 133;
    public const short IMG_BLIMPYS = 134;
    public const short IMG_RESEARCH = 135;
    public const short IMG_RADAR = 136;
    public const short IMG_PIMLICO = 137;
    public const short IMG_BUILD_O = 138;
    public const short IMG_BUILD_Y = 139;
    public const short IMG_TREE = 140;
    public const short IMG_SPIKE = 141;
    public const short IMG_STARS = 142;
    public const short IMG_SELECT_DUDE = 143;
    public const short IMG_LEVEL_ARMY = 144;
    public const short IMG_LEVEL_BLIMPYS = 145;
    public const short IMG_LEVEL_DEATHTRAP = 146;
    public const short IMG_LEVEL_PIMLICO = 147;
    public const short IMG_LEVEL_RESEARCH = 148;
    public const short IMG_LEVEL_TRAINING = 149;
    public const short IMG_LEVEL_TUTORIAL = 150;
    public const short IMG_LEVEL_BONUS = 151;
    public const short IMG_LEVEL_DANGER = 152;
    public const short IMG_MEDAL_BRONZE = 153;
    public const short IMG_MEDAL_SILVER = 154;
    public const short IMG_MEDAL_GOLD = 155;
    public const short IMG_ROSETTE = 156;
    public const short IMG_PANICROOM = 157;
    public const short IMG_LOCKED = 158;
    public const short IMG_MEDAL_ICONS = 159;
    public const short IMG_SHIPS = 160;
    public const short IMG_BUOYS = 161;
    public const short IMG_DOLPHIN = 162;
    public const short IMG_FURNITURE = 163;
    public const short IMG_HELI = 164;
    public const short IMG_WINSCREEN = 165;
    public const short IMG_BUTTON_MENU = 166;
    public const short IMG_BUTTON_TICK = 167;
    public const short IMG_BUTTON_CROSS = 168;
    public const short IMG_BUTTON_PLAY = 169;
    public const short IMG_BUTTON_PAUSE = 170;
    public const short IMG_BUTTON_LOOK = 171;
    public const short IMG_BUTTON_REWIND = 172;
    public const short IMG_BIGMEDAL_BRONZE = 173;
    public const short IMG_BIGMEDAL_SILVER = 174;
    public const short IMG_BIGMEDAL_GOLD = 175;
    public const short IMG_BIGROSETTE = 176;
    public const short IMG_WEE_THUMBS = 177;
    public const short IMG_MENU_CLOUD_REFLECT = 178;
    public const short IMG_WATERFILL = 179;
    public const short IMG_INTRO_BORDER = 180;
    public const short IMG_REORIENTATE = 181;
	/// <summary>
	/// This is one past IMG_REORIENTATE (181). It is a short like the ids it counts.
	/// </summary>
	public const short NUMBER_OF_ASSETS = 182;
	#endregion
    #region -- GENRATED CONSTANTS --
    
    // WHERE THIS VALUE IS >=0, THE PATH SPECIFIES THE FILE SIZE OF THE ZIP. //
    // USED FOR AN OPTIMIZATION ON SEGMENTED FILES - JUST OVERREAD ONTO THE 
    //LEADING '0'.
    public const int FILE_SIZE_OF_I = 479119;
    
    //WHERE TRUE, THE i.dat IS SEGMENTED. THE FILENAME IS "i1.dat", or "i2.dat" etc.
    public const bool SEGMENTEDIFILE = false;
    
    //THIS SEGMENT SIZE IS TAKEN INTO ACCOUNT WHEN NAVIGATING DISJOINTED SEGMENTED
    //DATA FILES.  ITS THE SIZE OF I.DAT.
    public const int SEGMENT_SIZE = -1;

    #region -- LIST OF ELEMENT SIZE CONTSTANTS --
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FONT_SMALL_total_elements = 123;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FONT_LARGE_total_elements = 95;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FONT_OOGIE_total_elements = 110;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ARROWS_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_00_total_elements = 64;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_01_total_elements = 64;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_02_total_elements = 64;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_03_total_elements = 64;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_04_total_elements = 64;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_05_total_elements = 64;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_06_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BACKGROUND_07_total_elements = 30;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_GENERIC_TILES_total_elements = 96;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLOCKS_00_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLOCKS_01_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLOCKS_02_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLOCKS_03_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLOCKS_04_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLOCKS_05_total_elements = 20;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLOORS_00_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLOORS_01_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLOORS_02_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLOORS_03_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLOORS_04_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLOORS_05_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LADDERS_00_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LADDERS_01_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LADDERS_02_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LADDERS_03_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LADDERS_04_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LADDERS_05_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FIREMAN_total_elements = 61;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TWONK_total_elements = 66;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SCREEB_total_elements = 66;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FUNZEE_total_elements = 66;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ELECTROCUTED_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BURNED_total_elements = 8;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FIRE_total_elements = 30;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_EXTINGUISHER_total_elements = 9;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_DOOR_total_elements = 11;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_DOORKEY_total_elements = 11;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_EXIT_total_elements = 6;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_WATER_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FLAMES_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ROBOT_total_elements = 11;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BOMB_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_STICKY_BOMB_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_CHEMICALS_total_elements = 13;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MATTRESS_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_PILLOW_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SWITCHES_total_elements = 8;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SHUTTER_HORI_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SHUTTER_HORI_R_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SHUTTER_VERT_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ELEVATOR_total_elements = 6;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MINE_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_EXPLOSION_total_elements = 7;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_EXPLOSION_SMALL_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SMOKE_SPHERE_total_elements = 10;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_IMPACT_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_GLASS_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_GLASS_SMALL_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_CONCRETE_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_WOOD_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_WOOD_SMALL_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BOMB_FUSE_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BOMB_NUMBERS_total_elements = 10;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FEATHER_total_elements = 3;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_POINTER_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_PACHINKO_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_COIN_total_elements = 12;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_WEE_SKULL_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_WEE_SMILEY_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LOOK_AROUND_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SWITCH_LETTERS_total_elements = 26;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TOUCH_ICONS_total_elements = 33;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TOUCH_ARROW_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TOUCH_ARC_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TOUCH_CIRCLES_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TOUCH_BUBBLE_total_elements = 10;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_TILES_total_elements = 16;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_BOMB_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_CHEMICALS_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_DOOR_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_ELEVATOR_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_EXTINGUISHER_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_FIRE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_FIREDUDE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_FUNZEE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_HORI_SHUTTER_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_KEY_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_MATTRESS_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_PILLOW_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_ROBOT_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_SCREEB_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_STICKY_BOMB_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_SWITCH_BLUE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_SWITCH_GREEN_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_SWITCH_PURPLE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_SWITCH_RED_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_TWONK_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_VERT_SHUTTER_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_EXIT_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_MINE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_COIN_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MAP_PACHINKO_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_RB_ARROW_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_RB_CLOCK_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_RB_BARS_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_RB_DEATH_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ARMYBASE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ARMYBASE_FLAGS_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TRAINING_CAMP_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LIGHTS_BLUE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LIGHTS_RED_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_DEATHTRAP_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BLIMPYS_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_RESEARCH_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_RADAR_total_elements = 7;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_PIMLICO_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUILD_O_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUILD_Y_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_TREE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SPIKE_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_STARS_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SELECT_DUDE_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_ARMY_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_BLIMPYS_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_DEATHTRAP_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_PIMLICO_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_RESEARCH_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_TRAINING_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_TUTORIAL_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_BONUS_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LEVEL_DANGER_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MEDAL_BRONZE_total_elements = 7;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MEDAL_SILVER_total_elements = 7;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MEDAL_GOLD_total_elements = 7;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_ROSETTE_total_elements = 5;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_PANICROOM_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_LOCKED_total_elements = 1;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_MEDAL_ICONS_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_SHIPS_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUOYS_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_DOLPHIN_total_elements = 14;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_FURNITURE_total_elements = 18;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_HELI_total_elements = 4;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_MENU_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_TICK_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_CROSS_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_PLAY_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_PAUSE_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_LOOK_total_elements = 2;
    // Based upon index of the element [x][y] and resolution of the images [x_res][y_res];//
    public const short IMG_BUTTON_REWIND_total_elements = 2;
    #endregion
    #endregion
	#region >> TEMP STRING PROCESSING

    internal const int MAX_TEMPSTRINGS = 4;
	#endregion

	#region >> LEVEL COMPLETION
	
    /// <summary>
    /// Completion stages are numbered in the order they appear, 0..6.
    /// </summary>
    internal const int LC_RUNNING           = 0;
    internal const int LC_COMPLETED         = 1;
    internal const int LC_SWING_ON          = 2;
    internal const int LC_BOUNCE            = 3;
    internal const int LC_TITLE             = 4;
    internal const int LC_ROLLBACK          = 5;
    internal const int LC_AWARD             = 6;

    /// <summary>
    /// Bubble ids run 0..5, and NUM_BUBBLES is one past them.
    /// </summary>
    internal const int BUBBLE_PICKUP        = 0;
    internal const int BUBBLE_DROP          = 1;
    internal const int BUBBLE_AIM           = 2;
    internal const int BUBBLE_THROW         = 3;
    internal const int BUBBLE_CANCEL        = 4;
    internal const int BUBBLE_USE           = 5;

    internal const int NUM_BUBBLES          = 6;

    /// <summary>
    /// Bubble flags use bits 12..16 and bubble states bits 8..11, so both fit in one int without
    /// overlap and bits 0..7 stay free.
    /// </summary>
    internal const int BUBFLAG_SHOWME       = (1 << 15);
    internal const int BUBFLAG_SHOWNLAST    = (1 << 14);
    internal const int BUBFLAG_TAPPED       = (1 << 13);
    internal const int BUBFLAG_HOVVER       = (1 << 12);
    internal const int BUBFLAG_DO_SELECT    = (1 << 16);

    internal const int BUBSTATE_APPEAR      = (1 << 11);
    internal const int BUBSTATE_IS_ON       = (1 << 10);
    internal const int BUBSTATE_VANISH      = (1 <<  9);
    internal const int BUBSTATE_SELECTED    = (1 <<  8);
    /// <summary>
    /// 2048 | 1024 | 512 | 256 = 3840 (0xF00). Clearing with &amp; ~BUBSTATE_ALLBITS resets the
    /// state and keeps the BUBFLAG bits.
    /// </summary>
    internal const int BUBSTATE_ALLBITS     = (BUBSTATE_APPEAR|BUBSTATE_IS_ON|BUBSTATE_VANISH|BUBSTATE_SELECTED);

    internal const int BUBPOS_EXACT = 0;
    internal const int BUBPOS_POSITIVE = 1;
    internal const int BUBPOS_NEGATIVE = 2;
    internal const int BUBPOS_USEOBJECT = 3;

    internal const int PADMODE_NONE         = 0;
    internal const int PADMODE_MOVE         = 1;
    internal const int PADMODE_AIM          = 2;
    internal const int PADMODE_BUBBLE       = 3;

    internal const int TC_NONE              = 0;
    /// <summary>
    /// These reuse bits 8..10, the same bits as BUBSTATE_SELECTED, BUBSTATE_VANISH and
    /// BUBSTATE_IS_ON. A TC_ value and a BUBSTATE_ value cannot share one int.
    /// </summary>
    internal const int TC_SHOW_ICON         = (1 << 8);
    internal const int TC_SELECTED          = (1 << 9);
    internal const int TC_SHOW_ACTIVE       = (1 << 10);
    internal const int TC_COUNT             = 3;

    internal const int LC_LIGHTS_XMAX       = 18;
    internal const int LC_LIGHTS_YMAX       = 14;
    internal const int LC_LIGHTS_XPOS       = 11;
    internal const int LC_LIGHTS_YPOS       = 81;
    internal const int LC_LIGHTS_GAP        = 12;
    internal const int LC_TITLE_Y           = 32;
    internal const int LC_SMOKE_Y           = 64;
    internal const int LC_USED_Y            = 112;
    internal const int LC_RBACK_Y           = 150;
    internal const int LC_AWARD_Y           = 200;

    internal const int rippleLen            = 12;

    internal const int CIRCLE_RAD1 = 36;
    internal const int CIRCLE_RAD2 = 29;
	#endregion
	#region >> MINITILES

	// MINI TILE CONSTANTS	
	
	// mini_X

    internal const int mini_glass       = 0;
    internal const int mini_concrete    = 1;
    internal const int mini_wood        = 2;
	#endregion
    #endregion

    #region VARIABLES

    // This holds a static reference to the main class:
    internal static GoGoRescue p;
    
    // This includes Graphics for the entire file
    internal static Graphics g;

    // This is a simple random integer that holds the value of the most
    // recently generated random number.
    internal static int rndi = 0;

    internal static int canvas_height;
    internal static int canvas_width;
    internal static int canvas_midx;
    internal static int canvas_midy;

    internal static int gameLSK = GKEY_LEFT | GKEY_DOWN;
    internal static int gameRSK = GKEY_RIGHT | GKEY_DOWN;

    internal static int curLSK = GKEY_LEFT | GKEY_DOWN;
    internal static int curRSK = GKEY_RIGHT | GKEY_DOWN;
    
	// MAP

	#region >> Map Data
	internal static sbyte[][] maptiles				= null;
    internal static sbyte[][] maptiles2				= null;
    internal static sbyte[][] mapinfo				= null;
	#endregion	
	#region >> Tile Props
	internal static short[][] tileprops				= null;
	#endregion
	#region >> Platform Data
	internal static int[][] platforms				= null;
	internal static int num_platforms				= 0;

    internal static int map_block					= 0x32;
    internal static int map_floor					= 0x33;
    internal static int map_ladder					= 0x34;
	#endregion
	#region >> Map Size.. and render cull coords!
	
	internal static int map_district				= 0;
    internal static int map_x_size					= 0;
    internal static int map_y_size					= 0;
    internal static int map_y_dispsize				= 0;
    internal static int map_x_maxpix				= 0;
    internal static int map_y_maxpix				= 0;
    internal static int map_x_maxcoord				= 0;
    internal static int map_y_maxcoord				= 0;
    internal static int map_x_offset				= 0;
    internal static int map_y_offset				= 0;
	#endregion

	// BG	

	#region >>	BG DATA
	internal static sbyte[][] bgdtiles				= null;
    internal static int bgd_x_size					= 0;
    internal static int bgd_y_size					= 0;
    internal static int bgd_y_offset				= 0;
	#endregion
	#region >> 	SCROLLING VARIABLES

	// --
	// -- SCROLL VARIABLES
	// --
	
	internal static int scrollx						= 0;
	internal static int scrolly						= 0;

    internal static int last_scrollx					= 0;
    internal static int last_scrolly					= 0;

    internal static int  scr_scrollx					= 0;
    internal static int  scr_scrolly					= 0;

	/// <summary>
	/// Targets start at -1, below the minimum scroll of 0.
	/// </summary>
	internal static int scrollx_target				= -1;
	internal static int scrolly_target				= -1;

    // -- SCROLLING RANGE
    //

    internal static int scroll_maxx					= 0;
    internal static int scroll_maxy                 = 0;

    internal static int scroll_minx					= 0;
    internal static int scroll_miny					= 0;		// ALWAYS 0!
	#endregion
	#region >> GAME / PLAY FLAGS
	
    internal static bool bCanScroll					= true;
    internal static bool bNoTargetScroll            = false;
	#endregion
	#region >> CAMERA DATA
	// DARWIN / CAMERA FOCUS
	internal static int active						= 0;		// THE DARWIN OBJECT WE ARE COLLECTING DATA FROM
    /// <summary>
    /// The camera starts in CAM_CONSTANT, not CAM_NORMAL.
    /// </summary>
    internal static int cameramode					= CAM_CONSTANT;

	// CAMERA CONTROL

    internal static int camfocus2_x					= 0;
    internal static int camfocus2_y					= 0;

    internal static int aimend_x					= 0;
    internal static int aimend_y					= 0;

    internal static int active_dir					= E;

	// WHEN POSITION TO BE RESET WHEN NEW LOCKON - SET TO THIS
    internal static int camspeed_x					= 0;
    internal static int camspeed_y					= 0;
    
	// CAMERA EFFECTS

    internal static short shake_count					= 0;
    internal static short shake_x						= 0;
    internal static short shake_y						= 0;
    #endregion

    // Object system
	internal static int[][] obj                         = null;

    /// <summary>
    /// List heads start at -1, meaning no object; obj rows are indexed from 0, so -1 never names a
    /// row.
    /// </summary>
    internal static int    actlist                      = -1;
    internal static int    inactlist                    = -1;
    internal static int    notusedlist                  = -1; 
    internal static int    sleeperlist                  = -1;
    
    /// <summary>
    /// This uses the same -1 for no object as the list heads above.
    /// </summary>
    internal static int    trajectory_line              = -1;

    internal static int throw_result                    = GGA_FAIL;
    internal static int throw_target                    = GGA_FAIL;
    internal static int throw_targetState               = GGA_FAIL;

    internal static int    trajline_max                 = 0;
    internal static int    trajline_extra               = 0;

    
    // GAME STATE
    internal static int cycle = 0;

    internal static int lastmapref;
    internal static int see_range;

    internal static short overlay_text				= (short)TXT_HELP_6;
    /// <summary>
    /// A static initializer runs once, when the GamePlay type is first used. This time marks that
    /// moment, not when any overlay was shown.
    /// </summary>
    internal static long overlay_time				= GoGoRescue.timeInMillis();
    internal static bool overlay_fail				= false;
    internal static bool overlay_high				= false;
    
    // x/y center point, x/y radius
    internal static int ov_x					= (160<<MANTISSA);    // current x center-point
    /// <summary>
    /// The overlay box is in fixed point: ov_x 160 &lt;&lt; 8 = 40960 is 160 px, ov_y 80 px, ov_xs
    /// 30 px (7680) and ov_ys 60 px (15360).
    /// </summary>
    internal static int ov_y					= (80<<MANTISSA);		// current y center-pont
    internal static int ov_yh					= 0;					// y high-point
    internal static int ov_xs					= (30<<MANTISSA);  // size left and right of x/y center points
    internal static int ov_ys					= (60<<MANTISSA);  // size left and right of x/y center points

    // GAME MODE / QUIT	

    internal static short gamemode					= GMODE_RUNNING;
    internal static short oldgamemode				= GMODE_RUNNING;

 	// Game flags
	//

    internal static short gameflags					= 0;
    internal static int quittype                    = QUITYPE_NONE;
    internal static int quittimer					= 0;
    internal static int duration					= 0;

    // PUZZLE SIZE
    internal static int num_x_tiles                 = 0;
    internal static int num_y_tiles                 = 0;

	// RANGE
	
	internal static int range						= 0;
	
	// Script

    internal static short[]         script							= null;
	/// <summary>
	/// Script length and position are shorts, so a script longer than 32767 entries cannot be
	/// addressed.
	/// </summary>
	internal static short			spt_len							= 0;
    internal static short			spt_index						= 0;
    internal static int             spt_jumpindex					= 0;
    internal static short			spt_stack_level					= 0;
    internal static short			spt_lastobj						= 0;
    internal static short			spt_second2lastobj				= 0;
    internal static short			spt_waitevent					= 0;
    internal static short			spt_event						= 0;
    internal static short			spt_timer						= 0;
    internal static short			spt_user_timer  				= 0;
    
    internal static short				spt_caption						= -1;
    internal static bool				spt_caption_high				= false;
    internal static short[][]			animseq							= null;
    
    //
    // level asset selections
    //
    internal static int lev_tileset                 = 0;
    internal static int lev_soldierbase1            = 0;
    internal static int lev_soldierbase2            = 0;
    internal static int lev_weapons                 = 0;
    internal static int lev_photos                  = 0;
  
    // MESSAGES AND TASKS

    internal static short[][]	messages                            = null;
    internal static short[][]	tasks							= null;
    internal static int curtask							= 0;

    internal static short waitfor_grp					= 0;
    internal static short waitfor_msg					= 0;
    internal static short waitfor_all					= 0;


    // AREAS FOR ASSESSMENT OF WHERE FUNZEE HAS "ARRIVED"

    internal static short[][]	region							= null;

    
    internal static int last_obj_x                      = 0;
    internal static int last_obj_y                      = 0;

	internal static bool dont_climb						= false;

    internal static short num_victims                    = 0;
    internal static short killed_victims                 = 0;
    
    internal static int aim_speed                       = 0;
    internal static bool showReaper                     = false;

   	// IN GO GO RESCUE THE ARROW IS PRESENT IN THE LEVELS AND THIS PERMITTED SEQUENCES LIKE
	// ARROW RESTART, DESTINATION REMINDERS ETC
	//

	// ARROW OPTIONS
	
    internal static int arrow_obj							= -1		;
    internal static int arrow_time							= 0;
    internal static int disable_time                        = 0;

	// ROLLBACK BUFFERS
	
    internal static System.Collections.ArrayList rollbacklist                 = null;
	
    internal static sbyte[] rollbackNow						= null;
    
    /// <summary>
    /// This starts at MAX_NUM_ROLLBACKS (5).
    /// </summary>
    internal static int max_rollbacks					= MAX_NUM_ROLLBACKS;
    internal static int stored_rollbacks				= 0;
    internal static int rollbacks_used					= 0;
    internal static int justRewound						= 0;

	// LOOK AROUND
	
    internal static bool bLookAround					= false;
    internal static int scrollDirs						= 0;

	// MINIMAP

    internal static bool minimap						= false;
    internal static int mini_scroll_x					= 0;
    internal static int mini_scroll_y					= 0;
    internal static int mini_scroll_w					= 0;
    internal static int mini_scroll_h					= 0;
    internal static int mini_rollback					= 0;
    internal static int mini_max_frame					= 0;
    internal static int mini_frame						= 0;
    internal static sbyte[] mini_when					= null;
    internal static int mini_duration					= 12;
    internal static int mini_tutor						= 0;

	// REWIND UI

    internal static int rb_num							= 0;
    internal static int rb_bw							= 0;
    internal static int rb_bh							= 0;
    internal static int rb_w							= 0;
    internal static int rb_y							= 0;
    internal static int rb_gap							= 0;

    internal static bool auto_change_anim				= false;

	// GAME STATS

    internal static int level_score						= 0;
    internal static int level_time						= 0;
    internal static int coin_value						= 0;
    internal static int level_time_ticks                = 0;
    internal static sbyte[] level_time_str				= null;

    internal static int level_num						= 0;
    internal static int level_flags						= 0;

    internal static int target_gold						= 0;
    internal static int target_silver					= 0;
    internal static int target_bronze					= 0;
    internal static int target_current					= 0;
    internal static int target_value					= 0;
    internal static sbyte[] target_str					= null;
    internal static int target_flash					= 0;

	// COMPLETE / FAILED UI VARIABLES

    internal static int completeState					= LC_RUNNING;

    internal static int completeX						= 0;
    internal static int completeCount					= 0;
    internal static int completeLights					= 0;
    internal static int completeHiLite					= 0;

    internal static sbyte[] completeStr1				= null;
    internal static sbyte[] completeStr2				= null;
    internal static sbyte[] completeStr3				= null;
    internal static sbyte[] completeStrRB				= null;
    internal static bool bNoImprove						= false;

    internal static sbyte[] completeFail1				= null;
    internal static sbyte[] completeFail2				= null;
    internal static System.Collections.ArrayList completeFail3				= null;
    /// <summary>
    /// This starts at GFX_SPARK (999), outside the 0..151 graphic ids.
    /// </summary>
    internal static int completeMedal					= GFX_SPARK;

	// INTRO STRING

    internal static System.Collections.ArrayList introStr						= null;
    internal static sbyte[] introTitle					= null;

	// NASTY POINTER HACK - THIS LIST IS AUTOFLUSHING AT THE BEGINNNING OF EACH FRAME

    internal static sbyte[][] tempString				= null;

	// TOUCH CONTROL - AIMING

	internal static bool tcAiming							= false;
    /// <summary>
    /// This starts at the INVALID sentinel (9876), not at -1 or 0.
    /// </summary>
    internal static int tcUseTarget                     = (int) INVALID;
    internal static int tcUseOffset                     = 0;
    internal static int padMode                         = PADMODE_NONE;
    /// <summary>
    /// This starts at GFX_PLACEHOLDER, id 0.
    /// </summary>
    internal static int bigMedal                        = GFX_PLACEHOLDER;

	// INFRASTRUCTURE FOR REDUCTION TO EDP

	internal static int[] titleDrop						= null;
	internal static int titleLen						= 0;
	internal static int titleWidth						= 0;
    internal static int ripplePos						= 0;
	
	// Drawing stuff

	internal static int sx								= 0;
	internal static int sy								= 0;

	internal static int mini_cycle                      = 0;

    internal static string msgString                      = null;
    internal static int msgTime                         = 0;
	#endregion
	
	/// <summary>
	/// ArrayList is not generic: its items come back as object and need a cast, and a wrong cast
	/// fails only at run time. The same holds for rollbacklist, introStr and completeFail3.
	/// </summary>
	internal static System.Collections.ArrayList vMessageText						= null;
}
