/*
 * Runs the application shell as one partial class on top of BoxALApplication. It holds a large
 * table of constants shared by the other partial parts, static state for input, saving, sound and
 * touch buttons, and the per-frame driver. threadFrame is the update side: it refreshes keys and
 * touch buttons, handles suspension, advances the clock, then dispatches on game_state, with
 * gsCounter stepping multi-frame work such as startup and level loading. paint is the draw side:
 * it dispatches on the separate display_state, then overlays touch buttons and softkey labels.
 * State changes go through setGameState, which releases the old state before initialising the new
 * one. Save data is a fixed stream of ints read by SD_Load and written by SD_Save, and tune
 * looping is kept up by polling CheckMusicLoop every frame.
 */
using System;


//////////////////////////////////////////////////////////////////////
// Game Class

public partial class GoGoRescue : BoxALApplication
{
    internal const string ho_string = "(c)2008 Connect 2 Media Ltd.";
    internal const string ho_string2 = "www.GalmeRo.com";
    internal const string sd_string = "zerodat";
    internal const int BODGETOUCHY = 56;
    internal const bool ALWAYSRETAIL = false;
    internal const bool SKIPMENUS = false;
    internal const bool SKIPCAPTIONS = false;
    internal const int TESTLEVEL = 36;
    internal const int HASHCODE_RETAIL = -617740400;
    /// <summary>
    /// Bit flags meant to be combined in cheat_flags; startup step 5 in threadFrame sets
    /// cheat_flags to CHEAT_ALLLEVELS alone.
    /// </summary>
    internal const int CHEAT_ALLLEVELS = 1;
    internal const int CHEAT_NODAMAGE = 2;
    internal const int CHEAT_DEBUG = 4;
    internal const int CHEAT_START = 1;
    internal const int NONE = -1;
    internal const int LASTPOS = -2;
    internal const int INVALID = 9876;
    /// <summary>
    /// One bit per logical input in the keyspressed, keys and dbkeys masks. The digit bits rise
    /// from GKEY_0 by doubling, so digit n is GKEY_0 &lt;&lt; n. keyPressed relies on this, so
    /// KEY_NUM5 becomes 4096 &lt;&lt; 5 = 131072, which is GKEY_5.
    /// </summary>
    internal const int GKEY_LEFT = 1;
    internal const int GKEY_RIGHT = 2;
    internal const int GKEY_UP = 4;
    internal const int GKEY_DOWN = 8;
    internal const int GKEY_FIRE = 16;
    internal const int GKEY_A = 32;
    internal const int GKEY_B = 64;
    internal const int GKEY_C = 128;
    internal const int GKEY_D = 256;
    internal const int GKEY_SOFT1 = 512;
    internal const int GKEY_SOFT2 = 1024;
    internal const int GKEY_0 = 4096;
    internal const int GKEY_1 = 8192;
    internal const int GKEY_2 = 16384;
    internal const int GKEY_3 = 32768;
    internal const int GKEY_4 = 65536;
    internal const int GKEY_5 = 131072;
    internal const int GKEY_6 = 262144;
    internal const int GKEY_7 = 524288;
    internal const int GKEY_8 = 1048576;
    internal const int GKEY_9 = 2097152;
    /// <summary>
    /// Set and cleared by keyPressed and keyReleased for the GAME_D and GAME_C game actions.
    /// </summary>
    internal const int GKEY_GAMEACTION_D = 4194304;
    internal const int GKEY_GAMEACTION_C = 8388608;
    /// <summary>
    /// Not a physical key. UpdateKeys ORs it into dbkeys on the frame a repeated press is detected,
    /// and into keys for as long as that same set stays held.
    /// </summary>
    internal const int GKEY_DOUBLETAP = 16777216;
    internal const int GKEY_CLEAR = 33554432;
    internal const int GKEY_TOUCH = 67108864;
    internal const int GKEY_QWERTY = 134217728;
    /// <summary>
    /// GKEY_SELECT is FIRE | SOFT1 | GKEY_5 (16 + 512 + 131072), so any of those three confirms.
    /// Startup step 2 tests it in dbkeys to cut the logo wait short.
    /// </summary>
    internal const int GKEY_SELECT = 131600;
    /// <summary>
    /// FIRE | GKEY_5 (16 + 131072): the select set without the left softkey.
    /// </summary>
    internal const int GKEY_USE = 131088;
    /// <summary>
    /// FIRE | SOFT1 (16 + 512): the select set without keypad 5.
    /// </summary>
    internal const int GKEY_SELECT_NO5 = 528;
    /// <summary>
    /// Same bit as GKEY_SOFT2, so the right softkey doubles as the back key.
    /// </summary>
    internal const int GKEY_BACK = 1024;
    /// <summary>
    /// FIRE | SOFT1 | SOFT2 | GKEY_5 (16 + 512 + 1024 + 131072).
    /// </summary>
    internal const int GKEY_ANYKEY = 132624;
    /// <summary>
    /// LEFT | RIGHT | UP | DOWN, the four arrow bits 1 + 2 + 4 + 8.
    /// </summary>
    internal const int GKEY_DIRKEY = 15;
    /// <summary>
    /// Holds the four arrow bits, digits 1 to 4 and 6 to 9, and GKEY_TOUCH. Digits 0 and 5 are not
    /// in it.
    /// </summary>
    internal const int GKEY_MOREDIRKEYS = 71163919;
    /// <summary>
    /// All ten digit bits, GKEY_0 through GKEY_9, which add up to 4096 × 1023.
    /// </summary>
    internal const int GKEY_NUMBER = 4190208;
    /// <summary>
    /// Each direction pairs its arrow bit with the keypad digit on that side. LEFT | GKEY_4 is 1 +
    /// 65536; RIGHT pairs with GKEY_6, UP with GKEY_2 and DOWN with GKEY_8.
    /// </summary>
    internal const int GKEY_DIR_LEFT = 65537;
    internal const int GKEY_DIR_RIGHT = 262146;
    internal const int GKEY_DIR_UP = 16388;
    internal const int GKEY_DIR_DOWN = 1048584;
    /// <summary>
    /// Union of the four GKEY_DIR_ masks: the arrow bits plus digits 2, 4, 6 and 8.
    /// </summary>
    internal const int GKEY_ANY_DIR = 1392655;
    internal const int GGA_FAIL = -1879048191;
    internal const int NUM_KEY_SETS = 11;
    internal const int NUM_KEYS_PER_SET = 8;
    /// <summary>
    /// Anchor masks built from three horizontal bits (1 centre, 4 left, 8 right) and three vertical
    /// bits (2 middle, 16 top, 32 bottom). TOPLEFT 20 is 16 + 4 and MIDCENTRE 3 is 1 + 2. paint
    /// passes TOPLEFT to DrawSoftKey, and drawSplash uses BOTTOMCENTRE or MIDCENTRE.
    /// </summary>
    internal const int TOPLEFT = 20;
    internal const int TOPCENTRE = 17;
    internal const int TOPRIGHT = 24;
    internal const int MIDLEFT = 6;
    internal const int MIDCENTRE = 3;
    internal const int MIDRIGHT = 10;
    internal const int BOTTOMLEFT = 36;
    internal const int BOTTOMCENTRE = 33;
    internal const int BOTTOMRIGHT = 40;
    /// <summary>
    /// Same bit layout as the anchors above, except top and left are zero. So HTOPLEFT is 0,
    /// HMIDLEFT is just the middle bit 2, and HBOTTOMRIGHT is 32 + 8.
    /// </summary>
    internal const int HTOPLEFT = 0;
    internal const int HTOPCENTRE = 1;
    internal const int HTOPRIGHT = 8;
    internal const int HMIDLEFT = 2;
    internal const int HMIDCENTRE = 3;
    internal const int HMIDRIGHT = 10;
    internal const int HBOTTOMLEFT = 32;
    internal const int HBOTTOMCENTRE = 33;
    internal const int HBOTTOMRIGHT = 40;
    /// <summary>
    /// drawButtons passes HXFLIP as the mirror argument when an icon entry carries BUTTON_FLIPPED.
    /// </summary>
    internal const int HXFLIP = 512;
    internal const int HXFLIPABLE = 8192;
    internal const int RTDEPACK = 0;
    internal const int TRANSLUCENT = 2;
    /// <summary>
    /// Values of game_state, dispatched by threadFrame. Their numeric order matters. paint hands
    /// out Graphics only when game_state &gt; GAMESTATE_INIT. applicationSuspend acts only when
    /// game_state &gt;= GAMESTATE_MENUS, so a suspend during init or on the exit screen is ignored.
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
    /// Passed to menus.menuInit by gameState_Init. FROM_ISLAND is used when arriving from the
    /// island state, INGAME_PAUSE for the pause menu, and STANDARD otherwise.
    /// </summary>
    internal const int MENUSTATE_STANDARD = 0;
    internal const int MENUSTATE_INITIALISE = 1;
    internal const int MENUSTATE_INGAME_PAUSE = 2;
    internal const int MENUSTATE_FROM_ISLAND = 3;
    /// <summary>
    /// Values of display_state, which selects what paint draws separately from game_state.
    /// DISPLAY_SPLASH1 is the only splash value with a paint case; DISPLAY_INIT, SPLASH2 and
    /// SPLASH3 fall to the default branch and draw nothing there.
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
    /// Indices into savedata. NUM_SDS is one past SD_BESTSCORE_15. SD_Save and SD_Load stream
    /// exactly these 19 ints ahead of the level table, so adding a slot changes the saved layout.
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
    /// <summary>
    /// Length of level_state and level_score. SD_Save writes a state and a score per level, 200
    /// ints in all.
    /// </summary>
    internal const int MAX_LEVELS = 100;
    /// <summary>
    /// Per-level progress kept in level_state, rising from unplayed through rosette, bronze and
    /// silver to gold. initGameLevels resets every level to UNPLAYED.
    /// </summary>
    internal const int LEVELSTATE_UNPLAYED = 0;
    internal const int LEVELSTATE_ROSETTE = 1;
    internal const int LEVELSTATE_BRONZE = 2;
    internal const int LEVELSTATE_SILVER = 3;
    internal const int LEVELSTATE_GOLD = 4;
    /// <summary>
    /// Tune ids 0 to 15 and effect ids from 16 upward share one numbering into Game.soundFiles.
    /// PlayMusic takes the tune ids and PlaySFX the effect ids; PlaySFX drops any id past the end
    /// of that array.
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
    internal const int TOUCH_CENTRE_REGION = 50;
    /// <summary>
    /// Offsets within one touch-box record of NUM_TBOX_VARS ints: a reference id, then two x and y
    /// pairs.
    /// </summary>
    internal const int TBOX_REF = 0;
    internal const int TBOX_X = 1;
    internal const int TBOX_Y = 2;
    internal const int TBOX_X2 = 3;
    internal const int TBOX_Y2 = 4;
    internal const int NUM_TBOX_VARS = 5;
    /// <summary>
    /// Touch-box reference ids 0 to 12, with NUM_TBOXS at 13. TBREF_DUMMY reuses 12, the same value
    /// as TBREF_MENU_9.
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
    /// Timing base: 20 ticks of 50 ms make one second.
    /// </summary>
    internal const int MILLIS_PER_TICK = 50;
    internal const int TICKS_PER_SEC = 20;
    internal const int MAX_MENU_ITEMS = 16;
    internal const int SOFTFRAMES = 40;
    /// <summary>
    /// Largest gap in ms between two identical key presses for UpdateKeys to report GKEY_DOUBLETAP.
    /// Screen taps use DOUBLE_TAP_TIME instead.
    /// </summary>
    internal const int MAX_DOUBLETAP_TIME = 400;
    internal const long NO_HIDE_NOTIFY_TIME = 6000L;
    internal const int EDIT_TAPTIME = 1000;
    internal const int EDIT_TYPE_TEXT = 0;
    internal const int EDIT_TYPE_NUMERIC = 1;
    internal const int LS_LOADED = 1;
    internal const int LS_REQUIRED = 2;
    internal const int LS_PERMANENT = 4;
    /// <summary>
    /// Slots in the image array of NUM_GFXS entries. iconButtons keeps these ids in its low 8 bits,
    /// so any GFX id used for an icon button must stay below 256.
    /// </summary>
    internal const int GFX_PLACEHOLDER = 0;
    internal const int GFX_TITLE = 1;
    internal const int GFX_SPLASH1 = 2;
    internal const int GFX_LEVEL_END = 3;
    internal const int GFX_LEVEL_LIGHTS = 4;
    internal const int GFX_MENU_BG = 5;
    internal const int GFX_MENU_CLOUD = 6;
    internal const int GFX_MENU_SUN = 7;
    internal const int GFX_ARROWS = 8;
    internal const int GFX_BACKGROUND = 9;
    internal const int GFX_GENERIC = 10;
    internal const int GFX_BLOCKS = 11;
    internal const int GFX_FLOORS = 12;
    internal const int GFX_LADDERS = 13;
    internal const int GFX_FIREMAN = 14;
    internal const int GFX_TWONK = 15;
    internal const int GFX_SCREEB = 16;
    internal const int GFX_FUNZEE = 17;
    internal const int GFX_ELECTROCUTED = 18;
    internal const int GFX_BURNED = 19;
    internal const int GFX_FIRE = 20;
    internal const int GFX_EXTINGUISHER = 21;
    internal const int GFX_DOOR = 22;
    internal const int GFX_DOORKEY = 23;
    internal const int GFX_EXIT = 24;
    internal const int GFX_WATER = 25;
    internal const int GFX_FLAMES = 26;
    internal const int GFX_ROBOT = 27;
    internal const int GFX_BOMB = 28;
    internal const int GFX_STICKY_BOMB = 29;
    internal const int GFX_CHEMICALS = 30;
    internal const int GFX_BOUNCY_MATT = 31;
    internal const int GFX_SAFETY_MATT = 32;
    internal const int GFX_SWITCHES = 33;
    internal const int GFX_SHUTTER_HORI = 34;
    internal const int GFX_SHUTTER_HORI_R = 35;
    internal const int GFX_SHUTTER_VERT = 36;
    internal const int GFX_ELEVATOR = 37;
    internal const int GFX_MINE = 38;
    internal const int GFX_EXPLOSION = 39;
    internal const int GFX_EXPLOSION_SMALL = 40;
    internal const int GFX_SMOKE = 41;
    internal const int GFX_IMPACT = 42;
    internal const int GFX_DEBRIS_GLASS = 43;
    internal const int GFX_DEBRIS_GLASS_SMALL = 44;
    internal const int GFX_DEBRIS_CONCRETE = 45;
    internal const int GFX_DEBRIS_WOOD = 46;
    internal const int GFX_DEBRIS_WOOD_SMALL = 47;
    internal const int GFX_BOMB_FUSE = 48;
    internal const int GFX_FEATHERS = 49;
    internal const int GFX_POINTER = 50;
    internal const int GFX_PACHINKO = 51;
    internal const int GFX_COIN = 52;
    internal const int GFX_WEE_SKULL = 53;
    internal const int GFX_WEE_SMILEY = 54;
    internal const int GFX_LOOK_AROUND = 55;
    internal const int GFX_SWITCH_LETTERS = 56;
    internal const int GFX_TOUCH_ICONS = 57;
    internal const int GFX_TOUCH_ARROW = 58;
    internal const int GFX_TOUCH_ARC = 59;
    internal const int GFX_TOUCH_CIRCLES = 60;
    internal const int GFX_MINITILES = 61;
    internal const int GFX_MAP_BACK = 62;
    internal const int GFX_MAP_BOMB = 63;
    internal const int GFX_MAP_CHEMICALS = 64;
    internal const int GFX_MAP_DOOR = 65;
    internal const int GFX_MAP_ELEVATOR = 66;
    internal const int GFX_MAP_EXTINGUISHER = 67;
    internal const int GFX_MAP_FIRE = 68;
    internal const int GFX_MAP_FIREDUDE = 69;
    internal const int GFX_MAP_FUNZEE = 70;
    internal const int GFX_MAP_HORI_SHUTTER = 71;
    internal const int GFX_MAP_KEY = 72;
    internal const int GFX_MAP_MATTRESS = 73;
    internal const int GFX_MAP_PILLOW = 74;
    internal const int GFX_MAP_ROBOT = 75;
    internal const int GFX_MAP_SCREEB = 76;
    internal const int GFX_MAP_STICKY_BOMB = 77;
    internal const int GFX_MAP_SWITCH_BLUE = 78;
    internal const int GFX_MAP_SWITCH_GREEN = 79;
    internal const int GFX_MAP_SWITCH_PURPLE = 80;
    internal const int GFX_MAP_SWITCH_RED = 81;
    internal const int GFX_MAP_TWONK = 82;
    internal const int GFX_MAP_VERT_SHUTTER = 83;
    internal const int GFX_MAP_EXITDOOR = 84;
    internal const int GFX_MAP_MINE = 85;
    internal const int GFX_MAP_COIN = 86;
    internal const int GFX_MAP_PACHINKO = 87;
    internal const int GFX_RB_ARROW = 88;
    internal const int GFX_RB_CLOCK = 89;
    internal const int GFX_RB_BARS = 90;
    internal const int GFX_RB_DEATH = 91;
    internal const int GFX_ISLAND = 92;
    internal const int GFX_ARMYBASE = 93;
    internal const int GFX_ARMYBASE_FLAGS = 94;
    internal const int GFX_TRAINING_CAMP = 95;
    internal const int GFX_LIGHTS_BLUE = 96;
    internal const int GFX_LIGHTS_RED = 97;
    internal const int GFX_DEATHTRAP = 98;
    internal const int GFX_BLIMPYS = 99;
    internal const int GFX_RESEARCH = 100;
    internal const int GFX_RADAR = 101;
    internal const int GFX_PIMLICO = 102;
    internal const int GFX_BUILD_O = 103;
    internal const int GFX_BUILD_Y = 104;
    internal const int GFX_TREE = 105;
    internal const int GFX_SPIKE = 106;
    internal const int GFX_STARS = 107;
    internal const int GFX_SELECT_DUDE = 108;
    internal const int GFX_LEVEL_ARMY = 109;
    internal const int GFX_LEVEL_BLIMPY = 110;
    internal const int GFX_LEVEL_DEATHTRAP = 111;
    internal const int GFX_LEVEL_PIMLICO = 112;
    internal const int GFX_LEVEL_RESEARCH = 113;
    internal const int GFX_LEVEL_TRAINING = 114;
    internal const int GFX_LEVEL_TUTORIAL = 115;
    internal const int GFX_LEVEL_BONUS = 116;
    internal const int GFX_LEVEL_DANGER = 117;
    internal const int GFX_MEDAL_BRONZE = 118;
    internal const int GFX_MEDAL_SILVER = 119;
    internal const int GFX_MEDAL_GOLD = 120;
    internal const int GFX_ROSETTE = 121;
    internal const int GFX_PANICROOM = 122;
    internal const int GFX_LOCKED = 123;
    internal const int GFX_MEDAL_ICONS = 124;
    internal const int GFX_SHIPS = 125;
    internal const int GFX_BUOYS = 126;
    internal const int GFX_DOLPHIN = 127;
    internal const int GFX_FURNITURE = 128;
    internal const int GFX_HELI = 129;
    internal const int GFX_WINSCREEN = 130;
    internal const int GFX_TOUCH_BUBBLE = 131;
    internal const int GFX_BUTTON_MENU = 132;
    internal const int GFX_BUTTON_TICK = 133;
    internal const int GFX_BUTTON_CROSS = 134;
    internal const int GFX_BUTTON_PLAY = 135;
    internal const int GFX_BUTTON_PAUSE = 136;
    internal const int GFX_BUTTON_LOOK = 137;
    internal const int GFX_BUTTON_REWIND = 138;
    internal const int GFX_CLOUD_REFLECT = 139;
    internal const int GFX_BIG_MEDAL_BRONZE = 140;
    internal const int GFX_BIG_MEDAL_SILVER = 141;
    internal const int GFX_BIG_MEDAL_GOLD = 142;
    internal const int GFX_BIG_ROSETTE = 143;
    internal const int GFX_WEE_THUMBS = 144;
    internal const int GFX_WATER_FILL = 145;
    internal const int GFX_INTRO_BORDER = 146;
    internal const int GFX_VOLUME_BAR = 147;
    internal const int GFX_VOLUME_SLIDER = 148;
    internal const int GFX_TICK_BOX = 149;
    internal const int GFX_TICK = 150;
    internal const int GFX_WINSPRITES = 151;
    internal const int GFX_SPARK = 999;
    internal const int GFX_FIREBABY = 999;
    internal const int NUM_GFXS = 152;
    /// <summary>
    /// MASK_FFF is ~0xFFF, which clears the low 12 bits. ALPHA is 0xFF000000, with only the top
    /// byte set.
    /// </summary>
    internal const int MASK_FFF = -4096;
    internal const int ALPHA = -16777216;
    /// <summary>
    /// Fixed point with 8 fraction bits: one is 256, two is 512, a half is 128, and MANTISSA_MASK
    /// keeps the fraction. For example, 1.5 is stored as 384; 384 &gt;&gt; 8 gives 1 and 384 &amp;
    /// 255 gives 128.
    /// </summary>
    internal const int MANTISSA = 8;
    internal const int MANTISSA_ONE = 256;
    internal const int MANTISSA_TWO = 512;
    internal const int MANTISSA_HALF = 128;
    internal const int MANTISSA_MASK = 255;
    /// <summary>
    /// Level flag bits run from bit 16 (65536) to bit 23 (8388608), leaving the low 16 bits of a
    /// level value clear of them.
    /// </summary>
    internal const int LEVEL_TUTORIAL = 65536;
    internal const int LEVEL_BONUS = 131072;
    internal const int LEVEL_DANGER = 262144;
    internal const int LEVEL_PANIC = 524288;
    internal const int LEVEL_HAS_SCORE = 1048576;
    internal const int LEVEL_HAS_TIMER = 2097152;
    internal const int LEVEL_HAS_TIMELIMIT = 4194304;
    internal const int LEVEL_INTRO = 8388608;
    internal const int MAX_SPLASH_SCREENS = 2;
    internal const int ABOUTSCROLLSPEED = 2;
    internal const int SCROLLSPEED = 4;
    /// <summary>
    /// Indexes into hfont, which holds NUM_FONTS entries. getSoftkeyFont picks SMLFONT or MENUFONT
    /// for the softkey labels.
    /// </summary>
    internal const int SMLFONT = 0;
    internal const int LRGFONT = 1;
    internal const int LRGFONT_RED = 2;
    internal const int MENUFONT = 3;
    internal const int MENUFONT_RED = 4;
    internal const int NUM_FONTS = 5;
    internal const int TXTSCREEN_FONT = 0;
    internal const int EXIT_TIME = 5000;
    /// <summary>
    /// Least time in ms the logo stays up during startup step 2, unless a select key is newly
    /// pressed.
    /// </summary>
    public const int TIME_INTRO_MINIMUM = 4000;
    public const int TIME_SPLASH_MINIMUM = 2000;
    public const int TIME_OUTRO_MINIMUM = 4000;
    internal const int FONT_SML_CHARSPACE = -3;
    internal const int FONT_SML_LINESPACE = -1;
    internal const int FONT_LRG_CHARSPACE = -2;
    internal const int FONT_LRG_LINESPACE = -6;
    internal const int FONT_GAME_CHARSPACE = -2;
    /// <summary>
    /// Pixels reserved above the bottom edge for the softkey labels. paint places them at
    /// canvas_height - SOFT_YOFF, or at canvas_height - SOFT_YOFF_SML with the small font.
    /// </summary>
    internal const int SOFT_YOFF = 31;
    internal const int SOFT_YOFF_SML = 20;
    internal const int HORIZON = 162;
    internal const int MAX_NUM_PATHS = 16;
    internal const int MAX_NUM_NODES = 24;
    internal const int MAX_NUM_NETNODES = 50;
    internal const int NODE_X = 0;
    internal const int NODE_Y = 1;
    internal const int NODE_FLAGS = 2;
    internal const int NUM_NODE_PARAMS = 3;
    internal const int GFXCOORDSHIFT = 8;
    /// <summary>
    /// TILE_SIZE is 1 &lt;&lt; TILE_SHIFT and TILE_MASK is TILE_SIZE - 1. A pixel position p
    /// therefore splits into tile p &gt;&gt; 4 and offset p &amp; 15; for p = 37 that is tile 2,
    /// offset 5.
    /// </summary>
    internal const int TILE_SIZE = 16;
    internal const int TILE_SHIFT = 4;
    /// <summary>
    /// Size of a touch icon button. checkButtons tests the 43 × 25 box from the button's top-left
    /// corner, and drawButtons shifts a mirrored icon right by the width.
    /// </summary>
    internal const int ICON_BUTTON_W = 43;
    internal const int ICON_BUTTON_H = 25;
    internal const int ICON_BUTTON_EDGE = 4;
    internal const int TILE_MASK = 15;
    internal const int MINIMAP_SIZE = 8;
    /// <summary>
    /// COORD2TILE equals GFXCOORDSHIFT + TILE_SHIFT (8 + 4). A coordinate carrying 8 fraction bits
    /// becomes a tile index in one shift: 9472 &gt;&gt; 12 is 2, the same as (9472 &gt;&gt; 8)
    /// &gt;&gt; 4.
    /// </summary>
    internal const int COORD2TILE = 12;
    internal const int SCRIPTCOORDSHIFT = 8;
    internal const int DEATH_DROP = 20224;
    internal const int MAP_MAX_X_SIZE = 56;
    internal const int MAP_MAX_Y_SIZE = 40;
    internal const int BGD_MAX_X_SIZE = 32;
    internal const int BGD_MAX_Y_SIZE = 32;
    internal const int MAX_NUM_OBJS = 64;
    internal const int MAX_NUM_BUCKETS = 24;
    internal const int BUCKET_SMOKE = 21;
    internal const int BUCKET_DEATHDROP = 22;
    internal const int BUCKET_SHIFT = 2;
    internal const int BUCKET_MASK = 3;
    internal const int NUM_TILES = 208;
    internal const int CARRY_HEIGHT_DARWIN = 5120;
    internal const int CARRY_OFFSET_DARWIN = 0;
    internal const int CARRY_HEIGHT_OBJ = 3328;
    internal const int CARRY_OFFSET_OBJ = 768;
    internal const int CARRY_SNAP = 768;
    internal const int THROW_HEIGHT = 0;
    internal const int THROW_OFFSET = 3072;
    /// <summary>
    /// Offsets into a per-object record of NUM_OBJVARS (31) ints. A new field needs a new offset
    /// and a larger NUM_OBJVARS.
    /// </summary>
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
    internal const int NUM_OBJVARS = 31;
    /// <summary>
    /// Offsets into a per-type property record of NUM_OBJPROPS (7) values.
    /// </summary>
    internal const int OBJPROP_SIZE = 0;
    internal const int OBJPROP_HEIGHT = 1;
    internal const int OBJPROP_DRAW = 2;
    internal const int OBJPROP_GFX = 3;
    internal const int OBJPROP_MAP = 4;
    internal const int OBJPROP_ANIM = 5;
    internal const int OBJPROP_FLAGS = 6;
    internal const int NUM_OBJPROPS = 7;
    /// <summary>
    /// Object flag bits combined in one int; the three composite values below are sums of them.
    /// </summary>
    internal const int OBJFLAG_NONE = 0;
    internal const int OBJFLAG_KILL = 1;
    internal const int OBJFLAG_DONTDEACT = 2;
    internal const int OBJFLAG_FLIP_LOGIC = 4;
    internal const int OBJFLAG_DRAW_ID = 8;
    internal const int OBJFLAG_XFLIP = 32;
    internal const int OBJFLAG_SETUP = 64;
    internal const int OBJFLAG_CAN_BREAK_GLASS = 128;
    internal const int OBJFLAG_USE_ANIMS = 256;
    internal const int OBJFLAG_DARWIN = 512;
    internal const int OBJFLAG_NOCOL = 1024;
    internal const int OBJFLAG_CAN_PICKUP = 2048;
    internal const int OBJFLAG_FIXED = 4096;
    internal const int OBJFLAG_DONTFREEZE = 8192;
    internal const int OBJFLAG_SETTLE = 16384;
    internal const int OBJFLAG_HITWALL = 32768;
    internal const int OBJFLAG_ACTIVATED = 65536;
    internal const int OBJFLAG_ONLYLOCAL = 131072;
    internal const int OBJFLAG_RUN = 262144;
    internal const int OBJFLAG_MOVING = 1048576;
    internal const int OBJFLAG_DONT_CATCH_ME = 8388608;
    internal const int OBJFLAG_STILL_IN_RANGE = 16777216;
    internal const int OBJFLAG_BOUNCED = 33554432;
    internal const int OBJFLAG_KILL_BY_BOMB = 268435456;
    internal const int OBJFLAG_CAN_FALL = 536870912;
    internal const int OBJFLAG_DYING = 1073741824;
    /// <summary>
    /// ONLYLOCAL | DONTFREEZE | NOCOL (131072 + 8192 + 1024).
    /// </summary>
    internal const int OBJFLAG_STD_EFFECT = 140288;
    /// <summary>
    /// CAN_FALL | KILL_BY_BOMB | SETTLE | USE_ANIMS | CAN_BREAK_GLASS | DONTDEACT (536870912 +
    /// 268435456 + 16384 + 256 + 128 + 2).
    /// </summary>
    internal const int OBJFLAG_STD_PERSON = 805323138;
    /// <summary>
    /// CAN_FALL | SETTLE | CAN_PICKUP | USE_ANIMS | CAN_BREAK_GLASS (536870912 + 16384 + 2048 + 256
    /// + 128).
    /// </summary>
    internal const int OBJFLAG_STD_CARRIABLE = 536889728;
    /// <summary>
    /// Object type numbers 0 to 36, with NUM_OBJTYPES one past the last. The LEFT and RIGHT shutter
    /// names take the same values as HORI (8) and HORI_R (9).
    /// </summary>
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
    /// These are aliases onto existing types, not new types. Both fire names are OBJTYPE_FIRE;
    /// VICTIM and DARWIN are OBJTYPE_TWONK; LIFT is OBJTYPE_TELEPORTER; UNSTABLE is
    /// OBJTYPE_CHEMICALS; STICKYBOMB is OBJTYPE_BOMB_STICKY. A switch on type cannot tell an alias
    /// from its target.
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
    /// <summary>
    /// Object state values. Most run from 0 to 20; STATE_DEAD, STATE_DEAD_REMOVAL and
    /// STATE_INACTIVE stand apart at 30, 31 and 32.
    /// </summary>
    internal const int STATE_INACTIVE = 32;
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
    /// <summary>
    /// Global animation sequence numbers, grouped by object family. Within a family, each sequence
    /// is the family's IDLE value plus the matching ANIM_ offset below. For example, TWONK_WALK is
    /// 25 + ANIM_WALK 12 = 37, FIREMAN_CLIMB is 1 + ANIM_CLIMB 19 = 20, and ROBOT_ATTACK is 108 +
    /// ANIM_ATTACK 7 = 115.
    /// </summary>
    internal const int ANIMSEQ_NONE = 0;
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
    /// <summary>
    /// Per-family offsets added to a family's ANIMSEQ_..._IDLE value. The same number means
    /// different things in different families: 1 is USE, SAVED_EXIT, CELEBRATE, BOUNCE, PRESSED,
    /// OPENING or PUT_OUT, and 19 is RUN_OFF_EDGE for a screeb but CLIMB for a funzee.
    /// </summary>
    internal const int ANIM_IDLE = 0;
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
    internal const int ANIMCMD_END = -1;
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
    /// <summary>
    /// Animation flag bits, one per power of two from 1 to 128.
    /// </summary>
    internal const int ANIMFLAG_NONE = 0;
    internal const int ANIMFLAG_XFLIP = 1;
    internal const int ANIMFLAG_BEHIND = 2;
    internal const int ANIMFLAG_FREEZE_MOVEMENT = 4;
    internal const int ANIMFLAG_TRIGGER = 8;
    internal const int ANIMFLAG_DEATH_REMOVAL = 16;
    internal const int ANIMFLAG_SMOKE_TRAIL = 32;
    internal const int ANIMFLAG_EXPLOSION = 64;
    internal const int ANIMFLAG_INVISIBLE = 128;
    /// <summary>
    /// Script opcodes, numbered from 100 upward with some numbers unassigned.
    /// </summary>
    internal const int SPT_END = 100;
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
    /// <summary>
    /// Event bits, each a distinct power of two, so several can share one mask.
    /// </summary>
    internal const int EVENT_NEVER = 1;
    internal const int EVENT_TIMER = 2;
    internal const int EVENT_IDGROUPKILLED = 4;
    internal const int EVENT_READOVERLAY = 8;
    internal const int EVENT_VMARKER = 16;
    internal const int EVENT_VMARKER_LOW = 32;
    internal const int EVENT_CAMERAHALT = 64;
    internal const int EVENT_WAITFOR = 128;
    internal const int EVENT_KEYPRESS = 256;
    internal const int GMODE_RUNNING = 0;
    internal const int GMODE_FLYBY = 1;
    internal const int GMODE_OVERLAY = 2;
    internal const int GMODE_WON = 3;
    internal const int GMODE_FAILED = 4;
    internal const int GMODE_USERQUIT = 5;
    internal const int CAM_NORMAL = 0;
    internal const int CAM_SLOW = 1;
    internal const int CAM_FAST = 2;
    internal const int CAM_CONSTANT = 3;
    internal const int CAM_LOOKAROUND = 4;
    /// <summary>
    /// Compass directions on a 256-step circle, with 32 steps per eighth of a turn. East is a
    /// quarter turn (64) from north and south is half a turn (128).
    /// </summary>
    internal const int N = 0;
    internal const int NE = 32;
    internal const int E = 64;
    internal const int SE = 96;
    internal const int S = 128;
    internal const int SW = 160;
    internal const int W = 192;
    internal const int NW = 224;
    /// <summary>
    /// Durations handed to vibrate, which passes them on only when the vibration option is 1.
    /// </summary>
    internal const int VIBRATE_SHORT = 300;
    internal const int VIBRATE_LONG = 800;
    /// <summary>
    /// Medal thresholds. Rollbacks and time must stay at or under their limit (gold: 0 rollbacks,
    /// 120 for time), while points must reach theirs (1000 gold, 500 silver, 250 bronze). The
    /// bronze limit of 999999999 is one no real count reaches.
    /// </summary>
    internal const int TARGET_ROLLBACK_GOLD = 0;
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
    /// Tile property bits combined in one int per tile.
    /// </summary>
    internal const int TILEPROP_SOLID = 1;
    internal const int TILEPROP_DUMMY = 2;
    internal const int TILEPROP_POLE = 4;
    internal const int TILEPROP_FLOOR = 8;
    internal const int TILEPROP_CLIMABLE = 16;
    internal const int TILEPROP_WOOD = 32;
    internal const int TILEPROP_GLASS = 64;
    internal const int TILEPROP_ICE = 128;
    internal const int TILEPROP_SAFETY = 256;
    internal const int TILEPROP_TRAMPOLINE = 512;
    internal const int TILEPROP_BOUNCER = 1024;
    internal const int TILEPROP_CRACKABLE = 2048;
    internal const int TILEPROP_NOTONMINIMAP = 4096;
    internal const int TILEPROP_OBSCURE1 = 16384;
    internal const int TILEPROP_OBSCURE2 = 32768;
    /// <summary>
    /// Offsets into a platform record of PLATFORM_DATA_SIZE (7) ints, for up to MAX_NUM_PLATFORMS
    /// records.
    /// </summary>
    internal const int PLATFORM_TYPE = 0;
    internal const int PLATFORM_X = 1;
    internal const int PLATFORM_Y = 2;
    internal const int PLATFORM_XS = 3;
    internal const int PLATFORM_YS = 4;
    internal const int PLATFORM_COUNT = 5;
    internal const int PLATFORM_TIMER = 6;
    internal const int PLATFORM_DATA_SIZE = 7;
    internal const int MAX_NUM_PLATFORMS = 16;
    /// <summary>
    /// Offsets into a level parameter record of NUM_LEV_PARAMS (14) values.
    /// </summary>
    internal const int LEV_MAP = 0;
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
    /// <summary>
    /// Game flag bits. GFLAG_SCRIPT_ERROR is -32768, which as an int sets bit 15 and every bit
    /// above it. It therefore overlaps any other flag placed at bit 16 or higher.
    /// </summary>
    internal const int GFLAG_PAUSED = 1;
    internal const int GFLAG_DISABLE_PLAYER = 2;
    internal const int GFLAG_DISABLE_EVERYTHING = 4;
    internal const int GFLAG_PLAYER_SEEN = 8;
    internal const int GFLAG_SHAKE_SCREEN = 16;
    internal const int GFLAG_DARWIN_EXITING = 32;
    internal const int GFLAG_DISABLE_THROWING = 64;
    internal const int GFLAG_DISABLE_AIMING = 128;
    internal const int GFLAG_DISABLE_AIM_EXITING = 256;
    internal const int GFLAG_DISABLE_AIM_UPDOWN = 512;
    internal const int GFLAG_DISABLE_ROLLBACK = 1024;
    internal const int GFLAG_KILL_STENOGRAPHER = 2048;
    internal const int GFLAG_REWIND_TUTORIAL = 4096;
    internal const int GFLAG_CUTSCENE_MODE = 16384;
    internal const int GFLAG_SCRIPT_ERROR = -32768;
    internal const int QUITYPE_NONE = 0;
    internal const int QUITYPE_DIED = 1;
    internal const int QUITYPE_WON = 2;
    internal const int QUITYPE_COMPLETE = 3;
    internal const int QUITYPE_FIREMAN_DIED = 4;
    internal const int QUITYPE_VICTIM_DIED = 5;
    internal const int MAX_NUM_TASKS = 9;
    /// <summary>
    /// Offsets into a task record of NUM_TASKVARS (12) ints: a condition count, a call and a frag
    /// value, then three group, message and all triples.
    /// </summary>
    internal const int TASK_NUM_CONDITIONS = 0;
    internal const int TASK_CALL = 1;
    internal const int TASK_FRAG = 2;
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
    internal const int MSGTYPE_ANY = 0;
    internal const int MSGTYPE_ALL = 1;
    /// <summary>
    /// Message bits. They are declared out of numeric order, but each is a distinct power of two.
    /// MSG_OUT_OF_TIME, like GFLAG_SCRIPT_ERROR, is -32768, with every bit from 15 up set.
    /// </summary>
    internal const int MSG_NONE = 0;
    internal const int MSG_DEATH = 1;
    internal const int MSG_OBJ_PICKED_UP = 8;
    internal const int MSG_OBJ_DROPPED = 16;
    internal const int MSG_REGION0 = 256;
    internal const int MSG_REGION1 = 512;
    internal const int MSG_REGION2 = 1024;
    internal const int MSG_OUT_OF_TIME = -32768;
    internal const int MSG_CONTROL_FOCUS = 2;
    internal const int MSG_PICKUP_DARWIN = 4;
    internal const int MSG_ENTER_AIM_MODE = 32;
    internal const int MSG_DARWIN_EXIT = 64;
    internal const int MSG_CONTROL_SPECIAL = 128;
    internal const int MSG_ROLLBACK_OCCURS = 2048;
    internal const int MSG_DARWIN_THROWN = 4096;
    internal const int MSG_DARWIN_KILLED = 8192;
    internal const int MSG_OBJ_THROWN = 16384;
    internal const int NODE_NORMAL = 0;
    internal const int NODE_EXITPATH = 1;
    internal const int NODE_PINGPONG = 2;
    internal const int NODE_MESSAGE = 4;
    internal const int NODE_EVENT1 = 8;
    internal const int NODE_EVENT2 = 16;
    internal const int NODE_EVENT3 = 32;
    internal const int NODE_EVENT4 = 64;
    internal const int NODE_EVENT5 = 128;
    /// <summary>
    /// EVENT1 through EVENT5 together: 8 + 16 + 32 + 64 + 128.
    /// </summary>
    internal const int NODE_ALL_EVENTS = 248;
    internal const int NODE_FLAG_REMAP = 20;
    internal const int PARALLAX_SCALE = 384;
    /// <summary>
    /// 0xFFFFFF. paint clears the screen to this behind the demo message on the exit screen.
    /// </summary>
    internal const int SCROLL_BAR_COL = 16777215;
    internal const int MENU_AUTO_SCROLL = 12;
    internal const int NUM_RLE_CHANNELS = 3;
    internal const int INACTIVE_BORDER = 76800;
    internal const int MAX_MOVEMENT = 2048;
    internal const int MAX_NUM_WORDWRAPS = 3;
    internal const int MAX_CAM_SPEED = 32;
    internal const int MAX_CAM_ACCEL = 4;
    internal const int CAMSPEED = 4;
    internal const int SCRIPT_STACK_SIZE = 8;
    internal const int SCRIPT_JUMPQUEUE_SIZE = 16;
    internal const int MAX_NUM_GROUPS = 16;
    internal const int MAX_NUM_GOALS = 3;
    internal const int MAX_NUM_REGIONS = 3;
    internal const int MAX_NUM_COL_LOOPS = 10;
    internal const int SHAKE_VAL = 2;
    internal const int BLAST_RANGE = 1000;
    internal const int BLAST_DAMAGE = 4000;
    internal const int NUM_STAT_LINES = 7;
    internal const int STAMP_ANIM_LENGTH = 8;
    internal const int OVERLAY_PAUSETIME = 500;
    internal const int CAPTION_HIGH = 1;
    internal const int CAPTION_MIDSCREEN = 2;
    internal const int CAPTION_LOW = 4;
    internal const int CAPTION_PANEL = 8;
    internal const int CAPTION_CONTINUE = 16;
    internal const int NUM_TEST_LEVELS = 16;
    internal const int GRAVITY = 128;
    internal const int JUMP_SPEED = -768;
    internal const int FIREMAN_WALK_SPEED = 1024;
    internal const int FIREMAN_WALK_ACCEL = 128;
    internal const int FIREMAN_WALK_DECEL = 256;
    internal const int VICTIM_WALK_SPEED = 256;
    internal const int FUNZEE_CLIMB_SPEED = 512;
    internal const int ROBOT_PATROL_SPEED = 256;
    internal const int ROBOT_ATTACK_SPEED = 768;
    internal const int HAZARD_SURGE_SPEED = 512;
    internal const int PILLOW_THRESHOLD_SPEED = 1280;
    internal const int PILLOW_REFLECT_SPEED = 768;
    internal const int MAX_Y_SPEED = 3840;
    internal const int COLLISION_WIDTH = 1024;
    internal const int DEATH_SPEED = 2000;
    internal const int EXTINGUISHER_RANGE_SQR = 2000;
    internal const int ARROW_TIME = 16;
    internal const int MIN_THROW_ANGLE = 0;
    internal const int MAX_THROW_ANGLE = 96;
    internal const int QUIT_TIME = 83;
    internal const int MAX_NUM_ROLLBACKS = 5;
    internal const int SIZE_ROLLBACK_BUFFERS = 2048;
    internal const int DONT_CATCH_TIME = 40;
    internal const int MINI_SCROLL_SPEED = 2;
    internal const int LOOK_SCROLL_SPEED = 4;
    internal const int REPLACE_BLOCK = 0;
    internal const int CRUMBLE_TIME = 16;
    internal const int BLOCK_FALL_TIME = 20;
    internal const int RUNOFF_TIME_1 = 7;
    internal const int RUNOFF_TIME_2 = 16;
    internal const int COLLISION_BLOCK = 31;
    internal const int PAD_RESET_TIME = 32;
    internal const int DONT_CLIMB_TIME = 6;
    internal const int BONUS_MINE_SCORE = 500;
    internal const int BONUS_COIN_SCORE = 50;
    internal const int BONUS_COIN_INCREMENT = 10;
    internal const int NUM_REWIND_TUTORIALS = 4;
    internal const int TRAJECTORY_MAX = 80;
    internal const int TRAJECTORY_EXTRA = 48;
    internal const int TRAJECTORY_SPEED = 2;
    internal const int THROW_OK = 0;
    internal const int THROW_LANDED = 1;
    internal const int THROW_CAUGHT = 4;
    internal const int THROW_ACTION_EVENT = 5;
    internal const int THROW_STUCK_WALL = 6;
    internal const int THROW_FELL_TOO_FAR = 8;
    internal const int THROW_BURNED = 9;
    internal const int FIREMAN_HEIGHT = 20;
    /// <summary>
    /// A separate group from the sequence offsets above. It reuses the ANIM_ prefix and the values
    /// 0 to 4, and ANIM_REVERSE is a 16 bit that can be added to one of them.
    /// </summary>
    internal const int ANIM_NONE = 0;
    internal const int ANIM_LINEAR = 1;
    internal const int ANIM_ACCEL = 2;
    internal const int ANIM_DECEL = 3;
    internal const int ANIM_SMOOTH = 4;
    internal const int ANIM_REVERSE = 16;
    /// <summary>
    /// Ids of strings looked up through dictionary; babble_num_strings is one past the last id.
    /// </summary>
    public const int TXT_LANGUAGE = 0;
    public const int TXT_SELECT = 1;
    public const int TXT_EXIT = 2;
    public const int TXT_BACK = 3;
    public const int TXT_CONTINUE = 4;
    public const int TXT_RETRY = 5;
    public const int TXT_BUY = 6;
    public const int TXT_NO = 7;
    public const int TXT_YES = 8;
    public const int TXT_PAUSE = 9;
    public const int TXT_AIM = 10;
    public const int TXT_CANCEL_AIM = 11;
    public const int TXT_THROW = 12;
    public const int TXT_LOADING = 13;
    public const int TXT_GAMESUSPENDED = 14;
    public const int TXT_DEMO = 15;
    public const int TXT_MAIN_MENU = 16;
    public const int TXT_PLAY = 17;
    public const int TXT_PROFILE = 18;
    public const int TXT_OPTIONS = 19;
    public const int TXT_HELP = 20;
    public const int TXT_ROLLBACK = 21;
    public const int TXT_RESTART = 22;
    public const int TXT_QUIT_ISLAND = 23;
    public const int TXT_QUIT_MENU = 24;
    public const int TXT_ABOUT = 25;
    public const int TXT_BUYMORE = 26;
    public const int TXT_BUYGAME = 27;
    public const int TXT_EXIT_GAME = 28;
    public const int TXT_SOUNDS = 29;
    public const int TXT_ENABLE_SOUND = 30;
    public const int TXT_SOUND_ON = 31;
    public const int TXT_SOUND_OFF = 32;
    public const int TXT_ENABLE_VIBRATION = 33;
    public const int TXT_VIBRATION_ON = 34;
    public const int TXT_VIBRATION_OFF = 35;
    public const int TXT_CONFIRM_RESET = 36;
    public const int TXT_CONFIRMEXIT = 37;
    public const int TXT_GAME_WAS_RESET = 38;
    public const int TXT_ARE_YOU_SURE = 39;
    public const int TXT_CON_BUYMORE = 40;
    public const int TXT_DEMO_MESSAGE = 41;
    public const int TXT_DEMO_MESSAGE2 = 42;
    public const int TXT_ABOUT_TEXT = 43;
    public const int TXT_CREDITS_TEXT = 44;
    public const int TXT_ABOUT_URL = 45;
    public const int TXT_TUTORIAL = 46;
    public const int TXT_VIBRATION = 47;
    public const int TXT_DIFFICULTY = 48;
    public const int TXT_RESET = 49;
    public const int TXT_CREDITS = 50;
    public const int TXT_HTITLE_0 = 51;
    public const int TXT_HTITLE_1 = 52;
    public const int TXT_HTITLE_2 = 53;
    public const int TXT_HTITLE_3 = 54;
    public const int TXT_HTITLE_4 = 55;
    public const int TXT_HTITLE_5 = 56;
    public const int TXT_HTITLE_6 = 57;
    public const int TXT_HELP_0 = 58;
    public const int TXT_HELP_1 = 59;
    public const int TXT_HELP_2 = 60;
    public const int TXT_HELP_2_MORE = 61;
    public const int TXT_HELP_2_FULL = 62;
    public const int TXT_HELP_2_END = 63;
    public const int TXT_HELP_3 = 64;
    public const int TXT_HELP_4 = 65;
    public const int TXT_HELP_5 = 66;
    public const int TXT_HELP_6 = 67;
    public const int TXT_HELP_6B = 68;
    public const int TXT_FIGHT = 69;
    public const int TXT_DISTRICT_LOCKED = 70;
    public const int TXT_DISTRICT_LOCKED_DEMO = 71;
    public const int TXT_CONGRATULATIONS = 72;
    public const int TXT_CONGRATS_2 = 73;
    public const int TXT_DARWINS_LEFT_1 = 74;
    public const int TXT_DARWINS_LEFT_X = 75;
    public const int TXT_TUTORIAL_COMPLETE = 76;
    public const int TXT_MISSION_COMPLETE = 77;
    public const int TXT_TIME_UP = 78;
    public const int TXT_LEVEL_FAILED = 79;
    public const int TXT_ROLLBACKSUSED = 80;
    public const int TXT_TIME_TAKEN = 81;
    public const int TXT_POINTS_SCORED = 82;
    public const int TXT_WON_ROSETTE = 83;
    public const int TXT_WON_BRONZE = 84;
    public const int TXT_WON_SILVER = 85;
    public const int TXT_WON_GOLD = 86;
    public const int TXT_REWIND_SECONDS = 87;
    public const int TXT_REWIND_NOW = 88;
    public const int TXT_LEVEL = 89;
    public const int TXT_DISTRICT_TRAINING = 90;
    public const int TXT_DISTRICT_PIMLICO = 91;
    public const int TXT_DISTRICT_RESEARCH = 92;
    public const int TXT_DISTRICT_ARMY = 93;
    public const int TXT_DISTRICT_BLIMPY = 94;
    public const int TXT_DISTRICT_DEATHTRAP = 95;
    public const int TXT_TRAINING_00 = 96;
    public const int TXT_TRAINING_01 = 97;
    public const int TXT_TRAINING_02 = 98;
    public const int TXT_TRAINING_03 = 99;
    public const int TXT_TRAINING_04 = 100;
    public const int TXT_TRAINING_05 = 101;
    public const int TXT_TRAINING_06 = 102;
    public const int TXT_TRAINING_07 = 103;
    public const int TXT_TRAINING_08 = 104;
    public const int TXT_TRAINING_09 = 105;
    public const int TXT_PIMLICO_01 = 106;
    public const int TXT_PIMLICO_02 = 107;
    public const int TXT_PIMLICO_03 = 108;
    public const int TXT_PIMLICO_04 = 109;
    public const int TXT_PIMLICO_05 = 110;
    public const int TXT_PIMLICO_06 = 111;
    public const int TXT_PIMLICO_07 = 112;
    public const int TXT_PIMLICO_08 = 113;
    public const int TXT_PIMLICO_09 = 114;
    public const int TXT_PIMLICO_10 = 115;
    public const int TXT_PIMLICO_11 = 116;
    public const int TXT_PIMLICO_12 = 117;
    public const int TXT_RESEARCH_01 = 118;
    public const int TXT_RESEARCH_02 = 119;
    public const int TXT_RESEARCH_03 = 120;
    public const int TXT_RESEARCH_04 = 121;
    public const int TXT_RESEARCH_05 = 122;
    public const int TXT_RESEARCH_06 = 123;
    public const int TXT_RESEARCH_07 = 124;
    public const int TXT_RESEARCH_08 = 125;
    public const int TXT_RESEARCH_09 = 126;
    public const int TXT_RESEARCH_10 = 127;
    public const int TXT_ARMY_01 = 128;
    public const int TXT_ARMY_02 = 129;
    public const int TXT_ARMY_03 = 130;
    public const int TXT_ARMY_04 = 131;
    public const int TXT_ARMY_05 = 132;
    public const int TXT_ARMY_06 = 133;
    public const int TXT_ARMY_07 = 134;
    public const int TXT_ARMY_08 = 135;
    public const int TXT_ARMY_09 = 136;
    public const int TXT_ARMY_10 = 137;
    public const int TXT_ARMY_11 = 138;
    public const int TXT_BLIMPY_01 = 139;
    public const int TXT_BLIMPY_02 = 140;
    public const int TXT_BLIMPY_03 = 141;
    public const int TXT_BLIMPY_04 = 142;
    public const int TXT_BLIMPY_05 = 143;
    public const int TXT_BLIMPY_06 = 144;
    public const int TXT_BLIMPY_07 = 145;
    public const int TXT_BLIMPY_08 = 146;
    public const int TXT_BLIMPY_09 = 147;
    public const int TXT_DEATHTRAP_01 = 148;
    public const int TXT_DEATHTRAP_02 = 149;
    public const int TXT_DEATHTRAP_03 = 150;
    public const int TXT_DEATHTRAP_04 = 151;
    public const int TXT_DEATHTRAP_05 = 152;
    public const int TXT_DEATHTRAP_06 = 153;
    public const int TXT_DEATHTRAP_07 = 154;
    public const int TXT_DEATHTRAP_08 = 155;
    public const int TXT_DEATHTRAP_09 = 156;
    public const int TXT_DEATHTRAP_10 = 157;
    public const int TXT_DEATHTRAP_11 = 158;
    public const int TXT_DEATHTRAP_12 = 159;
    public const int TXT_DEATHTRAP_13 = 160;
    public const int TXT_PRESS_0 = 161;
    public const int TXT_PRESS_RSK = 162;
    public const int TXT_PRESS_HASH = 163;
    public const int TXT_HOY = 164;
    public const int TXT_NNGH = 165;
    public const int TXT_GOTCHA = 166;
    public const int TXT_CRABCAKES = 167;
    public const int TXT_WOO = 168;
    public const int TXT_MSN_1_1_TIP_00 = 169;
    public const int TXT_MSN_1_1_TIP_00A = 170;
    public const int TXT_MSN_1_1_TIP_01 = 171;
    public const int TXT_MSN_1_1_TIP_02 = 172;
    public const int TXT_MSN_1_1_TIP_03 = 173;
    public const int TXT_MSN_1_1_TIP_04A = 174;
    public const int TXT_MSN_1_1_TIP_04B = 175;
    public const int TXT_MSN_1_1_TIP_04C = 176;
    public const int TXT_MSN_1_1_TIP_04D = 177;
    public const int TXT_MSN_1_1_TIP_05 = 178;
    public const int TXT_MSN_1_1_TIP_05B = 179;
    public const int TXT_MSN_1_1_TIP_05A = 180;
    public const int TXT_MSN_1_1_TIP_06 = 181;
    public const int TXT_MSN_1_1_TIP_06A = 182;
    public const int TXT_MSN_1_1_TIP_06B = 183;
    public const int TXT_MSN_1_1_TIP_07 = 184;
    public const int TXT_MSN_1_1_TIP_07B = 185;
    public const int TXT_MSN_1_1_TIP_07C = 186;
    public const int TXT_MSN_1_1_TIP_08 = 187;
    public const int TXT_MSN_1_1_TIP_08A = 188;
    public const int TXT_MSN_1_1_TIP_09 = 189;
    public const int TXT_MSN_1_1_TIP_09A = 190;
    public const int TXT_MSN_1_1_TIP_10 = 191;
    public const int TXT_MSN_1_1_TIP_11 = 192;
    public const int TXT_MSN_1_1_TIP_12 = 193;
    public const int TXT_MSN_1_1_TIP_13 = 194;
    public const int TXT_MSN_1_1_TIP_13A = 195;
    public const int TXT_MSN_1_2_TIP_00 = 196;
    public const int TXT_MSN_1_3_TIP_00 = 197;
    public const int TXT_MSN_1_3_TIP_01 = 198;
    public const int TXT_MSN_1_3_TIP_02 = 199;
    public const int TXT_MSN_1_3_TIP_03 = 200;
    public const int TXT_MSN_1_3_TIP_04 = 201;
    public const int TXT_MSN_1_5_TIP_00 = 202;
    public const int TXT_MSN_1_5_TIP_01 = 203;
    public const int TXT_MSN_1_5_TIP_02 = 204;
    public const int TXT_MSN_1_5_TIP_03 = 205;
    public const int TXT_MSN_1_5_TIP_04 = 206;
    public const int TXT_MSN_1_5_TIP_05 = 207;
    public const int TXT_MSN_1_5_TIP_06 = 208;
    public const int TXT_MSN_2_1_TIP_00 = 209;
    public const int TXT_MSN_2_1_TIP_01 = 210;
    public const int TXT_MSN_2_1_TIP_02 = 211;
    public const int TXT_MSN_2_1_TIP_03 = 212;
    public const int TXT_MSN_2_1_TIP_04 = 213;
    public const int TXT_MSN_2_1_TIP_05 = 214;
    public const int TXT_MSN_2_3_TIP_00 = 215;
    public const int TXT_MSN_2_3_TIP_01 = 216;
    public const int TXT_MSN_2_3_TIP_02 = 217;
    public const int TXT_MSN_2_3_TIP_03 = 218;
    public const int TXT_MSN_2_3_TIP_04 = 219;
    public const int TXT_MSN_2_3_TIP_05 = 220;
    public const int TXT_MSN_2_7_TIP_00 = 221;
    public const int TXT_MSN_2_7_TIP_00A = 222;
    public const int TXT_MSN_2_7_TIP_01 = 223;
    public const int TXT_MSN_2_7_TIP_01A = 224;
    public const int TXT_MSN_2_7_TIP_02 = 225;
    public const int TXT_MSN_3_1_TIP_00 = 226;
    public const int TXT_MSN_3_1_TIP_01 = 227;
    public const int TXT_MSN_3_1_TIP_02 = 228;
    public const int TXT_MSN_3_1_TIP_03 = 229;
    public const int TXT_MSN_3_1_TIP_04 = 230;
    public const int TXT_MSN_3_1_TIP_05 = 231;
    public const int TXT_MSN_3_1_TIP_06 = 232;
    public const int TXT_MSN_3_2_TIP_00 = 233;
    public const int TXT_MSN_3_2_TIP_01 = 234;
    public const int TXT_MSN_3_2_TIP_02 = 235;
    public const int TXT_MSN_3_2_TIP_03 = 236;
    public const int TXT_MSN_3_2_TIP_04 = 237;
    public const int TXT_MSN_3_2_TIP_05 = 238;
    public const int TXT_MSN_3_2_TIP_06 = 239;
    public const int TXT_MSN_3_2_TIP_07 = 240;
    public const int TXT_MSN_3_2_TIP_08 = 241;
    public const int TXT_MSN_3_2_TIP_09 = 242;
    public const int TXT_MSN_3_2_TIP_10 = 243;
    public const int TXT_MSN_3_2_TIP_11 = 244;
    public const int TXT_MSN_3_2_TIP_12 = 245;
    public const int TXT_MSN_3_2_TIP_13 = 246;
    public const int TXT_MSN_3_5_TIP_00 = 247;
    public const int TXT_MSN_3_5_TIP_01 = 248;
    public const int TXT_MSN_3_5_TIP_02 = 249;
    public const int TXT_MSN_3_5_TIP_03 = 250;
    public const int TXT_MSN_3_5_TIP_04 = 251;
    public const int TXT_MSN_3_5_TIP_05 = 252;
    public const int TXT_MSN_3_5_TIP_07 = 253;
    public const int TXT_MSN_3_5_TIP_08 = 254;
    public const int TXT_MSN_3_5_TIP_09 = 255;
    public const int TXT_MSN_4_1_TIP_00 = 256;
    public const int TXT_MSN_4_1_TIP_01 = 257;
    public const int TXT_MSN_4_1_TIP_02 = 258;
    public const int TXT_MSN_4_1_TIP_03 = 259;
    public const int TXT_MSN_4_1_TIP_04 = 260;
    public const int TXT_MSN_4_1_TIP_05 = 261;
    public const int TXT_MSN_4_1_TIP_06 = 262;
    public const int TXT_MSN_4_1_TIP_07 = 263;
    public const int TXT_MSN_4_1_TIP_08 = 264;
    public const int TXT_MSN_4_1_TIP_09 = 265;
    public const int TXT_MSN_4_1_TIP_10 = 266;
    public const int TXT_MSN_4_1_TIP_11 = 267;
    public const int TXT_MSN_4_1_TIP_12 = 268;
    public const int TXT_MSN_4_1_TIP_13 = 269;
    public const int TXT_MSN_4_1_TIP_14 = 270;
    public const int TXT_MSN_4_1_TIP_15 = 271;
    public const int TXT_MSN_4_1_TIP_16 = 272;
    public const int TXT_MSN_5_1_TIP_00 = 273;
    public const int TXT_MSN_5_1_TIP_01 = 274;
    public const int TXT_MSN_5_1_TIP_02 = 275;
    public const int TXT_MSN_5_3_TIP_00 = 276;
    public const int TXT_MSN_5_3_TIP_00B = 277;
    public const int TXT_MSN_5_3_TIP_01 = 278;
    public const int TXT_MSN_5_3_TIP_02 = 279;
    public const int TXT_MSN_5_3_TIP_03 = 280;
    public const int TXT_MSN_5_3_TIP_04 = 281;
    public const int TXT_TUTOR_CONTROLS_00 = 282;
    public const int TXT_TUTOR_CONTROLS_01 = 283;
    public const int TXT_TUTOR_CONTROLS_02 = 284;
    public const int TXT_TUTOR_CONTROLS_03 = 285;
    public const int TXT_TUTOR_CONTROLS_04 = 286;
    public const int TXT_TUTOR_CONTROLS_05 = 287;
    public const int TXT_TUTOR_CONTROLS_06 = 288;
    public const int TXT_TUTOR_CONTROLS_07 = 289;
    public const int TXT_TUTOR_CONTROLS_08 = 290;
    public const int TXT_TUTOR_CONTROLS_09 = 291;
    public const int TXT_TUTOR_CONTROLS_10 = 292;
    public const int TXT_TUTOR_CONTROLS_11 = 293;
    public const int TXT_TUTOR_CONTROLS_12 = 294;
    public const int TXT_TUTOR_CONTROLS_13 = 295;
    public const int TXT_TUTOR_CONTROLS_14 = 296;
    public const int TXT_TUTOR_CONTROLS_15 = 297;
    public const int TXT_TUTOR_CONTROLS_16 = 298;
    public const int TXT_TUTOR_CONTROLS_17 = 299;
    public const int TXT_TUTOR_CONTROLS_18 = 300;
    public const int TXT_TUTOR_CONTROLS_19 = 301;
    public const int TXT_TUTOR_CONTROLS_20 = 302;
    public const int TXT_TUTOR_CONTROLS_21 = 303;
    public const int TXT_TUTOR_CONTROLS_22 = 304;
    public const int TXT_TUTOR_CONTROLS_23 = 305;
    public const int TXT_TUTOR_CONTROLS_24 = 306;
    public const int TXT_TUTOR_CONTROLS_25 = 307;
    public const int TXT_TUTOR_REWIND_1 = 308;
    public const int TXT_TUTOR_REWIND_2 = 309;
    public const int TXT_TUTOR_REWIND_3 = 310;
    public const int TXT_TUTOR_REWIND_4 = 311;
    public const int TXT_MSN_5_9_TIP_00 = 312;
    public const int TXT_MSN_5_9_TIP_01 = 313;
    public const int TXT_MSN_5_9_TIP_02 = 314;
    public const int TXT_MSN_5_9_TIP_03 = 315;
    public const int TXT_MSN_5_9_TIP_04 = 316;
    public const int TXT_MSN_1_8_TIP_00 = 317;
    public const int TXT_MSN_1_8_TIP_01 = 318;
    public const int TXT_MSN_1_8_TIP_02 = 319;
    public const int TXT_MSN_1_8_TIP_03 = 320;
    public const int TXT_MSN_2_12_TIP_00 = 321;
    public const int TXT_MSN_2_12_TIP_01 = 322;
    public const int TXT_MSN_3_10_TIP_00 = 323;
    public const int TXT_MSN_4_11_TIP_00 = 324;
    public const int TXT_MSN_4_11_TIP_01 = 325;
    public const int TXT_MSN_6_13_TIP_00 = 326;
    public const int TXT_MSN_6_13_TIP_01 = 327;
    public const int TXT_PANIC_42_01 = 328;
    public const int TXT_PANIC_42_02 = 329;
    public const int TXT_PANIC_42_02b = 330;
    public const int TXT_PANIC_42_03 = 331;
    public const int TXT_PANIC_39_01 = 332;
    public const int TXT_PANIC_39_02 = 333;
    public const int TXT_PANIC_39_03 = 334;
    public const int TXT_PANIC_70_02 = 335;
    public const int TXT_PANIC_53_02 = 336;
    public const int TXT_PANIC_22_01 = 337;
    public const int TXT_PANIC_22_02 = 338;
    public const int TXT_PANIC_22_02b = 339;
    public const int TXT_PANIC_22_03 = 340;
    public const int TXT_DANGER_WARNING_01 = 341;
    public const int TXT_DANGER_WARNING_02 = 342;
    public const int TXT_LEGALS_INTRO = 343;
    public const int TXT_MSN_1_1_TIP_08B = 344;
    public const int TXT_MSN_1_1_TIP_08C = 345;
    public const int TXT_TUTOR_CONTROLS_15a = 346;
    public const int TXT_UNLOCK_LEVELS = 347;
    public const int TXT_UNLOCK_DISTRICT = 348;
    public const int TXT_LEVEND_ALREADYROSETTE = 349;
    public const int TXT_LEVEND_ALREADYBRONZE = 350;
    public const int TXT_LEVEND_ALREADYSILVER = 351;
    public const int TXT_LEVEND_ALREADYGOLD = 352;
    public const int TXT_LEVEND_LESSON = 353;
    public const int TXT_LEVEND_PUZZLE = 354;
    public const int TXT_LEVEND_PANIC = 355;
    public const int TXT_LEVEND_PUZZLE_01 = 356;
    public const int TXT_LEVEND_PUZZLE_02 = 357;
    public const int TXT_LEVEND_BONUS = 358;
    public const int TXT_LEVEND_BONUS_01 = 359;
    public const int TXT_LEVEND_BONUS_02 = 360;
    public const int TXT_LEVEND_DANGER = 361;
    public const int TXT_LEVEND_DANGER_A = 362;
    public const int TXT_LEVEND_DANGER_B = 363;
    public const int TXT_LEVEND_DANGER_01 = 364;
    public const int TXT_LEVEND_DANGER_02 = 365;
    public const int TXT_BONUS_COMPLETE = 366;
    public const int TXT_LEVEND_BONUS_03 = 367;
    public const int TXT_LEVEND_BONUS_04 = 368;
    public const int TXT_LEVEND_PANIC_COMPLETE = 369;
    public const int TXT_LEVEND_PANIC_01 = 370;
    public const int TXT_LEVEND_FAILED_01 = 371;
    public const int TXT_SELECT_DISTRICT = 372;
    public const int TXT_SELECT_PUZZLE = 373;
    public const int TXT_CHANGE_LANGUAGE = 374;
    public const int TXT_FULL_SCREEN = 375;
    public const int TXT_VOLUME_MUSIC = 376;
    public const int TXT_VOLUME_SOUND = 377;
    public const int TXT_LOOK_AROUND = 378;
    public const int TXT_DISTRICT_INTRO = 379;
    public const int TXT_CONGRATS_3 = 380;
    public const int TXT_CONGRATS_4 = 381;
    public const int babble_num_strings = 382;
    /// <summary>
    /// Asset ids in the resource file opened by BoxImage.initialise, with NUMBER_OF_ASSETS one past
    /// the last. Each font takes two ids, an IMG_ entry and an HF_ entry.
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
    public const short NUMBER_OF_ASSETS = 182;
    public const int FILE_SIZE_OF_I = 479119;
    public const bool SEGMENTEDIFILE = false;
    public const int SEGMENT_SIZE = -1;
    /// <summary>
    /// Frame counts for each image asset.
    /// </summary>
    public const short IMG_FONT_SMALL_total_elements = 123;
    public const short IMG_FONT_LARGE_total_elements = 95;
    public const short IMG_FONT_OOGIE_total_elements = 110;
    public const short IMG_ARROWS_total_elements = 4;
    public const short IMG_BACKGROUND_00_total_elements = 64;
    public const short IMG_BACKGROUND_01_total_elements = 64;
    public const short IMG_BACKGROUND_02_total_elements = 64;
    public const short IMG_BACKGROUND_03_total_elements = 64;
    public const short IMG_BACKGROUND_04_total_elements = 64;
    public const short IMG_BACKGROUND_05_total_elements = 64;
    public const short IMG_BACKGROUND_06_total_elements = 20;
    public const short IMG_BACKGROUND_07_total_elements = 30;
    public const short IMG_GENERIC_TILES_total_elements = 96;
    public const short IMG_BLOCKS_00_total_elements = 20;
    public const short IMG_BLOCKS_01_total_elements = 20;
    public const short IMG_BLOCKS_02_total_elements = 20;
    public const short IMG_BLOCKS_03_total_elements = 20;
    public const short IMG_BLOCKS_04_total_elements = 20;
    public const short IMG_BLOCKS_05_total_elements = 20;
    public const short IMG_FLOORS_00_total_elements = 4;
    public const short IMG_FLOORS_01_total_elements = 4;
    public const short IMG_FLOORS_02_total_elements = 4;
    public const short IMG_FLOORS_03_total_elements = 4;
    public const short IMG_FLOORS_04_total_elements = 4;
    public const short IMG_FLOORS_05_total_elements = 4;
    public const short IMG_LADDERS_00_total_elements = 3;
    public const short IMG_LADDERS_01_total_elements = 3;
    public const short IMG_LADDERS_02_total_elements = 3;
    public const short IMG_LADDERS_03_total_elements = 3;
    public const short IMG_LADDERS_04_total_elements = 3;
    public const short IMG_LADDERS_05_total_elements = 3;
    public const short IMG_FIREMAN_total_elements = 61;
    public const short IMG_TWONK_total_elements = 66;
    public const short IMG_SCREEB_total_elements = 66;
    public const short IMG_FUNZEE_total_elements = 66;
    public const short IMG_ELECTROCUTED_total_elements = 1;
    public const short IMG_BURNED_total_elements = 8;
    public const short IMG_FIRE_total_elements = 30;
    public const short IMG_EXTINGUISHER_total_elements = 9;
    public const short IMG_DOOR_total_elements = 11;
    public const short IMG_DOORKEY_total_elements = 11;
    public const short IMG_EXIT_total_elements = 6;
    public const short IMG_WATER_total_elements = 5;
    public const short IMG_FLAMES_total_elements = 5;
    public const short IMG_ROBOT_total_elements = 11;
    public const short IMG_BOMB_total_elements = 3;
    public const short IMG_STICKY_BOMB_total_elements = 4;
    public const short IMG_CHEMICALS_total_elements = 13;
    public const short IMG_MATTRESS_total_elements = 3;
    public const short IMG_PILLOW_total_elements = 3;
    public const short IMG_SWITCHES_total_elements = 8;
    public const short IMG_SHUTTER_HORI_total_elements = 4;
    public const short IMG_SHUTTER_HORI_R_total_elements = 4;
    public const short IMG_SHUTTER_VERT_total_elements = 4;
    public const short IMG_ELEVATOR_total_elements = 6;
    public const short IMG_MINE_total_elements = 2;
    public const short IMG_EXPLOSION_total_elements = 7;
    public const short IMG_EXPLOSION_SMALL_total_elements = 3;
    public const short IMG_SMOKE_SPHERE_total_elements = 10;
    public const short IMG_IMPACT_total_elements = 2;
    public const short IMG_GLASS_total_elements = 4;
    public const short IMG_GLASS_SMALL_total_elements = 4;
    public const short IMG_CONCRETE_total_elements = 3;
    public const short IMG_WOOD_total_elements = 3;
    public const short IMG_WOOD_SMALL_total_elements = 2;
    public const short IMG_BOMB_FUSE_total_elements = 2;
    public const short IMG_BOMB_NUMBERS_total_elements = 10;
    public const short IMG_FEATHER_total_elements = 3;
    public const short IMG_POINTER_total_elements = 4;
    public const short IMG_PACHINKO_total_elements = 1;
    public const short IMG_COIN_total_elements = 12;
    public const short IMG_WEE_SKULL_total_elements = 2;
    public const short IMG_WEE_SMILEY_total_elements = 2;
    public const short IMG_LOOK_AROUND_total_elements = 5;
    public const short IMG_SWITCH_LETTERS_total_elements = 26;
    public const short IMG_TOUCH_ICONS_total_elements = 33;
    public const short IMG_TOUCH_ARROW_total_elements = 1;
    public const short IMG_TOUCH_ARC_total_elements = 1;
    public const short IMG_TOUCH_CIRCLES_total_elements = 2;
    public const short IMG_TOUCH_BUBBLE_total_elements = 10;
    public const short IMG_MAP_TILES_total_elements = 16;
    public const short IMG_MAP_BOMB_total_elements = 1;
    public const short IMG_MAP_CHEMICALS_total_elements = 1;
    public const short IMG_MAP_DOOR_total_elements = 1;
    public const short IMG_MAP_ELEVATOR_total_elements = 1;
    public const short IMG_MAP_EXTINGUISHER_total_elements = 1;
    public const short IMG_MAP_FIRE_total_elements = 1;
    public const short IMG_MAP_FIREDUDE_total_elements = 1;
    public const short IMG_MAP_FUNZEE_total_elements = 1;
    public const short IMG_MAP_HORI_SHUTTER_total_elements = 2;
    public const short IMG_MAP_KEY_total_elements = 1;
    public const short IMG_MAP_MATTRESS_total_elements = 1;
    public const short IMG_MAP_PILLOW_total_elements = 1;
    public const short IMG_MAP_ROBOT_total_elements = 1;
    public const short IMG_MAP_SCREEB_total_elements = 1;
    public const short IMG_MAP_STICKY_BOMB_total_elements = 1;
    public const short IMG_MAP_SWITCH_BLUE_total_elements = 1;
    public const short IMG_MAP_SWITCH_GREEN_total_elements = 1;
    public const short IMG_MAP_SWITCH_PURPLE_total_elements = 1;
    public const short IMG_MAP_SWITCH_RED_total_elements = 1;
    public const short IMG_MAP_TWONK_total_elements = 1;
    public const short IMG_MAP_VERT_SHUTTER_total_elements = 2;
    public const short IMG_MAP_EXIT_total_elements = 1;
    public const short IMG_MAP_MINE_total_elements = 1;
    public const short IMG_MAP_COIN_total_elements = 1;
    public const short IMG_MAP_PACHINKO_total_elements = 1;
    public const short IMG_RB_ARROW_total_elements = 1;
    public const short IMG_RB_CLOCK_total_elements = 1;
    public const short IMG_RB_BARS_total_elements = 2;
    public const short IMG_RB_DEATH_total_elements = 4;
    public const short IMG_ARMYBASE_total_elements = 1;
    public const short IMG_ARMYBASE_FLAGS_total_elements = 5;
    public const short IMG_TRAINING_CAMP_total_elements = 1;
    public const short IMG_LIGHTS_BLUE_total_elements = 1;
    public const short IMG_LIGHTS_RED_total_elements = 1;
    public const short IMG_DEATHTRAP_total_elements = 1;
    public const short IMG_BLIMPYS_total_elements = 1;
    public const short IMG_RESEARCH_total_elements = 1;
    public const short IMG_RADAR_total_elements = 7;
    public const short IMG_PIMLICO_total_elements = 1;
    public const short IMG_BUILD_O_total_elements = 1;
    public const short IMG_BUILD_Y_total_elements = 1;
    public const short IMG_TREE_total_elements = 1;
    public const short IMG_SPIKE_total_elements = 1;
    public const short IMG_STARS_total_elements = 2;
    public const short IMG_SELECT_DUDE_total_elements = 4;
    public const short IMG_LEVEL_ARMY_total_elements = 5;
    public const short IMG_LEVEL_BLIMPYS_total_elements = 5;
    public const short IMG_LEVEL_DEATHTRAP_total_elements = 5;
    public const short IMG_LEVEL_PIMLICO_total_elements = 5;
    public const short IMG_LEVEL_RESEARCH_total_elements = 5;
    public const short IMG_LEVEL_TRAINING_total_elements = 2;
    public const short IMG_LEVEL_TUTORIAL_total_elements = 1;
    public const short IMG_LEVEL_BONUS_total_elements = 1;
    public const short IMG_LEVEL_DANGER_total_elements = 2;
    public const short IMG_MEDAL_BRONZE_total_elements = 7;
    public const short IMG_MEDAL_SILVER_total_elements = 7;
    public const short IMG_MEDAL_GOLD_total_elements = 7;
    public const short IMG_ROSETTE_total_elements = 5;
    public const short IMG_PANICROOM_total_elements = 2;
    public const short IMG_LOCKED_total_elements = 1;
    public const short IMG_MEDAL_ICONS_total_elements = 4;
    public const short IMG_SHIPS_total_elements = 4;
    public const short IMG_BUOYS_total_elements = 2;
    public const short IMG_DOLPHIN_total_elements = 14;
    public const short IMG_FURNITURE_total_elements = 18;
    public const short IMG_HELI_total_elements = 4;
    public const short IMG_BUTTON_MENU_total_elements = 2;
    public const short IMG_BUTTON_TICK_total_elements = 2;
    public const short IMG_BUTTON_CROSS_total_elements = 2;
    public const short IMG_BUTTON_PLAY_total_elements = 2;
    public const short IMG_BUTTON_PAUSE_total_elements = 2;
    public const short IMG_BUTTON_LOOK_total_elements = 2;
    public const short IMG_BUTTON_REWIND_total_elements = 2;
    /// <summary>
    /// Largest gap in ms between two pointer presses for pointerPressed to set bDoubleTap.
    /// </summary>
    internal const int DOUBLE_TAP_TIME = 500;
    /// <summary>
    /// Icon button ids. They index iconButtons, buttonState, buttonX and buttonY, each
    /// NUM_ICON_BUTTONS long.
    /// </summary>
    internal const int ICON_TICK = 0;
    internal const int ICON_CROSS = 1;
    internal const int ICON_PLAY = 2;
    internal const int ICON_PAUSE = 3;
    internal const int ICON_LOOK = 4;
    internal const int ICON_REWIND = 5;
    internal const int ICON_FORWARD = 6;
    internal const int NUM_ICON_BUTTONS = 7;
    /// <summary>
    /// buttonState bits. SHOWING is set by showButton; DEPRESSED and CLICKED are rebuilt by
    /// checkButtons every frame. BUTTON_FLIPPED is not a state bit: it appears only in iconButtons
    /// entries, above the low 8 bits that hold a GFX id.
    /// </summary>
    internal const int BUTTON_SHOWING = 1;
    internal const int BUTTON_DEPRESSED = 2;
    internal const int BUTTON_CLICKED = 4;
    internal const int BUTTON_FLIPPED = 1048576;

