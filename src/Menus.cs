/*
 * Runs the front-end menus and in-game text captions, and holds the shared constant tables that
 * menus, levels, scripts and objects index by number. Each menu is a byte-coded table in menuData,
 * which menuSetupData unpacks into two lists kept in step: vMenuText holds the font-encoded lines
 * and vTarget holds the menu or action code for each line. menuInit loads the menu graphics, then
 * calls menu_setSizes and menuSetState. After that, menuUpdate reads the key masks each tick and
 * either moves the selection or passes the chosen target back to menuSetState. menuDraw paints the
 * background, helicopter and boats, the current menu and its arrows. Touches on those arrows are
 * written into GoGoRescue.tapKey and touchKey, which the next menuUpdate reads. textSplitLines
 * wraps strings into font lines for both menu text screens and captions, and much of the layout
 * and animation state is static and shared.
 */
using System;
using System.Drawing;
using System.Collections;

public partial class  Menus {
	internal const System.String ho_string = "(c)2008 Example Games Ltd.";
	internal const System.String ho_string2 = "www.examplegames.example";
	internal const System.String sd_string = "\x007A\x0065\x0072\x006F\x0064\x0061\x0074";
	internal const int BODGETOUCHY = 0x0038;
	internal const bool ALWAYSRETAIL = false;
	internal const bool SKIPMENUS = false;
	internal const bool SKIPCAPTIONS = false;
	internal const int TESTLEVEL = 0x0024;
	internal const int HASHCODE_RETAIL = -617740400;
	/// <summary>
	/// Cheat bits are separate powers of two so several can be OR'd into one mask; CHEAT_START
	/// reuses the value 0x0001 of CHEAT_ALLLEVELS.
	/// </summary>
	internal const int CHEAT_ALLLEVELS = 0x0001;
	internal const int CHEAT_NODAMAGE = 0x0002;
	internal const int CHEAT_DEBUG = 0x0004;
	internal const int CHEAT_START = 0x0001;
	/// <summary>
	/// NONE (-1) marks an absent target or soft key label: menuClear resets targetFwd, targetBack,
	/// softkeyFwd and softkeyBack to it, text lines get it as their vTarget entry, and menuUpdate
	/// treats a target of NONE as no move.
	/// </summary>
	internal const int NONE = -1;
	internal const int LASTPOS = -2;
	internal const int INVALID = 9876;
	/// <summary>
	/// Each key owns one bit so a whole frame of input fits in one int; bit 0x800 is not assigned
	/// here, so the digit keys start at 0x1000.
	/// </summary>
	internal const int GKEY_LEFT = 0x00000001;
	internal const int GKEY_RIGHT = 0x00000002;
	internal const int GKEY_UP = 0x00000004;
	internal const int GKEY_DOWN = 0x00000008;
	internal const int GKEY_FIRE = 0x00000010;
	internal const int GKEY_A = 0x00000020;
	internal const int GKEY_B = 0x00000040;
	internal const int GKEY_C = 0x00000080;
	internal const int GKEY_D = 0x00000100;
	internal const int GKEY_SOFT1 = 0x00000200;
	internal const int GKEY_SOFT2 = 0x00000400;
	internal const int GKEY_0 = 0x00001000;
	internal const int GKEY_1 = 0x00002000;
	internal const int GKEY_2 = 0x00004000;
	internal const int GKEY_3 = 0x00008000;
	internal const int GKEY_4 = 0x00010000;
	internal const int GKEY_5 = 0x00020000;
	internal const int GKEY_6 = 0x00040000;
	internal const int GKEY_7 = 0x00080000;
	internal const int GKEY_8 = 0x00100000;
	internal const int GKEY_9 = 0x00200000;
	internal const int GKEY_GAMEACTION_D = 0x00400000;
	internal const int GKEY_GAMEACTION_C = 0x00800000;
	internal const int GKEY_DOUBLETAP = 0x01000000;
	internal const int GKEY_CLEAR = 0x02000000;
	internal const int GKEY_TOUCH = 0x04000000;
	internal const int GKEY_QWERTY = 0x08000000;
	/// <summary>
	/// GKEY_SELECT accepts fire, the first soft key or keypad 5 as confirm; on yes/no menus
	/// menuUpdate narrows confirm to GKEY_SOFT1 alone, so fire and 5 do nothing there.
	/// </summary>
	internal const int GKEY_SELECT = GKEY_FIRE | GKEY_SOFT1 | GKEY_5;
	internal const int GKEY_USE = GKEY_FIRE | GKEY_5;
	internal const int GKEY_SELECT_NO5 = GKEY_FIRE | GKEY_SOFT1;
	internal const int GKEY_BACK = GKEY_SOFT2;
	/// <summary>
	/// GKEY_ANYKEY is the select mask plus the back soft key, 0x00004610 in total.
	/// </summary>
	internal const int GKEY_ANYKEY = GKEY_SELECT | GKEY_BACK;
	internal const int GKEY_DIRKEY = GKEY_LEFT | GKEY_RIGHT | GKEY_UP | GKEY_DOWN;
	internal const int GKEY_MOREDIRKEYS = GKEY_DIRKEY | GKEY_1 | GKEY_2 | GKEY_3 | GKEY_4 | GKEY_6 | GKEY_7 | GKEY_8 | GKEY_9 | GKEY_TOUCH;
	internal const int GKEY_NUMBER = GKEY_0 | GKEY_1 | GKEY_2 | GKEY_3 | GKEY_4 | GKEY_5 | GKEY_6 | GKEY_7 | GKEY_8 | GKEY_9;
	/// <summary>
	/// Each direction pairs the cursor key with its keypad digit, so 4, 6, 2 and 8 move through
	/// menus the same way the arrow keys do.
	/// </summary>
	internal const int GKEY_DIR_LEFT = GKEY_LEFT | GKEY_4;
	internal const int GKEY_DIR_RIGHT = GKEY_RIGHT | GKEY_6;
	internal const int GKEY_DIR_UP = GKEY_UP | GKEY_2;
	internal const int GKEY_DIR_DOWN = GKEY_DOWN | GKEY_8;
	/// <summary>
	/// GKEY_ANY_DIR covers all eight bits used by the four GKEY_DIR_ masks.
	/// </summary>
	internal const int GKEY_ANY_DIR = GKEY_DIR_LEFT | GKEY_DIR_RIGHT | GKEY_DIR_UP | GKEY_DIR_DOWN;
	internal const int GGA_FAIL = -1879048191;
	internal const int NUM_KEY_SETS = 11;
	internal const int NUM_KEYS_PER_SET = 8;
	/// <summary>
	/// The anchor values are built from shared bits: TOPCENTRE 0x11 and BOTTOMCENTRE 0x21 share
	/// 0x01, TOPLEFT 0x14 and BOTTOMLEFT 0x24 share 0x04, and MIDCENTRE 0x3 is 0x01 plus 0x02; the
	/// menu code draws centred text with TOPCENTRE.
	/// </summary>
	internal const int TOPLEFT = 0x14;
	internal const int TOPCENTRE = 0x11;
	internal const int TOPRIGHT = 0x18;
	internal const int MIDLEFT = 0x6;
	internal const int MIDCENTRE = 0x3;
	internal const int MIDRIGHT = 0xa;
	internal const int BOTTOMLEFT = 0x24;
	internal const int BOTTOMCENTRE = 0x21;
	internal const int BOTTOMRIGHT = 0x28;
	/// <summary>
	/// The H set leaves out the 0x10 and 0x04 bits: HTOPLEFT is 0, HMIDLEFT 0x2 and HBOTTOMLEFT
	/// 0x20, while the centre and right values equal those above.
	/// </summary>
	internal const int HTOPLEFT = 0x0;
	internal const int HTOPCENTRE = 0x1;
	internal const int HTOPRIGHT = 0x8;
	internal const int HMIDLEFT = 0x2;
	internal const int HMIDCENTRE = 0x3;
	internal const int HMIDRIGHT = 0xa;
	internal const int HBOTTOMLEFT = 0x20;
	internal const int HBOTTOMCENTRE = 0x21;
	internal const int HBOTTOMRIGHT = 0x28;
	/// <summary>
	/// heliDraw passes HXFLIP as the draw flags for one of the two buoys, so it is drawn mirrored.
	/// </summary>
	internal const int HXFLIP = 0x0200;
	internal const int HXFLIPABLE = 0x2000;
	internal const int RTDEPACK = 0x0;
	internal const int TRANSLUCENT = 0x0002;
	/// <summary>
	/// Game state numbers 0 to 8; the menu code passes GoGoRescue's own GAMESTATE_ constants to
	/// setGameState, not these.
	/// </summary>
	internal const int GAMESTATE_INIT = 0;
	internal const int GAMESTATE_EXIT = 1;
	internal const int GAMESTATE_MENUS = 2;
	internal const int GAMESTATE_ISLAND = 3;
	internal const int GAMESTATE_LOADGAME = 4;
	internal const int GAMESTATE_GAME = 5;
	internal const int GAMESTATE_GAMEPAUSED = 6;
	internal const int GAMESTATE_GO_URL = 7;
	internal const int GAMESTATE_VIDEO = 8;
	/// <summary>
	/// Values for menuInit's state argument: INITIALISE is forced on the first call, INGAME_PAUSE
	/// opens the pause menu, and STANDARD and FROM_ISLAND both reach the main menu through the
	/// default case, FROM_ISLAND only skipping the graphics clear.
	/// </summary>
	internal const int MENUSTATE_STANDARD = 0;
	internal const int MENUSTATE_INITIALISE = 1;
	internal const int MENUSTATE_INGAME_PAUSE = 2;
	internal const int MENUSTATE_FROM_ISLAND = 3;
	/// <summary>
	/// Display phase numbers; 5 is not used in the sequence.
	/// </summary>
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
	// ------------------------------
	internal const int MENU_LANG = 0;
	internal const int MENU_ENABLE_SOUND = 1;
	internal const int MENU_MAIN = 2;
	internal const int MENU_ABOUT = 3;
	internal const int MENU_CREDITS = 4;
	internal const int MENU_BUYMORE_MENU = 5;
	internal const int MENU_BUYMORE_EXIT = 6;
	internal const int MENU_FINISH_DEMO = 7;
	internal const int MENU_CON_EXIT = 8;
	internal const int MENU_CLOSE = 9;
	internal const int MENU_QA_LEVEL = 10;
	internal const int MENU_OPTIONS = 11;
	internal const int MENU_SOUND = 12;
	internal const int MENU_VIBRATION = 13;
	internal const int MENU_RESET = 14;
	internal const int MENU_GAME_RESET = 15;
	internal const int MENU_HELP = 16;
	internal const int MENU_HELP_0 = 17;
	internal const int MENU_HELP_1 = 18;
	internal const int MENU_HELP_2 = 19;
	internal const int MENU_HELP_3 = 20;
	internal const int MENU_HELP_4 = 21;
	internal const int MENU_HELP_5 = 22;
	internal const int MENU_HELP_6 = 23;
	internal const int MENU_PAUSE = 24;
	internal const int MENU_CON_QUIT = 25;
	internal const int MENU_GAME_INTRO = 26;
	internal const int MENU_LOAD_SCREEN = 27;
	internal const int MENU_GAME = 28;
	internal const int MENU_FADEOUT = 29;
	internal const int MENU_RETRY = 30;
	internal const int MENU_GAMEOVER = 31;
	internal const int MENU_LEVEL_COMPLETE = 32;
	internal const int MENU_ISLAND_DISTRICT = 33;
	internal const int MENU_ISLAND_LEVEL = 34;
	internal const int FIRST_SOUND_MENU = 2;
	/// <summary>
	/// Indices into GoGoRescue.savedata. NUM_SDS (19) is one past the last slot, SD_BESTSCORE_15 at
	/// 18. The menus store SD_SOUND and SD_OPT_VIBRATION as 0 or 1.
	/// </summary>
	internal const int SD_SOUND = 0;
	internal const int SD_LANGUAGE = 1;
	internal const int SD_OPT_VIBRATION = 2;
	internal const int SD_SEEN_WINSCREEN = 3;
	internal const int SD_VOLUME_MUSIC = 4;
	internal const int SD_VOLUME_SOUND = 5;
	internal const int SD_BESTSCORE_03 = 6;
	internal const int SD_BESTSCORE_04 = 7;
	internal const int SD_BESTSCORE_05 = 8;
	internal const int SD_BESTSCORE_06 = 9;
	internal const int SD_BESTSCORE_07 = 10;
	internal const int SD_BESTSCORE_08 = 11;
	internal const int SD_BESTSCORE_09 = 12;
	internal const int SD_BESTSCORE_10 = 13;
	internal const int SD_BESTSCORE_11 = 14;
	internal const int SD_BESTSCORE_12 = 15;
	internal const int SD_BESTSCORE_13 = 16;
	internal const int SD_BESTSCORE_14 = 17;
	internal const int SD_BESTSCORE_15 = 18;
	internal const int NUM_SDS = 19;
	internal const int MAX_LEVELS = 100;
	/// <summary>
	/// Level results rise in order, from UNPLAYED 0 up to GOLD 4.
	/// </summary>
	internal const int LEVELSTATE_UNPLAYED = 0;
	internal const int LEVELSTATE_ROSETTE = 1;
	internal const int LEVELSTATE_BRONZE = 2;
	internal const int LEVELSTATE_SILVER = 3;
	internal const int LEVELSTATE_GOLD = 4;
	/// <summary>
	/// Sound ids share one numbering: tunes take 0 to 15, and the SFX_ values below carry on from
	/// 16 to 102.
	/// </summary>
	internal const int TUNE_INTRO_THEME = 0;
	internal const int TUNE_ISLAND_SELECT = 1;
	internal const int TUNE_TRAINING_CAMP = 2;
	internal const int TUNE_PIMLICO_HEIGHTS = 3;
	internal const int TUNE_ZARGOMANS_LAB = 4;
	internal const int TUNE_ARMY_BASE = 5;
	internal const int TUNE_BLIMPYS = 6;
	internal const int TUNE_DANGER_ROOM = 7;
	internal const int TUNE_PANIC_ROOM = 8;
	internal const int TUNE_BONUS_ROOM = 9;
	internal const int TUNE_LEV_COMPLETE = 10;
	internal const int TUNE_LEVEL_FAILED = 11;
	internal const int TUNE_LESSON_ROOM = 12;
	internal const int TUNE_GAME_COMPLETE = 13;
	internal const int TUNE_SPARE_1 = 14;
	internal const int TUNE_SPARE_2 = 15;
	// ------------------------------
	internal const int SFX_APPEAR = 16;
	internal const int SFX_DOOR_OPEN = 17;
	internal const int SFX_DOOR_CLOSED = 18;
	internal const int SFX_EXPLOSION = 19;
	internal const int SFX_FIRE_OUT = 20;
	internal const int SFX_FINGER_FLICK = 21;
	internal const int SFX_GLASS_BREAK = 22;
	internal const int SFX_MATTRESS_BOUNCE = 23;
	internal const int SFX_SWITCH = 24;
	internal const int SFX_DROWN = 25;
	internal const int SFX_BOMBBEEP_1 = 26;
	internal const int SFX_BOMBBEEP_23 = 27;
	internal const int SFX_BONUS_COIN = 28;
	internal const int SFX_CHEMICAL_EXPLODE = 29;
	internal const int SFX_CHEMICAL_PUTDOWN = 30;
	internal const int SFX_EXPLODE_1 = 31;
	internal const int SFX_EXPLODE_2 = 32;
	internal const int SFX_EXPLODE_3 = 33;
	internal const int SFX_FIRE_SMALL_LOOP = 34;
	internal const int SFX_FIRE_WALL_LOOP = 35;
	internal const int SFX_FMAN_CATCH = 36;
	internal const int SFX_FMAN_CELEBRATE1 = 37;
	internal const int SFX_FMAN_CELEBRATE2 = 38;
	internal const int SFX_FMAN_LANDING = 39;
	internal const int SFX_FMAN_PICKUP = 40;
	internal const int SFX_FMAN_PUTDOWN = 41;
	internal const int SFX_FMAN_THROW = 42;
	internal const int SFX_FMAN_WAKEUP = 43;
	internal const int SFX_FOOTSTEP_1 = 44;
	internal const int SFX_FOOTSTEP_2 = 45;
	internal const int SFX_FOOTSTEP_3 = 46;
	internal const int SFX_FOOTSTEP_4 = 47;
	internal const int SFX_FOOTSTEP_5 = 48;
	internal const int SFX_FOOTSTEP_6 = 49;
	internal const int SFX_FOOTSTEP_7 = 50;
	internal const int SFX_FUNZ_BOUNCE_1 = 51;
	internal const int SFX_FUNZ_BOUNCE_2 = 52;
	internal const int SFX_FUNZ_CELEBRATE = 53;
	internal const int SFX_FUNZ_DEATH = 54;
	internal const int SFX_FUNZ_FINGER_CLICK = 55;
	internal const int SFX_FUNZ_PICKUP = 56;
	internal const int SFX_FUNZ_USE_OBJECT = 57;
	internal const int SFX_HELICOPTER = 58;
	internal const int SFX_ROBOT_ALERT = 59;
	internal const int SFX_ROBOT_INTERMITTENT_1 = 60;
	internal const int SFX_ROBOT_INTERMITTENT_2 = 61;
	internal const int SFX_ROBOT_INTERMITTENT_3 = 62;
	internal const int SFX_ROBOT_INTERMITTENT_4 = 63;
	internal const int SFX_ROBOT_KILL = 64;
	internal const int SFX_ROBOT_LAND = 65;
	internal const int SFX_SCREEB_BOUNCE_1 = 66;
	internal const int SFX_SCREEB_BOUNCE_2 = 67;
	internal const int SFX_SCREEB_CELEBRATE = 68;
	internal const int SFX_SCREEB_DEATH = 69;
	internal const int SFX_SCREEB_TURN_FALL = 70;
	internal const int SFX_TELEPORTER = 71;
	internal const int SFX_SHUTTER_CLOSE = 72;
	internal const int SFX_SHUTTER_OPEN = 73;
	internal const int SFX_TWONK_BOUNCE_1 = 74;
	internal const int SFX_TWONK_BOUNCE_2 = 75;
	internal const int SFX_TWONK_CELEBRATE = 76;
	internal const int SFX_TWONK_DEATH = 77;
	internal const int SFX_TWONK_TURN = 78;
	internal const int SFX_WATER_FLOOD = 79;
	internal const int SFX_WATER_SPLASH = 80;
	internal const int SFX_WOOD_BREAK = 81;
	internal const int SFX_WOOD_CREAK = 82;
	internal const int SFX_LAND_PILLOW = 83;
	internal const int SFX_EXTINGUISHER_BOUNCE_1 = 84;
	internal const int SFX_EXTINGUISHER_BOUNCE_2 = 85;
	internal const int SFX_EXTINGUISHER_BOUNCE_3 = 86;
	internal const int SFX_PACHINKO_BOUNCE_1 = 87;
	internal const int SFX_PACHINKO_BOUNCE_2 = 88;
	internal const int SFX_PACHINKO_BOUNCE_3 = 89;
	internal const int SFX_KEY_BOUNCE_1 = 90;
	internal const int SFX_KEY_BOUNCE_2 = 91;
	internal const int SFX_KEY_BOUNCE_3 = 92;
	internal const int SFX_KEY_UNLOCKS_DOOR = 93;
	internal const int SFX_REWIND = 94;
	internal const int SFX_CAPTION_APPEARS = 95;
	internal const int SFX_GRIM_REAPER = 96;
	internal const int SFX_FUNZ_THROWN_1 = 97;
	internal const int SFX_FUNZ_THROWN_2 = 98;
	internal const int SFX_TWONK_THROWN_1 = 99;
	internal const int SFX_TWONK_THROWN_2 = 100;
	internal const int SFX_SCREEB_THROWN_1 = 101;
	internal const int SFX_SCREEB_THROWN_2 = 102;
	// ------------------------------
	internal const int TOUCH_CENTRE_REGION = 50;
	/// <summary>
	/// Offsets into a five-int touch box record: a reference, then the corners x, y, x2, y2.
	/// </summary>
	internal const int TBOX_REF = 0;
	internal const int TBOX_X = 1;
	internal const int TBOX_Y = 2;
	internal const int TBOX_X2 = 3;
	internal const int TBOX_Y2 = 4;
	internal const int NUM_TBOX_VARS = 5;
	/// <summary>
	/// Touch box references: slider, two arrows and ten menu rows make NUM_TBOXS 13; TBREF_DUMMY
	/// shares 12 with TBREF_MENU_9.
	/// </summary>
	internal const int TBREF_SLIDER = 0;
	internal const int TBREF_UP_ARROW = 1;
	internal const int TBREF_DOWN_ARROW = 2;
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
	internal const int NUM_TBOXS = 13;
	internal const int TBREF_DUMMY = 12;

	/// <summary>
	/// 50 ms per tick times 20 ticks per second gives 1000 ms.
	/// </summary>
	internal const int MILLIS_PER_TICK = 50;
	internal const int TICKS_PER_SEC = 20;
	internal const int MAX_MENU_ITEMS = 16;
	internal const int SOFTFRAMES = 40;
	internal const int MAX_DOUBLETAP_TIME = 400;
	internal const long NO_HIDE_NOTIFY_TIME = 6000;
	internal const int EDIT_TAPTIME = 1000; // One second

	// Edit field types
	internal const int EDIT_TYPE_TEXT = 0;
	internal const int EDIT_TYPE_NUMERIC = 1;

	// Loaded state codes
	internal const int LS_LOADED = 0x01;
	internal const int LS_REQUIRED = 0x02;
	internal const int LS_PERMANENT = 0x04;

