using System;
using static GoGoRescue;

// Shared game services: the graphics loader, fonts, sound tables, the
// loading / suspend / menu backdrop screens and the object tables.
public class Game
{
	// Pass the parent

	internal Game (GoGoRescue parent)
	{
		// p is static, so the parent of the most recently constructed Game serves every caller.
		p = parent;
	}

	internal static GoGoRescue p;
	internal static Graphics g;

	// Level flags above the map number (none of Island's levels sets them)
	internal const int LFLAG_BURNING = 1 << 8;		// burning background
	internal const int LFLAG_OFFBLOCK = 1 << 9;		// off-block background
	internal const int DISTRICT_UNDERTHERIVER = 6;	// from this map_district on the background wraps vertically

	internal const int STATE_DANCING = 1;			// firemen celebrating
	internal const int MQ_TURN_ONCE = 0;			// columns of GamePlay.messages
	internal const int MQ_TEST_MSGS = 1;
	internal const int PLAT_RAISE = 1;				// platform present
	/// <summary>
	/// Keeps the low 14 bits: 0xc005 becomes 0x0005.
	/// </summary>
	internal const int TILE_PASSMASK = 0x3fff;		// tile props without the obscure bits
	internal const int trget_line = 99999;			// forces the trajectory to be recomputed

	// Sun position on the menu backdrop (set by Menus.menu_setSizes)
	internal static int sunY;


	//********************* APP START ***********************


	// Builds the tables read during play
	internal static void InitApp ()
	{
		// quarter sine wave, 256 = 1.0, 256 angle units per turn
		sin = new int[64];
		// Only a quarter turn is stored, so an index must be folded into 0..63. Entry 32 (45
		// degrees) is 181 and entry 63 is 256; the 90-degree value has no entry of its own.
		for (int i=0;i<64;++i)
			sin[i] = (int)Math.Round(256 * Math.Sin(i * Math.PI / 128));

		// one sound file per TUNE_* / SFX_* id
		soundFiles = new string[SFX_SCREEB_THROWN_2 + 1];
		soundIsMusic = new bool[soundFiles.Length];
		for (int i=0;i<soundFiles.Length;++i)
		{
			soundIsMusic[i] = (i < SFX_APPEAR);
			// The file name carries the id: /tune<id>.wav for music, /sfx<id>.wav for effects.
			soundFiles[i] = (soundIsMusic[i] ? "/tune" : "/sfx") + i + ".wav";
		}
	}


	//********************* FONTS ***********************


	internal static void InitFonts ()
	{
		InitFont1();
		InitFont2();
		InitFont3();
		InitFont4();
	}

	// small font
	internal static void InitFont1 ()
	{
		hfont[SMLFONT] = new BoxFont(HF_FONT_SMALL, IMG_FONT_SMALL);
		hfont[SMLFONT].setCharSpacing(FONT_SML_CHARSPACE);
		hfont[SMLFONT].setLineSpacing(FONT_SML_LINESPACE);
	}

	// menu font
	internal static void InitFont2 ()
	{
		hfont[MENUFONT] = new BoxFont(HF_FONT_OOGIE, IMG_FONT_OOGIE);
		hfont[MENUFONT].setCharSpacing(FONT_GAME_CHARSPACE);
	}

	// menu font, highlighted
	internal static void InitFont3 ()
	{
		hfont[MENUFONT_RED] = new BoxFont(HF_FONT_OOGIE, IMG_FONT_OOGIE, RED);
		hfont[MENUFONT_RED].setCharSpacing(FONT_GAME_CHARSPACE);
	}

	// large font, plain and red
	internal static void InitFont4 ()
	{
		hfont[LRGFONT] = new BoxFont(HF_FONT_LARGE, IMG_FONT_LARGE);
		hfont[LRGFONT_RED] = new BoxFont(HF_FONT_LARGE, IMG_FONT_LARGE, RED);
		// Every id from LRGFONT to LRGFONT_RED is touched, so the two must stay adjacent, with no
		// unbuilt font between them.
		for (int i=LRGFONT;i<=LRGFONT_RED;++i)
		{
			hfont[i].setCharSpacing(FONT_LRG_CHARSPACE);
			hfont[i].setLineSpacing(FONT_LRG_LINESPACE);
		}
	}