    // ========================================

    static internal bool bUnlockAll = false;
    static internal bool bRewindCheat = false;
    static internal bool bViewEnding = false;

    /// <summary>
    /// Set whenever softkeys or states change so that a redraw is due; paint clears it at the start
    /// of each draw.
    /// </summary>
    internal static bool refresh = true;

    /// <summary>
    /// Written by keyPressed and keyReleased between frames, and copied into keys once per frame by
    /// UpdateKeys.
    /// </summary>
    internal static int keyspressed = 0;   // keys being currently pressed
    /// <summary>
    /// True while the keys that made a double tap are still held; UpdateKeys keeps GKEY_DOUBLETAP
    /// in keys until they change.
    /// </summary>
    internal static bool dtap_hold = false;

    private static bool qa_enabled = false;
    /// <summary>
    /// soft1 and soft2 hold the TXT id of each softkey label, or -1 for none. paint recomputes
    /// soft_ypos from the label font on every draw.
    /// </summary>
    internal static int soft1 = -1, soft2 = -1, soft_ypos = 0, soft_col = 0xffffff;

    /// <summary>
    /// demomode and buymore_exit decide the exit screen's timing and which softkeys it offers.
    /// </summary>
    internal static bool demomode = false;
    internal static bool buymore_menu = false, buymore_exit = false;
    /// <summary>
    /// Locale reported by BoxALApplication.checkForceLocale in loadAppProperties.
    /// </summary>
    internal static int langSelect = 0;