		/// <summary>
		/// Graphic ids index GoGoRescue.image; the trailing hex comment on each line repeats its
		/// value.
		/// </summary>
		internal const int GFX_PLACEHOLDER = 0;		//00
		internal const int GFX_TITLE = 1;				//01
		internal const int GFX_SPLASH1 = 2;			//02
		internal const int GFX_LEVEL_END = 3;			//03
		internal const int GFX_LEVEL_LIGHTS = 4;		//04
		internal const int GFX_MENU_BG = 5;			//05
		internal const int GFX_MENU_CLOUD = 6;		//06
		internal const int GFX_MENU_SUN = 7;			//07
		internal const int GFX_ARROWS = 8;			//08
		internal const int GFX_BACKGROUND = 9;		//09
		internal const int GFX_GENERIC = 10;			//0a
		internal const int GFX_BLOCKS = 11;			//0b
		internal const int GFX_FLOORS = 12;			//0c
		internal const int GFX_LADDERS = 13;			//0d
		internal const int GFX_FIREMAN = 14;			//0e
		internal const int GFX_TWONK = 15;			//0f
		internal const int GFX_SCREEB = 16;			//10
		internal const int GFX_FUNZEE = 17;			//11
		internal const int GFX_ELECTROCUTED = 18;		//12
		internal const int GFX_BURNED = 19;			//13
		internal const int GFX_FIRE = 20;				//14
		internal const int GFX_EXTINGUISHER = 21;		//15
		internal const int GFX_DOOR = 22;				//16
		internal const int GFX_DOORKEY = 23;			//17
		internal const int GFX_EXIT = 24;				//18
		internal const int GFX_WATER = 25;			//19
		internal const int GFX_FLAMES = 26;			//1a
		internal const int GFX_ROBOT = 27;			//1b
		internal const int GFX_BOMB = 28;				//1c
		internal const int GFX_STICKY_BOMB = 29;		//1d
		internal const int GFX_CHEMICALS = 30;		//1e
		internal const int GFX_BOUNCY_MATT = 31;		//1f
		internal const int GFX_SAFETY_MATT = 32;		//20
		internal const int GFX_SWITCHES = 33;			//21
		internal const int GFX_SHUTTER_HORI = 34;		//22
		internal const int GFX_SHUTTER_HORI_R = 35;	//23
		internal const int GFX_SHUTTER_VERT = 36;		//24
		internal const int GFX_ELEVATOR = 37;			//25
		internal const int GFX_MINE = 38;				//26
		internal const int GFX_EXPLOSION = 39;			//27
		internal const int GFX_EXPLOSION_SMALL = 40;	//28
		internal const int GFX_SMOKE = 41;			//29
		internal const int GFX_IMPACT = 42;			//2a
		internal const int GFX_DEBRIS_GLASS = 43;		//2b
		internal const int GFX_DEBRIS_GLASS_SMALL = 44; //2c
		internal const int GFX_DEBRIS_CONCRETE = 45;	//2d
		internal const int GFX_DEBRIS_WOOD = 46;		//2e
		internal const int GFX_DEBRIS_WOOD_SMALL = 47;	//2f
		internal const int GFX_BOMB_FUSE = 48;		//30
		internal const int GFX_FEATHERS = 49;			//31
		internal const int GFX_POINTER = 50;			//32
		internal const int GFX_PACHINKO = 51;			//33
		internal const int GFX_COIN = 52;				//34
		internal const int GFX_WEE_SKULL = 53;		//35
		internal const int GFX_WEE_SMILEY = 54;		//36
		internal const int GFX_LOOK_AROUND = 55;		//37
		internal const int GFX_SWITCH_LETTERS = 56;	//38
		internal const int GFX_TOUCH_ICONS = 57;		//39
		internal const int GFX_TOUCH_ARROW = 58;		//3a
		internal const int GFX_TOUCH_ARC = 59;		//3b
		internal const int GFX_TOUCH_CIRCLES = 60;	//3c
		internal const int GFX_MINITILES = 61;		//3d
		internal const int GFX_MAP_BACK = 62;			//3e
		internal const int GFX_MAP_BOMB = 63;			//3f
		internal const int GFX_MAP_CHEMICALS = 64;	//40
		internal const int GFX_MAP_DOOR = 65;			//41
		internal const int GFX_MAP_ELEVATOR = 66;		//42
		internal const int GFX_MAP_EXTINGUISHER = 67;	//43
		internal const int GFX_MAP_FIRE = 68;			//44
		internal const int GFX_MAP_FIREDUDE = 69;		//45
		internal const int GFX_MAP_FUNZEE = 70;		//46
		internal const int GFX_MAP_HORI_SHUTTER = 71;	//47
		internal const int GFX_MAP_KEY = 72;			//48
		internal const int GFX_MAP_MATTRESS = 73;		//49
		internal const int GFX_MAP_PILLOW = 74;		//4a
		internal const int GFX_MAP_ROBOT = 75;		//4b
		internal const int GFX_MAP_SCREEB = 76;		//4c
		internal const int GFX_MAP_STICKY_BOMB = 77;	//4d
		internal const int GFX_MAP_SWITCH_BLUE = 78;	//4e
		internal const int GFX_MAP_SWITCH_GREEN = 79;	//4f
		internal const int GFX_MAP_SWITCH_PURPLE = 80;	//50
		internal const int GFX_MAP_SWITCH_RED = 81;	//51
		internal const int GFX_MAP_TWONK = 82;		//52
		internal const int GFX_MAP_VERT_SHUTTER = 83;	//53
		internal const int GFX_MAP_EXITDOOR = 84;		//54
		internal const int GFX_MAP_MINE = 85;			//55
		internal const int GFX_MAP_COIN = 86;			//56
		internal const int GFX_MAP_PACHINKO = 87;			//57
		internal const int GFX_RB_ARROW = 88;			//58
		internal const int GFX_RB_CLOCK = 89;			//59
		internal const int GFX_RB_BARS = 90;			//5a
		internal const int GFX_RB_DEATH = 91;			//5b
		internal const int GFX_ISLAND = 92;			//5c
		internal const int GFX_ARMYBASE = 93;			//5d
		internal const int GFX_ARMYBASE_FLAGS = 94;	//5e
		internal const int GFX_TRAINING_CAMP = 95;	//5f
		internal const int GFX_LIGHTS_BLUE = 96;		//60
		internal const int GFX_LIGHTS_RED = 97;		//61
		internal const int GFX_DEATHTRAP = 98;		//62
		internal const int GFX_BLIMPYS = 99;			//63
		internal const int GFX_RESEARCH = 100;		//64
		internal const int GFX_RADAR = 101;			//65
		internal const int GFX_PIMLICO = 102;			//66
		internal const int GFX_BUILD_O = 103;		//67
		internal const int GFX_BUILD_Y = 104;		//68
		internal const int GFX_TREE = 105;			//69
		internal const int GFX_SPIKE = 106;			//6a
		internal const int GFX_STARS = 107;			//6b
		internal const int GFX_SELECT_DUDE = 108;		//6c
		internal const int GFX_LEVEL_ARMY = 109;		//6d
		internal const int GFX_LEVEL_BLIMPY = 110;	//6e
		internal const int GFX_LEVEL_DEATHTRAP = 111;	//6f
		internal const int GFX_LEVEL_PIMLICO = 112;	//70
		internal const int GFX_LEVEL_RESEARCH = 113;	//71
		internal const int GFX_LEVEL_TRAINING = 114;	//72
		internal const int GFX_LEVEL_TUTORIAL = 115;	//73
		internal const int GFX_LEVEL_BONUS = 116;		//74
		internal const int GFX_LEVEL_DANGER = 117;	//75
		internal const int GFX_MEDAL_BRONZE = 118;	//76
		internal const int GFX_MEDAL_SILVER = 119;	//77
		internal const int GFX_MEDAL_GOLD = 120;		//78
		internal const int GFX_ROSETTE = 121;			//79
		internal const int GFX_PANICROOM = 122;			//7a
		internal const int GFX_LOCKED = 123;			//7b
		internal const int GFX_MEDAL_ICONS = 124;		//7c
		internal const int GFX_SHIPS = 125;			//7d
		internal const int GFX_BUOYS = 126;			//7e
		internal const int GFX_DOLPHIN = 127;			//7f
		internal const int GFX_FURNITURE = 128;		//80
		internal const int GFX_HELI = 129;			//81
		internal const int GFX_WINSCREEN = 130;		//82
		internal const int GFX_TOUCH_BUBBLE = 131;		//83
		internal const int GFX_BUTTON_MENU = 132;		//84
		internal const int GFX_BUTTON_TICK = 133;		//85
		internal const int GFX_BUTTON_CROSS = 134;	//86
		internal const int GFX_BUTTON_PLAY = 135;		//87
		internal const int GFX_BUTTON_PAUSE = 136;	//88
		internal const int GFX_BUTTON_LOOK = 137;		//89
		internal const int GFX_BUTTON_REWIND = 138;	//8a
		internal const int GFX_CLOUD_REFLECT = 139;	//8b
		internal const int GFX_BIG_MEDAL_BRONZE = 140;	//8c
		internal const int GFX_BIG_MEDAL_SILVER = 141;	//8d
		internal const int GFX_BIG_MEDAL_GOLD = 142;	//8e
		internal const int GFX_BIG_ROSETTE = 143;		//8f
		internal const int GFX_WEE_THUMBS = 144;		//90
		internal const int GFX_WATER_FILL = 145;		//91
		internal const int GFX_INTRO_BORDER = 146;	//92
		internal const int GFX_VOLUME_BAR = 147;		//93
		internal const int GFX_VOLUME_SLIDER = 148;	//94
		internal const int GFX_TICK_BOX = 149;		//95
		internal const int GFX_TICK = 150;			//96
		internal const int GFX_WINSPRITES = 151;		//97
		internal const int GFX_SPARK = 999;
		internal const int GFX_FIREBABY = 999;
		//------------------------------------------ V SHIFT this when you change above! V
		internal const int NUM_GFXS = 0x0098;

		/// <summary>
		/// Both literals exceed int.MaxValue, so unchecked casts are needed: MASK_FFF keeps every
		/// bit above the low 12, and ALPHA is the top byte of a 32-bit ARGB value.
		/// </summary>
		internal const int MASK_FFF = unchecked((int)(0xFFFFF000));
		internal const int ALPHA = unchecked((int)(0xFF000000));

		// Fixed point

		internal const int MANTISSA = 8;
		/// <summary>
		/// With an 8-bit mantissa, ONE is 256, TWO is 512, HALF is 128 and MASK is 255.
		/// </summary>
		internal const int MANTISSA_ONE = 1 << MANTISSA;
		internal const int MANTISSA_TWO = 1 << (MANTISSA + 1);
		internal const int MANTISSA_HALF = 1 << (MANTISSA - 1);
		internal const int MANTISSA_MASK = MANTISSA_ONE - 1;

		// Level types
		internal const int LEVEL_TUTORIAL = (1 << 16);
		internal const int LEVEL_BONUS = (1 << 17);
		internal const int LEVEL_DANGER = (1 << 18);
		internal const int LEVEL_PANIC = (1 << 19);
		internal const int LEVEL_HAS_SCORE = (1 << 20);
		internal const int LEVEL_HAS_TIMER = (1 << 21);
		internal const int LEVEL_HAS_TIMELIMIT = (1 << 22);
		internal const int LEVEL_INTRO = (1 << 23);

	internal const int MAX_SPLASH_SCREENS = 2;

	// ---- Scroll speed
internal const int ABOUTSCROLLSPEED = 2;
/// <summary>
/// Scroll speeds in pixels per tick; the about screen uses half the normal rate.
/// </summary>
internal const int SCROLLSPEED = 4; // Pixels per tick

	// ---- Font ID's
	internal const int SMLFONT = 0;		// Small font
	internal const int LRGFONT = 1;		// Large font
	internal const int LRGFONT_RED = 2;	// Large font, red
	internal const int MENUFONT = 3;		// Menu Font (mouseover)
	internal const int MENUFONT_RED = 4;		// Menu Font (mouseover)
	/// <summary>
	/// Font ids index GoGoRescue.hfont. The menus draw the highlighted item in MENUFONT, the other
	/// items in MENUFONT_RED, and text screens in SMLFONT.
	/// </summary>
	internal const int NUM_FONTS = 5;

	// ---- More font stuff
internal const int TXTSCREEN_FONT = 0;

	// ---- Exit delay
internal const int EXIT_TIME = 5000;

	// ---- More splash timings
public const int TIME_INTRO_MINIMUM = 4000;
/// <summary>
/// Minimum times in milliseconds.
/// </summary>
public const int TIME_SPLASH_MINIMUM = 2000;
public const int TIME_OUTRO_MINIMUM = 4000;

	// ---- Menu font
internal const int FONT_SML_CHARSPACE = -3;
internal const int FONT_SML_LINESPACE = -1;
internal const int FONT_LRG_CHARSPACE = -2;
internal const int FONT_LRG_LINESPACE = -6;
internal const int FONT_GAME_CHARSPACE = -2;

			// ---- POSITIONAL STUFF

internal const int SOFT_YOFF = 31;
internal const int SOFT_YOFF_SML = 20;
/// <summary>
/// menu_setSizes places the sun at canvas_midy - bgH/2 + HORIZON - cloudsH.
/// </summary>
internal const int HORIZON = 162;

				// ---- Maximum paths / line segments
			internal const int MAX_NUM_PATHS = 16;  // Also splines
			/// <summary>
			/// Each path node stores three ints: x, y and flags, in that order.
			/// </summary>
			internal const int MAX_NUM_NODES = 24;
			internal const int MAX_NUM_NETNODES = 50;
			internal const int NODE_X = 0;
			internal const int NODE_Y = 1;
			internal const int NODE_FLAGS = 2;
			internal const int NUM_NODE_PARAMS = 3;
		 // Graphical information

			internal const int GFXCOORDSHIFT = 8;		// 0.8 accuracy
			/// <summary>
			/// TILE_SIZE is 1 &lt;&lt; TILE_SHIFT, so shifting a pixel coordinate right by 4 gives
			/// its tile.
			/// </summary>
			internal const int TILE_SIZE = 16;
			internal const int TILE_SHIFT = 4;

			// --- game buttons
			internal const int ICON_BUTTON_W = 43;
			internal const int ICON_BUTTON_H = 25;
			internal const int ICON_BUTTON_EDGE = 4;

 // -- Map and tile stuffs

internal const int TILE_MASK = 0x0000000F;
/// <summary>
/// TILE_MASK (15) keeps the offset within a 16-pixel tile.
/// </summary>
internal const int MINIMAP_SIZE = 8;
internal const int COORD2TILE = 12;
internal const int SCRIPTCOORDSHIFT = 8;

		 // --- game personality

			internal const int DEATH_DROP = 20224;

		 // --- graphics tile stuffs

			internal const int MAP_MAX_X_SIZE = 56;
			internal const int MAP_MAX_Y_SIZE = 40;
			internal const int BGD_MAX_X_SIZE = 32;
			internal const int BGD_MAX_Y_SIZE = 32;
		 // --- Object data

			internal const int MAX_NUM_OBJS = 64;		// Maximum number of objects
			internal const int MAX_NUM_BUCKETS = 24;
			internal const int BUCKET_SMOKE = 21;
			internal const int BUCKET_DEATHDROP = 22;

		 // --- Bit stuff
			internal const int BUCKET_SHIFT = 2;
			/// <summary>
			/// BUCKET_MASK is (1 &lt;&lt; 2) - 1 = 3.
			/// </summary>
			internal const int BUCKET_MASK = (1 << BUCKET_SHIFT) - 1;

			internal const int NUM_TILES = 208;

			// --- Carrying and throwing
			internal const int CARRY_HEIGHT_DARWIN = 5120;
			internal const int CARRY_OFFSET_DARWIN = 0;
			internal const int CARRY_HEIGHT_OBJ = 3328;
			internal const int CARRY_OFFSET_OBJ = 768;
			internal const int CARRY_SNAP = 768;
			internal const int THROW_HEIGHT = 0;
			internal const int THROW_OFFSET = 3072;

			// --- Object variables
			internal const int OBJ_TYPE = 0;
			internal const int OBJ_SUBTYPE = 1;
			internal const int OBJ_STATE = 2;
			internal const int OBJ_NEXT = 3;
			internal const int OBJ_X = 4;
			internal const int OBJ_Y = 5;
			internal const int OBJ_DIR = 6;
			internal const int OBJ_SPEED = 7;
			internal const int OBJ_FRAME = 8;
			internal const int OBJ_FLAGS = 9;
			internal const int OBJ_COUNT = 10;
			internal const int OBJ_MAX_Y = 11;
			internal const int OBJ_BUCKETLIST = 12;
			internal const int OBJ_GROUP = 13;
			internal const int OBJ_TARGET = 14;
			internal const int OBJ_MSG_SENT = 15;
			internal const int OBJ_CARRY_LINK = 16;
			internal const int OBJ_CARRY_TYPE = 17;
			internal const int OBJ_SPEED_X = 18;
			internal const int OBJ_SPEED_Y = 19;
			internal const int OBJ_REGION = 20;
			internal const int OBJ_ROLLBACK_INDEX = 21;
			internal const int OBJ_ANIM1_SEQ = 22;
			internal const int OBJ_ANIM1_INDEX = 23;
			internal const int OBJ_ANIM1_GFX = 24;
			internal const int OBJ_ANIM1_FRAME = 25;
			internal const int OBJ_ANIM1_XOFF = 26;
			internal const int OBJ_ANIM1_YOFF = 27;
			internal const int OBJ_ANIM1_DUR = 28;
			internal const int OBJ_ANIM1_FLAGS = 29;
			internal const int OBJ_TIMER = 30;
			/// <summary>
			/// 31 slots, one past OBJ_TIMER (30), give the length of each object's int record.
			/// </summary>
			internal const int NUM_OBJVARS = 31;

			// --- Object properties
			internal const int OBJPROP_SIZE = 0;
			internal const int OBJPROP_HEIGHT = 1;
			internal const int OBJPROP_DRAW = 2;
			internal const int OBJPROP_GFX = 3;
			internal const int OBJPROP_MAP = 4;
			internal const int OBJPROP_ANIM = 5;
			internal const int OBJPROP_FLAGS = 6;
			/// <summary>
			/// Seven property slots per object type, from OBJPROP_SIZE 0 to OBJPROP_FLAGS 6.
			/// </summary>
			internal const int NUM_OBJPROPS = 7;

			// --- Object flags
			internal const int OBJFLAG_NONE = 0x00000000;
			/// <summary>
			/// Object flags are single bits and are combined with OR; the STD_ masks below bundle
			/// the usual sets for effects, people and carriable items.
			/// </summary>
			internal const int OBJFLAG_KILL = 0x00000001;
			internal const int OBJFLAG_DONTDEACT = 0x00000002;
			internal const int OBJFLAG_FLIP_LOGIC = 0x00000004;
			internal const int OBJFLAG_DRAW_ID = 0x00000008;
			internal const int OBJFLAG_XFLIP = 0x00000020;
			internal const int OBJFLAG_SETUP = 0x00000040;
			internal const int OBJFLAG_CAN_BREAK_GLASS = 0x00000080;
			internal const int OBJFLAG_USE_ANIMS = 0x00000100;
			internal const int OBJFLAG_DARWIN = 0x00000200;
			internal const int OBJFLAG_NOCOL = 0x00000400;
			internal const int OBJFLAG_CAN_PICKUP = 0x00000800;
			internal const int OBJFLAG_FIXED = 0x00001000;
			internal const int OBJFLAG_DONTFREEZE = 0x00002000;
			internal const int OBJFLAG_SETTLE = 0x00004000;
			internal const int OBJFLAG_HITWALL = 0x00008000;
			internal const int OBJFLAG_ACTIVATED = 0x00010000;
			internal const int OBJFLAG_ONLYLOCAL = 0x00020000;
			internal const int OBJFLAG_RUN = 0x00040000;
			internal const int OBJFLAG_MOVING = 0x00100000;
			internal const int OBJFLAG_DONT_CATCH_ME = 0x00800000;
			internal const int OBJFLAG_STILL_IN_RANGE = 0x01000000;
			internal const int OBJFLAG_BOUNCED = 0x02000000;
			internal const int OBJFLAG_KILL_BY_BOMB = 0x10000000;
			internal const int OBJFLAG_CAN_FALL = 0x20000000;
			internal const int OBJFLAG_DYING = 0x40000000;
			/// <summary>
			/// A standard effect is local, does not freeze and has no collision.
			/// </summary>
			internal const int OBJFLAG_STD_EFFECT = OBJFLAG_ONLYLOCAL | OBJFLAG_DONTFREEZE | OBJFLAG_NOCOL;
			internal const int OBJFLAG_STD_PERSON = OBJFLAG_CAN_FALL | OBJFLAG_KILL_BY_BOMB | OBJFLAG_SETTLE | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_BREAK_GLASS | OBJFLAG_DONTDEACT;
			internal const int OBJFLAG_STD_CARRIABLE = OBJFLAG_CAN_FALL | OBJFLAG_SETTLE | OBJFLAG_CAN_PICKUP | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_BREAK_GLASS;

			// --- Object types
			internal const int OBJTYPE_NONE = 0;
			internal const int OBJTYPE_TRAJ_LINE = 1;
			internal const int OBJTYPE_FIREBABY = 2;
			internal const int OBJTYPE_SWITCH_HOLD = 3;
			internal const int OBJTYPE_SWITCH_SINGLE = 4;
			internal const int OBJTYPE_SWITCH_TIMED = 5;
			internal const int OBJTYPE_SWITCH_TOGGLE = 6;
			internal const int OBJTYPE_SECURITY_SHUTTER_VERT = 7;
			internal const int OBJTYPE_SECURITY_SHUTTER_HORI = 8;
			internal const int OBJTYPE_SECURITY_SHUTTER_HORI_R = 9;
			/// <summary>
			/// The LEFT and RIGHT names share the values 8 and 9 with HORI and HORI_R.
			/// </summary>
			internal const int OBJTYPE_SECURITY_SHUTTER_HORI_LEFT = 8;
			internal const int OBJTYPE_SECURITY_SHUTTER_HORI_RIGHT = 9;
			internal const int OBJTYPE_FIREMAN = 10;
			internal const int OBJTYPE_TWONK = 11;
			internal const int OBJTYPE_SCREEB = 12;
			internal const int OBJTYPE_FUNZEE = 13;
			internal const int OBJTYPE_ROBOT = 14;
			internal const int OBJTYPE_EXTINGUISHER = 15;
			internal const int OBJTYPE_BOMB = 16;
			internal const int OBJTYPE_BOMB_STICKY = 17;
			internal const int OBJTYPE_CHEMICALS = 18;
			internal const int OBJTYPE_DOOR_KEY = 19;
			internal const int OBJTYPE_PACHINKO = 20;
			internal const int OBJTYPE_COIN = 21;
			internal const int OBJTYPE_MINE = 22;
			internal const int OBJTYPE_BOUNCEY_MATTRESS = 23;
			internal const int OBJTYPE_SAFETY_MATTRESS = 24;
			internal const int OBJTYPE_DOOR = 25;
			internal const int OBJTYPE_TELEPORTER = 26;
			internal const int OBJTYPE_FIRE = 27;
			internal const int OBJTYPE_EXIT = 28;
			internal const int OBJTYPE_HAZARD_WATER = 29;
			internal const int OBJTYPE_HAZARD_FIRE = 30;
			internal const int OBJTYPE_EFFECT_ZZ = 31;
			internal const int OBJTYPE_EFFECT_TXT = 32;
			internal const int OBJTYPE_EFFECT_LETTER = 33;
			internal const int OBJTYPE_EFFECT_DIGITS = 34;
			internal const int OBJTYPE_ARROW = 35;
			internal const int OBJTYPE_EXPLOSION = 36;
			internal const int NUM_OBJTYPES = 37;
			/// <summary>
			/// These names share values with the types above, e.g. OBJTYPE_DARWIN and
			/// OBJTYPE_VICTIM both equal OBJTYPE_TWONK (11), and OBJTYPE_LIFT equals
			/// OBJTYPE_TELEPORTER (26).
			/// </summary>
			internal const int OBJTYPE_FIRE_BIG = 27;
			internal const int OBJTYPE_FIRE_SMALL = 27;
			internal const int OBJTYPE_VICTIM = 11;
			internal const int OBJTYPE_DARWIN = 11;
			internal const int OBJTYPE_LIFT = 26;
			internal const int OBJTYPE_UNSTABLE = 18;
			internal const int OBJTYPE_STICKYBOMB = 17;

			internal const int VICTIM_TWONK = 0;
			internal const int VICTIM_SCREEB = 0;
			internal const int VICTIM_FUNZEE = 0;

			internal const int PADTYPE_ONECLICK = 0;
			internal const int PADTYPE_TIMED = 1;
			internal const int PADTYPE_TOGGLE = 2;
			internal const int PADTYPE_HOLD = 3;

			internal const int DOORTYPE_KEY = 0;
			internal const int DOORTYPE_SWITCH = 1;

			internal const int FX_SMOKE_SIMPLE = 0;
			internal const int FX_SMOKE_RANDOM = 1;
			internal const int FX_SMOKE_MULTIPLE = 2;
			internal const int FX_EXPLOSION = 3;

			internal const int PART_SPLASH = 0;
			internal const int PART_BLUEPOWER = 1;
			internal const int PART_GREENPOWER = 2;
			internal const int PART_YELLOWPOWER = 3;
			internal const int PART_GREYFLOAT = 4;
			internal const int PART_RAIN = 5;
			internal const int PART_RAIN2 = 6;
			internal const int PART_EXPL = 7;
			internal const int PART_EXPL2 = 8;
			internal const int PART_BLOOD = 9;
			internal const int PART_IMPACT = 10;

			// --- Object states
			internal const int STATE_INACTIVE = 32;
			/// <summary>
			/// State numbers are not contiguous: DEAD is 30, DEAD_REMOVAL 31 and INACTIVE 32, and 1
			/// and 14 are not assigned.
			/// </summary>
			internal const int STATE_NORMAL = 0;
			internal const int STATE_DEAD = 30;
			internal const int STATE_SLEEPING = 2;
			internal const int STATE_CLIMBING = 3;
			internal const int STATE_CARRYING = 4;
			internal const int STATE_AIMING = 5;
			internal const int STATE_FLYING = 6;
			internal const int STATE_DROPPED = 7;
			internal const int STATE_CARRIED = 8;
			internal const int STATE_RUN_OFF = 9;
			internal const int STATE_ACTIVATED = 10;
			internal const int STATE_CHASING = 11;
			internal const int STATE_ATTACKING = 12;
			internal const int STATE_EXITING = 13;
			internal const int STATE_DEAD_REMOVAL = 31;
			internal const int STATE_COMATOSE = 15;
			internal const int STATE_AWAKE = 16;
			internal const int STATE_DEBOUNCE_DROP = 17;
			internal const int STATE_ACTIVE = 18;
			internal const int STATE_TELEPORT_FROM = 19;
			internal const int STATE_TELEPORT_TO = 20;