	internal const int RED = 0xff3030;


	//********************* GRAPHICS LOADER ***********************


	// LS_* bits of each GFX slot
	internal static int [] gfxState = new int[NUM_GFXS];

	// IMG asset loaded into each GFX slot (-1 = none in this res)
	internal static short [] gfxAsset =
	{
		-1, IMG_TITLE, IMG_SPLASH1, IMG_LEVEL_END, IMG_LEVEL_LIGHTS, IMG_MENU_BG, IMG_MENU_CLOUD, IMG_MENU_SUN, IMG_ARROWS, IMG_BACKGROUND_00,		// 0   PLACEHOLDER..BACKGROUND
		IMG_GENERIC_TILES, IMG_BLOCKS_00, IMG_FLOORS_00, IMG_LADDERS_00, IMG_FIREMAN, IMG_TWONK, IMG_SCREEB, IMG_FUNZEE, IMG_ELECTROCUTED, IMG_BURNED,		// 10  GENERIC..BURNED
		IMG_FIRE, IMG_EXTINGUISHER, IMG_DOOR, IMG_DOORKEY, IMG_EXIT, IMG_WATER, IMG_FLAMES, IMG_ROBOT, IMG_BOMB, IMG_STICKY_BOMB,		// 20  FIRE..STICKY_BOMB
		IMG_CHEMICALS, IMG_MATTRESS, IMG_PILLOW, IMG_SWITCHES, IMG_SHUTTER_HORI, IMG_SHUTTER_HORI_R, IMG_SHUTTER_VERT, IMG_ELEVATOR, IMG_MINE, IMG_EXPLOSION,		// 30  CHEMICALS..EXPLOSION
		IMG_EXPLOSION_SMALL, IMG_SMOKE_SPHERE, IMG_IMPACT, IMG_GLASS, IMG_GLASS_SMALL, IMG_CONCRETE, IMG_WOOD, IMG_WOOD_SMALL, IMG_BOMB_FUSE, IMG_FEATHER,		// 40  EXPLOSION_SMALL..FEATHERS
		IMG_POINTER, IMG_PACHINKO, IMG_COIN, IMG_WEE_SKULL, IMG_WEE_SMILEY, IMG_LOOK_AROUND, IMG_SWITCH_LETTERS, IMG_TOUCH_ICONS, IMG_TOUCH_ARROW, IMG_TOUCH_ARC,		// 50  POINTER..TOUCH_ARC
		IMG_TOUCH_CIRCLES, IMG_MAP_TILES, IMG_MAP_BACK, IMG_MAP_BOMB, IMG_MAP_CHEMICALS, IMG_MAP_DOOR, IMG_MAP_ELEVATOR, IMG_MAP_EXTINGUISHER, IMG_MAP_FIRE, IMG_MAP_FIREDUDE,		// 60  TOUCH_CIRCLES..MAP_FIREDUDE
		IMG_MAP_FUNZEE, IMG_MAP_HORI_SHUTTER, IMG_MAP_KEY, IMG_MAP_MATTRESS, IMG_MAP_PILLOW, IMG_MAP_ROBOT, IMG_MAP_SCREEB, IMG_MAP_STICKY_BOMB, IMG_MAP_SWITCH_BLUE, IMG_MAP_SWITCH_GREEN,		// 70  MAP_FUNZEE..MAP_SWITCH_GREEN
		IMG_MAP_SWITCH_PURPLE, IMG_MAP_SWITCH_RED, IMG_MAP_TWONK, IMG_MAP_VERT_SHUTTER, IMG_MAP_EXIT, IMG_MAP_MINE, IMG_MAP_COIN, IMG_MAP_PACHINKO, IMG_RB_ARROW, IMG_RB_CLOCK,		// 80  MAP_SWITCH_PURPLE..RB_CLOCK
		IMG_RB_BARS, IMG_RB_DEATH, IMG_ISLAND, IMG_ARMYBASE, IMG_ARMYBASE_FLAGS, IMG_TRAINING_CAMP, IMG_LIGHTS_BLUE, IMG_LIGHTS_RED, IMG_DEATHTRAP, IMG_BLIMPYS,		// 90  RB_BARS..BLIMPYS
		IMG_RESEARCH, IMG_RADAR, IMG_PIMLICO, IMG_BUILD_O, IMG_BUILD_Y, IMG_TREE, IMG_SPIKE, IMG_STARS, IMG_SELECT_DUDE, IMG_LEVEL_ARMY,		// 100 RESEARCH..LEVEL_ARMY
		IMG_LEVEL_BLIMPYS, IMG_LEVEL_DEATHTRAP, IMG_LEVEL_PIMLICO, IMG_LEVEL_RESEARCH, IMG_LEVEL_TRAINING, IMG_LEVEL_TUTORIAL, IMG_LEVEL_BONUS, IMG_LEVEL_DANGER, IMG_MEDAL_BRONZE, IMG_MEDAL_SILVER,		// 110 LEVEL_BLIMPY..MEDAL_SILVER
		IMG_MEDAL_GOLD, IMG_ROSETTE, IMG_PANICROOM, IMG_LOCKED, IMG_MEDAL_ICONS, IMG_SHIPS, IMG_BUOYS, IMG_DOLPHIN, IMG_FURNITURE, IMG_HELI,		// 120 MEDAL_GOLD..HELI
		IMG_WINSCREEN, IMG_TOUCH_BUBBLE, IMG_BUTTON_MENU, IMG_BUTTON_TICK, IMG_BUTTON_CROSS, IMG_BUTTON_PLAY, IMG_BUTTON_PAUSE, IMG_BUTTON_LOOK, IMG_BUTTON_REWIND, IMG_MENU_CLOUD_REFLECT,		// 130 WINSCREEN..CLOUD_REFLECT
		IMG_BIGMEDAL_BRONZE, IMG_BIGMEDAL_SILVER, IMG_BIGMEDAL_GOLD, IMG_BIGROSETTE, IMG_WEE_THUMBS, IMG_WATERFILL, IMG_INTRO_BORDER, -1, -1, -1,		// 140 BIG_MEDAL_BRONZE..TICK_BOX
		-1,  -1											// 150 TICK, WINSPRITES
	};

