/*
 * Runs the island selection screen: a list of six districts, then the levels of the chosen
 * district, with locks, medals and a win screen. Init sets the screen state and queues graphics.
 * While display_state is DISPLAY_LOADING, Process loads one queued image per frame; after that it
 * handles keys and taps. Draw paints the same rows, using the scroll window that Layout derives
 * from sel, so both agree on which row is where. Choose either enters a district or hands a level
 * code to GamePlay and switches to the load-game state; all state is static and shared across
 * these methods.
 */
using System;
using static GoGoRescue;

// The island: pick a district, then a level in it
public class Island
{
	// Pass the parent

	internal Island (GoGoRescue parent)
	{
		// The field is static, so the parent passed to the most recently constructed instance is
		// the one every static method uses.
		p = parent;
	}

	internal static GoGoRescue p;

	internal static int district;		// 1-based, 0 = none chosen yet
	internal static int [] districtNames = { TXT_DISTRICT_TRAINING, TXT_DISTRICT_PIMLICO, TXT_DISTRICT_RESEARCH, TXT_DISTRICT_ARMY, TXT_DISTRICT_BLIMPY, TXT_DISTRICT_DEATHTRAP };
	/// <summary>
	/// Cleared by release, and by Process on the frame rewardTimer runs out.
	/// </summary>
	internal static int new_reward;	// LEVELSTATE_* just earned on the level played (set by GamePlay)

	// THE LEVEL TABLE: district d holds maps districtMaps[d] .. districtMaps[d+1]-1, in order,
	// named TXT_TRAINING_00 + map; a level's code is its map number | districtFlags[d]
	internal static int [] districtMaps = { 0, 10, 22, 32, 43, 52, 65 };
	/// <summary>
	/// districtMaps holds seven boundaries for six districts, e.g. index 1 spans maps 10..21, which
	/// is 12 levels. Only the training district adds a flag, so its map 3 becomes code 3 |
	/// LEVEL_TUTORIAL.
	/// </summary>
	internal static int [] districtFlags = { LEVEL_TUTORIAL, 0, 0, 0, 0, 0 };

	internal static short [] islandGFX = { GFX_ISLAND, GFX_SELECT_DUDE, GFX_LOCKED, GFX_ROSETTE, GFX_MEDAL_BRONZE, GFX_MEDAL_SILVER, GFX_MEDAL_GOLD };

	internal static int screen;			// MENU_ISLAND_DISTRICT or MENU_ISLAND_LEVEL
	internal static int sel;			// selected row
	internal static bool bWin;			// showing the win screen
	internal static int numtoload, loaded;
	internal static int msg1, msg2, msgTimer;
	internal static int rewardTimer;
	internal static int cycle;

	// list layout
	internal static int rowH, listY, first, shown;

	private const int MSG_TIME = 40;
	private const int REWARD_TIME = 40;


	//********************* STATE ***********************


	// from: 0 = from the menus, 1 = back from a level
	internal static void Init (int from)
	{
		screen = MENU_ISLAND_DISTRICT;
		// sel is 0-based while district is 1-based; with no district chosen, the cursor starts on
		// the first one.
		sel = (district > 0) ? district - 1 : 0;
		msgTimer = 0;
		rewardTimer = 0;
		clearAllButtons();

		if (from == 1 && district > 0)
		{
			// the level list, on the level just played
			screen = MENU_ISLAND_LEVEL;
			// This converts the absolute map number into a row in the district, e.g. district 2
			// starts at map 10, so level_num 14 gives sel 4.
			sel = GamePlay.level_num - districtMaps[district - 1];
			if (new_reward > 0)
				rewardTimer = REWARD_TIME;
		}

		// The win screen shows when the ending was asked for, or when every district is done and
		// it has not yet been seen.
		bWin = bViewEnding || (savedata[SD_SEEN_WINSCREEN] == 0 && AllDone());

		// Requests the island images, plus the win image if needed, and drops the others before
		// counting what is left to load.
		Game.ClearRequestedGFX();
		Game.RequestListedGFX(islandGFX, 0);
		if (bWin)
			Game.RequestGFX(GFX_WINSCREEN);
		Game.UnloadSurplusGFX();
		numtoload = Game.CountRequestedGFX();
		loaded = 0;
		bar = 0;
	}

	internal static void release ()
	{
		new_reward = 0;
		rewardTimer = 0;
		msgTimer = 0;
	}