			// --- Animation sequences
			internal const int ANIMSEQ_NONE = 0;
			/// <summary>
			/// Sequences are grouped by object, and the ANIM_ offsets further down are added to a
			/// group's IDLE value to pick a sequence.
			/// </summary>
			internal const int ANIMSEQ_FIREMAN_IDLE = 1;
			internal const int ANIMSEQ_FIREMAN_CELEBRATE = 2;
			internal const int ANIMSEQ_FIREMAN_FALL = 3;
			internal const int ANIMSEQ_FIREMAN_SLEEP = 4;
			internal const int ANIMSEQ_FIREMAN_WAKEUP = 5;
			internal const int ANIMSEQ_FIREMAN_TELEPORT = 6;
			internal const int ANIMSEQ_FIREMAN_THROW = 7;
			internal const int ANIMSEQ_FIREMAN_READY_THROW = 8;
			internal const int ANIMSEQ_FIREMAN_AIM_IDLE = 9;
			internal const int ANIMSEQ_FIREMAN_AIM_MOVE = 10;
			internal const int ANIMSEQ_FIREMAN_RETURN_TO_CARRY = 11;
			internal const int ANIMSEQ_FIREMAN_JUMP = 12;
			internal const int ANIMSEQ_FIREMAN_RUN = 13;
			internal const int ANIMSEQ_FIREMAN_RUN_TURN = 14;
			internal const int ANIMSEQ_FIREMAN_TURN_FIRE = 15;
			internal const int ANIMSEQ_FIREMAN_DIE_FALL = 16;
			internal const int ANIMSEQ_FIREMAN_DIE_BURNED = 17;
			internal const int ANIMSEQ_FIREMAN_DIE_DROWNED = 18;
			internal const int ANIMSEQ_FIREMAN_DIE_ELECTROCUTED = 19;
			internal const int ANIMSEQ_FIREMAN_CLIMB = 20;
			internal const int ANIMSEQ_FIREMAN_PICKUP = 21;
			internal const int ANIMSEQ_FIREMAN_CARRY_IDLE = 22;
			internal const int ANIMSEQ_FIREMAN_CARRY_MOVE = 23;
			internal const int ANIMSEQ_FIREMAN_DROP = 24;
			internal const int ANIMSEQ_TWONK_IDLE = 25;
			internal const int ANIMSEQ_TWONK_SAVED_EXIT = 26;
			internal const int ANIMSEQ_TWONK_FALL = 27;
			internal const int ANIMSEQ_TWONK_PICKED_UP = 28;
			internal const int ANIMSEQ_TWONK_CARRIED_IDLE = 29;
			internal const int ANIMSEQ_TWONK_CARRIED_MOVE = 30;
			internal const int ANIMSEQ_TWONK_DROPPED = 31;
			internal const int ANIMSEQ_TWONK_READY_THROWN = 32;
			internal const int ANIMSEQ_TWONK_AIMED_IDLE = 33;
			internal const int ANIMSEQ_TWONK_AIMED_MOVE = 34;
			internal const int ANIMSEQ_TWONK_RETURN_TO_CARRIED = 35;
			internal const int ANIMSEQ_TWONK_THROWN = 36;
			internal const int ANIMSEQ_TWONK_WALK = 37;
			internal const int ANIMSEQ_TWONK_TURN_LEDGE = 38;
			internal const int ANIMSEQ_TWONK_TURN_FIRE = 39;
			internal const int ANIMSEQ_TWONK_DEATH_DROPPED = 40;
			internal const int ANIMSEQ_TWONK_DEATH_BURNED = 41;
			internal const int ANIMSEQ_TWONK_DEATH_DROWNED = 42;
			internal const int ANIMSEQ_TWONK_DEATH_ELECTROCUTED = 43;
			internal const int ANIMSEQ_SCREEB_IDLE = 44;
			internal const int ANIMSEQ_SCREEB_SAVED_EXIT = 45;
			internal const int ANIMSEQ_SCREEB_FALL = 46;
			internal const int ANIMSEQ_SCREEB_PICKED_UP = 47;
			internal const int ANIMSEQ_SCREEB_CARRIED_IDLE = 48;
			internal const int ANIMSEQ_SCREEB_CARRIED_MOVE = 49;
			internal const int ANIMSEQ_SCREEB_DROPPED = 50;
			internal const int ANIMSEQ_SCREEB_READY_THROWN = 51;
			internal const int ANIMSEQ_SCREEB_AIMED_IDLE = 52;
			internal const int ANIMSEQ_SCREEB_AIMED_MOVE = 53;
			internal const int ANIMSEQ_SCREEB_RETURN_TO_CARRIED = 54;
			internal const int ANIMSEQ_SCREEB_THROWN = 55;
			internal const int ANIMSEQ_SCREEB_WALK = 56;
			internal const int ANIMSEQ_SCREEB_TURN_LEDGE = 57;
			internal const int ANIMSEQ_SCREEB_TURN_FIRE = 58;
			internal const int ANIMSEQ_SCREEB_DEATH_DROPPED = 59;
			internal const int ANIMSEQ_SCREEB_DEATH_BURNED = 60;
			internal const int ANIMSEQ_SCREEB_DEATH_DROWNED = 61;
			internal const int ANIMSEQ_SCREEB_DEATH_ELECTROCUTED = 62;
			internal const int ANIMSEQ_SCREEB_RUN_OFF_EDGE = 63;
			internal const int ANIMSEQ_FUNZEE_IDLE = 64;
			internal const int ANIMSEQ_FUNZEE_SAVED_EXIT = 65;
			internal const int ANIMSEQ_FUNZEE_FALL = 66;
			internal const int ANIMSEQ_FUNZEE_PICKED_UP = 67;
			internal const int ANIMSEQ_FUNZEE_CARRIED_IDLE = 68;
			internal const int ANIMSEQ_FUNZEE_CARRIED_MOVE = 69;
			internal const int ANIMSEQ_FUNZEE_DROPPED = 70;
			internal const int ANIMSEQ_FUNZEE_READY_THROWN = 71;
			internal const int ANIMSEQ_FUNZEE_AIMED_IDLE = 72;
			internal const int ANIMSEQ_FUNZEE_AIMED_MOVE = 73;
			internal const int ANIMSEQ_FUNZEE_RETURN_TO_CARRIED = 74;
			internal const int ANIMSEQ_FUNZEE_THROWN = 75;
			internal const int ANIMSEQ_FUNZEE_WALK = 76;
			internal const int ANIMSEQ_FUNZEE_TURN_LEDGE = 77;
			internal const int ANIMSEQ_FUNZEE_TURN_FIRE = 78;
			internal const int ANIMSEQ_FUNZEE_DEATH_DROPPED = 79;
			internal const int ANIMSEQ_FUNZEE_DEATH_BURNED = 80;
			internal const int ANIMSEQ_FUNZEE_DEATH_DROWNED = 81;
			internal const int ANIMSEQ_FUNZEE_DEATH_ELECTROCUTED = 82;
			internal const int ANIMSEQ_FUNZEE_CLIMB = 83;
			internal const int ANIMSEQ_FUNZEE_PICKUP = 84;
			internal const int ANIMSEQ_FUNZEE_CARRY_IDLE = 85;
			internal const int ANIMSEQ_FUNZEE_CARRY_MOVE = 86;
			internal const int ANIMSEQ_FUNZEE_DROP = 87;
			internal const int ANIMSEQ_FIREBABY_FALL = 88;
			internal const int ANIMSEQ_FIREBABY_RUN = 89;
			internal const int ANIMSEQ_COIN_IDLE = 90;
			internal const int ANIMSEQ_COIN_COLLECT = 91;
			internal const int ANIMSEQ_PACHINKO_IDLE = 92;
			internal const int ANIMSEQ_PACHINKO_USE = 93;
			internal const int ANIMSEQ_PACHINKO_FALL = 94;
			internal const int ANIMSEQ_PACHINKO_PICKED_UP = 95;
			internal const int ANIMSEQ_PACHINKO_CARRIED_IDLE = 96;
			internal const int ANIMSEQ_PACHINKO_CARRIED_MOVE = 97;
			internal const int ANIMSEQ_PACHINKO_DROPPED = 98;
			internal const int ANIMSEQ_PACHINKO_READY_THROWN = 99;
			internal const int ANIMSEQ_PACHINKO_AIMED_IDLE = 100;
			internal const int ANIMSEQ_PACHINKO_AIMED_MOVE = 101;
			internal const int ANIMSEQ_PACHINKO_RETURN_TO_CARRIED = 102;
			internal const int ANIMSEQ_PACHINKO_THROWN = 103;
			internal const int ANIMSEQ_ROBOT_IDLE = 108;
			internal const int ANIMSEQ_ROBOT_DEATH = 109;
			internal const int ANIMSEQ_ROBOT_FALL = 110;
			internal const int ANIMSEQ_ROBOT_PATROL = 111;
			internal const int ANIMSEQ_ROBOT_SPOT_PLAYER = 112;
			internal const int ANIMSEQ_ROBOT_LOST_PLAYER = 113;
			internal const int ANIMSEQ_ROBOT_ADVANCE = 114;
			internal const int ANIMSEQ_ROBOT_ATTACK = 115;
			internal const int ANIMSEQ_ROBOT_DAMAGED = 116;
			internal const int ANIMSEQ_EXTINGUISHER_IDLE = 117;
			internal const int ANIMSEQ_EXTINGUISHER_USE_UP = 118;
			internal const int ANIMSEQ_EXTINGUISHER_FALL = 119;
			internal const int ANIMSEQ_EXTINGUISHER_PICKED_UP = 120;
			internal const int ANIMSEQ_EXTINGUISHER_CARRIED_IDLE = 121;
			internal const int ANIMSEQ_EXTINGUISHER_CARRIED_MOVE = 122;
			internal const int ANIMSEQ_EXTINGUISHER_DROPPED = 123;
			internal const int ANIMSEQ_EXTINGUISHER_READY_THROWN = 124;
			internal const int ANIMSEQ_EXTINGUISHER_AIMED_IDLE = 125;
			internal const int ANIMSEQ_EXTINGUISHER_AIMED_MOVE = 126;
			internal const int ANIMSEQ_EXTINGUISHER_RETURN_TO_CARRIED = 127;
			internal const int ANIMSEQ_EXTINGUISHER_THROWN = 128;
			internal const int ANIMSEQ_BOMB_IDLE = 129;
			internal const int ANIMSEQ_BOMB_EXPLODE = 130;
			internal const int ANIMSEQ_BOMB_FALL = 131;
			internal const int ANIMSEQ_BOMB_PICKED_UP = 132;
			internal const int ANIMSEQ_BOMB_CARRIED_IDLE = 133;
			internal const int ANIMSEQ_BOMB_CARRIED_MOVE = 134;
			internal const int ANIMSEQ_BOMB_DROPPED = 135;
			internal const int ANIMSEQ_BOMB_READY_THROWN = 136;
			internal const int ANIMSEQ_BOMB_AIMED_IDLE = 137;
			internal const int ANIMSEQ_BOMB_AIMED_MOVE = 138;
			internal const int ANIMSEQ_BOMB_RETURN_TO_CARRIED = 139;
			internal const int ANIMSEQ_BOMB_THROWN = 140;
			internal const int ANIMSEQ_BOMB_FIZZ = 141;
			internal const int ANIMSEQ_STICKYBOMB_IDLE = 142;
			internal const int ANIMSEQ_STICKYBOMB_EXPLODE = 143;
			internal const int ANIMSEQ_STICKYBOMB_FALL = 144;
			internal const int ANIMSEQ_STICKYBOMB_PICKED_UP = 145;
			internal const int ANIMSEQ_STICKYBOMB_CARRIED_IDLE = 146;
			internal const int ANIMSEQ_STICKYBOMB_CARRIED_MOVE = 147;
			internal const int ANIMSEQ_STICKYBOMB_DROPPED = 148;
			internal const int ANIMSEQ_STICKYBOMB_READY_THROWN = 149;
			internal const int ANIMSEQ_STICKYBOMB_AIMED_IDLE = 150;
			internal const int ANIMSEQ_STICKYBOMB_AIMED_MOVE = 151;
			internal const int ANIMSEQ_STICKYBOMB_RETURN_TO_CARRIED = 152;
			internal const int ANIMSEQ_STICKYBOMB_THROWN = 153;
			internal const int ANIMSEQ_STICKYBOMB_FIZZ = 154;
			internal const int ANIMSEQ_CHEMICALS_IDLE = 155;
			internal const int ANIMSEQ_CHEMICALS_EXPLODE = 156;
			internal const int ANIMSEQ_CHEMICALS_FALL = 157;
			internal const int ANIMSEQ_CHEMICALS_PICKED_UP = 158;
			internal const int ANIMSEQ_CHEMICALS_CARRIED_IDLE = 159;
			internal const int ANIMSEQ_CHEMICALS_CARRIED_MOVE = 160;
			internal const int ANIMSEQ_CHEMICALS_DROPPED = 161;
			internal const int ANIMSEQ_CHEMICALS_READY_THROWN = 162;
			internal const int ANIMSEQ_CHEMICALS_AIMED_IDLE = 163;
			internal const int ANIMSEQ_CHEMICALS_AIMED_MOVE = 164;
			internal const int ANIMSEQ_CHEMICALS_RETURN_TO_CARRIED = 165;
			internal const int ANIMSEQ_CHEMICALS_THROWN = 166;
			internal const int ANIMSEQ_DOORKEY_IDLE = 167;
			internal const int ANIMSEQ_DOORKEY_USE = 168;
			internal const int ANIMSEQ_DOORKEY_FALL = 169;
			internal const int ANIMSEQ_DOORKEY_PICKED_UP = 170;
			internal const int ANIMSEQ_DOORKEY_CARRIED_IDLE = 171;
			internal const int ANIMSEQ_DOORKEY_CARRIED_MOVE = 172;
			internal const int ANIMSEQ_DOORKEY_DROPPED = 173;
			internal const int ANIMSEQ_DOORKEY_READY_THROWN = 174;
			internal const int ANIMSEQ_DOORKEY_AIMED_IDLE = 175;
			internal const int ANIMSEQ_DOORKEY_AIMED_MOVE = 176;
			internal const int ANIMSEQ_DOORKEY_RETURN_TO_CARRIED = 177;
			internal const int ANIMSEQ_DOORKEY_THROWN = 178;
			internal const int ANIMSEQ_MINE_IDLE = 179;
			internal const int ANIMSEQ_MINE_EXPLODE = 180;
			internal const int ANIMSEQ_BOUNCY_MATT_IDLE = 181;
			internal const int ANIMSEQ_BOUNCY_MATT_BOUNCE = 182;
			internal const int ANIMSEQ_SAFETY_MATT_IDLE = 183;
			internal const int ANIMSEQ_SAFETY_MATT_BOUNCE = 184;
			internal const int ANIMSEQ_SWITCH_HOLD_IDLE = 185;
			internal const int ANIMSEQ_SWITCH_HOLD_DOWN = 186;
			internal const int ANIMSEQ_SWITCH_SINGLE_IDLE = 187;
			internal const int ANIMSEQ_SWITCH_SINGLE_DOWN = 188;
			internal const int ANIMSEQ_SWITCH_TIMED_IDLE = 189;
			internal const int ANIMSEQ_SWITCH_TIMED_DOWN = 190;
			internal const int ANIMSEQ_SWITCH_TOGGLE_IDLE = 191;
			internal const int ANIMSEQ_SWITCH_TOGGLE_DOWN = 192;
			internal const int ANIMSEQ_SHUTTER_HORI_CLOSED = 193;
			internal const int ANIMSEQ_SHUTTER_HORI_OPENING = 194;
			internal const int ANIMSEQ_SHUTTER_HORI_OPEN = 195;
			internal const int ANIMSEQ_SHUTTER_HORI_CLOSING = 196;
			internal const int ANIMSEQ_SHUTTER_HORI_JITTER = 197;
			internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSED = 198;
			internal const int ANIMSEQ_SHUTTER_HORI_R_OPENING = 199;
			internal const int ANIMSEQ_SHUTTER_HORI_R_OPEN = 200;
			internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSING = 201;
			internal const int ANIMSEQ_SHUTTER_HORI_R_JITTER = 202;
			internal const int ANIMSEQ_SHUTTER_VERT_CLOSED = 203;
			internal const int ANIMSEQ_SHUTTER_VERT_OPENING = 204;
			internal const int ANIMSEQ_SHUTTER_VERT_OPEN = 205;
			internal const int ANIMSEQ_SHUTTER_VERT_CLOSING = 206;
			internal const int ANIMSEQ_SHUTTER_VERT_JITTER = 207;
			internal const int ANIMSEQ_DOOR_CLOSED = 208;
			internal const int ANIMSEQ_DOOR_OPENS = 209;
			internal const int ANIMSEQ_TELEPORT_CLOSED = 210;
			internal const int ANIMSEQ_TELEPORT_OPENING = 211;
			internal const int ANIMSEQ_TELEPORT_OPEN = 212;
			internal const int ANIMSEQ_TELEPORT_CLOSING = 213;
			internal const int ANIMSEQ_FIRE_IDLE = 214;
			internal const int ANIMSEQ_FIRE_DIE = 215;
			internal const int ANIMSEQ_FIRE_GLOAT = 216;
			internal const int ANIMSEQ_FIRE_BARK = 217;
			internal const int ANIMSEQ_FIRE_EAT = 218;
			internal const int ANIMSEQ_EXIT_IDLE = 219;
			internal const int ANIMSEQ_EXIT_OPEN = 220;
			internal const int ANIMSEQ_MISC_EXPLOSION = 221;
			internal const int ANIMSEQ_MISC_EXPLOSION_SMALL = 222;
			internal const int ANIMSEQ_MISC_TRANSPORTER = 223;
			internal const int ANIMSEQ_MISC_SMOKE = 224;
			internal const int ANIMSEQ_MISC_SPARK = 225;
			internal const int ANIMSEQ_MISC_IMPACT = 226;
			internal const int ANIMSEQ_MISC_DEBRIS_GLASS = 227;
			internal const int ANIMSEQ_MISC_DEBRIS_WALL = 228;
			internal const int ANIMSEQ_ARROW_UP = 229;
			internal const int ANIMSEQ_ARROW_RIGHT = 230;
			internal const int ANIMSEQ_ARROW_DOWN = 231;
			internal const int ANIMSEQ_ARROW_LEFT = 232;

			// --- Animation offsets within a sequence set
			internal const int ANIM_IDLE = 0;
			/// <summary>
			/// Adding an offset to a group's IDLE sequence gives the matching sequence, e.g.
			/// ANIMSEQ_TWONK_IDLE 25 + ANIM_FALL 2 = 27 = ANIMSEQ_TWONK_FALL, ANIMSEQ_BOMB_IDLE 129
			/// + ANIM_FIZZ 12 = 141 = ANIMSEQ_BOMB_FIZZ, and ANIMSEQ_ROBOT_IDLE 108 + ANIM_PATROL 3
			/// = 111 = ANIMSEQ_ROBOT_PATROL.
			/// </summary>
			internal const int ANIM_USE = 1;
			internal const int ANIM_FALL = 2;
			internal const int ANIM_SAVED_EXIT = 1;
			internal const int ANIM_PICKED_UP = 3;
			internal const int ANIM_CARRIED_IDLE = 4;
			internal const int ANIM_CARRIED_MOVE = 5;
			internal const int ANIM_DROPPED = 6;
			internal const int ANIM_READY_THROWN = 7;
			internal const int ANIM_AIMED_IDLE = 8;
			internal const int ANIM_AIMED_MOVE = 9;
			internal const int ANIM_RETURN_TO_CARRIED = 10;
			internal const int ANIM_THROWN = 11;
			internal const int ANIM_FIZZ = 12;
			/// <summary>
			/// Offsets are reused per group: 11 is THROWN for items but JUMP for the fireman, and
			/// 19 is both RUN_OFF_EDGE (screeb 44 + 19 = 63) and CLIMB (funzee 64 + 19 = 83).
			/// </summary>
			internal const int ANIM_JUMP = 11;
			internal const int ANIM_WALK = 12;
			internal const int ANIM_TURN_LEDGE = 13;
			internal const int ANIM_TURN_FIRE = 14;
			internal const int ANIM_DEATH_DROPPED = 15;
			internal const int ANIM_DEATH_BURNED = 16;
			internal const int ANIM_DEATH_DROWNED = 17;
			internal const int ANIM_DEATH_ELECTROCUTED = 18;
			internal const int ANIM_RUN_OFF_EDGE = 19;
			internal const int ANIM_CLIMB = 19;
			internal const int ANIM_PICKUP = 20;
			internal const int ANIM_CARRY_IDLE = 21;
			internal const int ANIM_CARRY_MOVE = 22;
			internal const int ANIM_DROP = 23;
			internal const int ANIM_CELEBRATE = 1;
			internal const int ANIM_SLEEP = 3;
			internal const int ANIM_WAKEUP = 4;
			internal const int ANIM_TELEPORT = 5;
			internal const int ANIM_THROW = 6;
			internal const int ANIM_READY_THROW = 7;
			internal const int ANIM_AIM_IDLE = 8;
			internal const int ANIM_AIM_MOVE = 9;
			internal const int ANIM_RETURN_TO_CARRY = 10;
			internal const int ANIM_PATROL = 3;
			internal const int ANIM_SPOT_PLAYER = 4;
			internal const int ANIM_LOST_PLAYER = 5;
			internal const int ANIM_ADVANCE = 6;
			internal const int ANIM_ATTACK = 7;
			internal const int ANIM_TAKE_DAMAGE = 8;
			internal const int ANIM_BOUNCE = 1;
			internal const int ANIM_PRESSED = 1;
			internal const int ANIM_OPENING = 1;
			internal const int ANIM_OPEN = 2;
			internal const int ANIM_CLOSING = 3;
			internal const int ANIM_JITTER = 4;
			internal const int ANIM_PUT_OUT = 1;
			internal const int ANIM_GLOAT = 2;
			internal const int ANIM_BARK = 3;
			internal const int ANIM_EAT = 4;

			// --- Animation commands
			internal const int ANIMCMD_END = -1;
			/// <summary>
			/// Animation commands are all negative, -1 to -13.
			/// </summary>
			internal const int ANIMCMD_HOLD = -2;
			internal const int ANIMCMD_LOOP = -3;
			internal const int ANIMCMD_JUMP = -4;
			internal const int ANIMCMD_NEXT = -5;
			internal const int ANIMCMD_LAST = -6;
			internal const int ANIMCMD_REWIND = -7;
			internal const int ANIMCMD_SET_STATE = -8;
			internal const int ANIMCMD_PLAY_SOUND = -9;
			internal const int ANIMCMD_SET_FLAG = -10;
			internal const int ANIMCMD_CLEAR_FLAG = -11;
			internal const int ANIMCMD_FOOTSTEP = -12;
			internal const int ANIMCMD_PUTDOWN_SOUND = -13;

			// --- Animation flags
			internal const int ANIMFLAG_NONE = 0x00;
			/// <summary>
			/// Animation flags are single bits in one byte, 0x01 to 0x80.
			/// </summary>
			internal const int ANIMFLAG_XFLIP = 0x01;
			internal const int ANIMFLAG_BEHIND = 0x02;
			internal const int ANIMFLAG_FREEZE_MOVEMENT = 0x04;
			internal const int ANIMFLAG_TRIGGER = 0x08;
			internal const int ANIMFLAG_DEATH_REMOVAL = 0x10;
			internal const int ANIMFLAG_SMOKE_TRAIL = 0x20;
			internal const int ANIMFLAG_EXPLOSION = 0x40;
			internal const int ANIMFLAG_INVISIBLE = 0x80;