    internal static bool game_running = false;
    /// <summary>
    /// threadFrame recomputes this every frame as timeInMillis() minus pause_time, so time spent
    /// suspended is left out.
    /// </summary>
    internal static long time_current = 1; //*** Must NEVER be 0 ***

    /// <summary>
    /// 0 while running. applicationSuspend sets it to 1, and threadFrame returns it to 0 on the
    /// first tap afterwards. paint draws the suspend screen only when it is exactly 1.
    /// </summary>
    internal static int suspended = 0;

    /// <summary>
    /// savedata holds NUM_SDS option and best-score slots; level_state and level_score hold one
    /// entry per level. SD_Save writes them in that order.
    /// </summary>
    internal static int[] savedata = new int[NUM_SDS];
    internal static int[] level_state = new int[MAX_LEVELS];
    internal static int[] level_score = new int[MAX_LEVELS];
    /// <summary>
    /// Loading progress from 0 to 256, computed as items done &lt;&lt; 8 divided by the total, and
    /// drawn by Game.DrawLoadScreen.
    /// </summary>
    internal static int bar = 0;
    internal static int cheat_rec = 0;
    internal static int cheat_flags = 0;
    internal static int numlangs = 0;
    
    /// <summary>
    /// gImage is the logo bitmap, null when unloaded or when loading failed. logoW and logoH are
    /// its size, used to centre it.
    /// </summary>
    internal Image gImage;
    internal int logoW, logoH;
    /// <summary>
    /// Splash picture, built in startup step 1 and dropped when the init state is released.
    /// </summary>
    internal BoxImage iSplash;
    internal static bool loadmessage = false;