	// Everything a level draws (map tiles and debris are requested by the map)
	internal static short [] standardGFX =
	{
		GFX_ARROWS, GFX_GENERIC,
		GFX_FIREMAN, GFX_TWONK, GFX_SCREEB, GFX_FUNZEE, GFX_ELECTROCUTED, GFX_BURNED, GFX_FIRE, GFX_EXTINGUISHER,
		GFX_DOOR, GFX_DOORKEY, GFX_EXIT, GFX_WATER, GFX_FLAMES, GFX_ROBOT, GFX_BOMB, GFX_STICKY_BOMB, GFX_CHEMICALS,
		GFX_BOUNCY_MATT, GFX_SAFETY_MATT, GFX_SWITCHES, GFX_SHUTTER_HORI, GFX_SHUTTER_HORI_R, GFX_SHUTTER_VERT,
		GFX_ELEVATOR, GFX_MINE, GFX_EXPLOSION, GFX_EXPLOSION_SMALL, GFX_SMOKE, GFX_IMPACT, GFX_BOMB_FUSE, GFX_FEATHERS,
		GFX_POINTER, GFX_PACHINKO, GFX_COIN, GFX_WEE_SKULL, GFX_WEE_SMILEY, GFX_LOOK_AROUND, GFX_SWITCH_LETTERS,
		GFX_TOUCH_ICONS, GFX_TOUCH_ARROW, GFX_TOUCH_ARC, GFX_TOUCH_CIRCLES, GFX_TOUCH_BUBBLE, GFX_MINITILES,
		GFX_MAP_BACK, GFX_MAP_BOMB, GFX_MAP_CHEMICALS, GFX_MAP_DOOR, GFX_MAP_ELEVATOR, GFX_MAP_EXTINGUISHER,
		GFX_MAP_FIRE, GFX_MAP_FIREDUDE, GFX_MAP_FUNZEE, GFX_MAP_HORI_SHUTTER, GFX_MAP_KEY, GFX_MAP_MATTRESS,
		GFX_MAP_PILLOW, GFX_MAP_ROBOT, GFX_MAP_SCREEB, GFX_MAP_STICKY_BOMB, GFX_MAP_SWITCH_BLUE, GFX_MAP_SWITCH_GREEN,
		GFX_MAP_SWITCH_PURPLE, GFX_MAP_SWITCH_RED, GFX_MAP_TWONK, GFX_MAP_VERT_SHUTTER, GFX_MAP_EXITDOOR,
		GFX_MAP_MINE, GFX_MAP_COIN, GFX_MAP_PACHINKO, GFX_RB_ARROW, GFX_RB_CLOCK, GFX_RB_BARS, GFX_RB_DEATH,
		GFX_MEDAL_ICONS, GFX_BUTTON_MENU, GFX_BUTTON_TICK, GFX_BUTTON_CROSS, GFX_BUTTON_PLAY, GFX_BUTTON_PAUSE,
		GFX_BUTTON_LOOK, GFX_BUTTON_REWIND
	};