			// --- Script commands
			internal const int SPT_END = 100;
			/// <summary>
			/// Script command codes start at 100; 132, 133, 142, 143, 149, 150 and 152 are not
			/// assigned.
			/// </summary>
			internal const int SPT_JUMP = 101;
			internal const int SPT_CALL = 102;
			internal const int SPT_RETURN = 103;
			internal const int SPT_LOOP = 104;
			internal const int SPT_ENDLOOP = 105;
			internal const int SPT_PAUSE = 106;
			internal const int SPT_WAITKEYPRESS = 107;
			internal const int SPT_SET_TIMER = 108;
			internal const int SPT_SCRIPT_MARKER = 109;
			internal const int SPT_TASK = 110;
			internal const int SPT_REMOVETASK = 111;
			internal const int SPT_CONDITION = 112;
			internal const int SPT_WAITFOR = 113;
			internal const int SPT_WAITEVENT = 114;
			internal const int SPT_SETSUBTYPE = 115;
			internal const int SPT_SETSTATE = 116;
			internal const int SPT_GRP_SETSTATE = 117;
			internal const int SPT_SETDS = 118;
			internal const int SPT_GRP_SETDS = 119;
			internal const int SPT_SETOBJFLAG = 120;
			internal const int SPT_GRP_SETOBJFLAG = 121;
			internal const int SPT_CLROBJFLAG = 122;
			internal const int SPT_GRP_CLROBJFLAG = 123;
			internal const int SPT_MOVE = 124;
			internal const int SPT_SETALERTMASK = 125;
			internal const int SPT_GRP_SETALERTMASK = 126;
			internal const int SPT_CLRALERTMASK = 127;
			internal const int SPT_GRP_CLRALERTMASK = 128;
			internal const int SPT_FINDOBJECT = 129;
			internal const int SPT_KILL_OBJECT = 130;
			internal const int SPT_KILL_GROUP = 131;
			internal const int SPT_SETGAMEFLAG = 134;
			internal const int SPT_CLRGAMEFLAG = 135;
			internal const int SPT_MISSION_COMPLETE = 136;
			internal const int SPT_MISSION_FAILED = 137;
			internal const int SPT_SETGAMEMODE = 138;
			internal const int SPT_SETCAMERAMODE = 139;
			internal const int SPT_SETCAMERAPOS = 140;
			internal const int SPT_SHAKE = 141;
			internal const int SPT_OVERLAY = 144;
			internal const int SPT_CAPTION = 145;
			internal const int SPT_OVERLAY_HIGH = 146;
			internal const int SPT_CAPTION_HIGH = 147;
			internal const int SPT_COPY_REGION = 148;
			internal const int SPT_GRP_FAILIFKILLED = 151;
			internal const int SPT_SET_GOAL = 153;
			internal const int SPT_REMOVE_GOAL = 154;
			internal const int SPT_SET_REGION = 155;
			internal const int SPT_REMOVE_REGION = 156;
			internal const int SPT_CHECK_REGIONS = 157;
			internal const int SPT_PLAY = 158;
			internal const int SPT_SET_DROP_OBJ = 159;
			internal const int SPT_ALERT = 160;
			internal const int SPT_GROUP_ALERT = 161;
			internal const int SPT_AREA_ALERT = 162;
			internal const int SPT_KILL_ALL_OBJECTS = 163;
			internal const int SPT_CHECK_TASKS = 164;
			internal const int SPT_LINK_TO_LAST_OBJ = 165;
			internal const int SPT_START_ANIM = 166;
			internal const int SPT_PRELOAD = 167;
			internal const int SPT_NUM_ROLLBACKS = 168;
			internal const int SPT_SETOBJTIMER = 169;
			internal const int SPT_TARGETS = 170;
			internal const int SPT_NUM_VICTIMS = 171;
			internal const int SPT_ADD_SCORE = 172;
			internal const int SPT_SET_GAME_TIME = 173;
			internal const int SPT_SCROLL_LIMIT = 174;
			internal const int SPT_SET_WEELINE = 175;
			internal const int SPT_DISABLE_REAPER = 176;
			internal const int SPT_ENABLE_REAPER = 177;

			// --- Script events
			internal const int EVENT_NEVER = 0x001;
			/// <summary>
			/// Script events are bit flags, so a wait can name several at once.
			/// </summary>
			internal const int EVENT_TIMER = 0x002;
			internal const int EVENT_IDGROUPKILLED = 0x004;
			internal const int EVENT_READOVERLAY = 0x008;
			internal const int EVENT_VMARKER = 0x010;
			internal const int EVENT_VMARKER_LOW = 0x020;
			internal const int EVENT_CAMERAHALT = 0x040;
			internal const int EVENT_WAITFOR = 0x080;
			internal const int EVENT_KEYPRESS = 0x100;

			// --- Game modes
			internal const int GMODE_RUNNING = 0;
			internal const int GMODE_FLYBY = 1;
			internal const int GMODE_OVERLAY = 2;
			internal const int GMODE_WON = 3;
			internal const int GMODE_FAILED = 4;
			internal const int GMODE_USERQUIT = 5;

			// --- Camera modes
			internal const int CAM_NORMAL = 0;
			internal const int CAM_SLOW = 1;
			internal const int CAM_FAST = 2;
			internal const int CAM_CONSTANT = 3;
			internal const int CAM_LOOKAROUND = 4;

			// --- Directions
			internal const int N = 0;
			/// <summary>
			/// Directions divide a full turn into 256 steps, 32 per compass point: E is a quarter
			/// turn at 64 and S is 128.
			/// </summary>
			internal const int NE = 32;
			internal const int E = 64;
			internal const int SE = 96;
			internal const int S = 128;
			internal const int SW = 160;
			internal const int W = 192;
			internal const int NW = 224;

			internal const int VIBRATE_SHORT = 300;
			internal const int VIBRATE_LONG = 800;

			// --- Medal targets
			internal const int TARGET_ROLLBACK_GOLD = 0;
			/// <summary>
			/// Fewer rollbacks or seconds earn better medals; the bronze limits of 999999999 put no
			/// practical bound on bronze, while points targets rise from 250 to 1000.
			/// </summary>
			internal const int TARGET_ROLLBACK_SILVER = 3;
			internal const int TARGET_ROLLBACK_BRONZE = 999999999;
			internal const int TARGET_TIME_GOLD = 120;
			internal const int TARGET_TIME_SILVER = 300;
			internal const int TARGET_TIME_BRONZE = 999999999;
			internal const int TARGET_POINTS_GOLD = 1000;
			internal const int TARGET_POINTS_SILVER = 500;
			internal const int TARGET_POINTS_BRONZE = 250;
			internal const int DEFAULT_TIMELIMIT = 60;
			internal const int TUT_ALL_FLAGS = 0;

			/// <summary>
			/// Tile properties are bit flags; 0x2000 is not assigned.
			/// </summary>
			internal const int TILEPROP_SOLID = 0x0001;
			internal const int TILEPROP_DUMMY = 0x0002;
			internal const int TILEPROP_POLE = 0x0004;
			internal const int TILEPROP_FLOOR = 0x0008;
			internal const int TILEPROP_CLIMABLE = 0x0010;
			internal const int TILEPROP_WOOD = 0x0020;
			internal const int TILEPROP_GLASS = 0x0040;
			internal const int TILEPROP_ICE = 0x0080;
			internal const int TILEPROP_SAFETY = 0x0100;
			internal const int TILEPROP_TRAMPOLINE = 0x0200;
			internal const int TILEPROP_BOUNCER = 0x0400;
			internal const int TILEPROP_CRACKABLE = 0x0800;
			internal const int TILEPROP_NOTONMINIMAP = 0x1000;

			internal const int TILEPROP_OBSCURE1 = 0x4000;
			internal const int TILEPROP_OBSCURE2 = unchecked((int)0x8000);

/// <summary>
/// Offsets into a seven-int platform record, with up to 16 platforms.
/// </summary>
internal const int PLATFORM_TYPE = 0;	   // 0 - looping platform, 1 - bounce, 2 - track, 3 - reverse
internal const int PLATFORM_X = 1;
internal const int PLATFORM_Y = 2;
internal const int PLATFORM_XS = 3;
internal const int PLATFORM_YS = 4;
internal const int PLATFORM_COUNT = 5;
internal const int PLATFORM_TIMER = 6;
internal const int PLATFORM_DATA_SIZE = 7;
internal const int MAX_NUM_PLATFORMS = 16;

// MAP DESCRIPTIONS
internal const int LEV_MAP = 0;
/// <summary>
/// Offsets into a level description of NUM_LEV_PARAMS (14) entries.
/// </summary>
internal const int LEV_PATHS = 1;
internal const int LEV_TILESET = 2;
internal const int LEV_SCRIPT = 3;
internal const int LEV_TXT_MSN = 4;
internal const int LEV_MAP_XS = 5;
internal const int LEV_MAP_YS = 6;
internal const int LEV_MAX_XSCROLL = 7;
internal const int LEV_MAX_YSCROLL = 8;
internal const int LEV_DR = 9;
internal const int LEV_DG = 10;
internal const int LEV_DB = 11;
internal const int LEV_BESTSCORE = 12;
internal const int LEV_TYPE = 13;
internal const int NUM_LEV_PARAMS = 14;

internal const int LEVTYPE_OBJECTIVE = 0;
internal const int LEVTYPE_MISSION = 1;
internal const int LEVTYPE_CUTSCENE = 2;

// Game Flags
internal const int GFLAG_PAUSED = 0x00000001;
/// <summary>
/// Game flags are bit flags; 0x2000 is not assigned.
/// </summary>
internal const int GFLAG_DISABLE_PLAYER = 0x00000002;
internal const int GFLAG_DISABLE_EVERYTHING = 0x00000004;

internal const int GFLAG_PLAYER_SEEN = 0x00000008;
internal const int GFLAG_SHAKE_SCREEN = 0x00000010;
internal const int GFLAG_DARWIN_EXITING = 0x00000020;

internal const int GFLAG_DISABLE_THROWING = 0x00000040;
internal const int GFLAG_DISABLE_AIMING = 0x00000080;
internal const int GFLAG_DISABLE_AIM_EXITING = 0x00000100;
internal const int GFLAG_DISABLE_AIM_UPDOWN = 0x00000200;
internal const int GFLAG_DISABLE_ROLLBACK = 0x00000400;
internal const int GFLAG_KILL_STENOGRAPHER = 0x00000800;
internal const int GFLAG_REWIND_TUTORIAL = 0x00001000;
internal const int GFLAG_CUTSCENE_MODE = 0x00004000;

/// <summary>
/// GFLAG_SCRIPT_ERROR sets bits 15 to 31 together, and MSG_OUT_OF_TIME has the same value.
/// </summary>
internal const int GFLAG_SCRIPT_ERROR = unchecked((int)0xffff8000);

// LEVEL QUIT TYPES
internal const int QUITYPE_NONE = 0;
/// <summary>
/// Quit reasons, with fireman and victim deaths added as 4 and 5.
/// </summary>
internal const int QUITYPE_DIED = 1;
internal const int QUITYPE_WON = 2;
internal const int QUITYPE_COMPLETE = 3;

// EXTENDED GAME FAILURES
internal const int QUITYPE_FIREMAN_DIED = 4;
internal const int QUITYPE_VICTIM_DIED = 5;

			// ---- TASKS

		internal const int MAX_NUM_TASKS = 9;

		/// <summary>
		/// Each task record has 12 ints: a condition count, a call target, a toggle, and three
		/// group/message/all triples at 3, 6 and 9.
		/// </summary>
		internal const int TASK_NUM_CONDITIONS = 0;
		internal const int TASK_CALL = 1;
		internal const int TASK_FRAG = 2;					// FRAG meta state machine toggle
		internal const int TASK_1_GROUP = 3;
		internal const int TASK_1_MSG = 4;
		internal const int TASK_1_ALL = 5;
		internal const int TASK_2_GROUP = 6;
		internal const int TASK_2_MSG = 7;
		internal const int TASK_2_ALL = 8;
		internal const int TASK_3_GROUP = 9;
		internal const int TASK_3_MSG = 10;
		internal const int TASK_3_ALL = 11;
		internal const int NUM_TASKVARS = 12;

internal const int TASKDEF_JUMP = 0;
internal const int TASKDEF_CALL = 1;

internal const int TASKDEF_ANY = 0;
internal const int TASKDEF_ALL = 1;

			// ---- Messages

internal const int MSGTYPE_ANY = 0;
internal const int MSGTYPE_ALL = 1;

internal const int MSG_NONE = 0x00000000;
/// <summary>
/// Messages are bit flags, so one int can carry several.
/// </summary>
internal const int MSG_DEATH = 0x00000001;
internal const int MSG_OBJ_PICKED_UP = 0x00000008;
internal const int MSG_OBJ_DROPPED = 0x00000010;
internal const int MSG_REGION0 = 0x00000100;
internal const int MSG_REGION1 = 0x00000200;
internal const int MSG_REGION2 = 0x00000400;
internal const int MSG_OUT_OF_TIME = unchecked((int)0xffff8000);
internal const int MSG_CONTROL_FOCUS = 0x00000002;
internal const int MSG_PICKUP_DARWIN = 0x00000004;
internal const int MSG_ENTER_AIM_MODE = 0x00000020;
internal const int MSG_DARWIN_EXIT = 0x00000040;
internal const int MSG_CONTROL_SPECIAL = 0x00000080;
internal const int MSG_ROLLBACK_OCCURS = 0x00000800;
internal const int MSG_DARWIN_THROWN = 0x00001000;
internal const int MSG_DARWIN_KILLED = 0x00002000;
internal const int MSG_OBJ_THROWN = 0x00004000;

// Path node flags
internal const int NODE_NORMAL = 0x00000000;
/// <summary>
/// NODE_ALL_EVENTS 0xf8 is EVENT1 to EVENT5 OR'd together: 0x08 + 0x10 + 0x20 + 0x40 + 0x80.
/// </summary>
internal const int NODE_EXITPATH = 0x00000001;
internal const int NODE_PINGPONG = 0x00000002;
internal const int NODE_MESSAGE = 0x00000004;
internal const int NODE_EVENT1 = 0x00000008;
internal const int NODE_EVENT2 = 0x00000010;
internal const int NODE_EVENT3 = 0x00000020;
internal const int NODE_EVENT4 = 0x00000040;
internal const int NODE_EVENT5 = 0x00000080;
internal const int NODE_ALL_EVENTS = 0x000000f8;   // => all events

/// <summary>
/// 0x14 is a shift of 20 bits.
/// </summary>
internal const int NODE_FLAG_REMAP = 0x14;   // Shift to convert node format to message format



internal const int PARALLAX_SCALE = 384;

internal const int SCROLL_BAR_COL = 0xffffff;

internal const int MENU_AUTO_SCROLL = 12;

// Image conversion stuff
	internal const int NUM_RLE_CHANNELS = 3;
	/// <summary>
	/// INACTIVE_BORDER is 320 * 240 = 76800.
	/// </summary>
	internal const int INACTIVE_BORDER = 320 * 240;

internal const int MAX_MOVEMENT = 2048;

internal const int MAX_NUM_WORDWRAPS = 3;

internal const int MAX_CAM_SPEED = 32;
internal const int MAX_CAM_ACCEL = 4;
internal const int CAMSPEED = 4; // Pixels per tick

internal const int SCRIPT_STACK_SIZE = 8;
internal const int SCRIPT_JUMPQUEUE_SIZE = 16;
internal const int MAX_NUM_GROUPS = 16;
internal const int MAX_NUM_GOALS = 3;
internal const int MAX_NUM_REGIONS = 3;
internal const int MAX_NUM_COL_LOOPS = 10;
internal const int SHAKE_VAL = 2;
internal const int BLAST_RANGE = 1000;						// Range in sub-pixel resolution
/// <summary>
/// BLAST_DAMAGE works out to 4000.
/// </summary>
internal const int BLAST_DAMAGE = (4 * 1000);
internal const int NUM_STAT_LINES = 7;

internal const int STAMP_ANIM_LENGTH = 8;

internal const int OVERLAY_PAUSETIME = 500;
internal const int CAPTION_HIGH = 0x1;
internal const int CAPTION_MIDSCREEN = 0x2;
internal const int CAPTION_LOW = 0x4;
internal const int CAPTION_PANEL = 0x8;
internal const int CAPTION_CONTINUE = 0x10;

// Physics
internal const int NUM_TEST_LEVELS = 16;

/// <summary>
/// Worked values: GRAVITY 128, JUMP_SPEED -2304, fireman walk speed 1024 with acceleration 128 and
/// deceleration 256, victim and robot patrol speeds 256.
/// </summary>
internal const int GRAVITY = (4 * 32);
internal const int JUMP_SPEED = (-4 * 3 * 64);	// Subpixel pre-gravity
internal const int FIREMAN_WALK_SPEED = (32 * 4 * 4 * 2);
internal const int FIREMAN_WALK_ACCEL = (8 * 4 * 4);
internal const int FIREMAN_WALK_DECEL = (32 * 4 * 2);
internal const int VICTIM_WALK_SPEED = (16 * 4 * 4);		// Subpixel
internal const int FUNZEE_CLIMB_SPEED = 512;	// Subpixel
internal const int ROBOT_PATROL_SPEED = (16 * 4 * 4);	// Subpixel
internal const int ROBOT_ATTACK_SPEED = 768;	// Subpixel
internal const int HAZARD_SURGE_SPEED = 512;	// Normal speed water
internal const int PILLOW_THRESHOLD_SPEED = 1280;
internal const int PILLOW_REFLECT_SPEED = 768;
internal const int MAX_Y_SPEED = 3840;						// Subpixel
internal const int COLLISION_WIDTH = 1024;
internal const int DEATH_SPEED = 2000;									// Subpixel
internal const int EXTINGUISHER_RANGE_SQR = 2000;						// Subpixel
internal const int ARROW_TIME = 16;

// Direction throw can be made in
internal const int MIN_THROW_ANGLE = 00;
/// <summary>
/// Throw angles run from 0 (N) to 96 (SE) in the 256-step direction scale.
/// </summary>
internal const int MAX_THROW_ANGLE = 96;

internal const int QUIT_TIME = 83;

internal const int MAX_NUM_ROLLBACKS = 5;
/// <summary>
/// SIZE_ROLLBACK_BUFFERS is 8 * 256 = 2048.
/// </summary>
internal const int SIZE_ROLLBACK_BUFFERS = (8 * 256);

internal const int DONT_CATCH_TIME = (40);
internal const int MINI_SCROLL_SPEED = (2);
internal const int LOOK_SCROLL_SPEED = (4);

internal const int REPLACE_BLOCK = 0;
/// <summary>
/// CRUMBLE_TIME is 1 &lt;&lt; 4 = 16 ticks.
/// </summary>
internal const int CRUMBLE_TIME = ((1 << TILE_SHIFT));
internal const int BLOCK_FALL_TIME = ((20));
internal const int RUNOFF_TIME_1 = 7;
internal const int RUNOFF_TIME_2 = 16;
/// <summary>
/// MANTISSA_MASK 255 shifted right by 3 gives 31.
/// </summary>
internal const int COLLISION_BLOCK = (MANTISSA_MASK >> 3);   // 031
internal const int PAD_RESET_TIME = (32);
internal const int DONT_CLIMB_TIME = (6);					// Failsafe for object climbing

internal const int BONUS_MINE_SCORE = (500);
internal const int BONUS_COIN_SCORE = (50);
internal const int BONUS_COIN_INCREMENT = (10);

internal const int NUM_REWIND_TUTORIALS = 4;

internal const int TRAJECTORY_MAX = 80;	// Pixel range
internal const int TRAJECTORY_EXTRA = (48);
internal const int TRAJECTORY_SPEED = 2;		// Subpixel speed for all throwables

// Throw End conditions
internal const int THROW_OK = 0x00;
internal const int THROW_LANDED = 0x01;
internal const int THROW_CAUGHT = 0x04;
internal const int THROW_ACTION_EVENT = 0x05;
internal const int THROW_STUCK_WALL = 0x06;
internal const int THROW_FELL_TOO_FAR = 0x08;
internal const int THROW_BURNED = 0x09;

internal const int FIREMAN_HEIGHT = 20;	// For rising water. Only for the fireman.

// ATTRIBUTE PATH MODIFICATION CODES
internal const int ANIM_NONE = 0;
/// <summary>
/// Easing modes for Effects.CalcAnimPos. This class uses ACCEL for the helicopter leaving and the
/// icon sliding out, DECEL for the icon sliding in, and SMOOTH for side-scroll swaps; REVERSE is
/// 16, above the mode values 0 to 4.
/// </summary>
internal const int ANIM_LINEAR = 1;
internal const int ANIM_ACCEL = 2; // Accelerating to the end
internal const int ANIM_DECEL = 3;
internal const int ANIM_SMOOTH = 4;
internal const int ANIM_REVERSE = 4 * 4; // REVERSE FLAG