    internal static int dont_check_hide_notify = 0;
    internal static int music_playing = -1;

    /// <summary>
    /// game_state drives threadFrame. gsCounter is a step counter within the current state:
    /// gameState_Init resets it to 0, and the init and load-game states use it to spread work
    /// across frames.
    /// </summary>
    internal static int game_state;
    internal static int gsCounter;
    /// <summary>
    /// display_state selects the paint branch. It usually changes with game_state, but also changes
    /// on its own, as when the logo gives way to the splash.
    /// </summary>
    internal static int display_state;
    /// <summary>
    /// Subsystem objects created in startup step 1; Island, Game and GamePlay are also reached
    /// through static calls.
    /// </summary>
    internal static Menus menus;
    internal static Game game;
    internal static GamePlay gameplay;
    internal static Effects fx;
    internal static Island island;
    /// <summary>
    /// Drawable size, copied from the base class in the constructor; the midpoints are halved by
    /// integer division.
    /// </summary>
    internal static int canvas_height;
    internal static int canvas_width;
    internal static int canvas_midx;
    internal static int canvas_midy;
    /// <summary>
    /// Timestamp for the current timed screen: when the logo appeared during init, or when the exit
    /// screen was entered.
    /// </summary>
    internal static long checkTime;
    internal static bool bCheatLocks;
    /// <summary>
    /// keys holds inputs held this frame. dbkeys holds those newly pressed this frame, plus softkey
    /// taps and double taps. UpdateKeys sets both.
    /// </summary>
    internal static int keys;
    internal static int dbkeys;
    /// <summary>
    /// Latched by softKeyPressed, folded into dbkeys by the next UpdateKeys, then cleared, so each
    /// tap yields one frame of GKEY_SOFT1 or GKEY_SOFT2.
    /// </summary>
    internal static bool SoftKey1_pressed;
    internal static bool SoftKey2_pressed;
    /// <summary>
    /// Time and key set of the last new key press, used for double-tap detection in UpdateKeys.
    /// </summary>
    internal static long dtap_lasttime;
    internal static int dtap_lastkeys;
    /// <summary>
    /// Pixel widths of the rendered softkey labels, or 0 when a label is absent. They right-align
    /// the second label and size both tap areas.
    /// </summary>
    internal static int soft1_w;
    internal static int soft2_w;
    /// <summary>
    /// jad_vendor, jad_name and jad_version are filled from MIDlet properties by loadAppProperties.
    /// </summary>
    internal static string jad_vendor;
    internal static string jad_name;
    internal static string jad_version;
    internal static string jad_democode;
    internal static string moregamestr;
    internal static string buymore_url;
    internal static string debugLoad;
    /// <summary>
    /// Milliseconds between the last two frames' time_current values, with suspended time excluded.
    /// </summary>
    internal static int time_taken;
    /// <summary>
    /// pause_starttime marks when the app was suspended. pause_time sums every suspended span and
    /// is subtracted from the clock.
    /// </summary>
    internal static long pause_starttime;
    internal static long pause_time;
    internal static short splashnum;
    internal static long starttime;
    /// <summary>
    /// Counters for the startup graphics loader: nextitem counts loaded items, and numtoload is the
    /// total requested by InitLoader. The load-game state reuses numtoload with gsCounter as its
    /// counter.
    /// </summary>
    internal static int nextitem;
    internal static int numtoload;
    internal static int[] langset;
    /// <summary>
    /// Label glyph data built from the dictionary strings by SetSoftkeyTags; null when the key has
    /// no label.
    /// </summary>
    internal sbyte[] soft1_str = null;
    internal sbyte[] soft2_str = null;
    private int draw_co = 0;