	internal static void Process ()
	{
		if (display_state == DISPLAY_LOADING)
		{
			// one image a frame under the loading screen
			if (loaded < numtoload)
			{
				BoxALApplication.keep_file_open = true;
				Game.LoadNextGFX();
				loaded++;
				// bar is on a 0..256 scale, e.g. 3 of 12 loaded gives 768/12 = 64.
				bar = (loaded << 8) / numtoload;
				return;
			}
			BoxALApplication.keep_file_open = false;
			BoxALApplication.diskill();
			p.SetSoftkeyTags(TXT_SELECT, TXT_BACK, 0);
			PlayMusic(bWin ? TUNE_GAME_COMPLETE : TUNE_ISLAND_SELECT, !bWin);
			display_state = DISPLAY_ISLAND;
			return;
		}

		cycle++;
		if (msgTimer > 0)
			msgTimer--;
		// The reward is cleared on the exact frame the timer reaches zero, which ends the animated
		// medal in Draw.
		if (rewardTimer > 0 && --rewardTimer == 0)
			new_reward = 0;

		int k = dbkeys;

		if (bWin)
		{
			// Any key or a tap anywhere dismisses it. The seen flag is saved so AllDone does not
			// bring the screen back later.
			if ((k & (GKEY_ANYKEY | GKEY_DIRKEY)) != 0 || pointTapped(0, 0, canvas_width, canvas_height))
			{
				bWin = false;
				bViewEnding = false;
				savedata[SD_SEEN_WINSCREEN] = 1;
				SD_Save();
				PlayMusic(TUNE_ISLAND_SELECT, true);
			}
			return;
		}

		int n = Count();
		if ((k & (GKEY_DIR_UP | GKEY_DIR_LEFT)) != 0)
			sel = (sel + n - 1) % n;
		if ((k & (GKEY_DIR_DOWN | GKEY_DIR_RIGHT)) != 0)
			sel = (sel + 1) % n;

		bool choose = (k & GKEY_SELECT) != 0;
		// Layout runs after the key moves, so tap hit-tests use the same scroll window Draw will
		// show this frame.
		Layout(n);
		for (int i=0;i<shown;++i)
		{
			if (pointTapped(0, listY + i * rowH, canvas_width, listY + (i + 1) * rowH))
			{
				sel = first + i;
				choose = true;
			}
		}

		// Back is checked before choose, so a frame with both pressed only goes back.
		if ((k & GKEY_SOFT2) != 0)
		{
			if (screen == MENU_ISLAND_LEVEL)
			{
				screen = MENU_ISLAND_DISTRICT;
				// Puts the cursor back on the district just left.
				sel = district - 1;
			}
			else
			{
				p.setGameState(GAMESTATE_MENUS);
			}
			return;
		}

		if (choose)
			Choose();
	}

	internal static void Choose ()
	{
		if (screen == MENU_ISLAND_DISTRICT)
		{
			// In demo mode only the first district can be entered.
			if (demomode && sel > 0)
				Message(TXT_DISTRICT_LOCKED_DEMO, -1);
			else if (!DistrictOpen(sel))
				Message(TXT_DISTRICT_LOCKED, TXT_UNLOCK_DISTRICT);
			else
			{
				district = sel + 1;
				screen = MENU_ISLAND_LEVEL;
				sel = 0;
				msgTimer = 0;
			}
			return;
		}

		if (!LevelOpen(district - 1, sel))
		{
			Message(TXT_UNLOCK_LEVELS, -1);
			return;
		}

		// Example: training row 2 gives (0 + 2) | LEVEL_TUTORIAL.
		GamePlay.setLevel((districtMaps[district - 1] + sel) | districtFlags[district - 1]);
		p.setGameState(GAMESTATE_LOADGAME);
	}

	internal static void Message (int txt1, int txt2)
	{
		msg1 = txt1;
		msg2 = txt2;
		msgTimer = MSG_TIME;
	}


	//********************* LOCKS ***********************


	internal static bool UnlockAll ()
	{
		return (cheat_flags & CHEAT_ALLLEVELS) != 0 || bUnlockAll;
	}

	// every level of district d (0-based) has been completed
	internal static bool DistrictDone (int d)
	{
		for (int m=districtMaps[d];m<districtMaps[d + 1];++m)
		{
			// Any state other than unplayed counts as completed.
			if (level_state[m] == LEVELSTATE_UNPLAYED)
				return false;
		}
		return true;
	}

	internal static bool AllDone ()
	{
		for (int d=0;d<6;++d)
		{
			if (!DistrictDone(d))
				return false;
		}
		return true;
	}

	// a district opens when the one before it is completed
	internal static bool DistrictOpen (int d)
	{
		return d == 0 || UnlockAll() || DistrictDone(d - 1);
	}

	// a level opens when the one before it in its district is completed
	internal static bool LevelOpen (int d, int i)
	{
		// This checks the previous map in the same district, e.g. d=1 with i=3 checks map 12.
		return i == 0 || UnlockAll() || level_state[districtMaps[d] + i - 1] != LEVELSTATE_UNPLAYED;
	}


	//********************* DRAWING ***********************


	internal static int Count ()
	{
		if (screen == MENU_ISLAND_DISTRICT)
			return 6;
		// district is 1-based, so districtMaps[district] is the start of the next district.
		return districtMaps[district] - districtMaps[district - 1];
	}