	// TEXT STRINGS -----------------------------------------
	public const int TXT_LANGUAGE		= 0;
	/// <summary>
	/// Text ids passed to BoxALApplication.dictionary; the menu tables store them as sbyte, so ids
	/// used there must be 127 or lower.
	/// </summary>
	public const int TXT_SELECT			= 1;
	public const int TXT_EXIT			= 2;
	public const int TXT_BACK			= 3;
	public const int TXT_CONTINUE		= 4;
	public const int TXT_RETRY			= 5;
	public const int TXT_BUY			= 6;
	public const int TXT_NO				= 7;
	public const int TXT_YES			= 8;
	public const int TXT_PAUSE			= 9;
	public const int TXT_AIM			= 10;
	public const int TXT_CANCEL_AIM		= 11;
	public const int TXT_THROW			= 12;
	public const int TXT_LOADING		= 13;
	public const int TXT_GAMESUSPENDED	= 14;
	public const int TXT_DEMO			= 15;
	public const int TXT_MAIN_MENU		= 16;
	public const int TXT_PLAY			= 17;
	public const int TXT_PROFILE		= 18;
	public const int TXT_OPTIONS		= 19;
	public const int TXT_HELP			= 20;
	public const int TXT_ROLLBACK		= 21;
	public const int TXT_RESTART		= 22;
	public const int TXT_QUIT_ISLAND	= 23;
	public const int TXT_QUIT_MENU		= 24;
	public const int TXT_ABOUT			= 25;
	public const int TXT_BUYMORE		= 26;
	public const int TXT_BUYGAME		= 27;
	public const int TXT_EXIT_GAME		= 28;
	public const int TXT_SOUNDS			= 29;
	public const int TXT_ENABLE_SOUND	= 30;
	public const int TXT_SOUND_ON		= 31;
	public const int TXT_SOUND_OFF		= 32;
	public const int TXT_ENABLE_VIBRATION	= 33;
	public const int TXT_VIBRATION_ON	= 34;
	public const int TXT_VIBRATION_OFF	= 35;
	public const int TXT_CONFIRM_RESET	= 36;
	public const int TXT_CONFIRMEXIT	= 37;
	public const int TXT_GAME_WAS_RESET	= 38;
	public const int TXT_ARE_YOU_SURE	= 39;
	public const int TXT_CON_BUYMORE	= 40;
	public const int TXT_DEMO_MESSAGE	= 41;
	public const int TXT_DEMO_MESSAGE2	= 42;
	public const int TXT_ABOUT_TEXT		= 43;
	public const int TXT_CREDITS_TEXT	= 44;
	public const int TXT_ABOUT_URL      = 45;
	public const int TXT_TUTORIAL		= 46;
	public const int TXT_VIBRATION		= 47;
	public const int TXT_DIFFICULTY		= 48;
	public const int TXT_RESET			= 49;
	public const int TXT_CREDITS		= 50;
	public const int TXT_HTITLE_0       = 51;
	public const int TXT_HTITLE_1		= 52;
	public const int TXT_HTITLE_2		= 53;
	public const int TXT_HTITLE_3		= 54;
	public const int TXT_HTITLE_4		= 55;
	public const int TXT_HTITLE_5		= 56;
	public const int TXT_HTITLE_6		= 57;
	public const int TXT_HELP_0			= 58;
	public const int TXT_HELP_1			= 59;
	public const int TXT_HELP_2			= 60;
	public const int TXT_HELP_2_MORE	= 61;
	public const int TXT_HELP_2_FULL	= 62;
	public const int TXT_HELP_2_END		= 63;
	public const int TXT_HELP_3			= 64;
	public const int TXT_HELP_4			= 65;
	public const int TXT_HELP_5			= 66;
	public const int TXT_HELP_6			= 67;
	public const int TXT_HELP_6B		= 68;
	public const int TXT_FIGHT			= 69;
	public const int TXT_DISTRICT_LOCKED		= 70;
	public const int TXT_DISTRICT_LOCKED_DEMO	= 71;
	public const int TXT_CONGRATULATIONS= 72;
	public const int TXT_CONGRATS_2		= 73;
	public const int TXT_DARWINS_LEFT_1	= 74;
	public const int TXT_DARWINS_LEFT_X	= 75;
	public const int TXT_TUTORIAL_COMPLETE	= 76;
	public const int TXT_MISSION_COMPLETE	= 77;
	public const int TXT_TIME_UP		= 78;
	public const int TXT_LEVEL_FAILED	= 79;
	public const int TXT_ROLLBACKSUSED	= 80;
	public const int TXT_TIME_TAKEN		= 81;
	public const int TXT_POINTS_SCORED	= 82;
	public const int TXT_WON_ROSETTE	= 83;
	public const int TXT_WON_BRONZE		= 84;
	public const int TXT_WON_SILVER		= 85;
	public const int TXT_WON_GOLD		= 86;
	public const int TXT_REWIND_SECONDS	= 87;
	public const int TXT_REWIND_NOW		= 88;
	public const int TXT_LEVEL			= 89;
	public const int TXT_DISTRICT_TRAINING = 90;
	public const int TXT_DISTRICT_PIMLICO	= 91;
	public const int TXT_DISTRICT_RESEARCH	= 92;
	public const int TXT_DISTRICT_ARMY	= 93;
	public const int TXT_DISTRICT_BLIMPY	= 94;
	public const int TXT_DISTRICT_DEATHTRAP	= 95;
	public const int TXT_TRAINING_00	= 96;
	public const int TXT_TRAINING_01	= 97;
	public const int TXT_TRAINING_02	= 98;
	public const int TXT_TRAINING_03	= 99;
	public const int TXT_TRAINING_04	= 100;
	public const int TXT_TRAINING_05	= 101;
	public const int TXT_TRAINING_06	= 102;
	public const int TXT_TRAINING_07	= 103;
	public const int TXT_TRAINING_08	= 104;
	public const int TXT_TRAINING_09	= 105;
	public const int TXT_PIMLICO_01		= 106;
	public const int TXT_PIMLICO_02		= 107;
	public const int TXT_PIMLICO_03		= 108;
	public const int TXT_PIMLICO_04		= 109;
	public const int TXT_PIMLICO_05		= 110;
	public const int TXT_PIMLICO_06		= 111;
	public const int TXT_PIMLICO_07		= 112;
	public const int TXT_PIMLICO_08		= 113;
	public const int TXT_PIMLICO_09		= 114;
	public const int TXT_PIMLICO_10		= 115;
	public const int TXT_PIMLICO_11		= 116;
	public const int TXT_PIMLICO_12		= 117;
	public const int TXT_RESEARCH_01	= 118;
	public const int TXT_RESEARCH_02	= 119;
	public const int TXT_RESEARCH_03	= 120;
	public const int TXT_RESEARCH_04	= 121;
	public const int TXT_RESEARCH_05	= 122;
	public const int TXT_RESEARCH_06	= 123;
	public const int TXT_RESEARCH_07	= 124;
	public const int TXT_RESEARCH_08	= 125;
	public const int TXT_RESEARCH_09	= 126;
	public const int TXT_RESEARCH_10	= 127;
	public const int TXT_ARMY_01		= 128;
	public const int TXT_ARMY_02		= 129;
	public const int TXT_ARMY_03		= 130;
	public const int TXT_ARMY_04		= 131;
	public const int TXT_ARMY_05		= 132;
	public const int TXT_ARMY_06		= 133;
	public const int TXT_ARMY_07		= 134;
	public const int TXT_ARMY_08		= 135;
	public const int TXT_ARMY_09		= 136;
	public const int TXT_ARMY_10		= 137;
	public const int TXT_ARMY_11		= 138;
	public const int TXT_BLIMPY_01		= 139;
	public const int TXT_BLIMPY_02		= 140;
	public const int TXT_BLIMPY_03		= 141;
	public const int TXT_BLIMPY_04		= 142;
	public const int TXT_BLIMPY_05		= 143;
	public const int TXT_BLIMPY_06		= 144;
	public const int TXT_BLIMPY_07		= 145;
	public const int TXT_BLIMPY_08		= 146;
	public const int TXT_BLIMPY_09		= 147;
	public const int TXT_DEATHTRAP_01	= 148;
	public const int TXT_DEATHTRAP_02	= 149;
	public const int TXT_DEATHTRAP_03	= 150;
	public const int TXT_DEATHTRAP_04	= 151;
	public const int TXT_DEATHTRAP_05	= 152;
	public const int TXT_DEATHTRAP_06	= 153;
	public const int TXT_DEATHTRAP_07	= 154;
	public const int TXT_DEATHTRAP_08	= 155;
	public const int TXT_DEATHTRAP_09	= 156;
	public const int TXT_DEATHTRAP_10	= 157;
	public const int TXT_DEATHTRAP_11	= 158;
	public const int TXT_DEATHTRAP_12	= 159;
	public const int TXT_DEATHTRAP_13	= 160;
	public const int TXT_PRESS_0		= 161;
	public const int TXT_PRESS_RSK		= 162;
	public const int TXT_PRESS_HASH		= 163;
	public const int TXT_HOY			= 164;
	public const int TXT_NNGH			= 165;
	public const int TXT_GOTCHA			= 166;
	public const int TXT_CRABCAKES		= 167;
	public const int TXT_WOO			= 168;
	public const int TXT_MSN_1_1_TIP_00	= 169;
	public const int TXT_MSN_1_1_TIP_00A= 170;
	public const int TXT_MSN_1_1_TIP_01	= 171;
	public const int TXT_MSN_1_1_TIP_02	= 172;
	public const int TXT_MSN_1_1_TIP_03	= 173;
	public const int TXT_MSN_1_1_TIP_04A= 174;
	public const int TXT_MSN_1_1_TIP_04B= 175;
	public const int TXT_MSN_1_1_TIP_04C= 176;
	public const int TXT_MSN_1_1_TIP_04D= 177;
	public const int TXT_MSN_1_1_TIP_05	= 178;
	public const int TXT_MSN_1_1_TIP_05B= 179;
	public const int TXT_MSN_1_1_TIP_05A= 180;
	public const int TXT_MSN_1_1_TIP_06	= 181;
	public const int TXT_MSN_1_1_TIP_06A= 182;
	public const int TXT_MSN_1_1_TIP_06B= 183;
	public const int TXT_MSN_1_1_TIP_07	= 184;
	public const int TXT_MSN_1_1_TIP_07B= 185;
	public const int TXT_MSN_1_1_TIP_07C= 186;
	public const int TXT_MSN_1_1_TIP_08	= 187;
	public const int TXT_MSN_1_1_TIP_08A= 188;
	public const int TXT_MSN_1_1_TIP_09	= 189;
	public const int TXT_MSN_1_1_TIP_09A= 190;
	public const int TXT_MSN_1_1_TIP_10	= 191;
	public const int TXT_MSN_1_1_TIP_11	= 192;
	public const int TXT_MSN_1_1_TIP_12	= 193;
	public const int TXT_MSN_1_1_TIP_13	= 194;
	public const int TXT_MSN_1_1_TIP_13A= 195;
	public const int TXT_MSN_1_2_TIP_00	= 196;
	public const int TXT_MSN_1_3_TIP_00	= 197;
	public const int TXT_MSN_1_3_TIP_01	= 198;
	public const int TXT_MSN_1_3_TIP_02	= 199;
	public const int TXT_MSN_1_3_TIP_03	= 200;
	public const int TXT_MSN_1_3_TIP_04	= 201;
	public const int TXT_MSN_1_5_TIP_00	= 202;
	public const int TXT_MSN_1_5_TIP_01 = 203;
	public const int TXT_MSN_1_5_TIP_02 = 204;
	public const int TXT_MSN_1_5_TIP_03 = 205;
	public const int TXT_MSN_1_5_TIP_04 = 206;
	public const int TXT_MSN_1_5_TIP_05 = 207;
	public const int TXT_MSN_1_5_TIP_06 = 208;
	public const int TXT_MSN_2_1_TIP_00	= 209;
	public const int TXT_MSN_2_1_TIP_01	= 210;
	public const int TXT_MSN_2_1_TIP_02	= 211;
	public const int TXT_MSN_2_1_TIP_03	= 212;
	public const int TXT_MSN_2_1_TIP_04	= 213;
	public const int TXT_MSN_2_1_TIP_05	= 214;
	public const int TXT_MSN_2_3_TIP_00	= 215;
	public const int TXT_MSN_2_3_TIP_01	= 216;
	public const int TXT_MSN_2_3_TIP_02	= 217;
	public const int TXT_MSN_2_3_TIP_03	= 218;
	public const int TXT_MSN_2_3_TIP_04	= 219;
	public const int TXT_MSN_2_3_TIP_05	= 220;
	public const int TXT_MSN_2_7_TIP_00	= 221;
	public const int TXT_MSN_2_7_TIP_00A= 222;
	public const int TXT_MSN_2_7_TIP_01	= 223;
	public const int TXT_MSN_2_7_TIP_01A= 224;
	public const int TXT_MSN_2_7_TIP_02	= 225;
	public const int TXT_MSN_3_1_TIP_00	= 226;
	public const int TXT_MSN_3_1_TIP_01	= 227;
	public const int TXT_MSN_3_1_TIP_02	= 228;
	public const int TXT_MSN_3_1_TIP_03	= 229;
	public const int TXT_MSN_3_1_TIP_04	= 230;
	public const int TXT_MSN_3_1_TIP_05	= 231;
	public const int TXT_MSN_3_1_TIP_06	= 232;
	public const int TXT_MSN_3_2_TIP_00	= 233;
	public const int TXT_MSN_3_2_TIP_01	= 234;
	public const int TXT_MSN_3_2_TIP_02	= 235;
	public const int TXT_MSN_3_2_TIP_03	= 236;
	public const int TXT_MSN_3_2_TIP_04	= 237;
	public const int TXT_MSN_3_2_TIP_05	= 238;
	public const int TXT_MSN_3_2_TIP_06	= 239;
	public const int TXT_MSN_3_2_TIP_07	= 240;
	public const int TXT_MSN_3_2_TIP_08	= 241;
	public const int TXT_MSN_3_2_TIP_09	= 242;
	public const int TXT_MSN_3_2_TIP_10	= 243;
	public const int TXT_MSN_3_2_TIP_11	= 244;
	public const int TXT_MSN_3_2_TIP_12	= 245;
	public const int TXT_MSN_3_2_TIP_13	= 246;
	public const int TXT_MSN_3_5_TIP_00	= 247;
	public const int TXT_MSN_3_5_TIP_01	= 248;
	public const int TXT_MSN_3_5_TIP_02	= 249;
	public const int TXT_MSN_3_5_TIP_03	= 250;
	public const int TXT_MSN_3_5_TIP_04	= 251;
	public const int TXT_MSN_3_5_TIP_05	= 252;
	public const int TXT_MSN_3_5_TIP_07	= 253;
	public const int TXT_MSN_3_5_TIP_08	= 254;
	public const int TXT_MSN_3_5_TIP_09	= 255;
	public const int TXT_MSN_4_1_TIP_00	= 256;
	public const int TXT_MSN_4_1_TIP_01	= 257;
	public const int TXT_MSN_4_1_TIP_02	= 258;
	public const int TXT_MSN_4_1_TIP_03	= 259;
	public const int TXT_MSN_4_1_TIP_04	= 260;
	public const int TXT_MSN_4_1_TIP_05	= 261;
	public const int TXT_MSN_4_1_TIP_06	= 262;
	public const int TXT_MSN_4_1_TIP_07	= 263;
	public const int TXT_MSN_4_1_TIP_08	= 264;
	public const int TXT_MSN_4_1_TIP_09	= 265;
	public const int TXT_MSN_4_1_TIP_10	= 266;
	public const int TXT_MSN_4_1_TIP_11	= 267;
	public const int TXT_MSN_4_1_TIP_12	= 268;
	public const int TXT_MSN_4_1_TIP_13	= 269;
	public const int TXT_MSN_4_1_TIP_14	= 270;
	public const int TXT_MSN_4_1_TIP_15	= 271;
	public const int TXT_MSN_4_1_TIP_16	= 272;
	public const int TXT_MSN_5_1_TIP_00	= 273;
	public const int TXT_MSN_5_1_TIP_01	= 274;
	public const int TXT_MSN_5_1_TIP_02	= 275;
	public const int TXT_MSN_5_3_TIP_00	= 276;
	public const int TXT_MSN_5_3_TIP_00B= 277;
	public const int TXT_MSN_5_3_TIP_01	= 278;
	public const int TXT_MSN_5_3_TIP_02	= 279;
	public const int TXT_MSN_5_3_TIP_03	= 280;
	public const int TXT_MSN_5_3_TIP_04	= 281;
	public const int TXT_TUTOR_CONTROLS_00	= 282;
	public const int TXT_TUTOR_CONTROLS_01	= 283;
	public const int TXT_TUTOR_CONTROLS_02	= 284;
	public const int TXT_TUTOR_CONTROLS_03	= 285;
	public const int TXT_TUTOR_CONTROLS_04	= 286;
	public const int TXT_TUTOR_CONTROLS_05	= 287;
	public const int TXT_TUTOR_CONTROLS_06	= 288;
	public const int TXT_TUTOR_CONTROLS_07	= 289;
	public const int TXT_TUTOR_CONTROLS_08	= 290;
	public const int TXT_TUTOR_CONTROLS_09	= 291;
	public const int TXT_TUTOR_CONTROLS_10	= 292;
	public const int TXT_TUTOR_CONTROLS_11	= 293;
	public const int TXT_TUTOR_CONTROLS_12	= 294;
	public const int TXT_TUTOR_CONTROLS_13	= 295;
	public const int TXT_TUTOR_CONTROLS_14	= 296;
	public const int TXT_TUTOR_CONTROLS_15	= 297;
	public const int TXT_TUTOR_CONTROLS_16	= 298;
	public const int TXT_TUTOR_CONTROLS_17	= 299;
	public const int TXT_TUTOR_CONTROLS_18	= 300;
	public const int TXT_TUTOR_CONTROLS_19	= 301;
	public const int TXT_TUTOR_CONTROLS_20	= 302;
	public const int TXT_TUTOR_CONTROLS_21	= 303;
	public const int TXT_TUTOR_CONTROLS_22	= 304;
	public const int TXT_TUTOR_CONTROLS_23	= 305;
	public const int TXT_TUTOR_CONTROLS_24	= 306;
	public const int TXT_TUTOR_CONTROLS_25	= 307;
	public const int TXT_TUTOR_REWIND_1	= 308;
	public const int TXT_TUTOR_REWIND_2	= 309;
	public const int TXT_TUTOR_REWIND_3	= 310;
	public const int TXT_TUTOR_REWIND_4	= 311;
	public const int TXT_MSN_5_9_TIP_00	= 312;
	public const int TXT_MSN_5_9_TIP_01	= 313;
	public const int TXT_MSN_5_9_TIP_02	= 314;
	public const int TXT_MSN_5_9_TIP_03	= 315;
	public const int TXT_MSN_5_9_TIP_04	= 316;
	public const int TXT_MSN_1_8_TIP_00	= 317;
	public const int TXT_MSN_1_8_TIP_01	= 318;
	public const int TXT_MSN_1_8_TIP_02	= 319;
	public const int TXT_MSN_1_8_TIP_03	= 320;
	public const int TXT_MSN_2_12_TIP_00	= 321;
	public const int TXT_MSN_2_12_TIP_01	= 322;
	public const int TXT_MSN_3_10_TIP_00	= 323;
	public const int TXT_MSN_4_11_TIP_00	= 324;
	public const int TXT_MSN_4_11_TIP_01	= 325;
	public const int TXT_MSN_6_13_TIP_00	= 326;
	public const int TXT_MSN_6_13_TIP_01	= 327;
	public const int TXT_PANIC_42_01	= 328;
	public const int TXT_PANIC_42_02	= 329;
	public const int TXT_PANIC_42_02b	= 330;
	public const int TXT_PANIC_42_03	= 331;
	public const int TXT_PANIC_39_01	= 332;
	public const int TXT_PANIC_39_02	= 333;
	public const int TXT_PANIC_39_03	= 334;
	public const int TXT_PANIC_70_02	= 335;
	public const int TXT_PANIC_53_02	= 336;
	public const int TXT_PANIC_22_01	= 337;
	public const int TXT_PANIC_22_02	= 338;
	public const int TXT_PANIC_22_02b	= 339;
	public const int TXT_PANIC_22_03	= 340;
	public const int TXT_DANGER_WARNING_01	= 341;
	public const int TXT_DANGER_WARNING_02	= 342;
	public const int TXT_LEGALS_INTRO		= 343;
	public const int TXT_MSN_1_1_TIP_08B	= 344;
	public const int TXT_MSN_1_1_TIP_08C	= 345;
	public const int TXT_TUTOR_CONTROLS_15a	= 346;
	public const int TXT_UNLOCK_LEVELS		= 347;
	public const int TXT_UNLOCK_DISTRICT	= 348;
	public const int TXT_LEVEND_ALREADYROSETTE	= 349;
	public const int TXT_LEVEND_ALREADYBRONZE	= 350;
	public const int TXT_LEVEND_ALREADYSILVER	= 351;
	public const int TXT_LEVEND_ALREADYGOLD		= 352;
	public const int TXT_LEVEND_LESSON			= 353;
	public const int TXT_LEVEND_PUZZLE			= 354;
	public const int TXT_LEVEND_PANIC			= 355;
	public const int TXT_LEVEND_PUZZLE_01	= 356;
	public const int TXT_LEVEND_PUZZLE_02	= 357;
	public const int TXT_LEVEND_BONUS		= 358;
	public const int TXT_LEVEND_BONUS_01	= 359;
	public const int TXT_LEVEND_BONUS_02	= 360;
	public const int TXT_LEVEND_DANGER		= 361;
	public const int TXT_LEVEND_DANGER_A	= 362;
	public const int TXT_LEVEND_DANGER_B	= 363;
	public const int TXT_LEVEND_DANGER_01	= 364;
	public const int TXT_LEVEND_DANGER_02	= 365;
	public const int TXT_BONUS_COMPLETE		= 366;
	public const int TXT_LEVEND_BONUS_03	= 367;
	public const int TXT_LEVEND_BONUS_04	= 368;
	public const int TXT_LEVEND_PANIC_COMPLETE	= 369;
	public const int TXT_LEVEND_PANIC_01	= 370;
	public const int TXT_LEVEND_FAILED_01	= 371;
	public const int TXT_SELECT_DISTRICT	= 372;
	public const int TXT_SELECT_PUZZLE		= 373;
	public const int TXT_CHANGE_LANGUAGE	= 374;
	public const int TXT_FULL_SCREEN		= 375;
	public const int TXT_VOLUME_MUSIC		= 376;
	public const int TXT_VOLUME_SOUND		= 377;
	public const int TXT_LOOK_AROUND		= 378;
	public const int TXT_DISTRICT_INTRO		= 379;
	public const int TXT_CONGRATS_3			= 380;
	public const int TXT_CONGRATS_4			= 381;
	/// <summary>
	/// babble_num_strings (382) is the count of text ids, one past TXT_CONGRATS_4.
	/// </summary>
	public const int babble_num_strings		= 382;

// dialect stuff
internal const int SELECT_STEPS = 8;

 // MENU ITEM FUNCTIONS
internal const sbyte MI_ICON = 1;		// Show title icon
/// <summary>
/// Menu item codes are read by menuSetupData, and MI_END stops the read.
/// </summary>
internal const sbyte MI_END = 2;		// End of current menu
internal const sbyte MI_SIDESCROLL = 3;	// Select without scrolling
internal const sbyte MI_YES_NO = 4;		// Yes/No only menu (no wrapping)
internal const sbyte MI_ABOUT_TEXT = 5;		// Who made what
/// <summary>
/// MI_PARAM1 and MI_PARAM2 are thresholds rather than items: codes 1 to 8 take no parameter, 9 to
/// 16 read one (p1), and 17 and up read two (p1, p2).
/// </summary>
internal const sbyte MI_PARAM1 = 8;

internal const sbyte MI_TITLE = 9;	 // Display Title

internal const sbyte MI_TEXT = 10;

internal const sbyte MI_LAYOUT = 11;
internal const sbyte MI_BUTTON_BACK = 12;
internal const sbyte MI_BUTTON_CONTINUE = 13;
internal const sbyte MI_BUTTON_YES = 14;
internal const sbyte MI_BUTTON_NO = 15;
/// <summary>
/// Codes above 16 read a second byte, so MI_QA_TEST (22) consumes two bytes even though
/// menuSetupData has no case for it.
/// </summary>
internal const sbyte MI_PARAM2 = 16;
internal const sbyte MI_LEFTKEY = 17;
internal const sbyte MI_RIGHTKEY = 18;
internal const sbyte MI_SELECT = 19; // Menu item
internal const sbyte MI_CHOICE = 20;
internal const sbyte MI_LANG = 21;
internal const sbyte MI_QA_TEST = 22;
internal const sbyte MI_BUYMORE = 23;
internal const sbyte MI_DEMO = 24;

internal const sbyte POS_BOTTOMLEFT = -1;
internal const sbyte POS_BOTTOMRIGHT = 101;
internal const sbyte MNU_OPT_TEXT = -2;