	//=================================
	// CONSTRUCTOR
	//=================================
    public GoGoRescue()
    {
        // Takes the base class's drawable size once; later code reads these statics instead of
        // asking again.
        canvas_width = renderableWidth;
        canvas_height = renderableHeight;
        canvas_midx = (canvas_width / 2);
        canvas_midy = (canvas_height / 2);
        // Sets up BoxImage's screen and cull area before anything draws.
        BoxImage.initScreenArea(canvas_width, canvas_height);
        BoxImage.resetCullArea();

        // Starts at the first init step, before the logo is shown, with no suspended time counted.
        game_state = GAMESTATE_INIT;
        gsCounter = 0;
        display_state = DISPLAY_INIT;
        pause_time = 0;

        bCheatLocks = false;
    }

    /// <summary>
    /// Palette ids consumed once by cacheTheGamePals; the array is set to null after use.
    /// </summary>
    internal static sbyte[] gamePalettes = new sbyte[] {
        0, 2, 4, 5, 6, 7, 8, 12, 17, 31, 32
    };

    /// <summary>
    /// Fetches each listed palette through BoxImage.get_palette and then drops the list. It
    /// therefore works only once per run: every later call, such as the one at the start of each
    /// level load, returns at the null check.
    /// </summary>
    internal static void cacheTheGamePals()
    {
        DebugOut(RTDEPACK, "cacheTheGamePals");
        if (gamePalettes == null) {
            return;
        }

        keep_file_open = true;
        for (int i = 0; i < gamePalettes.Length; i++)
        {
            BoxImage.get_palette(gamePalettes[i], 256, 256, 256, 256, -1, 0);
        }
        
        gamePalettes = null;
    }