	// The level complete screen (medals are requested by GamePlay)
	internal static short [] commonGFX = { GFX_SMOKE, GFX_BUTTON_MENU, GFX_BUTTON_TICK };


	/// <summary>
	/// Ids out of range and slots with no asset are ignored. Requesting a slot twice has the same
	/// effect as requesting it once.
	/// </summary>
	internal static void RequestGFX (int gfx)
	{
		// GFX_SPARK etc. are dummies past the end
		if (gfx < 0 || gfx >= NUM_GFXS || gfxAsset[gfx] < 0)
			return;
		gfxState[gfx] |= LS_REQUIRED;
	}

	// flags: LS_PERMANENT keeps the images through UnloadSurplusGFX
	internal static void RequestListedGFX (short [] list, int flags)
	{
		for (int i=0;i<list.Length;++i)
		{
			RequestGFX(list[i]);
			// Flags are ORed in even where RequestGFX ignored the slot. Such a slot still never
			// loads unless flags carries LS_REQUIRED. List ids must lie below NUM_GFXS, because
			// this line indexes gfxState directly.
			gfxState[list[i]] |= flags;
		}
	}

	// Load a map-specific asset into a slot, dropping a different one already there
	internal static void RequestMapGFX (int gfx, int asset)
	{
		// Asking for the asset already in the slot keeps a loaded image. A different asset drops
		// the image and LS_LOADED so LoadNextGFX reloads it. A slot that held -1 becomes
		// requestable.
		if (gfxAsset[gfx] != asset)
		{
			gfxAsset[gfx] = (short)asset;
			GoGoRescue.image[gfx] = null;
			gfxState[gfx] &= ~LS_LOADED;
		}
		RequestGFX(gfx);
	}

	internal static void ClearRequestedGFX ()
	{
		// Loaded images stay in place; only UnloadSurplusGFX frees the ones no longer requested.
		for (int i=0;i<NUM_GFXS;++i)
			gfxState[i] &= ~LS_REQUIRED;
	}

	internal static void UnloadSurplusGFX ()
	{
		for (int i=0;i<NUM_GFXS;++i)
		{
			// Frees only slots that are loaded but neither required nor permanent.
			if ((gfxState[i] & (LS_LOADED | LS_REQUIRED | LS_PERMANENT)) == LS_LOADED)
			{
				GoGoRescue.image[i] = null;
				gfxState[i] &= ~LS_LOADED;
			}
		}
	}