 // Menu Codes
internal const sbyte MNU_MAIN = 0;
/// <summary>
/// Menu codes index menuData, so their order must match that array: menu_Main is 0 and
/// menu_ConfirmIsland is 20.
/// </summary>
internal const sbyte MNU_GAMEPAUSE = 1;
internal const sbyte MNU_OPTIONS = 2;
internal const sbyte MNU_GAME_OPTIONS = 3;
internal const sbyte MNU_HELP = 4;
internal const sbyte MNU_ABOUT = 5;
internal const sbyte MNU_ENABLE_SOUND = 6;
internal const sbyte MNU_ENABLE_VIBRATION = 7;
/// <summary>
/// Menus coded below 8 (MNU_MAIN to MNU_ENABLE_VIBRATION) keep their last selection in remember;
/// MNU_RESET_GAME shares the value 8 but falls outside.
/// </summary>
internal const int REMEMBER_THESE = 8;
internal const sbyte MNU_RESET_GAME = 8;
internal const sbyte MNU_HELP_0 = 9;
internal const sbyte MNU_HELP_1 = 10;
internal const sbyte MNU_HELP_2 = 11;
internal const sbyte MNU_HELP_3 = 12;
internal const sbyte MNU_HELP_4 = 13;
internal const sbyte MNU_CONFIRM_EXIT = 14;
internal const sbyte MNU_SOUND_SELECT = 15;
internal const sbyte MNU_BUY_FULL = 16;
internal const sbyte MNU_DEMO_EXIT = 17;
internal const sbyte MNU_BUY_MORE = 18;
internal const sbyte MNU_CONFIRM_QUIT = 19;
internal const sbyte MNU_CONFIRM_ISLAND = 20;
internal const sbyte MNU_QA_TEST = 21;

/// <summary>
/// MNU_LANGUAGE lies beyond menuData, and menuSetState builds that menu in code.
/// </summary>
internal const sbyte MNU_LANGUAGE = 25;

/// <summary>
/// Action codes start at 30, above the menu codes, so a single target value can name either a menu
/// to open or an action for menuSetState to perform.
/// </summary>
internal const sbyte ACTION_LOAD_LANGUAGE = 30;
internal const sbyte ACTION_START_GAME = 31;
internal const sbyte ACTION_SOUND_ON = 32;
internal const sbyte ACTION_SOUND_OFF = 33;
internal const sbyte ACTION_VIBRATION_ON = 34;
internal const sbyte ACTION_VIBRATION_OFF = 35;
internal const sbyte ACTION_RESET_GAME = 36;
internal const sbyte ACTION_EXIT_GAME = 37;
internal const sbyte ACTION_LAUNCH_URL = 38;
internal const sbyte ACTION_CONTINUE = 40;
internal const sbyte ACTION_RESTART = 41;
internal const sbyte ACTION_QUIT_ISLAND = 42;
internal const sbyte ACTION_QUIT_MENU = 43;
internal const sbyte ACTION_START_SOUND_ON = 44;
internal const sbyte ACTION_START_SOUND_OFF = 45;
internal const sbyte ACTION_UNLOCK_ALL = 46;
internal const sbyte ACTION_REWIND_CHEAT = 47;
internal const sbyte ACTION_VIEW_END = 48;

/// <summary>
/// Title text already encoded for MENUFONT by setMenuTitle; menuClear sets it to null.
/// </summary>
internal sbyte[] txt_title;
internal const int rippleLen = 24;
/// <summary>
/// Twenty-four offsets passed with ripplePos to drawTextLine for the highlighted item only;
/// menuUpdate steps ripplePos down through them each tick.
/// </summary>
internal static readonly int[] ripple = new int[]{0, 0, 0, 0, 0, 0, 0, -1, -1, -2, -2, -1, 0, 2, 4, 5, 4, 2, 0, -2, -4, -5, -4, -2};

internal const int HELI_OFS_Y = 16;

// ****************
// * MAIN MEMBERS *
// ****************

internal static GoGoRescue p;
/// <summary>
/// Static drawing target used by DrawTextBox, SetGameWindow and displayCaption, separate from the
/// Graphics parameter that menuDraw and heliDraw receive; it must be set before those are called.
/// </summary>
internal static Graphics g;

/// <summary>
/// Makes the first menuInit use MENUSTATE_INITIALISE whatever state is passed, so the language or
/// sound setup screen is always shown once.
/// </summary>
internal static bool bInitFirstTime = true; // Latch so we always do a proper language load once

// Menu attributes
internal static int canvas_height;
/// <summary>
/// Canvas size and centre, copied from GoGoRescue by menu_setSizes.
/// </summary>
internal static int canvas_width;
internal static int canvas_midx;
internal static int canvas_midy;
internal static int iconW;
internal static int iconH;
internal static int arrowW;
internal static int arrowH;
internal static int fontHgt;
internal static int textHgt;
/// <summary>
/// Layout set by menu_setSizes on a pass outside the game; the in-game values below depend on
/// titleY and fontHgt from such a pass.
/// </summary>
internal static int titleY;
internal static int yTop;
internal static int yBottom;
internal static int maxHeight;
/// <summary>
/// yTopI and maxHeightI are used instead of yTop and maxHeight on menus that show the title icon.
/// </summary>
internal static int yTopI;
internal static int maxHeightI;
/// <summary>
/// Reduced area for menus opened from pause, sized from titleY and the font heights.
/// </summary>
internal static int yTopInGame;
internal static int yBottomInGame;
internal static int maxHeightInGame;
/// <summary>
/// Screen band that calcMenuSpacing computes for the visible lines; arrows and the in-game box are
/// drawn just outside it.
/// </summary>
internal static int menuYtop;
internal static int menuYbottom;

/// <summary>
/// Wrap width for text screens, 7/8 of the canvas width (210 pixels on a 240-wide canvas).
/// </summary>
internal int textWidth;
/// <summary>
/// Set in the constructor and cleared by menu_setSizes.
/// </summary>
internal bool bNeedsSizing = true;
internal bool bShowIcon;
internal bool bShowTitle;
internal bool bSideScroll;
/// <summary>
/// menuClear sets bCanWrap true, and MI_SIDESCROLL sets it true again, so stepping past either end
/// wraps around.
/// </summary>
internal bool bCanWrap;
internal bool bInGame;
/// <summary>
/// Set by setMenuText; text screens scroll menuTop instead of moving a selection.
/// </summary>
internal bool bTextScreen;
internal bool bShowArrows;
internal bool bYesNoOnly;

/// <summary>
/// targetFwd and targetBack are the menu or action codes for the two soft keys; a targetFwd of NONE
/// means confirm uses the highlighted item's vTarget entry.
/// </summary>
internal int targetFwd;
internal int targetBack;
internal int softkeyFwd;
internal int softkeyBack;
/// <summary>
/// Countdown used for auto-repeat when a scroll direction is held on a text screen.
/// </summary>
internal int scrollRepeat;

// This contains gfx we wish to load for the menu.
internal static short[] menuGFX = new short[]{GFX_MENU_BG, GFX_MENU_CLOUD, GFX_MENU_SUN, GFX_TITLE, GFX_ARROWS, GFX_SMOKE, GFX_HELI, GFX_SHIPS, GFX_BUOYS, GFX_DOLPHIN, GFX_BUTTON_MENU, GFX_BUTTON_TICK, GFX_BUTTON_CROSS, GFX_BUTTON_PLAY, GFX_BUTTON_PAUSE, GFX_BUTTON_LOOK, GFX_BUTTON_REWIND};

/// <summary>
/// Demo label encoded once the language is loaded, drawn under the icon in demo mode.
/// </summary>
internal sbyte[] txt_demo;

// ***************
// * MENU ITEMS  *
// ***************

internal static sbyte[] menu_Main = new sbyte[]{MI_ICON, MI_SIDESCROLL, MI_SELECT, TXT_PLAY, ACTION_START_GAME, MI_SELECT, TXT_OPTIONS, MNU_OPTIONS, MI_SELECT, TXT_HELP, MNU_HELP, MI_SELECT, TXT_ABOUT, MNU_ABOUT, MI_QA_TEST, 0, MNU_QA_TEST, MI_BUYMORE, TXT_BUYMORE, MNU_BUY_MORE, MI_DEMO, TXT_BUYGAME, MNU_BUY_FULL, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_EXIT, MNU_CONFIRM_EXIT, MI_END
													   };
/// <summary>
/// Every table lists item codes followed by their parameters and ends with MI_END. menu_GamePause's
/// Quit Island and Quit Menu items open confirm menus whose No returns to MNU_MAIN, which
/// menuSetState turns back into the pause menu while in game.
/// </summary>
internal static sbyte[] menu_GamePause = new sbyte[]{MI_TITLE, TXT_PAUSE, MI_SELECT, TXT_CONTINUE, ACTION_CONTINUE, MI_SELECT, TXT_RESTART, ACTION_RESTART, MI_SELECT, TXT_QUIT_ISLAND, MNU_CONFIRM_ISLAND, MI_SELECT, TXT_HELP, MNU_HELP, MI_SELECT, TXT_OPTIONS, MNU_GAME_OPTIONS, MI_SELECT, TXT_QUIT_MENU, MNU_CONFIRM_QUIT, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_CONTINUE, ACTION_CONTINUE, MI_END
															   };
/// <summary>
/// Sound and reset options; Back goes to MNU_MAIN.
/// </summary>
internal static sbyte[] menu_Options = new sbyte[]{MI_TITLE, TXT_OPTIONS, MI_SELECT, TXT_SOUNDS, MNU_ENABLE_SOUND, MI_SELECT, TXT_RESET, MNU_RESET_GAME, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_BACK, MNU_MAIN, MI_END
												   };
/// <summary>
/// In-game options keep only the sound item; Back targets MNU_MAIN, which becomes the pause menu in
/// game.
/// </summary>
internal static sbyte[] menu_GameOptions = new sbyte[]{MI_TITLE, TXT_OPTIONS, MI_SELECT, TXT_SOUNDS, MNU_ENABLE_SOUND, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_BACK, MNU_MAIN, MI_END
													   };
/// <summary>
/// The fifth help entry uses MI_DEMO, so it appears only in demo mode.
/// </summary>
internal static sbyte[] menu_Help = new sbyte[]{MI_TITLE, TXT_HELP, MI_SELECT, TXT_HTITLE_0, MNU_HELP_0, MI_SELECT, TXT_HTITLE_1, MNU_HELP_1, MI_SELECT, TXT_HTITLE_2, MNU_HELP_2, MI_SELECT, TXT_HTITLE_3, MNU_HELP_3, MI_DEMO, TXT_HTITLE_4, MNU_HELP_4, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_BACK, MNU_MAIN, MI_END
												 };
/// <summary>
/// MI_ABOUT_TEXT comes before the text entries, so the name and version lines come first.
/// </summary>
internal static sbyte[] menu_About = new sbyte[]{MI_TITLE, TXT_ABOUT, MI_ABOUT_TEXT, MI_TEXT, TXT_ABOUT_TEXT, MI_TEXT, TXT_CREDITS_TEXT, MI_TEXT, TXT_ABOUT_URL, MI_RIGHTKEY, TXT_BACK, MNU_MAIN, MI_END
												};
/// <summary>
/// Item 0 is No and item 1 is Yes, matching the 0/1 savedata value that menuInit copies into
/// remember to place the cursor.
/// </summary>
internal static sbyte[] menu_EnableSound = new sbyte[]{MI_TITLE, TXT_ENABLE_SOUND, MI_SELECT, TXT_NO, ACTION_SOUND_OFF, MI_SELECT, TXT_YES, ACTION_SOUND_ON, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_BACK, MNU_OPTIONS, MI_END
														  };
internal static sbyte[] menu_EnableVibration = new sbyte[]{MI_TITLE, TXT_ENABLE_VIBRATION, MI_SELECT, TXT_NO, ACTION_VIBRATION_OFF, MI_SELECT, TXT_YES, ACTION_VIBRATION_ON, MI_LEFTKEY, TXT_SELECT, NONE, MI_RIGHTKEY, TXT_BACK, MNU_OPTIONS, MI_END
															  };
/// <summary>
/// A yes/no screen: Yes on the left soft key resets the game and No on the right returns to
/// options.
/// </summary>
internal static sbyte[] menu_ResetGame = new sbyte[]{MI_TITLE, TXT_RESET, MI_TEXT, TXT_CONFIRM_RESET, MI_LEFTKEY, TXT_YES, ACTION_RESET_GAME, MI_RIGHTKEY, TXT_NO, MNU_OPTIONS, MI_YES_NO, MI_END
													};
internal static sbyte[] menu_Help0 = new sbyte[]{MI_TITLE, TXT_HTITLE_0, MI_TEXT, TXT_HELP_0, MI_RIGHTKEY, TXT_BACK, MNU_HELP, MI_END
											   };
internal static sbyte[] menu_Help1 = new sbyte[]{MI_TITLE, TXT_HTITLE_1, MI_TEXT, TXT_HELP_1, MI_RIGHTKEY, TXT_BACK, MNU_HELP, MI_END
											   };
/// <summary>
/// Index 11 is MNU_HELP_2, which menuSetState builds in code instead of reading this table.
/// </summary>
internal static sbyte[] menu_Help2 = new sbyte[]{
											   };
internal static sbyte[] menu_Help3 = new sbyte[]{MI_TITLE, TXT_HTITLE_3, MI_TEXT, TXT_HELP_3, MI_RIGHTKEY, TXT_BACK, MNU_HELP, MI_END
											   };
internal static sbyte[] menu_Help4 = new sbyte[]{MI_TITLE, TXT_HTITLE_4, MI_TEXT, TXT_HELP_4, MI_RIGHTKEY, TXT_BACK, MNU_HELP, MI_END
											   };
internal static sbyte[] menu_ConfirmExit = new sbyte[]{MI_TITLE, TXT_EXIT_GAME, MI_TEXT, TXT_CONFIRMEXIT, MI_LEFTKEY, TXT_YES, ACTION_EXIT_GAME, MI_RIGHTKEY, TXT_NO, MNU_MAIN, MI_YES_NO, MI_END
													  };
/// <summary>
/// Shown as MNU_SOUND_SELECT (15) after the language is set; both answers lead to the main menu.
/// </summary>
internal static sbyte[] menu_StartSound = new sbyte[]{MI_ICON, MI_TEXT, TXT_ENABLE_SOUND, MI_LEFTKEY, TXT_YES, ACTION_START_SOUND_ON, MI_RIGHTKEY, TXT_NO, ACTION_START_SOUND_OFF, MI_YES_NO, MI_END
													 };
/// <summary>
/// The buy and demo exit screens both launch the URL from the left soft key and differ only in the
/// right key.
/// </summary>
internal static sbyte[] menu_BuyFull = new sbyte[]{MI_TITLE, TXT_BUYGAME, MI_TEXT, TXT_DEMO_MESSAGE, MI_LEFTKEY, TXT_BUY, ACTION_LAUNCH_URL, MI_RIGHTKEY, TXT_BACK, MNU_MAIN, MI_YES_NO, MI_END
												  };
internal static sbyte[] menu_DemoExit = new sbyte[]{MI_TITLE, TXT_BUYGAME, MI_TEXT, TXT_DEMO_MESSAGE, MI_LEFTKEY, TXT_BUY, ACTION_LAUNCH_URL, MI_RIGHTKEY, TXT_EXIT, ACTION_EXIT_GAME, MI_YES_NO, MI_END
													 };
internal static sbyte[] menu_BuyMore = new sbyte[]{MI_TITLE, TXT_BUYMORE, MI_TEXT, TXT_CON_BUYMORE, MI_LEFTKEY, TXT_YES, ACTION_LAUNCH_URL, MI_RIGHTKEY, TXT_NO, MNU_MAIN, MI_YES_NO, MI_END
													};

internal static sbyte[] menu_ConfirmQuit = new sbyte[]{MI_TITLE, TXT_QUIT_MENU, MI_TEXT, TXT_ARE_YOU_SURE, MI_LEFTKEY, TXT_YES, ACTION_QUIT_MENU, MI_RIGHTKEY, TXT_NO, MNU_MAIN, MI_YES_NO, MI_END
														  };
internal static sbyte[] menu_ConfirmIsland = new sbyte[]{MI_TITLE, TXT_QUIT_ISLAND, MI_TEXT, TXT_ARE_YOU_SURE, MI_LEFTKEY, TXT_YES, ACTION_QUIT_ISLAND, MI_RIGHTKEY, TXT_NO, MNU_MAIN, MI_YES_NO, MI_END
															};

/// <summary>
/// The position in this array is the MNU_ code: menu_Main is 0 and menu_ConfirmIsland is 20.
/// </summary>
internal static sbyte[][] menuData = new sbyte[][]{menu_Main, menu_GamePause, menu_Options, menu_GameOptions, menu_Help, menu_About, menu_EnableSound, menu_EnableVibration, menu_ResetGame, menu_Help0, menu_Help1, menu_Help2, menu_Help3, menu_Help4, menu_ConfirmExit, menu_StartSound, menu_BuyFull, menu_DemoExit, menu_BuyMore, menu_ConfirmQuit, menu_ConfirmIsland};

// * New Menu Stuff *

 // Sun swivel
internal static int sunTargY;


// * Novel menu stuff *
internal static int heliX;
/// <summary>
/// Helicopter position, target and counters. heliAnim advances once per heliUpdate and drives the
/// bob and the frame choice.
/// </summary>
internal static int heliY;
internal static int heliTargX;
internal static int heliTargY;
internal static int heliCnt;
internal static int heliAnim;
internal static int heliState;
/// <summary>
/// Six scenery objects: entries 0 to 3 are ships moved by animUpdate, and entries 4 and 5 are buoys
/// that stay where menu_setSizes put them. X values hold 8 fractional bits and are relative to the
/// canvas centre.
/// </summary>
internal static int[] boatX = new int[6];
internal static int[] boatY = new int[6];

// * MAIN MEMBERS *

internal int menuCurrent;
/// <summary>
/// Index into vMenuText and vTarget of the highlighted item.
/// </summary>
internal int menuSelect; // Indicates the selected menu item
internal int menuNumItems; // Indicates the total number of menu items in the current
internal int menuTop;	// Indicates the top visible menu item at any given time
internal int menuShow;	// Indicates the maximum number of menu items that can be displayed
internal int menuLineSpace; // Indicates space bw lines (derived from font height)
/// <summary>
/// selectState is +1 or -1 while a side-scroll swap animates, and 0 otherwise; selectCount counts
/// that swap from 1 to SELECT_STEPS.
/// </summary>
internal int selectState;
internal int selectCount;
internal int selectFrom;
/// <summary>
/// Starts at 1 when a target is chosen, is advanced by menuUpdate, and returns to 0 after
/// SELECT_STEPS; arrows are hidden while it is non-zero.
/// </summary>
internal int transitionCount;
/// <summary>
/// Whether the menu before the last menuClear showed the icon, so menuDraw knows which way to slide
/// it.
/// </summary>
internal bool bPrevIcon;
/// <summary>
/// selectY is the y of the highlighted item at the last draw; menuClear copies it to transitionY so
/// the next title can glide from there.
/// </summary>
internal int selectY;
internal int transitionY;

// Correlators for dictionary files
internal static System.Collections.ArrayList vMenuText;
/// <summary>
/// Holds one target per vMenuText entry at the same index, with NONE for text lines.
/// </summary>
internal System.Collections.ArrayList vTarget;
/// <summary>
/// Pixel width of the highlighted item, used to place the side-scroll arrows.
/// </summary>
internal int selItemWidth;
/// <summary>
/// Static ripple phase: reset to 0 when the selection changes, then counted down through 23 to 0 in
/// a loop.
/// </summary>
internal static int ripplePos;
/// <summary>
/// Per-menu cursor memory for menu codes below REMEMBER_THESE, written on leaving a menu and read
/// on entering it.
/// </summary>
internal int[] remember = new int[REMEMBER_THESE]; // Remembered menu selections

// Text splitting state
internal static System.Collections.ArrayList splitVector;
/// <summary>
/// Static state shared between textSplitLines and textAddLine, so splits must not overlap.
/// </summary>
internal static int splitFont;
internal static int lineCount;

// Caption state
internal static int cap_y;
/// <summary>
/// Caption layout computed by initCaption and drawn by displayCaption; a null vCaptionText means no
/// caption.
/// </summary>
internal static int cap_x;
internal static int cap_w;
internal static int cap_h;
internal static bool cap_panel;
internal static System.Collections.ArrayList vCaptionText;

///////////////////////////
// TEXT SPLITTING METHODS
///////////////////////////


	// * Method used to split lines using ' ' as a seperator
	// * Useful across all fonts since font is variable.
public static void  textSplitLines(System.String text, int maxLength, System.Collections.ArrayList textVec, int fontID)
{
	// Splits text into font-encoded lines no wider than maxLength, adding them to textVec and
	// counting them in lineCount. strt is the current line start, end the last break point (a
	// space) and i the scan position. Space, '|' and control characters are break points, and '|'
	// and control characters also force a new line. For example, with 5-pixel characters and
	// maxLength 40, "aaa bbb ccc" becomes "aaa bbb" (35 pixels) and "ccc".
	splitVector = textVec;
	splitFont = fontID;
	lineCount = 0;
	
	// bSpecialChar records that the current break character forces a line end.
	int strt = 0, end = 0, i = 0;
	bool bSpecialChar = false;

	char s;

	while (i < text.Length)
	{
		s = text[i];
		// Every character up to and including space, plus '|', is a candidate break.
		if (s <= ' ' || s == '|')
		{
			// Control characters and '|' end the line even when it still fits.
			if (s < ' ' || s == '|') // Control characters count as spaces
				bSpecialChar = true;
			else if (i == strt)
			{
				// Spaces at the start of a line are skipped, and strt and end move past them.
				i++; // Trim leading spaces
				strt = end = i;
				continue;
			}
			
			// j keeps the scan position of this break so it can become the new end after any
			// overflow lines are emitted.
			int j = i; // Store space
			// Measures the line so far, from strt to the break at i.
			int w_per_line = textGetStringWidth(fontID, text, strt, i);
			
			// Emits lines while the text up to i is still too wide; a long run may take several
			// passes.
			while (w_per_line > maxLength)
			{
				// No earlier break on this line means a single word is too wide, so it is emitted
				// whole up to i.
				if (strt == end)
					end = i;
				// Emits up to the last break point that fitted.
				textAddLine(text, strt, end);

				strt = end;
				// Skips the space at the break so the next line does not start with it.
				if (text[strt] == ' ')
					strt++;
				end = i;

				// Re-measures what is left before i; an empty remainder counts as zero width.
				w_per_line = (i > strt) ? textGetStringWidth(fontID, text, strt, i) : 0;
				// Once nothing remains before i, the forced break has nothing left to end.
				if (w_per_line == 0)
					bSpecialChar = false;
			}
			
			// This break becomes the last fitting break point for the next word.
			end = j;
			
			// A forced break emits the line up to i and restarts after the break character; for
			// "a\n\nb", the second newline meets an empty line and so adds a blank line.
			if (bSpecialChar)
			{
				textAddLine(text, strt, i);
				end = i + 1;
				strt = i + 1;
				bSpecialChar = false;
			}
		}
		i++;
	}
	
	// Flushes what follows the last break, splitting once more at end if the tail is too wide.
	if (i > strt)
	{
	   int w_per_line = textGetStringWidth(fontID, text, strt, i);
		if (w_per_line > maxLength && strt < end)
		{
			textAddLine(text, strt, end);
			strt = end + 1;
		}
		
		// Adds whatever remains after that split.
		if (strt < i)
			textAddLine(text, strt, i);
	}
}


// * Approximate Substring Width
public static int textGetStringWidth(int font, System.String text, int strt, int end)
{
	// Width in pixels of the substring strt to end in the given font.
	return GoGoRescue.hfont[font].stringWidth(BoxFont.Substring(text, strt, end));
}


// Add a line to the list of strings
static void  textAddLine(System.String str, int strt, int end)
{
	// Cuts the span, trims it, encodes it in splitFont and appends it to splitVector, counting it
	// in lineCount.
	System.String line = BoxFont.Substring(str, strt, end);
	splitVector.Add(GoGoRescue.hfont[splitFont].getFromString(line.Trim()));
	lineCount++;
}

internal virtual int  newBoatY(int line)
{
	int ccy = canvas_height / 24;
	int y = Effects.randRange(ccy);
	int i = line + 1;
	if (line == 4)
		i = 6;
	if (line == 5)
		i = 9;
	return canvas_midy + i * ccy + y;
}