        /////////////////////////
        // MAIN GAME FRAME MANAGER
        public override void threadFrame()
        {
            // Input runs first so every state below sees this frame's keys. checkButtons runs
            // before any state logic, so buttonClicked calls made this frame find the CLICKED bits
            // it set, and icon buttons get first claim on a tap.
            UpdateKeys();
            checkButtons();

            // While suspended nothing advances; the frame only waits for a tap anywhere on the
            // screen.
            if (suspended > 0)
            {
                if (pointTapped(0, 0, canvas_width, canvas_height)) {
                    // The span since applicationSuspend is added to pause_time, so the game clock
                    // resumes where it stopped instead of jumping ahead.
                    pause_time += timeInMillis() - pause_starttime;
                    suspended = 0;
                    // Puts back the softkey labels that applicationSuspend saved and hid.
                    SetSoftkeyTags(old_soft1, old_soft2, -1);
                    refresh = true;
                }
                return;
            }

            // time_current is wall time minus all suspended time. After 2000 ms spent suspended, a
            // wall time of 50000 gives 48000; time_taken is the gap from the previous frame's
            // value.
            long oldtime = time_current;
            time_current = timeInMillis() - pause_time;
            time_taken = (int)(time_current - oldtime);
            // Called every frame so a looping tune can be restarted when its length runs out.
            CheckMusicLoop();

            switch (game_state)
            {
                case GAMESTATE_INIT:
                    {
            /////////////////////
            // INITIALISATION
            switch( gsCounter )
            {
            // Step 0 opens the resource file, shows the logo, and starts the timer for its minimum
            // display time.
            case 0:
                BoxImage.initialise("/res.dat");
                loadLogo();
                display_state = DISPLAY_LOGO;
                checkTime = timeInMillis();
                keep_file_open = true;
                break;
            ///////////////////////////////////////
            // Image sizes not ready before this point!
            case 1:
                // Step 1 runs on the frame after step 0 opened the resources. It also prepares the
                // splash so it is ready when step 2 switches to it.
                menus = new Menus(this);
                island = new Island(this);
								game = new Game(this);
								gameplay = new GamePlay(this);
								fx = new Effects(this);
                iSplash = BoxImage.createBoxImage(IMG_SPLASH1);
                iSplash.finalise();
                break;
            // Step 2 holds. The decrement cancels the increment at the end of the switch, so this
            // step repeats each frame until TIME_INTRO_MINIMUM (4000 ms) has passed since step 0
            // or a select key is newly pressed. Then the logo is freed and the splash is shown.
            case 2:
                long time2 = timeInMillis();
                if ((time2 - checkTime >= TIME_INTRO_MINIMUM) || ((dbkeys & GKEY_SELECT) != 0))
                {
                    unloadLogo();
                    display_state = DISPLAY_SPLASH1;
                    checkTime = time2;
                }
                else
                {
                    gsCounter--;
                }
                break;
            ///////////////
            // app-specific inits 
            case 3:
                // Step 3 reads the properties first. SD_Init then writes defaults and SD_Load
                // overwrites them with any saved data, so defaults survive only where nothing was
                // read.
                loadAppProperties();
                SD_Init();
                SD_Load();
                break;
            case 4:
                Game.InitApp();
                break;
            case 5:
                // Step 5 loads the sounds, marks the game as not running, and has InitLoader count
                // the menu graphics that the default step will load.
                InitSound();
								// Grants the all-levels cheat on every start.
								cheat_flags = CHEAT_ALLLEVELS;
                game_running = false;
                refresh = true;
                suspended = 0;
                InitLoader();
                break;

            ///////////////////////////////////////
            // needed to initalise the small and medium fonts
            case 6:
                // Steps 6 to 9 initialise one font each, one per frame.
                Game.InitFont1();
                break;
            case 7:
                Game.InitFont2();
                break;
            case 8:
                Game.InitFont3();
                break;
            case 9:	// large font
                Game.InitFont4();
                break;

            ///////////////
            // load graphics
            default:
                // Steps 10 and up load one graphic per frame. With numtoload at 40, bar after the
                // tenth item is (10 << 8) / 40 = 64, a quarter of 256.
                Game.LoadNextGFX();
                nextitem++;
                bar = ((nextitem<<8) / numtoload);
                // Once all graphics are loaded the state moves to the menus, which releases the
                // init state's logo and splash.
                if( nextitem >= numtoload )
                {
                    diskill();
                    setGameState( GAMESTATE_MENUS );
                    keep_file_open = false;
                    diskill();
                }
                break;
            }
            // Every init step advances by one per frame; step 2 undoes this to wait.
            gsCounter++;
                        break;
}
            ///////////////////////////////////////
            // WAIT FOR LOGO SCREEN TO DISAPPEAR
            case GAMESTATE_EXIT:
				// Exit screen: normally the app exits 4000 ms after entry. In demo mode without
				// buymore_exit, the first 4000 ms show the demo message and the logo follows until
				// 8000 ms.
				long time3 = timeInMillis();
						if( (time3 - checkTime >= 4000) )
						{
							if( demomode && !buymore_exit )
							{
								if( (time3 - checkTime >= 8000) ) exitRequested();
							}
							else
							{
								exitRequested();
							}
						}
						
						// Only the demo and buy-more exits offer softkeys here; SOFT1 opens
						// buymore_url and exits.
						if( demomode || buymore_exit )
						{
							if ((dbkeys & GKEY_SOFT1) != 0)
							{
								launchBrowserURL( buymore_url );
								exitRequested();
							}
							if ((dbkeys & GKEY_SOFT2) != 0)
							{
								// In the demo case, a SOFT2 press before 4000 ms moves checkTime
								// back so the message phase ends at once. For example, entered at
								// 10000 and pressed at 11000, checkTime becomes 7000 and the 8000
								// ms exit comes at 15000. A press after the message phase exits.
								if( demomode && !buymore_exit )
								{
									if( time3 - checkTime < 4000 ) {
										checkTime = time3 - 4000;
									} else {
										exitRequested();
									}
								}
								else
								{
									exitRequested();
								}
							}
						}
						break;
						
					// Opens the purchase link and exits on the same frame.
					case GAMESTATE_GO_URL:
								launchBrowserURL( buymore_url );
								exitRequested();
						break;

            /////////////////////////////////////
            // BABBLE MENUS
            case GAMESTATE_MENUS:
            // The pause menu is run by the same menu code as the front-end menus; paint draws the
            // game under it.
            case GAMESTATE_GAMEPAUSED:
						menus.menuUpdate();
                break;
            
            /////////////////////////////////////
            // ISLAND GAMESTATE
            case GAMESTATE_ISLAND:
                Island.Process();
                break;   
            
            /////////////////////////////////////
            // LOAD GAME GAMESTATE
            case GAMESTATE_LOADGAME:
            {
                // Level loading, spread across frames by gsCounter.
                switch (gsCounter)
                {
                // Step 0 caches palettes (this does work only on the first load), clears earlier
                // graphic requests and reads the map array.
                case 0:
                    {
                        cacheTheGamePals();
                        keep_file_open = true;
                        Game.ClearRequestedGFX();
                        GamePlay.ReadMapArray();
                        gsCounter++;
                    }
                    break;
                case 1:
                    {
                        // Step 1 stops the music, initialises the level, requests the standard
                        // graphics and unloads any that are no longer wanted. numtoload adds the
                        // current gsCounter (1) to the request count so the counter that follows
                        // can be compared with it directly.
                        StopMusic();
                        GamePlay.InitLevel();
                        Game.RequestListedGFX( Game.standardGFX, 0 );
                        Game.UnloadSurplusGFX();
                        numtoload = gsCounter + Game.CountRequestedGFX();
                        gsCounter++;
                    }
                    break;
                // Later steps load graphics in a loop for up to 100 ms per frame. With 5 requests,
                // numtoload is 6: gsCounter runs from 2 to 6, loading one item per pass, and at 6
                // the level is finished. bar is gsCounter << 8 over numtoload, which gives 128 at
                // gsCounter 3.
                default:
                    {
                        // carry on for as long as we can, but with a limit of 100ms
                        long timestart = timeInMillis();
                        bool loading = true;
                        while (loading)
                        {
                            Game.LoadNextGFX();
                            bar = ((gsCounter << 8)/numtoload);
                            // Finishing runs in this order: the second level init and the level
                            // tune are set up, play starts, and Game.SetGFXbuffers runs only after
                            // keep_file_open is cleared.
                            if (gsCounter >= numtoload)
                            {
                                diskill();
                                GamePlay.InitLevel2();
                                GamePlay.InitLevelTune();
                                setGameState(GAMESTATE_GAME);
                                keep_file_open = false;
                                diskill();
                                Game.SetGFXbuffers();
                                loading = false;
                            }
                            gsCounter++;
                            long t2 = timeInMillis();
                            // The time check comes after the load, so at least one item loads per
                            // frame even when a single item takes longer than 100 ms.
                            if (t2 - timestart > 100) {
                                loading = false;
                            }
                        }
                    }
                    break;
                }
            }
            break;

            ///////////////////////////////////////
            // NORMAL GAME GAMESTATE
            case GAMESTATE_GAME:
                // Gameplay advances one tick per frame.
                GamePlay.Tick();
                break;
            }   // switch (game_state)
        }


        ///////////////////////
        // PAINT HANDLER
        internal override void paint( Graphics g )
        {
            // The static Graphics references are refreshed on each paint once init is over; during
            // init only this class draws.
            if( game_state > GAMESTATE_INIT )
            {
                Game.g = g;
								GamePlay.g = g;
								Menus.g = g;
            }

            // While suspended, only state 1 draws the suspend screen, and nothing else is painted.
            if( suspended > 0 )
            {
                if( suspended == 1 )
                {
                    Game.DrawSuspendScreen();
                }
                return;
            }

            refresh = false;

            switch( display_state )
            {
            case DISPLAY_LOGO	:
                drawLogo(g, false);
                break;
	    // On the demo exit, the first 4000 ms show the demo message wrapped to the screen width
	    // less 10 pixels. After that, and on every other exit, the logo is shown.
	    case DISPLAY_EXIT:
                if (demomode && !buymore_exit)
                {
                    long time2 = timeInMillis();
                    if (time2 - checkTime < 4000)
                    {
                        ClearScr(g, SCROLL_BAR_COL);
                        hfont[getSoftkeyFont()].drawStringWrapped(g, dictionary(TXT_DEMO_MESSAGE2),
                                                                  canvas_midx, canvas_midy, canvas_width-10,
                                                                  3);
                    }
                    else
                    {
                        drawLogo(g, true);
                    }
                }
                else
                {
                    drawLogo(g, true);
                }
                break;
            case DISPLAY_SPLASH1	:
                drawSplash(g);
                break;

            case DISPLAY_LOADING :
                Game.DrawLoadScreen( bar );
                break;
                
            case DISPLAY_MENU	:
	    		menus.menuDraw( g );
                break;

            case DISPLAY_ISLAND	:
                 Island.Draw( g );
                 break;
            case DISPLAY_GAME :
                 GamePlay.Draw();
                 break;
            // The pause display draws the game underneath, then the pause menu over it.
            case DISPLAY_PAUSE :
                GamePlay.Draw();
                menus.menuDraw(g);
                break;

            default				:
                break;
            }

            // Buttons and softkey labels are left off during init.
            if( game_state == GAMESTATE_INIT ) return;

            // draw touch buttons
            drawButtons( g );

            // draw softkey labels
						int font = getSoftkeyFont();

            // The label row sits SOFT_YOFF (31) pixels above the bottom, or SOFT_YOFF_SML (20)
            // with the small font. On a 320-pixel-high canvas in the menus that is y = 289.
            int size = SOFT_YOFF;

            if( font == SMLFONT )
            {
                size = SOFT_YOFF_SML;
            }
            soft_ypos = (canvas_height - size);
						int soft_marg = 2;

						// The left label starts 2 pixels in. The right label is placed so its
						// right edge is 2 pixels from the screen edge, using the width measured by
						// SetSoftkeyTags.
						int x1 = soft_marg, x2 = (canvas_width - soft_marg - soft2_w);
						g.setClip(0,0,canvas_width,canvas_height);

            // A tap inside a label's box, from the label's top down to the screen bottom, counts
            // as that softkey. The tap is consumed here during paint; softKeyPressed only latches
            // a flag, which UpdateKeys turns into GKEY_SOFT1 or GKEY_SOFT2 on the next frame.
            if( soft1 != -1 )
            {
                DrawSoftKey(g, soft1_str, x1, soft_ypos, font, TOPLEFT);
                if (pointTapped(x1, soft_ypos, x1 + soft1_w, canvas_height))
                {
                    softKeyPressed(false);
                }
            }
            if( soft2 != -1 )
            {
                DrawSoftKey(g, soft2_str, x2, soft_ypos, font, TOPLEFT);
                if (pointTapped(x2, soft_ypos, x2 + soft2_w, canvas_height))
                {
                    softKeyPressed(true);
                }
            }
        }