	// rows from a quarter down to above the soft keys, scrolled to keep sel in view
	internal static void Layout (int n)
	{
		rowH = hfont[MENUFONT].getHeight() + 4;
		listY = canvas_height >> 2;
		// The rows fill the space below listY, leaving two rows at the bottom for the soft keys.
		// For example, height 320 with rowH 20 gives listY 80 and (320-80-40)/20 = 10 rows.
		shown = Math.Min(n, (canvas_height - listY - (rowH << 1)) / rowH);
		// Centres sel, then clamps it so the window stays inside the list. For example, sel 9, n
		// 12, shown 10 gives min(4, 2) = 2 as the first row.
		first = Math.Max(0, Math.Min(sel - (shown >> 1), n - shown));
	}

	internal static void Draw (Graphics g)
	{
		ClearScr(g, 0x099ede);

		if (bWin)
		{
			GoGoRescue.image[GFX_WINSCREEN].draw(g, canvas_midx, canvas_midy, 0, HMIDCENTRE);
			hfont[MENUFONT].drawString(g, BoxALApplication.dictionary(TXT_CONGRATULATIONS), canvas_midx, canvas_height >> 4, TOPCENTRE);
			hfont[SMLFONT].drawStringWrapped(g, BoxALApplication.dictionary(TXT_CONGRATS_2) + " " + BoxALApplication.dictionary(TXT_CONGRATS_3) + " " + BoxALApplication.dictionary(TXT_CONGRATS_4), canvas_midx, canvas_height * 3 / 4, canvas_width - 10, MIDCENTRE);
			return;
		}

		GoGoRescue.image[GFX_ISLAND].draw(g, canvas_midx, canvas_midy, 0, HMIDCENTRE);

		int n = Count();
		int d = district - 1;
		Layout(n);

		// titles
		if (screen == MENU_ISLAND_DISTRICT)
		{
			hfont[MENUFONT].drawString(g, BoxALApplication.dictionary(TXT_SELECT_DISTRICT), canvas_midx, canvas_height >> 4, TOPCENTRE);
		}
		else
		{
			hfont[MENUFONT].drawString(g, BoxALApplication.dictionary(districtNames[d]), canvas_midx, canvas_height >> 4, TOPCENTRE);
			hfont[SMLFONT].drawString(g, BoxALApplication.dictionary(TXT_SELECT_PUZZLE), canvas_midx, listY - 2, BOTTOMCENTRE);
		}

		// rows: name, then lock or medal at the right; the dude points at the selection
		for (int i=0;i<shown;++i)
		{
			int row = first + i;
			int y = listY + i * rowH + (rowH >> 1);
			int txt, medal = 0, frame = 0;
			bool open;

			if (screen == MENU_ISLAND_DISTRICT)
			{
				txt = districtNames[row];
				open = DistrictOpen(row) && !(demomode && row > 0);
			}
			else
			{
				int map = districtMaps[d] + row;
				txt = TXT_TRAINING_00 + map;
				open = LevelOpen(d, row);
				// A medal value of 0 means nothing is drawn at the right.
				medal = GamePlay.smallMedals[level_state[map]];
				if (rewardTimer > 0 && map == GamePlay.level_num)
				{
					medal = GamePlay.smallMedals[new_reward];
					// The newly earned medal plays at half the frame rate and wraps over its frame
					// count.
					frame = (cycle >> 1) % GoGoRescue.image[medal].getElementCount();
				}
			}

			hfont[(row == sel) ? MENUFONT_RED : MENUFONT].drawString(g, BoxALApplication.dictionary(txt), canvas_midx, y, MIDCENTRE);
			if (!open)
				GoGoRescue.image[GFX_LOCKED].draw(g, canvas_width - 8, y, 0, HMIDRIGHT);
			else if (medal > 0)
				GoGoRescue.image[medal].draw(g, canvas_width - 8, y, frame, HMIDRIGHT);
			// The pointer cycles through four frames, each held for four frames.
			if (row == sel)
				GoGoRescue.image[GFX_SELECT_DUDE].draw(g, 8, y, (cycle >> 2) & 3, HMIDLEFT);
		}

		// lock messages
		if (msgTimer > 0)
		{
			string s = BoxALApplication.dictionary(msg1);
			// A msg2 of -1 means the message has a single text.
			if (msg2 >= 0)
				s += " " + BoxALApplication.dictionary(msg2);
			int h = hfont[SMLFONT].getHeight() * 3;
			// The box is three small-font lines tall and centred vertically.
			Menus.DrawTextBox(canvas_midy - (h >> 1), canvas_width * 7 >> 3, h);
			hfont[SMLFONT].drawStringWrapped(g, s, canvas_midx, canvas_midy, canvas_width * 3 >> 2, MIDCENTRE);
		}
	}
}