	// //////////////////////////////////
	// NEW STUFF
	// //////////////////////////////////
// Boats sail across the bay (the buoys stay moored), re-entering on a new line
internal virtual void animUpdate()
{
	// Moves only ships 0 to 3; the buoys at 4 and 5 never move.
	for (int i = 0; i < 4; i ++)
	{
		// Speeds in 8-bit fixed point are 64, 128, 192 and 256, i.e. 0.25 to 1 pixel per update,
		// faster for higher indices.
		boatX[i] += (i + 1) << 6;
		// X is relative to the centre, so a value above canvas_midx means the ship has passed the
		// right edge.
		if ((boatX[i] >> 8) > canvas_midx)
		{
			// Wraps the ship to just off the left edge, a full ship width past -canvas_midx, and
			// gives it a fresh lane.
			boatX[i] = -(canvas_midx + GoGoRescue.image[GFX_SHIPS].getMaxElementWidth()) << 8;
			boatY[i] = newBoatY(i);
		}
	}
}

/// <summary>
/// Eases the helicopter toward a height halfway between the title block and the first menu line, at
/// one pixel per update. It flies it off to the right while the start-game transition runs, then
/// adds a bob to the y.
/// </summary>
internal virtual void heliUpdate()
{
	// The title block ends at the icon bottom when the icon is shown, or one line below titleY
	// otherwise.
	int y = bShowIcon?titleY + iconH: titleY+menuLineSpace;
		int y2 = (y + menuYtop) >> 1;

	// One pixel per update, so a change of menu height makes the helicopter drift instead of jump.
	if (heliTargY < y2) heliTargY++;
	if (heliTargY > y2) heliTargY--;

	heliX = heliTargX;

	// While the start-game transition runs (transitionCount 1 to 7), x accelerates from heliTargX
	// to canvas_width + canvas_midx beyond it, taking the helicopter off screen before the island
	// state starts.
	if (menuCurrent == ACTION_START_GAME)
	{
		heliX = Effects.CalcAnimPos(heliTargX, heliTargX + canvas_width + canvas_midx, transitionCount, SELECT_STEPS, ANIM_ACCEL);
	}

	// The & 31 mask makes the bob repeat every 32 updates.
	heliY = heliTargY + Effects.CalcSineWave(heliAnim & 31, 32, 12);
	heliAnim++;
}

/// <summary>
/// Draws the four ships, the two buoys and the helicopter; ship and buoy x are stored relative to
/// the centre with 8 fractional bits, so they are shifted down and offset by canvas_midx.
/// </summary>
internal static void  heliDraw(Graphics g)
{

	// Boats
		for (int i = 0; i < 4; i ++)
		{
			// Ship i uses frame i, so each lane shows a different vessel.
			GoGoRescue.image[GFX_SHIPS].draw(g, (boatX[i] >> 8) + canvas_midx, boatY[i], i, 0);
		}

		// The buoys switch between frames 0 and 1 every four updates; one is drawn with HXFLIP.
		GoGoRescue.image[GFX_BUOYS].draw(g, (boatX[4] >> 8) + canvas_midx, boatY[4], (heliAnim >> 2) & 1, HXFLIP);
		GoGoRescue.image[GFX_BUOYS].draw(g, (boatX[5] >> 8) + canvas_midx, boatY[5], (heliAnim >> 2) & 1, 0);

	// Heli
		if (GoGoRescue.image[GFX_HELI] != null)
			GoGoRescue.image[GFX_HELI].draw(g, heliX, heliY, heliAnim & 3, 0);
}


/// <summary>
/// Resets the static g clip to the full canvas.
/// </summary>
internal static void  SetGameWindow()
{
	g.setClip(0, 0, canvas_width, canvas_height);
}


/// <summary>
/// Fills a box of width w centred on the canvas at top y with the pink fill, then adds a 2-pixel
/// light edge on the top and right and a dark edge on the left and bottom. Draws through the static
/// g.
/// </summary>
internal static void  DrawTextBox(int y, int w, int h)
{
	int x = canvas_midx - (w >> 1);
	g.setColor(0xff, 0x84, 0xbd);
	g.fillRect(x, y, w, h);
	// Lighten
	g.setColor(0xff, 0xc6, 0xde);
	// The light strips sit outside the box above and to the right, with single pixels rounding the
	// top corners.
	g.fillRect(x, y - 2, w, 2);
	g.fillRect(x + w, y, 2, h);
	g.fillRect(x - 1, y - 1, 1, 1);
	g.fillRect(x + w, y - 1, 1, 1);
	// Darken
	g.setColor(0xbd, 0x39, 0x73);
	// The dark strips sit outside the box to the left and below, with single pixels at the bottom
	// corners.
	g.fillRect(x - 2, y, 2, h);
	g.fillRect(x, y + h, w, 2);
	g.fillRect(x - 1, y + h, 1, 1);
	g.fillRect(x + w, y + h, 1, 1);
}

////////////////////////
// CONSTRUCTOR
////////////////////////

internal Menus(GoGoRescue parent)
{
	// The parent is kept in a static field, so it is shared by every Menus instance.
	p = parent;

	/* Rendering */
	bNeedsSizing = true;
}

/// <summary>
/// Derives the layout from the canvas size and the loaded menu graphics and fonts. The image and
/// font reads need menuInit to have loaded menuGFX first. In game it only recomputes the reduced
/// area, reusing titleY and fontHgt from an earlier pass outside the game.
/// </summary>
internal virtual void  menu_setSizes()
{
	// Set constants that we use all the time until the screen is resized again
	// (Then repeat this process)
	canvas_width = GoGoRescue.canvas_width;
	canvas_height = GoGoRescue.canvas_height;
	canvas_midx = canvas_width >> 1;
	canvas_midy = canvas_height >> 1;
	// For a 240-wide canvas this gives a 210-pixel wrap width.
	textWidth = canvas_width * 7 / 8;

	// In game, the title bar and one small-font line at the bottom are kept out of the menu area.
	if (bInGame)
	{
		// Player-took-us-back-from-pause mode, we are far more restricted with space
		yTopInGame = titleY + fontHgt;
		// maxHeightInGame is the space between yTopInGame and one small-font line above the
		// bottom.
		yBottomInGame = canvas_height - textHgt;
		maxHeightInGame = yBottomInGame - yTopInGame;
	}
	else
	{
		// Yum, space.
		iconW = GoGoRescue.image[GFX_TITLE].getWidth();
		// Sizes of the title icon and the largest arrow frame, used for spacing and arrow hit
		// boxes.
		iconH = GoGoRescue.image[GFX_TITLE].getHeight();
		arrowW = GoGoRescue.image[GFX_ARROWS].getMaxElementWidth();
		arrowH = GoGoRescue.image[GFX_ARROWS].getMaxElementHeight();
		fontHgt = GoGoRescue.hfont[MENUFONT].getHeight();
		textHgt = GoGoRescue.hfont[SMLFONT].getHeight();
		int bgH = GoGoRescue.image[GFX_MENU_BG].getHeight();
		int cloudsH = GoGoRescue.image[GFX_MENU_CLOUD].getHeight();
		// Puts the sun's target above the horizon, e.g. 160 - 160 + 162 - 40 = 122 on a 320-high
		// canvas with a 320-high background and 40-pixel clouds, and starts Game.sunY there.
		sunTargY = canvas_midy - (bgH / 2) + HORIZON - cloudsH;
		Game.sunY = sunTargY;
		
		// Standard menus:
		yBottom = canvas_height;

		// With a 64-pixel icon, titleY is 8; on a 320-high canvas, yTop is 80 and maxHeight is
		// 240.
		titleY = iconH / 8;
		yTop = canvas_height / 4;
		maxHeight = yBottom - yTop;

		// Side-scrolling menus:
		yTopI = iconH * 5 / 4;

		// With a 64-pixel icon, menus that show it start at 80.
		maxHeightI = yBottom - yTopI;


		// The helicopter targets the centre horizontally and 5/8 of the height, 200 on a 320-high
		// canvas, before heliUpdate eases it toward the menu.
		heliTargX = canvas_width / 2;
		heliTargY = 5 * (canvas_height >> 3);

		for (int i = 0; i < 6; i ++)
		{
			boatY[i] = newBoatY(i);
			// Ships start at random x in about -canvas_width to canvas_width relative to the
			// centre, in 8-bit fixed point, so some begin off screen.
			boatX[i] = (Effects.randRange(canvas_width * 2) - canvas_width) << 8;

		}
	}

	// Cleared so callers can tell the layout is current.
	bNeedsSizing = false;
}

////////////////////////
// NOVEL METHODS
////////////////////////

internal virtual void  menuInit(int state)
{
	// Fresh lists each time; menuRelease sets both to null.
	vMenuText = new System.Collections.ArrayList();
	vTarget = new System.Collections.ArrayList();

	bInGame = false;
	// The first call always becomes an initialise call.
	if (bInitFirstTime)
	{
		state = MENUSTATE_INITIALISE;
		bInitFirstTime = false;
	}

	int menu;
	switch (state)
	{

	// The saved sound and vibration values (0 or 1) become the remembered cursor positions, so the
	// Yes/No menus open on the current setting.
	case MENUSTATE_INITIALISE:

		remember[MNU_ENABLE_SOUND] = GoGoRescue.savedata[SD_SOUND];
		remember[MNU_ENABLE_VIBRATION] = GoGoRescue.savedata[SD_OPT_VIBRATION];

		// A negative langSelect means no language is chosen yet, so the language menu opens first.
		if (GoGoRescue.langSelect < 0)
		{
			menu = MNU_LANGUAGE;
		}
		else
		{
			// A language is already chosen, so it is loaded and the start-up sound question
			// follows.
			p.LoadLang(GoGoRescue.langSelect);
			menu = MNU_SOUND_SELECT;
			if (GoGoRescue.demomode)
				txt_demo = GoGoRescue.hfont[MENUFONT].getFromString(BoxALApplication.dictionary(TXT_DEMO));
		}
		break;

	// Pause sets bInGame, which makes menu_setSizes use the reduced area and skips the scenery and
	// graphics loading below.
	case MENUSTATE_INGAME_PAUSE:
		bInGame = true;
		menu = MNU_GAMEPAUSE;
		break;

	// STANDARD and FROM_ISLAND both open the main menu and start the intro theme.
	default:
		// MENUSTATE_STANDARD
		menu = MNU_MAIN;
		GoGoRescue.PlayMusic(TUNE_INTRO_THEME, true);
		break;
	}

	// Clears the pressed-key mask so a key held when the menu opens is not read as a choice.
	GoGoRescue.dbkeys = 0;

	// Outside the game, the menu graphics are requested, surplus ones unloaded and the rest loaded
	// now, before menu_setSizes reads their sizes.
	if (!bInGame)
	{
		// Zap
		if (state != MENUSTATE_FROM_ISLAND)
			Game.ClearRequestedGFX();

		// Requests the menuGFX list; coming from the island keeps the earlier requests, since the
		// clear above is skipped.
		Game.RequestListedGFX(menuGFX, 0);
		Game.UnloadSurplusGFX();
		int i = Game.CountRequestedGFX();
		// keep_file_open is held true across the loading loop, which calls LoadNextGFX once per
		// requested graphic, and is then cleared before diskill.
		BoxALApplication.keep_file_open = true;
		for (int j = 0; j < i; j++)
			Game.LoadNextGFX();
		BoxALApplication.keep_file_open = false;
		BoxALApplication.diskill();
	}

	// Sizing must follow the loads and precede menuSetState, which uses the line spacing.
	menu_setSizes();
	menuSetState(menu);
}

/// <summary>
/// Set true by initCaption and set back to false at the end of the next displayCaption that finds a
/// caption.
/// </summary>
internal static bool bNeedsPing = false;

/// <summary>
/// Empties the menu state and drops both lists; menuInit must run again before the menu is used.
/// </summary>
internal virtual void  menuRelease()
{
	menuClear();
	vMenuText = null;
	vTarget = null;
}

////////////////////////
// STANDARD METHODS
////////////////////////

internal virtual void  menuSetState(int menuID)
{
	// Cache current selection if first screen with "input method" type
	int currentSelection = 0;
	// Reads the highlighted item's target before menuClear empties the lists; ACTION_LOAD_LANGUAGE
	// uses it. On nested calls vTarget is already empty, so the bounds check leaves
	// currentSelection at 0.
	if (menuSelect >= 0 && menuSelect < vTarget.Count)
		currentSelection = ((System.Int32) vTarget[menuSelect]);

	// Clear the slate
	menuClear();

	// Menu codes and action codes both arrive here; actions that change game state return early
	// and skip the layout tail.
	menuCurrent = menuID;

	switch (menuID)
	{
		// One item per available language. babdialect is set to each index before the lookup of
		// TXT_LANGUAGE, and the item's target is the language index. At least one language must be
		// available, because vTarget[0] is read just after.
		case MNU_LANGUAGE: 
		{
			// Setup gameplay environment for first time
			for (int i = 0; i < BoxALApplication.langAvailable.Length; i++)
			{
				if (BoxALApplication.langAvailable[i])
				{
					BoxALApplication.babdialect = (sbyte) i;
					setMenuItem(TXT_LANGUAGE, i);
				}
			}
			// The cursor starts on the first listed language, and the dialect is set to it.
			menuSelect = 0;

			// Set language to blank, and allow menu script to lookup specified language
			int language_index = ((System.Int32) vTarget[menuSelect]);
			BoxALApplication.babdialect = (sbyte) language_index;

			// Only a left soft key is set, so back does nothing on this menu.
			setLeftKey(TXT_SELECT, ACTION_LOAD_LANGUAGE);
			break;
		}


		// In game, requests for the main menu show the pause menu, so Back and No on in-game menus
		// return to pause.
		case MNU_MAIN: 
		{
			if (bInGame)
				menuCurrent = MNU_GAMEPAUSE;

			menuSetupData(menuData[menuCurrent]);
			break;
		}



		// In game, options become the reduced game-options table.
		case MNU_OPTIONS: 
		{
			if (bInGame)
				menuCurrent = MNU_GAME_OPTIONS;

			menuSetupData(menuData[menuCurrent]);
			break;
		}


		// Help page 2 is built here instead of from menu_Help2. It adds the buy-more paragraph for
		// full versions that have a buy-more menu, or the full-game paragraph in demo mode, and
		// then the closing text.
		case MNU_HELP_2: 
		{
			setMenuTitle(TXT_HTITLE_2);
			setMenuText(TXT_HELP_2);
			if (GoGoRescue.buymore_menu && !GoGoRescue.demomode)
				setMenuText(GoGoRescue.moregamestr + BoxALApplication.dictionary(TXT_HELP_2_MORE));
			if (GoGoRescue.demomode)
				setMenuText(GoGoRescue.moregamestr + BoxALApplication.dictionary(TXT_HELP_2_FULL));
			setMenuText(TXT_HELP_2_END);
			setRightKey(TXT_BACK, MNU_HELP);
			break;
		}


		// Returns with menuCurrent holding ACTION_START_GAME and empty lists, so menuUpdate waits
		// for the transition to finish before switching to the island.
		case ACTION_START_GAME: 
			return ;


		// Answers the start-up sound question: stores the choice, turns sound on, starts the theme
		// and opens the main menu in the same call.
		case ACTION_START_SOUND_ON: 
		{
			GoGoRescue.savedata[SD_SOUND] = 1;
			GoGoRescue.EnableSound(true);
			GoGoRescue.PlayMusic(TUNE_INTRO_THEME, true);
			menuSetupData(menuData[MNU_MAIN]);
			break;
		}


		case ACTION_START_SOUND_OFF: 
		{
			GoGoRescue.savedata[SD_SOUND] = 0;
			GoGoRescue.EnableSound(false);
			menuSetupData(menuData[MNU_MAIN]);
			break;
		}


		// Uses the cached selection as the language index, loads it, encodes the demo label in the
		// new language, and then opens the sound question through a nested call. The return stops
		// the layout tail from running a second time.
		case ACTION_LOAD_LANGUAGE: 
		{
			GoGoRescue.langSelect = currentSelection;
			p.LoadLang(GoGoRescue.langSelect);
			if (GoGoRescue.demomode)
				txt_demo = GoGoRescue.hfont[MENUFONT].getFromString(BoxALApplication.dictionary(TXT_DEMO));
			menuSetState(MNU_SOUND_SELECT);
			return ;
		}


		// Leaves the menus for the exit state and stops the music.
		case ACTION_EXIT_GAME: 
		{
			p.setGameState(GoGoRescue.GAMESTATE_EXIT);
			GoGoRescue.StopMusic();
			return ;
		}


		case ACTION_LAUNCH_URL: 
		{
			p.setGameState(GoGoRescue.GAMESTATE_GO_URL);
			GoGoRescue.StopMusic();
			return ;
		}


		// Writes and saves only when the setting actually changes, then shows the confirmation
		// screen either way.
		case ACTION_SOUND_ON: 
		{
			if (GoGoRescue.savedata[SD_SOUND] == 0)
			{
				GoGoRescue.savedata[SD_SOUND] = 1;
				GoGoRescue.EnableSound(true);
				GoGoRescue.SD_Save();
				// tuneStartTime is reset to 0 when sound is switched on.
				GoGoRescue.tuneStartTime = 0;
			}
			confirmScreen(TXT_ENABLE_SOUND, TXT_SOUND_ON);
			break;
		}


		case ACTION_SOUND_OFF: 
		{
			if (GoGoRescue.savedata[SD_SOUND] == 1)
			{
				GoGoRescue.savedata[SD_SOUND] = 0;
				GoGoRescue.EnableSound(false);
				GoGoRescue.SD_Save();
			}
			confirmScreen(TXT_ENABLE_SOUND, TXT_SOUND_OFF);
			break;
		}


		// Turning vibration on also gives a 100-unit vibrate call.
		case ACTION_VIBRATION_ON: 
		{
			if (GoGoRescue.savedata[SD_OPT_VIBRATION] == 0)
			{
				GoGoRescue.savedata[SD_OPT_VIBRATION] = 1;
				GoGoRescue.SD_Save();
				GoGoRescue.vibrate(100);
			}
			confirmScreen(TXT_ENABLE_VIBRATION, TXT_VIBRATION_ON);
			break;
		}


		case ACTION_VIBRATION_OFF: 
		{
			if (GoGoRescue.savedata[SD_OPT_VIBRATION] == 1)
			{
				GoGoRescue.savedata[SD_OPT_VIBRATION] = 0;
				GoGoRescue.SD_Save();
			}
			confirmScreen(TXT_ENABLE_VIBRATION, TXT_VIBRATION_OFF);
			break;
		}


		// Resets level progress and saves it before confirming.
		case ACTION_RESET_GAME: 
		{
			GoGoRescue.initGameLevels();
			GoGoRescue.SD_Save();
			confirmScreen(TXT_RESET, TXT_GAME_WAS_RESET);
			break;
		}


		// The in-game actions leave the menu for game or island states; quitting releases GamePlay
		// first.
		case ACTION_CONTINUE: 
		{
			p.setGameState(GoGoRescue.GAMESTATE_GAME);
			return ;
		}


		case ACTION_RESTART: 
		{
			GamePlay.RestartLevel();
			p.setGameState(GoGoRescue.GAMESTATE_GAME);
			return ;
		}


		case ACTION_QUIT_ISLAND: 
		{
			GamePlay.release();
			p.setGameState(GoGoRescue.GAMESTATE_ISLAND);
			return ;
		}


		case ACTION_QUIT_MENU: 
		{
			GamePlay.release();
			p.setGameState(GoGoRescue.GAMESTATE_MENUS);
			return ;
		}


		// Cheat actions set a flag and reopen the main menu through a nested call, which runs the
		// layout tail itself.
		case ACTION_UNLOCK_ALL: 
		{
			GoGoRescue.bUnlockAll = true;
			menuSetState(MNU_MAIN);
			return ;
		}


		case ACTION_REWIND_CHEAT: 
		{
			GoGoRescue.bRewindCheat = true;
			menuSetState(MNU_MAIN);
			return ;
		}

		// Sets bViewEnding and goes to the island state.
		case ACTION_VIEW_END: 
		{
			GoGoRescue.bViewEnding = true;
			p.setGameState(GoGoRescue.GAMESTATE_ISLAND);
			return ;
		}


		// Any other code is a direct index into menuData.
		default: 
		{// You can use numeric menus...
			menuSetupData(menuData[menuID]);
			break;
		}

	}

	// Every item and text line counts, since vMenuText holds both.
	menuNumItems = vMenuText.Count;
	menuSelect = 0;
	// Menus coded below 8 reopen on the item last chosen there.
	if (menuCurrent < REMEMBER_THESE)
		menuSelect = remember[menuCurrent];

	// Caches the highlighted item's width for arrow placement.
	if (menuSelect >= 0)
		selItemWidth = GoGoRescue.hfont[MENUFONT].getWidth((sbyte[]) vMenuText[menuSelect]);

	calcMenuSpacing(menuNumItems);
	menuTop = 0;
	// Scrolls so the remembered item is visible: with menuShow 3 and menuSelect 4, menuTop stops
	// at 2.
	while (menuSelect >= menuTop + menuShow)
		menuTop++;

	// Clears touch and key masks so the press that opened this menu does not also act on it.
	GoGoRescue.touchKey = 0;
	GoGoRescue.dbkeys = 0;
	// Sends the soft key labels of the new menu; -1 leaves the third tag empty.
	p.SetSoftkeyTags(softkeyFwd, softkeyBack, -1);
}

// Calculates the position depending on function
// Also puts the menu in 'bTextscreen' mode
internal virtual void  calcMenuSpacing(int numItems)
{
	// sets the # of items we can display on each screen

	int mH = maxHeight, yt = yTop;

	// Chooses the area: in-game first, then the icon layout, otherwise the standard one.
	if (bInGame)
	{
		mH = maxHeightInGame;
		yt = yTopInGame;
	}
	else if (bShowIcon)
	{
		mH = maxHeightI;
		yt = yTopI;
	}

	// Text screens use small-font line height. All lines are shown without arrows only if one
	// spare line also fits: with mH 180 and 12-pixel lines, 14 lines fit, while 15 lines lose two
	// arrow heights (mH 160 with 10-pixel arrows) and show 13 at a time.
	if (bTextScreen)
	{
		menuLineSpace = textHgt;
		int m = mH / menuLineSpace;
		// The +1 keeps a spare line, so a text that exactly fills the area still scrolls.
		if (m >= numItems + 1)
		{
			menuShow = numItems;
			bShowArrows = false;
		}
		else
		{
			// Arrow rows above and below take room from the visible lines.
			bShowArrows = true;
			mH -= (arrowH << 1);
			menuShow = mH / menuLineSpace;
		}
	}
	else if (bSideScroll)
	{
		// Side-scroll menus show one item at a time, with arrows if there are two or more items.
		menuShow = 1;
		menuLineSpace = fontHgt;
		bShowArrows = numItems > 1;
	}
	else
	{
		// List menus also give up room for the two arrow rows, and show at most the number of
		// items.
		menuLineSpace = fontHgt;
		bShowArrows = numItems > 1;
		mH -= (arrowH << 1);
		menuShow = mH / menuLineSpace;
		if (menuShow > numItems)
			menuShow = numItems;
	}

	// sets the start position for drawing filled text lines
	int i = menuShow * menuLineSpace;
	// Centres the lines in the area and, when arrows are shown, moves them down by one arrow
	// height so the top arrow sits above menuYtop.
	if (bShowArrows)
		menuYtop = yt + ((mH - i) / 2) + arrowH;
	else
		menuYtop = yt + ((mH - i) / 2);

	// menuYbottom is menuYtop plus menuShow line heights.
	menuYbottom = menuYtop + i;
}

// Traverse:
///////////
internal virtual void  menuSetupData(sbyte[] data)
{
	// Reads items until MI_END, taking p1 for codes above 8 and p2 for codes above 16. For
	// example, menu_Options gives a title, two items (Sounds and Reset), Select with no target and
	// Back to MNU_MAIN.
	int i = 0;
	int code;
	int p1 = 0, p2 = 0;
	do
	{
		code = data[i++];
		// Codes 9 and up carry a first parameter.
		if (code > MI_PARAM1)
			p1 = data[i++];
		// Codes 17 and up carry a second parameter.
		if (code > MI_PARAM2)
			p2 = data[i++];

		// Codes without a case, such as MI_QA_TEST, have already had their parameters read, so the
		// walk stays aligned.
		switch (code)
		{

			case MI_ICON: 
			{
				bShowIcon = true;
				break;
			}

			case MI_SIDESCROLL: 
			{
				bSideScroll = true;
				bCanWrap = true;
				break;
			}

			case MI_YES_NO: 
			{
				bYesNoOnly = true;
				break;
			}

			case MI_TITLE: 
			{
				setMenuTitle(p1);
				break;
			}

			case MI_LEFTKEY: 
			{
				setLeftKey(p1, p2);
				break;
			}

			case MI_RIGHTKEY: 
			{
				setRightKey(p1, p2);
				break;
			}

			case MI_SELECT: 
			{
				setMenuItem(p1, p2);
				break;
			}

			// The buy-more item appears only in full versions with a buy-more menu, and shows the
			// custom string instead of its text id.
			case MI_BUYMORE: 
			{    // Shown with the custom buy-more string
				if (!GoGoRescue.demomode && GoGoRescue.buymore_menu)
					setMenuItem(GoGoRescue.moregamestr, p2);
				break;
			}

			// Demo-only items. With a buy-more menu, the buy item shows the custom string and
			// other items show their text; without one, only the fifth help title appears.
			case MI_DEMO: 
			{    // Show item, demos only
				if (GoGoRescue.demomode)
				{
					if (GoGoRescue.buymore_menu)
					{
						if (p1 == TXT_BUYGAME)
						{
							setMenuItem(GoGoRescue.moregamestr, p2);
						}
						else
						{
							setMenuItem(p1, p2);
						}
					}
					else if (p1 == TXT_HTITLE_4)
					{
						setMenuItem(p1, p2);
					}
				}
				break;
			}

			case MI_TEXT: 
			{
				setMenuText(p1);
				break;
			}

			// Name line, then the version with "Demo " added in demo mode. The trailing "\n\n" are
			// control characters, so textSplitLines ends the line and adds a blank one.
			case MI_ABOUT_TEXT: 
			{
				setMenuText(GoGoRescue.jad_name);
				if (GoGoRescue.demomode)
					setMenuText("Demo " + GoGoRescue.jad_version + "\n\n");
				else
					setMenuText(GoGoRescue.jad_version + "\n\n");
				break;
			}
		}
	}
	while (code != MI_END);
}

/// <summary>
/// A title, a message and Continue back to options, which in game becomes game options.
/// </summary>
internal virtual void  confirmScreen(int title, int text)
{
	setMenuTitle(title);
	setMenuText(text);
	setLeftKey(TXT_CONTINUE, MNU_OPTIONS);
}


// used to reset anythign we don't draw in every mode
internal virtual void  menuClear()
{
	// Saves icon visibility and the highlighted y before clearing, so menuDraw can animate from
	// the old menu to the new one.
	bPrevIcon = bShowIcon;
	transitionY = selectY;
	bShowIcon = false;
	bShowTitle = false;
	bTextScreen = false;
	bSideScroll = false;
	// Wrap is on for every menu.
	bCanWrap = true; // Arrows always
	bYesNoOnly = false;
	softkeyFwd = NONE;
	softkeyBack = NONE;
	targetFwd = NONE;
	targetBack = NONE;
	txt_title = null;
	// Empties both lists together, so they stay in step.
	vMenuText.Clear();
	vTarget.Clear();
	menuNumItems = 0;
	menuSelect = 0;
	selectState = 0;
	selectCount = 0;
	// Also clears any on-screen buttons.
	GoGoRescue.clearAllButtons();
}

/// <summary>
/// The buy titles show GoGoRescue.moregamestr instead of a dictionary entry.
/// </summary>
internal virtual void  setMenuTitle(int txt)
{
	bShowTitle = true;
	System.String str;

	if (txt == TXT_BUYGAME || txt == TXT_BUYMORE)
	{
		str = GoGoRescue.moregamestr;
	}
	else
	{
		str = BoxALApplication.dictionary(txt);
	}

	txt_title = GoGoRescue.hfont[MENUFONT].getFromString(str);

}

/// <summary>
/// Left soft key: label text id and target.
/// </summary>
internal virtual void  setLeftKey(int txt, int target)
{
	softkeyFwd = txt;
	targetFwd = target;
}

/// <summary>
/// Right soft key: label text id and target.
/// </summary>
internal virtual void  setRightKey(int txt, int target)
{
	softkeyBack = txt;
	targetBack = target;
}

/// <summary>
/// Looks up the text and adds it as a selectable item.
/// </summary>
internal virtual void  setMenuItem(int txt, int trgt)
{
	setMenuItem(BoxALApplication.dictionary(txt), trgt);
}

internal virtual void  setMenuItem(System.String str, int trgt)
{
	// Adds text and target at the same index.
	vMenuText.Add(GoGoRescue.hfont[MENUFONT].getFromString(str));
	vTarget.Add(trgt);
}

/// <summary>
/// Looks up the text and adds it as wrapped lines.
/// </summary>
internal virtual void  setMenuText(int txt)
{
	setMenuText(BoxALApplication.dictionary(txt));
}

internal virtual void  setMenuText(System.String str)
{
	// Marks the menu as a text screen and wraps the string at textWidth in the small font.
	bTextScreen = true;
	textSplitLines(str, textWidth, vMenuText, SMLFONT);

	// One NONE target per added line keeps vTarget in step with vMenuText, so confirming on a text
	// line does nothing unless a left key target is set.
	for (int i = 0; i < lineCount; i++)
		vTarget.Add(NONE);
}



/// <summary>
/// Runs once per tick. It animates the scenery, advances the transition and swap counters, finishes
/// a start-game transition, and then reads keys. Confirm and back go through menuSetState;
/// direction keys move the selection, or scroll a text screen with auto-repeat.
/// </summary>
internal virtual void  menuUpdate()
{
	// Scenery moves only outside the game.
	if (!bInGame)
	{
		animUpdate();
		heliUpdate();
	}
    // A transition started at 1 runs through 7 and returns to 0 on the call that reaches
    // SELECT_STEPS (8).
    if (transitionCount != 0)
	{
		if (++transitionCount == SELECT_STEPS)
			transitionCount = 0;
	}

	// A side-scroll swap runs its count the same way, from 1 to 8.
	if (selectState != 0)
	{
		if (++selectCount == SELECT_STEPS)
		{
			selectState = 0;
			selectCount = 0;
		}
	}

	// After Play, nothing else is read; when the transition ends, seven updates later, the game
	// switches to the island state and stops the music.
	if (menuCurrent == ACTION_START_GAME)
	{
		if (transitionCount == 0)
		{
			p.setGameState(GoGoRescue.GAMESTATE_ISLAND);
			GoGoRescue.StopMusic();
		}
		return ;
	}

	// NONE until a soft key or confirm picks a target.
	int tempLoc = NONE;

	//////////////////
	// HANDLE INPUT //
	//////////////////

	bool bLeft, bRight, bHoldLeft, bHoldRight;

	// Last frame's + this frame's key presses/taps

	int dbkeymask = GoGoRescue.dbkeys;
	// dbkeymask holds this frame's new presses and heldkeymask the keys held down.
	int heldkeymask = GoGoRescue.keys;

	// Taps on menu arrows count as presses and are consumed here.
	dbkeymask |= GoGoRescue.tapKey;
	GoGoRescue.tapKey = 0;

	// A touch held on an arrow counts as a held key, which drives auto-repeat.
	heldkeymask |= GoGoRescue.touchKey;
	GoGoRescue.touchKey = 0;

	// Back and confirm read GoGoRescue.dbkeys directly, so arrow taps do not trigger them.
	if ((GoGoRescue.dbkeys & GKEY_SOFT2) != 0)
		tempLoc = targetBack;

	// Yes/no screens confirm only with the first soft key.
	int fwdkeys = bYesNoOnly ? GKEY_SOFT1 : GKEY_SELECT;

	// Confirm takes the left key's target, checked after back so it wins if both are pressed.
	if ((GoGoRescue.dbkeys & fwdkeys) != 0)
	{
		tempLoc = targetFwd;
		// With no left target, as on Select, the highlighted item's target is used, e.g. the
		// Options item gives MNU_OPTIONS (2); text lines hold NONE and do nothing.
		if (tempLoc == NONE)
			tempLoc = ((System.Int32) vTarget[menuSelect]);
	}
	// Clears presses, records this menu's cursor, starts the transition and switches menus.
	if (tempLoc != NONE)
	{
		GoGoRescue.dbkeys = 0;
		if (menuCurrent < REMEMBER_THESE)
			remember[menuCurrent] = menuSelect;
		transitionCount = 1;
		menuSetState(tempLoc);
		return ;
	}

	// Side-scroll menus step with left and right; lists use down for next and up for previous.
	if (bSideScroll)
	{
		bRight = (dbkeymask & GKEY_DIR_RIGHT) != 0;
		bLeft = (dbkeymask & GKEY_DIR_LEFT) != 0;
		bHoldRight = (heldkeymask & GKEY_DIR_RIGHT) != 0;
		bHoldLeft = (heldkeymask & GKEY_DIR_LEFT) != 0;
	}
	else
	{
		bRight = (dbkeymask & GKEY_DIR_DOWN) != 0;
		bLeft = (dbkeymask & GKEY_DIR_UP) != 0;
		bHoldRight = (heldkeymask & GKEY_DIR_DOWN) != 0;
		bHoldLeft = (heldkeymask & GKEY_DIR_UP) != 0;
	}

	int oldMenuSelect;
	// Moves the selection in list and side-scroll menus; text screens scroll instead.
	if (!bTextScreen)
	{
		oldMenuSelect = menuSelect;
		if (bRight)
		{
			// Stepping down keeps the selection inside the visible window.
			if (menuSelect < menuNumItems - 1)
			{
				menuSelect++;
				// For example, menuShow 3, menuTop 0 and a move to item 3 set menuTop to 1.
				if (menuSelect > menuTop + menuShow - 1)
					menuTop = menuSelect - menuShow + 1;
			}
			else if (bCanWrap)
			{
				// Past the last item, wrapping returns to the top.
				menuSelect = 0;
				menuTop = 0;
			}
		}

		if (bLeft)
		{
			if (menuSelect > 0)
			{
				menuSelect--;
				if (menuSelect < menuTop)
					menuTop = menuSelect;
			}
			else if (bCanWrap)
			{
				// Before the first item, wrapping goes to the last one and shows the final page:
				// with 5 items and menuShow 3, menuTop becomes 2.
				menuSelect = menuNumItems - 1;
				if (menuTop < menuNumItems - menuShow)
					menuTop = menuNumItems - menuShow;
			}
		}

		// A new selection restarts the ripple and, on side-scroll menus, starts a swap from the
		// old item in the direction moved.
		if (menuSelect != oldMenuSelect)
		{
			ripplePos = 0;

			if (bSideScroll)
			{
				selectState = bRight ? 1 : - 1;
				selectCount = 1;
				selectFrom = oldMenuSelect;
			}

			if (menuSelect >= 0)
				selItemWidth = GoGoRescue.hfont[MENUFONT].getWidth((sbyte[]) vMenuText[menuSelect]);

			// On the language menu, moving the cursor switches the dialect to the highlighted
			// language and re-sends the soft key tags with back empty.
			if (menuCurrent == MNU_LANGUAGE)
			{
				// Show 'Select' when target is valid
				int language_index = ((System.Int32) vTarget[menuSelect]);
				BoxALApplication.babdialect = (sbyte) language_index;
				p.SetSoftkeyTags(softkeyFwd, NONE, NONE);
			}
		}
	}
	else
	{
		// Text screen case
		if (bRight)
		{
			// A fresh press scrolls once and sets a five-update delay before repeating.
			scrollRepeat = 5;
		}
		else if (bHoldRight)
		{
			// While held, the count falls each update; at zero it scrolls and repeats every two
			// updates, i.e. after 5, 7, 9 updates.
			if (--scrollRepeat <= 0)
			{
				bRight = true;
				scrollRepeat = 2;
			}
		}

		if (bLeft)
		{
			scrollRepeat = 5;
		}
		else if (bHoldLeft)
		{
			if (--scrollRepeat <= 0)
			{
				bLeft = true;
				scrollRepeat = 2;
			}
		}

		// Scrolls at most to the last full page, and no higher than the top.
		if (bRight)
		{
			if (menuTop < menuNumItems - menuShow)
				menuTop++;
		}
		if (bLeft)
		{
			if (menuTop > 0)
				menuTop--;
		}
	}

	// Start ripple!
	if (--ripplePos < 0)
		ripplePos = rippleLen - 1;
}

/// <summary>
/// Draws the scenery (outside the game), the in-game box, the icon and title, the items or text
/// lines and the arrows. Tapping items and arrows changes menuSelect or the touch masks that the
/// next menuUpdate reads.
/// </summary>
internal virtual void  menuDraw(Graphics g)
{

	int i, x = 0;

	// Scenery and helicopter are drawn only outside the game.
	if (!bInGame)
	{
		Game.DrawStdBgd();
		heliDraw(g);
	}

	// Show Menu
	///////////
	// Setup text box
	int padding = canvas_width * 3 / 4;
	// deltaY shifts the title and menu while they glide up from the last highlighted position.
	int deltaY = 0;


	// Draw text box under text if in-game
	if (bInGame)
	{
		// In game, the box covers the lines plus an arrow height above and below, 7/8 of the
		// canvas wide (210 pixels on 240).
		DrawTextBox(menuYtop - arrowH, canvas_width * 7 >> 3, menuYbottom - menuYtop + (arrowH << 1));
	}

	int y;

	/////////////////
	// Show the Icon
	/////////////////
	y = titleY;
	// The icon is drawn if this menu has one, or while the previous menu's icon is still leaving.
	bool showHeaderIcon = bShowIcon || (bPrevIcon && transitionCount > 0);

	if (showHeaderIcon)
	{
		// During a transition the icon slides down from -canvas_midy to titleY when it appears, or
		// up off screen when it goes.
		if (transitionCount >= 1)
		{
			if (bShowIcon && !bPrevIcon)
				y = Effects.CalcAnimPos(-canvas_midy, titleY, transitionCount, SELECT_STEPS, ANIM_DECEL);
			if (!bShowIcon && bPrevIcon)
			{
				// When the icon leaves, the title starts at the old highlighted y (transitionY)
				// and deltaY falls to 0 over the transition.
				y = Effects.CalcAnimPos(titleY, -canvas_midy, transitionCount, SELECT_STEPS, ANIM_ACCEL);
				deltaY = Effects.CalcAnimPos(transitionY - titleY, 0, transitionCount, SELECT_STEPS, ANIM_DECEL);
			}
		}
		// Drawn only once the title image has loaded.
		if (GoGoRescue.image[GFX_TITLE] != null)
			GoGoRescue.image[GFX_TITLE].draw(g, canvas_midx, y, 0, TOPCENTRE);

		// The demo label sits one pixel below the icon.
		if (GoGoRescue.demomode && txt_demo != null)
		{
			GoGoRescue.hfont[MENUFONT].drawTextLine(g, txt_demo, canvas_midx, y + iconH + 1, MIDLEFT, null, 0, 0);
		}

	}

	////////////////////
	// Show the Title
	////////////////////
	if (bShowTitle)
		drawText(g, MENUFONT, txt_title, titleY + deltaY, false);

	////////////////////
	// Show the Menu
	////////////////////
	y = menuYtop + deltaY;
	// If the middle of the first line would fall in the soft key label strip at the bottom, the
	// menu is raised by that strip's height.
	if (y + (fontHgt >> 1) >= canvas_height - GoGoRescue.hfont[GoGoRescue.getSoftkeyFont()].getHeight())
		y -= GoGoRescue.hfont[GoGoRescue.getSoftkeyFont()].getHeight();

	if (!bTextScreen)
	{
		// Show time!
		if (bSideScroll)
		{
			// sideways with title
			selectY = y;

			int j;
			// During a swap, i falls from padding (3/4 canvas width, 180 on 240) to 0, and x is
			// signed by the direction.
			if (selectState != 0)
			{
				// Swooshy animation
				i = Effects.CalcAnimPos(padding, 0, selectCount, SELECT_STEPS, ANIM_SMOOTH);
				x = selectState * i;
				// Moving right, the previous item (wrapping to the last) is drawn starting at the
				// centre and slides left to canvas_midx - padding as x falls.
				if (selectState > 0)
				{
					j = menuSelect - 1;
					if (j < 0)
						j = menuNumItems - 1;
					GoGoRescue.hfont[MENUFONT_RED].drawTextLine(g, (sbyte[]) vMenuText[j], (canvas_midx - padding) + x, y, TOPCENTRE, null, 0, 0);
				}
				else
				{
					// Moving left, the next item (wrapping to the first) slides right from the
					// centre in the same way.
					j = menuSelect + 1;
					if (j >= menuNumItems)
						j = 0;
					GoGoRescue.hfont[MENUFONT_RED].drawTextLine(g, (sbyte[]) vMenuText[j], (canvas_midx + padding) + x, y, TOPCENTRE, null, 0, 0);
				}
			}

			// The current item slides from one side into the centre, drawn with the ripple.
			sbyte[] line = (sbyte[]) vMenuText[menuSelect];
			GoGoRescue.hfont[MENUFONT].drawTextLine(g, line, canvas_midx + x, y, TOPCENTRE, ripple, ripplePos, rippleLen);
			j = GoGoRescue.hfont[MENUFONT].getWidth(line) >> 1;

			// A tap on the current item, as wide as its text and one line tall, calls
			// p.softKeyPressed(false).
			if (GoGoRescue.pointTapped(canvas_midx + x - j, y, canvas_midx + x + j, y + menuLineSpace))
				p.softKeyPressed(false);
		}
		else
		{
			// Draws the visible window of items, the highlighted one in MENUFONT with the ripple
			// and the rest in MENUFONT_RED.
			for (i = menuTop; i < menuTop + menuShow && i < menuNumItems; i++)
			{
				int font = MENUFONT_RED;
				bool attract = false;
				if (i == menuSelect)
				{
					font = MENUFONT;
					attract = true;
					selectY = y;
				}

				sbyte[] txt = (sbyte[]) vMenuText[i];
				drawText(g, font, txt, y, attract);
				if (menuSelect >= 0)
				{
					x = GoGoRescue.hfont[font].getWidth(txt) / 2;
					// Each row's hit box is its text width centred on the canvas and one line
					// tall.
					if (GoGoRescue.pointTapped(canvas_midx - x, y, canvas_midx + x, y + menuLineSpace))
					{
						// Tapping another row selects it; a double tap on the selected row calls
						// p.softKeyPressed(false).
						if (i == menuSelect && GoGoRescue.bDoubleTap)
							p.softKeyPressed(false);
						else
							menuSelect = i;
					}
				}

				y += menuLineSpace;
			}
		}
	}
	else
	{
		// Text screens draw the visible lines in the small font without hit tests.
		for (i = menuTop; i < menuTop + menuShow; i++)
		{
			if (i >= menuNumItems)
				break;

			drawText(g, SMLFONT, (sbyte[]) vMenuText[i], y, false);
			y += menuLineSpace;
		}
	}



	// Show Menu Cursor //
		if (bShowArrows && transitionCount == 0)
		{
			// On text screens the arrows show whether more lines lie above or below; on lists they
			// stay on while wrapping.
			bool left = bTextScreen ? menuTop > 0 : (menuSelect > 0 || bCanWrap);
			bool right = bTextScreen ? (menuTop + menuShow) < menuNumItems : (menuSelect < menuNumItems - 1 || bCanWrap);
			if (bSideScroll)
			{
				if (selectState == 0)
				{
					// Side arrows sit half the item width plus one arrow width from the centre,
					// kept between canvas_midx/2 and canvas_midx - arrowW/2. With canvas_midx 120,
					// arrowW 16 and a 60-pixel item, 46 is raised to 60.
					int areaW = canvas_midx - (arrowW >> 1);
					x = (selItemWidth >> 1) + arrowW;
					if (x < (canvas_midx >> 1))	x = canvas_midx >> 1;
					if (x > areaW) x = areaW;
					// Side arrows are centred on the menu band, raised above the soft key label
					// strip if needed.
					y = (menuYtop + menuYbottom) >> 1;
					if (y >= canvas_height - GoGoRescue.hfont[GoGoRescue.getSoftkeyFont()].getHeight())
						y -= GoGoRescue.hfont[GoGoRescue.getSoftkeyFont()].getHeight();

					if (left)
					{
						// Frames 2 and 3 are the left and right arrows, and tapping them feeds
						// GKEY_LEFT or GKEY_RIGHT.
						GoGoRescue.image[GFX_ARROWS].draw(g, canvas_midx - x, y, 2, 0);
						checkTouchArrow(canvas_midx - x, y, GKEY_LEFT);
					}
					if (right)
					{
						GoGoRescue.image[GFX_ARROWS].draw(g, canvas_midx + x, y, 3, 0);
						checkTouchArrow(canvas_midx + x, y, GKEY_RIGHT);
					}
				}
			}
			else
			{
				if (left)
				{
					// Frames 0 and 1 are the up and down arrows, half an arrow height outside the
					// menu band.
					GoGoRescue.image[GFX_ARROWS].draw(g, canvas_midx, menuYtop - (arrowH >> 1), 0, 0);
					checkTouchArrow(canvas_midx, menuYtop - (arrowH >> 1), GKEY_UP);
				}
				if (right)
				{
					GoGoRescue.image[GFX_ARROWS].draw(g, canvas_midx, menuYbottom + (arrowH >> 1), 1, 0);
					checkTouchArrow(canvas_midx, menuYbottom + (arrowH >> 1), GKEY_DOWN);
				}
			}
		}


}