        /// <summary>
        /// Picks the softkey label font from game_state: the small font during play, pause and the
        /// exit screen, and the menu font elsewhere. SetSoftkeyTags measures labels with whichever
        /// font this returns when the labels are set.
        /// </summary>
        internal static int getSoftkeyFont() {
            // use the menu font on the menu screens
            int font = MENUFONT;

            // use the small font in the game, pause and exit screens
						if( game_state == GAMESTATE_GAME || game_state == GAMESTATE_GAMEPAUSED || game_state == GAMESTATE_EXIT )
						{
                font = SMLFONT;
            }

            return font;
        }

		///////////////////////////
		// APP PROPERTIES HANDLING	
		internal virtual void loadAppProperties()
		{
		  // Reads the MIDlet vendor, name and version properties, prefixing the version with "v",
		  // then takes the locale that checkForceLocale reports.
		  jad_vendor = getAppProperty("MIDlet-Vendor");
		  jad_name = getAppProperty("MIDlet-Name");
		  jad_version = "v" + getAppProperty("MIDlet-Version");
										 
          langSelect = BoxALApplication.checkForceLocale();
		}

        /// <summary>
        /// Treats a property as true when its value contains the lowercase text "true" anywhere. So
        /// "true" and "untrue" both return true, while "TRUE" and "yes" return false.
        /// </summary>
        static internal bool getAppPropertyBoolean( string theProperty )
        {
            string matched_str = BoxALApplication.getAppProperty( theProperty );

            if( matched_str.IndexOf("true") >= 0 ) {
                return true;
            }

            return false;
        }