	internal static int CountRequestedGFX ()
	{
		int n = 0;
		for (int i=0;i<NUM_GFXS;++i)
		{
			// Counts slots that are required but not yet loaded: the number of LoadNextGFX calls
			// still to return true.
			if ((gfxState[i] & (LS_LOADED | LS_REQUIRED)) == LS_REQUIRED)
				n++;
		}
		return n;
	}

	// Loads one requested image; false when there is none left
	internal static bool LoadNextGFX ()
	{
		// Loads one image per call, lowest slot first, so the caller can redraw between loads.
		for (int i=0;i<NUM_GFXS;++i)
		{
			if ((gfxState[i] & (LS_LOADED | LS_REQUIRED)) == LS_REQUIRED)
			{
				GoGoRescue.image[i] = BoxImage.createBoxImage(gfxAsset[i]);
				GoGoRescue.image[i].finalise();
				// Set only after the image is built, so a load that throws leaves the slot
				// pending.
				gfxState[i] |= LS_LOADED;
				return true;
			}
		}
		return false;
	}

	// Images are depacked whole on loading here, so no frame buffers to set up:
	// just reclaim what the loading left behind
	internal static void SetGFXbuffers ()
	{
		BoxALApplication.gc();
	}


	//********************* SCREENS ***********************


	internal static void DrawLoadScreen (int bar)
	{
		ClearScr(g, 0x3b0724);

		int w = canvas_width >> 1;
		int x = canvas_midx - (w >> 1);
		hfont[MENUFONT].drawString(g, BoxALApplication.dictionary(TXT_LOADING), canvas_midx, canvas_midy - 4, BOTTOMCENTRE);

		g.setColor(0xd6d06f);
		g.drawRect(x - 2, canvas_midy + 2, w + 3, 9);
		// bar runs from 0 to 256. With canvas_width 240, w is 120, and bar 128 fills 60 pixels
		// inside a frame drawn 2 pixels outside the fill.
		g.fillRect(x, canvas_midy + 4, (w * bar) >> 8, 6);
	}

	internal static void DrawSuspendScreen ()
	{
		ClearScr(g, 0x3b0724);
		// Wraps within canvas_width - 10, leaving 5 pixels on each side.
		hfont[MENUFONT].drawStringWrapped(g, BoxALApplication.dictionary(TXT_GAMESUSPENDED), canvas_midx, canvas_midy, canvas_width - 10, MIDCENTRE);
	}

	// Menu backdrop: sea and sky, the sun behind the cloud band on the horizon
	internal static void DrawStdBgd ()
	{
		ClearScr(g, 0x84c6ff);

		// Centres the backdrop vertically on canvas_midy.
		int y = canvas_midy - (GoGoRescue.image[GFX_MENU_BG].getHeight() >> 1);
		GoGoRescue.image[GFX_MENU_BG].draw(g, canvas_midx, y, 0, HTOPCENTRE);
		// The sun's bottom lines up with the cloud band's bottom. It is drawn before the cloud so
		// the cloud covers its lower part.
		GoGoRescue.image[GFX_MENU_SUN].draw(g, canvas_midx, sunY + GoGoRescue.image[GFX_MENU_CLOUD].getHeight(), 0, HBOTTOMCENTRE);
		GoGoRescue.image[GFX_MENU_CLOUD].draw(g, canvas_midx, sunY, 0, HTOPCENTRE);
	}


	//********************* SOUND ***********************


	internal static string [] soundFiles;
	internal static bool [] soundIsMusic;

	// tune lengths in seconds (0 = not played)
	internal static int [] soundLength = { 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 4, 4, 32, 8, 0, 0 };


	//********************* TABLES ***********************


	internal static int [] sin;