	/// <summary>
	/// Tests a box two arrow widths by two arrow heights centred on the arrow. A tap writes the key
	/// into tapKey and a held touch writes it into touchKey, both read and cleared by the next
	/// menuUpdate.
	/// </summary>
	internal static void  checkTouchArrow(int x, int y, int key)
	{
		if (GoGoRescue.pointTapped(x - arrowW, y - arrowH, x + arrowW, y + arrowH))
			GoGoRescue.tapKey = key;
		if (GoGoRescue.pointTouched(x - arrowW, y - arrowH, x + arrowW, y + arrowH))
			GoGoRescue.touchKey = key;
	}

/// <summary>
/// Draws one line centred on the canvas at top y, with the ripple when attract is set.
/// </summary>
internal static void  drawText(Graphics g, int font, sbyte[] text, int y, bool attract)
{
	if (attract)
		GoGoRescue.hfont[font].drawTextLine(g, text, canvas_midx, y, TOPCENTRE, ripple, ripplePos, rippleLen);
	else
		GoGoRescue.hfont[font].drawTextLine(g, text, canvas_midx, y, TOPCENTRE, null, 0, 0);
}


///////////////////////////
// INGAME CAPTION METHODS
///////////////////////////

// sets the values for the text box should have
internal static void  initCaption(int txtref, int flags)
{
	// NONE removes the caption.
	if (txtref == NONE)
	{
		resetCaption();
		return ;
	}

	// Wraps the text to half the canvas width in the small font, one line height per line.
	vCaptionText = new System.Collections.ArrayList();
	cap_w = (canvas_width >> 1);
	textSplitLines(BoxALApplication.dictionary(txtref), cap_w, vCaptionText, SMLFONT);
	int lineH = GoGoRescue.hfont[SMLFONT].getHeight();
	// For example, three 12-pixel lines give cap_h 36.
	cap_h = lineH * vCaptionText.Count;

	// CAPTION_LOW is checked first and centres the caption in the lower half: 160 + (160 - 36) / 2
	// = 222 on a 320-high canvas.
	if ((flags & CAPTION_LOW) != 0)
	{
		cap_y = canvas_midy + ((canvas_midy - cap_h) / 2);
	}
	else if ((flags & CAPTION_MIDSCREEN) != 0)
	{
		// Mid-screen centres it on the canvas, at 142 in the same example.
		cap_y = canvas_midy - (cap_h / 2);
	}
	else
	{
		// Otherwise it is centred in the upper half, at (160 - 36) / 2 = 62.
		cap_y = (canvas_midy - cap_h) / 2;
	}

	// The box is drawn only when CAPTION_PANEL is set.
	cap_panel = (flags & CAPTION_PANEL) != 0;
	bNeedsPing = true;
}

/// <summary>
/// displayCaption draws nothing while the text is null.
/// </summary>
internal static void  resetCaption()
{
	vCaptionText = null;
}

/// <summary>
/// Draws the current caption, if any, through the static g, centred one small-font line after
/// another from cap_y.
/// </summary>
internal static void  displayCaption()
{
	if (vCaptionText == null)
		return ;

	// The panel box is exactly the text area, with its bevel just outside.
	if (cap_panel)
		DrawTextBox(cap_y, cap_w, cap_h);

	int lineH = GoGoRescue.hfont[SMLFONT].getHeight(), j = cap_y;

	// An exception while drawing stops the remaining lines for that call and is not passed on.
	try
	{
		for (int i = 0; i < vCaptionText.Count; i++)
		{
			GoGoRescue.hfont[SMLFONT].drawTextLine(g, (sbyte[]) vCaptionText[i], canvas_midx, j, TOPCENTRE, null, 0, 0);
			j += lineH;
		}
	}
	catch (System.Exception)
	{
	}

	// The first draw after initCaption clears bNeedsPing.
	if (bNeedsPing)
	{
		bNeedsPing = false;
	}
}
}