		///////////////////////////
		// LOGO MANAGEMENT
        internal virtual void loadLogo()
        {
            // Any failure while building the logo is swallowed and gImage stays as it was, null
            // after unloadLogo. drawLogo then shows only the background colour.
            try
            {
                BoxImage logo = BoxImage.createBoxImage(IMG_COMPANYLOGO);
                logo.finalise();
								gImage = logo.midpimage[0];
								System.GC.SuppressFinalize(logo);	// gImage outlives logo: its finaliser would dispose the bitmap

                logoW = gImage.getWidth();
                logoH = gImage.getHeight();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Drops the reference only. It is called when step 2 ends the logo wait and again when the
        /// init state is released.
        /// </summary>
        internal virtual void unloadLogo()
        {
            gImage = null;
        }

        /// <summary>
        /// Clears the screen and, if a logo is loaded, centres it. For example, a 100 × 40 logo on
        /// a 240 × 320 screen lands at (70, 140).
        /// </summary>
        internal virtual void drawLogo(Graphics g, bool bExit)
        {
		    ClearScr(g, unchecked((int)0xfff8f8f8));
			
            if (gImage != null)
            {
                g.drawImage(gImage, (canvas_width - logoW)>>1, (canvas_height - logoH)>>1, Graphics.LEFT|Graphics.TOP);
            }
        }


		///////////////////////////////
		// SPLASH SCREENS
        internal virtual void drawSplash(Graphics g)
        {
            // Draws the splash centred, or bottom-anchored when it is taller than the screen. A
            // spinner is drawn over it whose quarter advances on every paint.
            if (iSplash != null)
            {
                ClearScr(g, 0x3b0724);
                // if the height of the splash screen is larger than the screen height, anchor the bottom
                if( canvas_height < iSplash.getHeight() )
                {
                    iSplash.drawimage(g, canvas_midx, canvas_height, BOTTOMCENTRE);
                }
                else
                {
                    iSplash.drawimage(g, canvas_midx, canvas_midy, MIDCENTRE);
                }
            }

            // init_done cycles 0, 1, 2, 3 and back, one step per paint, selecting the spinner
            // quarter.
            init_done++;
            if ( init_done == 4 )
                init_done = 0;

            init_counter_time = timeInMillis();

            drawProgessCircle(g, canvas_width - 24, canvas_height - 24, init_done );

        }

		
        /// <summary>
        /// Draws a 22-pixel light disc, a 20-pixel dark disc one pixel inside it, and an 18-pixel
        /// light 90-degree wedge starting at -q × 90 degrees; each step of q from 0 to 3 moves the
        /// wedge a quarter turn. drawSplash passes x = canvas_width - 24, so on a 240-wide screen
        /// the outer disc covers x 215 to 236.
        /// </summary>
        internal virtual void drawProgessCircle(Graphics g, int x, int y, int q)
	    {
            // Outer light circle
            g.setColor(0xd6d06f);
            g.fillArc(x - 1, y - 1, 22, 22, 0, 360);
            // Inner dark circle
            g.setColor(0x3b0724);
            g.fillArc(x, y, 20, 20, 0, 360);
            // Inner light progress arc
            g.setColor(0xd6d06f);
		    g.fillArc(x + 1, y + 1, 18, 18, -q*90, 90);
	    }

		///////////////////////////////////
		// GAME STATE MANAGEMENT
        internal virtual void setGameState(int newState)
        {
            // Release must run before init, because gameState_Init overwrites game_state. Init
            // also receives the old value, so a state can behave differently depending on where it
            // was entered from.
            gameState_Release(game_state);
            gameState_Init(newState, game_state);
        }

        internal virtual void gameState_Release(int state)
        {
			// Frees what only the outgoing state needs: the island's data, the logo and splash
			// after init, or the menus' resources.
			switch( state )
			{
			case GAMESTATE_ISLAND:
				Island.release();
				break;
            case GAMESTATE_INIT:
				unloadLogo();
				iSplash = null;
				break;
            case GAMESTATE_MENUS:
				menus.menuRelease();
				break;
			default:
				break;
			}
		}

		internal virtual void gameState_Init( int state, int oldstate )
		{
			// Every state entry restarts gsCounter at 0, which the init and load-game steps depend
			// on.
			game_state = state;
			gsCounter = 0;
			
			switch( state )
			{
			case GAMESTATE_MENUS :
				int menustate = MENUSTATE_STANDARD;
				// Menus opened on return from the island use the FROM_ISLAND mode.
				if( oldstate == GAMESTATE_ISLAND ) menustate = MENUSTATE_FROM_ISLAND;
				menus.menuInit(menustate);
				
				display_state = DISPLAY_MENU;
				break;

			case GAMESTATE_ISLAND :
				// The island shows the loading display while it sets up. Island.Init gets 0 when
				// entered from the menus and 1 from anywhere else.
				display_state = DISPLAY_LOADING;
				StopMusic();
                Island.Init( (oldstate==GAMESTATE_MENUS) ? 0 : 1 );
				break;

			case GAMESTATE_LOADGAME :
				// Level loading shows the loading bar from 0 with no softkey labels; threadFrame
				// does the actual work.
				SetSoftkeyTags(-1, -1, -1);
				bar = 0; 
				display_state = DISPLAY_LOADING;
				break;

			case GAMESTATE_GAME :
				menus.remember[Menus.MNU_GAMEPAUSE] = 0;	// the pause menu opens on its first item
				// Play starts with no softkeys, sets up the touch buttons and restarts the music.
				SetSoftkeyTags(-1, -1, -1);
				GamePlay.SetTouchButtons();
				RestartMusic();
				display_state = DISPLAY_GAME;
				break;

			case GAMESTATE_GAMEPAUSED :
				// Music is paused rather than stopped when the pause menu opens.
				SuspendMusic();
				menus.menuInit(MENUSTATE_INGAME_PAUSE);
				display_state = DISPLAY_PAUSE;
				break;

			case GAMESTATE_EXIT :
                // The exit screen reloads the logo that was released at the end of init. It
                // chooses softkey labels from the demo and buy-more flags and starts the timer
                // that threadFrame's exit branch reads.
                loadLogo();
                if( buymore_exit )
                {
                    if(demomode) {    
                        SetSoftkeyTags(TXT_BUY, TXT_EXIT, 0);
                    } else {
                        SetSoftkeyTags(TXT_BUYMORE, TXT_EXIT, 0);
                    }
                }
                else
                {
                    if(demomode)  {
                        SetSoftkeyTags(-1, TXT_EXIT, 0);
                    } else {
                        SetSoftkeyTags(-1, -1, 0);
                    }
                }
                checkTime = timeInMillis();
                display_state = DISPLAY_EXIT;
				break;

			default :
				break;
			}
		}

	    internal virtual void exitRequested()
	    {
		  // Sets the exit state directly rather than through setGameState, so no release or init
		  // code runs. It then asks the midlet to destroy itself and notifies the platform.
		  game_state = GAMESTATE_EXIT;
            dont_check_hide_notify = 3;

            BoxALMidlet.iBoxALMidlet.destroyApp(false);
            notifyDestroyed();
        }

		internal static int lkeys = 0;

		///////////////////////////////////
		// INPUT HANDLING
		internal virtual void UpdateKeys()
		{
			// keys is the held set; dbkeys keeps only bits that were not held last frame. With
			// FIRE held last frame (16) and FIRE plus UP held now (20), dbkeys is 4, just UP.
			keys = keyspressed;
			int k = keyspressed & ~lkeys;
			dbkeys = k;

			lkeys = keyspressed;
			
			// Softkey taps arrive through flags rather than keyspressed. They appear in dbkeys for
			// one frame and never in keys.
			if( SoftKey1_pressed ) { dbkeys |= GKEY_SOFT1; }
			if( SoftKey2_pressed ) { dbkeys |= GKEY_SOFT2; }
			SoftKey1_pressed = SoftKey2_pressed = false;

			// A new press that matches the previous new press within 400 ms is a double tap.
			// dtap_lastkeys is not changed when one is found, so a third quick press of the same
			// keys also counts. Every new press restarts the timer.
			if( k != 0 )
			{
				if( k == dtap_lastkeys &&
					(timeInMillis() - dtap_lasttime < MAX_DOUBLETAP_TIME ) )
				{
					dbkeys |= GKEY_DOUBLETAP;
					dtap_hold = true;
				}
				else
				{
					dtap_lastkeys = k;
				}
				dtap_lasttime = timeInMillis();
			}

			// keys carries GKEY_DOUBLETAP for as long as exactly the double-tapped set stays held.
			// Adding another key, or releasing one, ends the hold.
			if( dtap_hold && (keys == dtap_lastkeys) )
			{
				keys |= GKEY_DOUBLETAP;
			}
			else
			{
				dtap_hold = false;
			}

			// Touch state ages once per frame here, after the keys.
			touchUpdate();
		}

		internal virtual void ResetKeys()
		{
			// Forgets every held key and ends any touch in progress.
			keyspressed = 0;
			touchReset();
		}

		/////////////////////////
		// KEY HANDLING
		protected internal override void keyPressed(int keyCode)
		{
   		    // A digit key sets its own bit, GKEY_0 shifted by the digit, and returns before game
   		    // actions are checked, so a digit never also reports a direction.
   		    if (keyCode >= KEY_NUM0 && keyCode <= KEY_NUM9)
            {
                keyspressed |= (GKEY_0 << (keyCode-KEY_NUM0));
                return;
            }

		    // Opposite directions exclude each other: pressing UP clears DOWN, and so on, so at
		    // most one of each pair is held.
		    switch(gameAction(keyCode))
		    {
		    case UP:
				keyspressed &= ~(GKEY_DOWN);
				keyspressed |= GKEY_UP;
		        break;
		    case DOWN:
				keyspressed &= ~(GKEY_UP);
				keyspressed |= GKEY_DOWN;
		        break;
		    case LEFT:
				keyspressed &= ~(GKEY_RIGHT);
				keyspressed |= GKEY_LEFT;
		        break;
		    case RIGHT:
				keyspressed &= ~(GKEY_LEFT);
				keyspressed |= GKEY_RIGHT;
		        break;
            case FIRE:
                keyspressed |= GKEY_FIRE;
                break;
			case GAME_C:
				keyspressed |= GKEY_GAMEACTION_C;
				break;
		    case GAME_D:
				keyspressed |= GKEY_GAMEACTION_D;
                break;
        	}   
		}

		// KeyReleased
		protected internal override void keyReleased( int keyCode )
		{
   		    // Mirrors keyPressed, clearing only the bit for the released key.
   		    if (keyCode >= KEY_NUM0 && keyCode <= KEY_NUM9)
            {
                keyspressed &= ~(GKEY_0 << (keyCode-KEY_NUM0));
                return;
            }

		    switch(gameAction(keyCode))
		    {
				case UP:
					keyspressed &= ~(GKEY_UP);
					break;
				case DOWN:
					keyspressed &= ~(GKEY_DOWN);
					break;
				case LEFT:
					keyspressed &= ~(GKEY_LEFT);
					break;
				case RIGHT:
					keyspressed &= ~(GKEY_RIGHT);
					break;
	            case FIRE:
					keyspressed &= ~GKEY_FIRE;
					break;
				case GAME_C:
					keyspressed &= (~GKEY_GAMEACTION_C);
					break;
				case GAME_D:
					keyspressed &= (~GKEY_GAMEACTION_D);
					break;
			}
		}

		// Force release of all keys
		internal virtual void releaseAllKeys()
		{
			keyspressed = 0;
		}
		
		/////////////////////////////////////////
		// SOFTKEY HANDLING
		internal override void softKeyPressed( bool is_softkey2 )
		{
				// Only latches a flag; UpdateKeys turns it into a one-frame dbkeys bit.
				if (is_softkey2)
					SoftKey2_pressed = true;
				else
					SoftKey1_pressed = true;
		}

		internal override void softKeyReleased( bool is_softkey2 )
		{
		}

		internal virtual void SetSoftkeyTags(int str1, int str2, int frames)
		{
			// Stores the TXT ids, with -1 meaning no label. Each string is looked up through
			// dictionary, turned into glyph data and measured in the font getSoftkeyFont gives for
			// the current game_state. Labels and widths are reset first, so passing -1 removes a
			// label that was set earlier.
			soft1 = str1;
			soft2 = str2;
			BoxFont hf = hfont[getSoftkeyFont()];
			refresh = true;

			soft1_str = null;
			soft2_str = null;
			soft1_w = 0;
			soft2_w = 0;
			
    		string msg;
			if( str1 != -1 )
			{
				msg = dictionary(str1);
				soft1_str = hf.getFromString(msg);
				soft1_w = hf.getWidth(soft1_str);
		}

			if( str2 != -1 )
			{
				msg = dictionary(str2);
				soft2_str = hf.getFromString(msg);
				soft2_w = hf.getWidth(soft2_str);
			}
		}

        protected internal virtual new void pointerPressed(int button)
        {
            // Starts a touch: the tap and drag positions take the pointer position, and
            // accumulated movement resets to 0.
            bPtrTouching = true;
            dragX = tapX = BoxALApplication.pointerX;
            dragY = tapY = BoxALApplication.pointerY;
            movedX = 0;
            movedY = 0;

            long thisTime = timeInMillis();
            // Two presses no more than DOUBLE_TAP_TIME (500 ms) apart set bDoubleTap; the flag is
            // recomputed on every press.
            bDoubleTap = ((thisTime - tapTime) <= DOUBLE_TAP_TIME);
            tapTime = thisTime;

            tapCount = 2;   // allow two frames for 'tapped' event to be picked up
        }

        // PointerReleased
        protected internal virtual new void pointerReleased(int button)
        {
            // Ends the touch but keeps tapX and tapY. A quick tap can still be claimed by
            // pointTapped until touchUpdate expires it.
            bPtrTouching = false;
            movedX = 0;
            movedY = 0;
        }

        internal virtual void touchReset()
        {
            pointerReleased(0);
        }

        internal virtual void touchUpdate()
        {
            // Counts down the two-frame tap window set by pointerPressed. When it reaches 0 the
            // tap position is cleared, so a tap nobody claims is dropped after two frames.
            if (tapCount > 0)
            {
                tapCount--;
                if (tapCount == 0) tapX = tapY = -1;
            }

            // While touching, movedX and movedY add up the drag since the press, one frame's
            // difference at a time.
            if (bPtrTouching)
            {
                movedX += (BoxALApplication.pointerX - dragX);
                dragX = BoxALApplication.pointerX;
                movedY += (BoxALApplication.pointerY - dragY);
                dragY = BoxALApplication.pointerY;
            }
        }

        internal static bool pointTapped(int left, int top, int right, int bottom)
	    {
		    // Tests the pending tap against a half-open box: left and top included, right and
		    // bottom excluded. A hit clears the tap, so each tap satisfies at most one caller, and
		    // callers that run earlier in a frame win, checkButtons first.
		    if( tapX < 0 || tapY < 0) return false;
		    if( tapX < left ) return false;
		    if( tapX >= right ) return false;
		    if( tapY < top ) return false;
		    if( tapY >= bottom ) return false;
			
		    // Physical tap release - clear tap status
		    tapX = tapY = -1;
		    return true;
        }

        internal static bool pointTouched(int left, int top, int right, int bottom)
	    {
		    // Tests the live pointer against the same half-open box without consuming anything, so
		    // it stays true every frame while the finger rests inside.
		    if( !bPtrTouching ) return false;
		    if( BoxALApplication.pointerX < left ) return false;
		    if( BoxALApplication.pointerX >= right ) return false;
		    if( BoxALApplication.pointerY < top ) return false;
		    if( BoxALApplication.pointerY >= bottom ) return false;

		    return true;
    	}

		////////////////////////
		// TOUCH BUTTONS
		internal static bool bDoubleTap = false;
		internal static int touchOffset = 0;
		internal static bool bPtrTouching = false;

		/// <summary>
		/// tapX and tapY are -1 when no tap is waiting to be claimed.
		/// </summary>
		internal static int tapX = -1, tapY = -1, dragX = -1, dragY = -1, movedX = 0, movedY = 0;
		internal static int tapCount = 0;
		internal static long tapTime = 0;
		internal static int tapKey, touchKey;
        /// <summary>
        /// True when a showing button is held down this frame; checkButtons and clearAllButtons
        /// reset it.
        /// </summary>
        internal static bool buttonHeld = false;

        //////////////////////
        // ICON BUTTONS
		internal static int[] iconButtons =
		{
	GFX_BUTTON_TICK, GFX_BUTTON_CROSS, GFX_BUTTON_PLAY, GFX_BUTTON_PAUSE,
	GFX_BUTTON_LOOK, GFX_BUTTON_REWIND,
    GFX_BUTTON_REWIND | BUTTON_FLIPPED,
		};
		/// <summary>
		/// Per-button state and position; positions are set only by showButton. Each iconButtons
		/// entry above is a GFX id. The forward button's entry adds BUTTON_FLIPPED, reusing the
		/// rewind graphic mirrored.
		/// </summary>
		static internal int[] buttonState = new int[NUM_ICON_BUTTONS] ;
                static internal int[] buttonX = new int[NUM_ICON_BUTTONS];
                static internal int[] buttonY = new int[NUM_ICON_BUTTONS];

        static internal void clearAllButtons()
		{
			// Hides every button by clearing all its state bits, and clears the held flag.
			for( int a=0; a<NUM_ICON_BUTTONS; a++ )
			{
				buttonState[a] = 0;
			}
            buttonHeld = false;
		}
		static internal void clearButton(int id)
		{
			buttonState[id] = 0;
		}

		static internal void showButton(int id, int x, int y)
		{
			// The position is taken only on the call that makes a hidden button show. Later calls
			// while it shows leave x and y unchanged, so moving a button needs clearButton first.
			if( (buttonState[id] & (BUTTON_SHOWING)) == 0 )
			{
    						buttonState[id] = BUTTON_SHOWING;
    						buttonX[id] = x;
    						buttonY[id] = y;
			}
		}

		// a held touch depresses a showing button, a tap on it clicks it (once)
		static internal void checkButtons()
		{
			int x, y, flags;
			buttonHeld = false;
			for( int a=0; a<NUM_ICON_BUTTONS; a++ )
			{
				// DEPRESSED and CLICKED are dropped every frame and rebuilt: a touch inside the 43
				// × 25 box depresses the button, and a pending tap inside it clicks it. A click
				// not collected by buttonClicked during the same frame is gone on the next.
				flags = buttonState[a] & ~(BUTTON_DEPRESSED | BUTTON_CLICKED);
				if( (flags & BUTTON_SHOWING) != 0 )
				{
					x = buttonX[a];
					y = buttonY[a];
					if( pointTouched(x, y, x + ICON_BUTTON_W, y + ICON_BUTTON_H) )
					{
						flags |= BUTTON_DEPRESSED;
						buttonHeld = true;
					}
					// This consumes the tap, so later pointTapped calls in the same frame, such as
					// paint's softkey tests, miss it.
					if( pointTapped(x, y, x + ICON_BUTTON_W, y + ICON_BUTTON_H) )
						flags |= BUTTON_CLICKED;
				}
				buttonState[a] = flags;
			}
		}

		static internal bool buttonClicked(int id)
		{
			// Reports a click once, because the bit is cleared when read.
			if( (buttonState[id] & BUTTON_CLICKED) == 0 ) return false;
			buttonState[id] &= ~BUTTON_CLICKED;
			return true;
		}

		static internal void drawButtons(Graphics g)
		{
			int id, x, y, flags;
			for( int a=0; a<NUM_ICON_BUTTONS; a++ )
			{
				// Frame 1 of both the backdrop and the icon shows the pressed look; frame 0 shows
				// the normal one.
				flags = buttonState[a];
				if( (flags & BUTTON_SHOWING) != 0 )
				{
					x = buttonX[a];
					y = buttonY[a];
					int frame = ( (flags & BUTTON_DEPRESSED) == 0) ? 0 : 1;

					// The low 8 bits give the GFX id. A flipped entry is drawn mirrored with
					// HXFLIP and shifted right by ICON_BUTTON_W.
					id = iconButtons[a] & 0xff;
					int mirror = 0, xoff = 0;
					if( (iconButtons[a] & BUTTON_FLIPPED)!=0 ) { mirror = HXFLIP; xoff = ICON_BUTTON_W; }

					image[GFX_BUTTON_MENU].draw(g, x, y, frame, 0);			// button backdrop
					image[id].draw(g, x + xoff, y, frame, mirror);	// button icon
				}
			}
		}
		
        protected internal override void applicationSuspend()
        {
            // Acts only on the first suspend and only once the menus have been reached, so init
            // and the exit screen are not suspended. It calls diskill, pauses the music, records
            // when the pause began, saves and hides the softkey labels, and clears every key mask
            // so nothing stays held across the pause.
            if( suspended == 0 && game_state >= GAMESTATE_MENUS )
            {
                diskill();

                SuspendMusic();
                suspended = 1;

                pause_starttime = timeInMillis();
                old_soft1 = soft1;
                old_soft2 = soft2;
		        SetSoftkeyTags(-1, -1, 0);
		        keyspressed = dbkeys = keys = 0;
            }
        }

        protected internal override void applicationResume(bool appHadBeenSuspended)
        {
            // Only restarts the music; play stays suspended until threadFrame sees a tap.
            // RestartMusic primes the loop timer rather than playing at once.
            RestartMusic();
        }

        /// <summary>
        /// Softkey ids saved by applicationSuspend and restored by threadFrame on the resuming tap.
        /// </summary>
        internal static int old_soft1, old_soft2;


    internal static void ClearScr(Graphics g, int col)
    {
        // Resets the clip to the full screen before filling, so an earlier clip cannot limit the
        // clear.
        g.setColor(col);
        g.setClip(0, 0, canvas_width, canvas_height);
        g.fillRect(0, 0, canvas_width, canvas_height);
    }

    internal static void InitLoader()
    {
        // Requests the menu graphics and resets the startup loader counters; numtoload then tells
        // the default init step when to stop.
        Game.RequestListedGFX( Menus.menuGFX, 0 );
        bar = 0;
        nextitem = 0;
        numtoload = Game.CountRequestedGFX();
    }

    internal static void InitGraphics()
    {
        // Opens the resource file and initialises all fonts in one call, unlike the
        // one-font-per-frame init steps.
        BoxImage.initialise("/res.dat");
        Game.InitFonts();
    }

    internal static void DrawSoftKey(Graphics g, sbyte[] txt, int xpos, int ypos, int font, int format)
    {
        hfont[font].drawString(g, txt, xpos, ypos, format, false);
    }

    internal static void SD_Init()
    {
        // Allocates one save slot and sets defaults: sound on, language 0, vibration on, and every
        // level unplayed with a score of 0. SD_Load runs next and overwrites whatever it reads.
        allocateSaveSlots(1);

        savedata[SD_SOUND] = 1;
        EnableSound(true);
        savedata[SD_LANGUAGE] = 0;
        savedata[SD_OPT_VIBRATION] = 1;
        initGameLevels();
    }

    internal static void initGameLevels()
    {
        for( int a=0; a<MAX_LEVELS; a++ )
        {
            level_state[a] = LEVELSTATE_UNPLAYED;
            level_score[a] = 0;
        }
    }

    internal static void SD_Load()
    {
		sbyte[] data = null;
		try {
			// Slot 0 is read as NUM_SDS ints, then a state and score pair for each of MAX_LEVELS
			// levels: 219 ints in all. Any exception, including data that runs out early, is
			// swallowed. The entries read so far stay loaded and the rest keep their defaults.
			data = loadData(0);

			if (data != null) {
				int a;
				ByteArrayInputStream bin = new ByteArrayInputStream(data);
				DataInputStream din = new DataInputStream(bin);
				for (a=0 ; a<(NUM_SDS) ; a++)
				{
					savedata[a] = din.readInt();
				}
				for (a=0 ; a<(MAX_LEVELS) ; a++)
				{
					level_state[a] = din.readInt();
					level_score[a] = din.readInt();
				}
			
				DebugOut(RTDEPACK, "!! Data Loaded !!");
				
				try {
				    din.Close();
				} catch (Exception) {}
			}
		} catch ( System.Exception) {
		}

        // Language and sound settings are applied whether or not loading succeeded.
        babdialect = (sbyte)savedata[SD_LANGUAGE];
        EnableSound(savedata[SD_SOUND] > 0);
    }

    internal static void SD_Save()
    {
		// Writes the same 219-int layout that SD_Load reads, so the loops in the two methods must
		// change together.
		ByteArrayOutputStream bout = new ByteArrayOutputStream();
		DataOutputStream dout=new DataOutputStream(bout);
		try {
			int a;
			for (a=0 ; a<NUM_SDS ; a++)
			{
				 dout.writeInt(savedata[a]);
			}
			for (a=0 ; a<MAX_LEVELS ; a++)
			{
				dout.writeInt(level_state[a]);
				dout.writeInt(level_score[a]);
			}
			saveData(0, bout.toByteArray());
		} catch (System.Exception) { 
			return;
		}
		
		try {
		    dout.Close();
		} catch (Exception) {}
	
        DebugOut(RTDEPACK, "!! Data Saved !!");
    }

    public static void InitSound()
    {
        // Loads every entry of Game.soundFiles, telling the loader which ones are music.
        debug("InitSound ");
        loadSounds(Game.soundFiles, Game.soundIsMusic);
    }

    static internal void PlaySFX(int a)
    {
        // Ids at or past the end of Game.soundFiles are ignored; each effect started gets the
        // current effect volume.
        if (a < Game.soundFiles.Length) {
            debug("PlaySFX( " + a + ": " + Game.soundFiles[a] + " )");
			playSound(a);
			setVolume(a, volSound);
        }
    }

    static internal void StopSFX(int a)
    {
        if (a < Game.soundFiles.Length) {
            stopSound(a);
        }
    }

    static internal void PlaySFXrnd(int a, int r)
    {
        // Adds Effects.randRange(r) to the base id, for sounds with numbered variants such as
        // SFX_FOOTSTEP_1 to SFX_FOOTSTEP_7. The result still passes through PlaySFX's bound check.
        PlaySFX(a + Effects.randRange(r));
    }

    internal static void setMusicVolume(int vol)
    {
        // Applies at once to the current tune. With no tune (tuneCurrent is -1) the value is only
        // stored for the next PlayMusic.
        volMusic = vol;
        if (tuneCurrent >= 0) {
            setVolume(tuneCurrent, volMusic);
        }
    }

    internal static void setSoundVolume(int vol)
    {
        // Stored only; PlaySFX applies it to each effect it starts.
        volSound = vol;
    }

    static internal void PlayMusic(int a, bool bLoop)
    {
        debug("PlayMusic( " + a + " )");
        // Records the tune and whether it loops. The soundLength entry is multiplied by 1000 into
        // tuneLength so it can be compared with elapsed milliseconds.
        tuneCurrent = a;
        tuneLoops = bLoop;
        tuneNeedsRestart = false;
        tunePaused = false;
        tuneLength = Game.soundLength[a] * 1000;
        tuneStartTime = timeInMillis();
        stopTune();
        // A positive length plays once and relies on CheckMusicLoop to restart the tune when that
        // time passes. A negative length hands looping to playTune. A length of 0 plays nothing.
        if (tuneLength > 0) {
            playTune(a);
        } else if (tuneLength < 0) {
            playTune(a, bLoop);
        }
        setVolume(a, volMusic);
    }

    static internal void SuspendMusic()
    {
        debug("Suspending Music");
        // Setting tunePaused also stops CheckMusicLoop from scheduling restarts.
        pauseTune();
        tunePaused = true;
    }
    
    static internal void ResumeMusic()
    {
        // Only resumes a tune that SuspendMusic paused.
        if (tunePaused) {
            restartTune();
            tunePaused = false;
            System.Console.WriteLine("ResumeMusic()");
        }
    }

    static internal void RestartMusic()
    {
        // Stops the tune and backdates tuneStartTime so the loop check finds it expired about 500
        // ms from now. With tuneLength 30000 and a current time of 100000, the start becomes
        // 70500; just after 100500 the elapsed time passes 30000, and CheckMusicLoop replays the
        // tune from the start. Only tunes with tuneLoops set and a positive length come back this
        // way.
        stopTune();
        tuneStartTime = timeInMillis() + 500 - tuneLength;
        tunePaused = false;
    }

    internal static void CheckMusicLoop()
    {
        // A restart flagged on an earlier frame is carried out here: the tune replays, and its
        // start time and volume are reset.
        if (tuneNeedsRestart) {
            debug("Restarting tune: " + tuneCurrent);
            stopTune();
            playTune(tuneCurrent);
            tuneStartTime = timeInMillis();
	        setVolume(tuneCurrent, volMusic);
            tuneNeedsRestart = false;
        }
        // Expiry is detected on one frame and acted on the next. Only looping tunes with a
        // positive length that are not paused are watched.
        if (tuneLoops && (tuneCurrent >= 0) && (tuneLength > 0) && !tunePaused)
        {
            long timeNow = timeInMillis();
            if ((timeNow - tuneStartTime) > tuneLength)
            {
                debug("Needs Restart");
                tuneNeedsRestart = true;
            }
        }
    }

    static internal void StopMusic()
    {
        // tuneCurrent -1 marks no tune, so setMusicVolume and the loop check leave it alone.
        stopTune();
        tuneLoops = false;
        tuneNeedsRestart = false;
        tuneCurrent = -1;
    }

    internal static void EnableSound(bool switchon)
    {
        setSoundOn(switchon);
    }

    internal static void KillSounds()
    {
        music_playing = -1;
        StopMusic();
    }

    internal static void EnableVibration(bool switchon)
    {
    }

    internal static void vibrate(int len)
    {
        // Vibrates only when the saved vibration option is exactly 1.
        if (savedata[SD_OPT_VIBRATION] == 1) {
            Vibrate(len);
        }
    }

    internal virtual void LoadLang(int lang)
    {
        // Loads the language strings, then records the locale.
        bab_init("/language", null, lang);
        setTextLanguage(lang);
    }

    internal static void setTextLanguage(int locale)
    {
        curLocale = locale;
    }

    internal static void debug(String str)
    {
        DebugOut(RTDEPACK, str);
    }

    private static int curLocale = 0;
    private static string[][] preload = null;
    private static int first_res = 0;

	private int init_done = 0;
    
    long init_counter_time;


    /// <summary>
    /// image holds one BoxImage per GFX id, and hfont one font per font id.
    /// </summary>
    internal static BoxImage[] image = new BoxImage[NUM_GFXS];
    internal static BoxFont[] hfont = new BoxFont[NUM_FONTS];

    /// <summary>
    /// Music state shared by PlayMusic, RestartMusic, CheckMusicLoop and StopMusic. tuneCurrent is
    /// -1 when no tune is set, tuneLength is in milliseconds, and tuneStartTime marks when the
    /// current play began. Both volumes start at 100.
    /// </summary>
    internal static int tuneCurrent = -1;
    internal static bool tunePaused = false;
    internal static int volMusic = 100;
    internal static int volSound = 100;
    internal static int tuneLength;
    internal static bool tuneLoops;
    internal static bool tuneNeedsRestart;
    internal static long tuneStartTime;

}