	// Object properties per OBJTYPE_*:
	//	SIZE (half-width), HEIGHT, DRAW (render bucket), GFX, MAP (minimap gfx), ANIM (base ANIMSEQ), FLAGS
	internal static int [][] obj_props =
	{
		new int[] { 0, 0, 0, 0, 0, 0, 0 },																	// NONE
		new int[] { 0, 0, 20, 0, 0, 0, OBJFLAG_DONTDEACT },													// TRAJ_LINE
		new int[] { 4, 8, 12, 0, 0, 0, 0 },																	// FIREBABY
		new int[] { 6, 12, 4, GFX_SWITCHES, GFX_MAP_SWITCH_BLUE, ANIMSEQ_SWITCH_HOLD_IDLE, FIXED },			// SWITCH_HOLD
		new int[] { 6, 12, 4, GFX_SWITCHES, GFX_MAP_SWITCH_GREEN, ANIMSEQ_SWITCH_SINGLE_IDLE, FIXED },		// SWITCH_SINGLE
		new int[] { 6, 12, 4, GFX_SWITCHES, GFX_MAP_SWITCH_PURPLE, ANIMSEQ_SWITCH_TIMED_IDLE, FIXED },		// SWITCH_TIMED
		new int[] { 6, 12, 4, GFX_SWITCHES, GFX_MAP_SWITCH_RED, ANIMSEQ_SWITCH_TOGGLE_IDLE, FIXED },		// SWITCH_TOGGLE
		new int[] { 4, 48, 6, GFX_SHUTTER_VERT, GFX_MAP_VERT_SHUTTER, ANIMSEQ_SHUTTER_VERT_CLOSED, FIXED },	// SHUTTER_VERT
		new int[] { 24, 8, 6, GFX_SHUTTER_HORI, GFX_MAP_HORI_SHUTTER, ANIMSEQ_SHUTTER_HORI_CLOSED, FIXED },	// SHUTTER_HORI
		new int[] { 24, 8, 6, GFX_SHUTTER_HORI_R, GFX_MAP_HORI_SHUTTER, ANIMSEQ_SHUTTER_HORI_R_CLOSED, FIXED },	// SHUTTER_HORI_R
		new int[] { 6, 22, 14, GFX_FIREMAN, GFX_MAP_FIREDUDE, ANIMSEQ_FIREMAN_IDLE, OBJFLAG_STD_PERSON },	// FIREMAN
		new int[] { 6, 20, 12, GFX_TWONK, GFX_MAP_TWONK, ANIMSEQ_TWONK_IDLE, VICTIM },						// TWONK
		new int[] { 6, 20, 12, GFX_SCREEB, GFX_MAP_SCREEB, ANIMSEQ_SCREEB_IDLE, VICTIM },					// SCREEB
		new int[] { 6, 20, 12, GFX_FUNZEE, GFX_MAP_FUNZEE, ANIMSEQ_FUNZEE_IDLE, VICTIM },					// FUNZEE
		new int[] { 8, 22, 10, GFX_ROBOT, GFX_MAP_ROBOT, ANIMSEQ_ROBOT_IDLE, OBJFLAG_DONTDEACT | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_FALL },	// ROBOT
		new int[] { 5, 12, 8, GFX_EXTINGUISHER, GFX_MAP_EXTINGUISHER, ANIMSEQ_EXTINGUISHER_IDLE, OBJFLAG_STD_CARRIABLE },	// EXTINGUISHER
		new int[] { 5, 10, 8, GFX_BOMB, GFX_MAP_BOMB, ANIMSEQ_BOMB_IDLE, OBJFLAG_STD_CARRIABLE },			// BOMB
		new int[] { 5, 10, 8, GFX_STICKY_BOMB, GFX_MAP_STICKY_BOMB, ANIMSEQ_STICKYBOMB_IDLE, OBJFLAG_STD_CARRIABLE },	// BOMB_STICKY
		new int[] { 5, 12, 8, GFX_CHEMICALS, GFX_MAP_CHEMICALS, ANIMSEQ_CHEMICALS_IDLE, OBJFLAG_STD_CARRIABLE },	// CHEMICALS
		new int[] { 5, 8, 8, GFX_DOORKEY, GFX_MAP_KEY, ANIMSEQ_DOORKEY_IDLE, OBJFLAG_STD_CARRIABLE },		// DOOR_KEY
		new int[] { 6, 12, 8, GFX_PACHINKO, GFX_MAP_PACHINKO, ANIMSEQ_PACHINKO_IDLE, OBJFLAG_STD_CARRIABLE },	// PACHINKO
		new int[] { 6, 12, 8, GFX_COIN, GFX_MAP_COIN, ANIMSEQ_COIN_IDLE, OBJFLAG_USE_ANIMS },				// COIN
		new int[] { 6, 6, 6, GFX_MINE, GFX_MAP_MINE, ANIMSEQ_MINE_IDLE, OBJFLAG_USE_ANIMS },				// MINE
		new int[] { 12, 8, 6, GFX_BOUNCY_MATT, GFX_MAP_MATTRESS, ANIMSEQ_BOUNCY_MATT_IDLE, OBJFLAG_USE_ANIMS },	// BOUNCEY_MATTRESS
		new int[] { 12, 8, 6, GFX_SAFETY_MATT, GFX_MAP_PILLOW, ANIMSEQ_SAFETY_MATT_IDLE, OBJFLAG_USE_ANIMS },	// SAFETY_MATTRESS
		new int[] { 8, 32, 2, GFX_DOOR, GFX_MAP_DOOR, ANIMSEQ_DOOR_CLOSED, FIXED },						// DOOR
		new int[] { 8, 32, 2, GFX_ELEVATOR, GFX_MAP_ELEVATOR, ANIMSEQ_TELEPORT_CLOSED, FIXED },			// TELEPORTER
		new int[] { 8, 16, 16, GFX_FIRE, GFX_MAP_FIRE, ANIMSEQ_FIRE_IDLE, FIXED },						// FIRE
		new int[] { 8, 32, 2, GFX_EXIT, GFX_MAP_EXITDOOR, ANIMSEQ_EXIT_IDLE, FIXED },					// EXIT
		new int[] { 0, 0, 19, GFX_WATER, GFX_MAP_BACK, 0, OBJFLAG_DONTDEACT },							// HAZARD_WATER (minimap: only != 0 matters)
		new int[] { 0, 0, 19, GFX_FLAMES, GFX_MAP_BACK, 0, OBJFLAG_DONTDEACT },							// HAZARD_FIRE
		new int[] { 0, 0, 23, 0, 0, 0, OBJFLAG_STD_EFFECT },												// EFFECT_ZZ
		new int[] { 0, 0, 23, 0, 0, 0, OBJFLAG_STD_EFFECT },												// EFFECT_TXT
		new int[] { 0, 0, 23, 0, 0, 0, OBJFLAG_STD_EFFECT },												// EFFECT_LETTER
		new int[] { 0, 0, 23, 0, 0, 0, OBJFLAG_STD_EFFECT },												// EFFECT_DIGITS
		new int[] { 0, 0, 20, GFX_POINTER, 0, ANIMSEQ_ARROW_UP, OBJFLAG_STD_EFFECT | OBJFLAG_USE_ANIMS },	// ARROW
		new int[] { 0, 0, 20, GFX_EXPLOSION, 0, ANIMSEQ_MISC_EXPLOSION, OBJFLAG_STD_EFFECT | OBJFLAG_USE_ANIMS },	// EXPLOSION
	};

	// flags of the fixed scenery and of the victims
	private const int FIXED = OBJFLAG_DONTDEACT | OBJFLAG_USE_ANIMS;
	private const int VICTIM = OBJFLAG_STD_PERSON | OBJFLAG_DARWIN | OBJFLAG_CAN_PICKUP;
}
