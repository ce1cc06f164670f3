/*
 * Checks the rules the player-level tests depend on by calling the game's own methods directly. It
 * covers asset, language and graphics loading, RLE decoding and level maps, the script
 * interpreter, island locks, medal grading and saving, buttons and tap scaling, the Java-style
 * stream and table classes, image transforms, drawing into RAM, and fonts. Each test copies the
 * static arrays and flags it changes and puts them back in a finally block; KeepSave does the same
 * for the save file, the save data and the level tables. Most tests begin with Harness.AtMainMenu,
 * so that assets and language data are already loaded.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static GoGoRescue;
using G = GamePlay;
using A = BoxALApplication;

// The rules the player jobs rest on, through the game's own code. Every test puts back the globals it changes.
public class RuleTests
{
	const string SAVE = "GoGoSave_0.sd";

	/// <summary>
	/// A shallow clone, enough for arrays of numbers and for references that are only put back.
	/// </summary>
	static T[] Copy<T>(T[] a) => (T[])a.Clone();
	/// <summary>
	/// Copies into the existing array rather than swapping in a new one, so every reference held to
	/// it sees the old values again.
	/// </summary>
	static void Put<T>(T[] from, T[] to) => Array.Copy(from, to, to.Length);

	// runs body with the save file, save data and level table put back afterwards
	static void KeepSave(Action body)
	{
		// A missing save file is stored as null and is put back by deleting whatever file the body
		// wrote.
		byte[] file = File.Exists(SAVE) ? File.ReadAllBytes(SAVE) : null;
		int[] sd = Copy(savedata), ls = Copy(level_state), sc = Copy(level_score);
		bool snd = A._isSoundOn; sbyte dia = A.babdialect;
		try { body(); }
		finally
		{
			Put(sd, savedata); Put(ls, level_state); Put(sc, level_score);
			A._isSoundOn = snd; A.babdialect = dia;
			if (file != null) File.WriteAllBytes(SAVE, file); else File.Delete(SAVE);
		}
	}

	[Fact]
	public void ResDat_EveryImageLoadsItsFrames_AndAFontMeasures()
	{
		Harness.AtMainMenu();
		BoxImage.initialise("/res.dat");
		// Maps each image id that has a matching _total_elements field to that frame count; images
		// without such a field need at least one frame.
		var totals = typeof(imagelabels).GetFields().Where(f => f.Name.EndsWith("_total_elements"))
			.ToDictionary(f => (short)typeof(imagelabels).GetField(f.Name.Replace("_total_elements", "")).GetValue(null), f => (short)f.GetValue(null));
		int images = 0;
		for (int i = 0; i <= IMG_REORIENTATE; i++)
		{
			// Skips asset ids that are not images, such as fonts and data.
			if (A.getAssetType(i) != A.ASSET_TYPE_IMAGE) continue;
			BoxImage b = BoxImage.createBoxImage(i);
			b.finalise();
			Assert.True(b.getElementCount() >= (totals.TryGetValue((short)i, out short n) ? n : 1), "asset " + i);
			Assert.Equal(b.getElementCount(), b.midpimage.Length);
			Assert.All(b.midpimage, m => Assert.NotNull(m));
			images++;
		}
		Assert.Equal(182 - 3, images);	// all but the three HF fonts
		var f = new BoxFont(HF_FONT_SMALL, IMG_FONT_SMALL);
		// Widths must be positive and grow with each character, which shows the font has real
		// glyph data.
		Assert.True(f.stringWidth("HH") > f.stringWidth("H") && f.stringWidth("H") > 0);
	}

	[Fact]
	public void Language_BuiltInIdsThenFile_AndASecondLanguage()
	{
		Harness.AtMainMenu();
		sbyte dia = A.babdialect;
		try
		{
			// A null dialect with index 0 loads the first language.
			A.bab_init("/language", null, 0);
			Assert.Equal("Loading", A.dictionary(TXT_LOADING));	// <= 14: built in
			Assert.Equal("Demo", A.dictionary(TXT_DEMO));		// 15: first of the file
			Assert.Equal("Main Menu", A.dictionary(TXT_MAIN_MENU));
			Assert.Equal("Congrats 4", A.dictionary(TXT_CONGRATS_4));	// 381: last
			// With a dialect name and -1, the language is found by name; de-DE turns out to be
			// dialect 2.
			A.bab_init("/language", "de-DE", -1);
			Assert.Equal(2, A.babdialect);
			Assert.Equal("Lädt", A.dictionary(TXT_LOADING));
			// Entries that are not translated in that file still come back tagged with their
			// language.
			Assert.Equal("Main Menu [de]", A.dictionary(TXT_MAIN_MENU));
		}
		finally { A.bab_init("/language", null, dia); }
	}

	[Fact]
	public void GfxLoader_LoadsOnePerCall_UnloadsSurplus_KeepsPermanent()
	{
		Harness.AtMainMenu();
		int[] st = Copy(Game.gfxState); BoxImage[] im = Copy(image);
		try
		{
			// Clears the state and images, so only the requests made here are counted.
			Array.Clear(Game.gfxState, 0, NUM_GFXS); Array.Clear(image, 0, NUM_GFXS);
			Game.RequestGFX(GFX_ARROWS);
			Game.RequestListedGFX(new short[] { GFX_GENERIC }, LS_PERMANENT);
			Game.RequestGFX(GFX_SMOKE);
			Game.RequestGFX(NUM_GFXS - 1);	// no asset in this res: ignored
			Assert.Equal(3, Game.CountRequestedGFX());
			// Each call loads a single graphic, so two requests remain and only one of the three
			// images exists.
			Assert.True(Game.LoadNextGFX());
			Assert.Equal(2, Game.CountRequestedGFX());
			Assert.Equal(1, new[] { GFX_ARROWS, GFX_GENERIC, GFX_SMOKE }.Count(g => image[g] != null));
			while (Game.LoadNextGFX()) { }
			Assert.Equal(0, Game.CountRequestedGFX());
			Assert.True(image[GFX_SMOKE].getElementCount() > 0);
			// Only the arrows stay requested. UnloadSurplusGFX then frees any loaded graphic that
			// is not requested, unless it was listed as permanent.
			Game.ClearRequestedGFX();
			Game.RequestGFX(GFX_ARROWS);
			Game.UnloadSurplusGFX();
			Assert.NotNull(image[GFX_ARROWS]);
			Assert.NotNull(image[GFX_GENERIC]);		// permanent
			Assert.Null(image[GFX_SMOKE]);			// surplus
			Assert.Equal(0, Game.gfxState[GFX_SMOKE] & LS_LOADED);
			Assert.Equal(0, Game.CountRequestedGFX());
		}
		finally { Put(st, Game.gfxState); Put(im, image); }
	}

	[Fact]
	public void Rle_DecodesRunsPerStream_AndALevelMap()
	{
		Harness.AtMainMenu();
		sbyte[] buf = { 9, 3, 5, 1, 7, unchecked((sbyte)200), unchecked((sbyte)250) };	// runs from offset 1: 3 x 5, 1 x 7, 200 x 250
		// Two streams are set up, each with its own buffer and start offset.
		G.SetupRLEDecomp(1, buf, 1);
		G.SetupRLEDecomp(2, new sbyte[] { 2, 4 }, 0);
		// The reads interleave the streams: stream 1 gives 5, 5, 5, 7, 250, 250 and stream 2 gives
		// 4, 4. This shows each stream keeps its own place. The unchecked casts let bytes above
		// 127 stand as counts and values.
		Assert.Equal(new[] { 5, 5, 4, 5, 7, 4, 250, 250 }, new[] { 1, 1, 2, 1, 1, 2, 1, 1 }.Select(G.ReadRLEVal).ToArray());

		short[] asset = Copy(Game.gfxAsset); int[] st = Copy(Game.gfxState); BoxImage[] im = Copy(image);
		int d = Island.district, ln = G.level_num, lf = G.level_flags;
		try
		{
			Island.district = 6; G.level_num = 64; G.level_flags = Game.LFLAG_BURNING;	// maps6.dat entry 4, burning backdrop
			G.ReadMapArray();
			Assert.Equal(48, G.map_x_size);
			Assert.Equal(32, G.map_y_size);
			// Tiles are indexed [x][y]; the last cell of a 48 x 32 map is [47][31].
			Assert.Equal(22, G.maptiles[0][28]);	// floor
			Assert.Equal(26, G.maptiles[8][22]);	// ladder top
			Assert.Equal(1, G.maptiles[30][27]);	// wall block
			Assert.Equal(0, G.maptiles[0][0]);
			Assert.Equal(0, G.maptiles2[47][31]);
			Assert.Equal(TILEPROP_SOLID, G.tileprops[0][28] & TILEPROP_SOLID);
			Assert.Equal(5, G.bgd_x_size);		// backs.dat entry 6: 5 x 4
			Assert.Equal(4, G.bgd_y_size);
			// A backdrop tile's number is row times width plus column, so cell [3][2] holds 2 * 5
			// + 3 = 13.
			Assert.Equal(2 * 5 + 3, G.bgdtiles[3][2]);
		}
		finally { Put(asset, Game.gfxAsset); Put(st, Game.gfxState); Put(im, image); Island.district = d; G.level_num = ln; G.level_flags = lf; }
	}

	// starts script s as SetupScript leaves a level: nothing stacked, queued or tasked
	static void Script(params int[] s)
	{
		G.script = s.Select(v => (short)v).ToArray();
		G.spt_index = G.spt_stack_level = G.spt_waitevent = G.spt_event = G.spt_timer = 0;
		// All 16 jump-queue slots hold -1 when nothing is queued.
		for (int i = 0; i < 16; i++) G.spt_jumpqueue[i] = -1;
		foreach (var t in G.tasks) t[TASK_NUM_CONDITIONS] = 0;
		foreach (var m in G.messages) m[MSGTYPE_ANY] = m[MSGTYPE_ALL] = 0;
		G.quittimer = G.quittype = G.gameflags = 0;
		G.level_flags = 0; G.active = -1;
		// Empties the object lists, so the group counts come only from this script.
		G.InitObjectLists();
		// Runs the first pass straight away, as a level start does.
		G.ProcessScript();
	}

	[Fact]
	public void Script_ObjectsLoopsPauseJumpsCallsTasksAndEnds()
	{
		Harness.AtMainMenu();
		int lf = G.level_flags;
		try
		{
			// objects, LOOP, PAUSE
			Script(OBJTYPE_FIREMAN, 100, 200, 1, SPT_LOOP, 3, OBJTYPE_TWONK, 50, 60, 2, SPT_ENDLOOP, SPT_PAUSE, 2, OBJTYPE_TWONK, 0, 0, 3, SPT_END);
			G.CountGroups();
			// The pause stops the first pass before group 3 is made.
			Assert.Equal(new short[] { 1, 3, 0 }, G.groupcount.Skip(1).Take(3));
			// Positions are stored shifted left by 8, so 100 becomes 25600.
			Assert.Equal(100 << 8, G.obj[G.active][OBJ_X]);
			G.ProcessScript(); G.CountGroups();
			Assert.Equal(0, G.groupcount[3]);		// one frame of the two
			G.ProcessScript(); G.CountGroups();
			Assert.Equal(1, G.groupcount[3]);
			Assert.Equal(SPT_END, G.script[G.spt_index]);

			// CALL / RETURN / JUMP
			Script(SPT_CALL, 6, SPT_JUMP, 10, SPT_END, SPT_END, SPT_SETGAMEFLAG, 8, SPT_RETURN, SPT_SETGAMEFLAG, SPT_END);
			Assert.Equal(8, G.gameflags);
			Assert.Equal(10, G.spt_index);
			Assert.Equal(0, G.spt_stack_level);

			// a TASK met after CheckTasks queues its call, which completes the mission and returns
			Script(SPT_TASK, 0, 10, TASKDEF_CALL, 1, 2, 4, MSGTYPE_ANY, SPT_END, SPT_END, SPT_MISSION_COMPLETE, SPT_RETURN);
			G.ProcessScript();
			Assert.Equal(QUITYPE_NONE, G.quittype);
			G.messages[2][MSGTYPE_ANY] |= 4;
			G.CheckTasks();
			// The task's conditions drop to zero once it fires.
			Assert.Equal(0, G.tasks[0][TASK_NUM_CONDITIONS]);
			G.ProcessScript();
			Assert.Equal(QUITYPE_COMPLETE, G.quittype);
			// After the queued call returns, the script stands at the END that follows the task.
			Assert.Equal(8, G.spt_index);
			Assert.Equal(0, G.spt_stack_level);

			Script(SPT_MISSION_FAILED, SPT_END);
			Assert.Equal(QUITYPE_DIED, G.quittype);
		}
		finally { G.quittimer = G.quittype = G.gameflags = 0; G.level_flags = lf; G.InitObjectLists(); }
	}

	[Fact]
	public void Island_LocksOpenByMedalsOrCheat_AndChoiceSetsLevel()
	{
		Harness.AtMainMenu();
		int[] ls = Copy(level_state); int cf = cheat_flags; bool ua = bUnlockAll;
		int d = Island.district, scr = Island.screen, sel = Island.sel, ln = G.level_num, lf = G.level_flags;
		try
		{
			// With no medals, no cheat and no unlock, only the first district and its first level
			// are open.
			Array.Clear(level_state, 0, MAX_LEVELS); cheat_flags = 0; bUnlockAll = false;
			Assert.True(Island.DistrictOpen(0) && Island.LevelOpen(1, 0));
			Assert.False(Island.DistrictOpen(1) || Island.LevelOpen(1, 1));
			// A medal on a map opens the map after it, one step at a time.
			level_state[Island.districtMaps[1]] = LEVELSTATE_BRONZE;
			Assert.True(Island.LevelOpen(1, 1));
			Assert.False(Island.LevelOpen(1, 2));
			// A district opens only when every training map before districtMaps[1] has a medal.
			for (int m = 0; m < Island.districtMaps[1] - 1; m++) level_state[m] = LEVELSTATE_ROSETTE;
			Assert.False(Island.DistrictOpen(1));			// the last training level is still unplayed
			level_state[Island.districtMaps[1] - 1] = LEVELSTATE_ROSETTE;
			Assert.True(Island.DistrictOpen(1));
			Assert.False(Island.DistrictOpen(2));
			// The cheat flag and bUnlockAll each open everything on their own.
			cheat_flags = CHEAT_ALLLEVELS;
			Assert.True(Island.DistrictOpen(5) && Island.LevelOpen(5, 12));
			cheat_flags = 0; bUnlockAll = true;
			Assert.True(Island.DistrictOpen(5) && Island.LevelOpen(5, 12));
			bUnlockAll = false;

			Array.Clear(level_state, 0, MAX_LEVELS);
			Island.screen = MENU_ISLAND_DISTRICT; Island.district = 0; Island.sel = 1;
			Island.Choose();								// locked: a message, no change
			Assert.Equal(0, Island.district);
			Assert.Equal(TXT_DISTRICT_LOCKED, Island.msg1);
			Island.sel = 0;
			Island.Choose();
			Assert.Equal(1, Island.district);
			Assert.Equal(MENU_ISLAND_LEVEL, Island.screen);
			Island.sel = 3;
			Island.Choose();								// map 2 unplayed: map 3 locked
			Assert.Equal(TXT_UNLOCK_LEVELS, Island.msg1);
			Assert.Equal(GAMESTATE_MENUS, game_state);
			// A rosette on map 2 opens map 3.
			level_state[2] = LEVELSTATE_ROSETTE;
			Island.Choose();								// training levels carry LEVEL_TUTORIAL
			Assert.Equal(3, G.level_num);
			Assert.Equal(LEVEL_TUTORIAL, G.level_flags);
			Assert.Equal(GAMESTATE_LOADGAME, game_state);
		}
		finally
		{
			Put(ls, level_state); cheat_flags = cf; bUnlockAll = ua;
			Island.district = d; Island.screen = scr; Island.sel = sel; G.level_num = ln; G.level_flags = lf;
			// If the test left the game loading a level, it goes back to the menus and runs
			// frames, so the next test does not start in a load.
			if (game_state == GAMESTATE_LOADGAME) { Harness.app.setGameState(GAMESTATE_MENUS); Harness.Frames(2); }
		}
	}

	// completes map 12 with the given flags and result, returns its level_state after
	static int Finish(int flags, int rollbacks, int time, int score, int quit = QUITYPE_COMPLETE)
	{
		// The map number and level flags are passed together in one int.
		G.setLevel(12 | flags);
		G.rollbacks_used = rollbacks; G.level_time = time; G.level_score = score; G.quittype = quit;
		G.completeLevel();
		return level_state[12];
	}

	[Fact]
	public void Medal_DependsOnLevelFlags_BetterIsStoredAndSaved_WorseIsNot()
	{
		Harness.AtMainMenu();
		int lf = G.level_flags, ln = G.level_num;
		KeepSave(() =>
		{
			try
			{
				int[][] cases =
				{	// flags, rollbacks, time, score, quit, medal
					new[] { 0, 0, 999, 0, QUITYPE_COMPLETE, LEVELSTATE_GOLD },
					new[] { 0, 3, 999, 0, QUITYPE_COMPLETE, LEVELSTATE_SILVER },
					new[] { 0, 4, 999, 0, QUITYPE_COMPLETE, LEVELSTATE_BRONZE },
					new[] { LEVEL_HAS_TIMER, 9, 120, 0, QUITYPE_COMPLETE, LEVELSTATE_GOLD },
					new[] { LEVEL_HAS_TIMER, 0, 300, 0, QUITYPE_COMPLETE, LEVELSTATE_SILVER },
					new[] { LEVEL_HAS_TIMER, 0, 301, 0, QUITYPE_COMPLETE, LEVELSTATE_BRONZE },
					new[] { LEVEL_HAS_SCORE, 9, 0, 1000, QUITYPE_COMPLETE, LEVELSTATE_GOLD },
					new[] { LEVEL_HAS_SCORE, 0, 0, 500, QUITYPE_COMPLETE, LEVELSTATE_SILVER },
					new[] { LEVEL_HAS_SCORE, 0, 0, 250, QUITYPE_COMPLETE, LEVELSTATE_BRONZE },
					new[] { LEVEL_HAS_SCORE, 0, 0, 249, QUITYPE_COMPLETE, LEVELSTATE_UNPLAYED },
					new[] { LEVEL_TUTORIAL, 9, 999, 0, QUITYPE_COMPLETE, LEVELSTATE_ROSETTE },
					new[] { 0, 0, 0, 0, QUITYPE_DIED, LEVELSTATE_UNPLAYED },
				};
				foreach (var c in cases)
				{
					// Each case starts unplayed, so it is not measured against a medal already
					// stored.
					level_state[12] = LEVELSTATE_UNPLAYED;
					Assert.True(c[5] == Finish(c[0], c[1], c[2], c[3], c[4]), "case " + string.Join(",", c));
				}

				// Without flags, rollbacks grade the run: 0 gives gold, 3 silver and 4 bronze.
				// With a timer, 120 gives gold, 300 silver and 301 bronze, whatever the rollbacks.
				// With a score, 1000, 500 and 250 give the three medals and 249 gives none.
				level_state[12] = LEVELSTATE_UNPLAYED;
				Assert.Equal(LEVELSTATE_SILVER, Finish(0, 3, 0, 0));
				level_state[12] = LEVELSTATE_UNPLAYED;
				// Clearing the table and loading again shows that completing the level wrote the
				// silver medal to the save file.
				SD_Load();
				Assert.Equal(LEVELSTATE_SILVER, level_state[12]);	// saved
				Assert.Equal(LEVELSTATE_SILVER, Finish(0, 5, 0, 0));	// bronze does not overwrite
				Assert.True(G.bNoImprove);
				level_state[12] = LEVELSTATE_UNPLAYED;
				SD_Load();
				Assert.Equal(LEVELSTATE_SILVER, level_state[12]);
				Assert.Equal(LEVELSTATE_GOLD, Finish(0, 0, 0, 0));
			}
			finally
			{
				G.level_flags = lf; G.level_num = ln; G.quittype = 0; Island.new_reward = 0;
				// Completing a level can move the game state on, so it is set back to the menus
				// and frames are run.
				Harness.app.setGameState(GAMESTATE_MENUS);
				Harness.Frames(2);
			}
		});
	}

	[Fact]
	public void Save_MissingFileGivesDefaults()	// the round trip: JobTests.Progress_SurvivesARestart
	{
		Harness.AtMainMenu();
		KeepSave(() =>
		{
			File.Delete(SAVE);
			// Sets non-default values first, so the checks show they were reset.
			savedata[SD_SOUND] = 0; level_state[7] = LEVELSTATE_SILVER;
			SD_Init();
			SD_Load();
			Assert.Equal(1, savedata[SD_SOUND]);
			Assert.True(A._isSoundOn);
			Assert.All(level_state, s => Assert.Equal(LEVELSTATE_UNPLAYED, s));
		});
	}

	[Fact]
	public void Buttons_TapClicksOnce_HoldDepresses_HiddenIgnored()
	{
		Harness.AtMainMenu();
		int[] bs = Copy(buttonState), bx = Copy(buttonX), by = Copy(buttonY);
		try
		{
			clearAllButtons();
			// Shows button 2 at 100, 200; the pointer at 110, 210 falls inside it.
			showButton(2, 100, 200);
			A.pointerX = 110; A.pointerY = 210;
			Harness.app.pointerPressed(0);
			// A press turns into a click only when checkButtons runs.
			checkButtons();
			Assert.True(buttonClicked(2));
			Assert.False(buttonClicked(2));					// once
			Assert.True((buttonState[2] & BUTTON_DEPRESSED) != 0 && buttonHeld);
			checkButtons();									// still held: no second click
			Assert.True((buttonState[2] & BUTTON_DEPRESSED) != 0);
			Assert.False(buttonClicked(2));
			Harness.app.pointerReleased(0);
			checkButtons();
			Assert.Equal(0, buttonState[2] & BUTTON_DEPRESSED);
			Assert.False(buttonHeld);
			Harness.app.pointerPressed(0);
			checkButtons(); checkButtons();					// a click not taken that frame is dropped
			Assert.False(buttonClicked(2));

			// A cleared button ignores presses and keeps a state of 0.
			clearButton(2);
			Harness.app.pointerPressed(0);
			checkButtons();
			Assert.False(buttonClicked(2));
			Assert.Equal(0, buttonState[2]);
		}
		finally
		{
			Harness.app.pointerReleased(0); tapX = tapY = -1;
			Put(bs, buttonState); Put(bx, buttonX); Put(by, buttonY);
		}
	}

	[Fact]
	public void Taps_ScaleByTheWindowSize_AlsoAfterAResize()
	{
		Harness.AtMainMenu();
		try
		{
			// A height of three quarters of the width keeps the window's shape the same.
			foreach (int w in new[] { 1280, 320 })			// the second size comes after a tap at the first
			{
				Harness.form.ClientSize = new System.Drawing.Size(w, w * 3 / 4);
				Harness.form.Mouse(true, w / 4, w / 8);
				// A point a quarter across and a sixth down maps to 160, 80 at both sizes, as on a
				// 640 x 480 canvas.
				Assert.Equal(160, A.pointerX);
				Assert.Equal(80, A.pointerY);
				Harness.form.Mouse(false, w / 4, w / 8);
			}
		}
		finally
		{
			// Puts back the 1280 x 960 window the other tests assume.
			Harness.form.ClientSize = new System.Drawing.Size(1280, 960);
			tapX = tapY = -1;
		}
	}

	[Fact]
	public void DataStreams_EndOfDataLongsUtfAfterCloseAndTableReplace()
	{
		var din = new DataInputStream(new ByteArrayInputStream(new sbyte[] { 1, 2 }));
		var b = new sbyte[4];
		Assert.Equal(2, din.read(b, 0, 4));						// what was there, then the end
		Assert.Equal(-1, din.read(b, 0, 4));
		din.close();											// a byte array has no file to close
		// readFully with fewer bytes than asked for throws instead of returning a short count.
		Assert.Throws<EndOfStreamException>(() => new DataInputStream(new ByteArrayInputStream(new sbyte[] { 1, 2 })).readFully(new sbyte[4]));

		var bout = new ByteArrayOutputStream();
		var dout = new DataOutputStream(bout);
		// The lower 32 bits have their top bit set, so the two halves must be joined without the
		// sign spilling over.
		dout.writeLong(0x1234567880000001L);
		// The ä takes more than one byte in UTF, which tests the length prefix.
		dout.writeUTF("Lädt");
		dout.close();
		var back = new DataInputStream(new ByteArrayInputStream(bout.toByteArray()));	// closed, its bytes stay
		Assert.Equal(0x1234567880000001L, back.readLong());
		Assert.Equal("Lädt", back.readUTF());

		var t = new Hashtable();
		Assert.Null(t.put("k", 1));
		// put returns the value it replaced, or null for a new key.
		Assert.Equal(1, t.put("k", 2));							// a second put replaces
		Assert.Equal(2, t.get("k"));
	}

	[Fact]
	public void Images_RotateFlipCompressPaletteAndSharedImages()
	{
		Harness.AtMainMenu();
		BoxImage b = BoxImage.createBoxImage(IMG_INTRO_BORDER);	// one frame, 32 x 16
		Assert.Equal(32, b.getElementWidth(0));
		// Each pixel is its own index with the top bit set, so every position can be traced after
		// the turn.
		short[] px = Enumerable.Range(0, 32 * 16).Select(i => (short)(0x8000 | i)).ToArray();
		short[] turned = (short[])px.Clone();
		b.transform_do(BoxImage.ROTATE90, 0, turned);				// turned in the caller's own array
		Assert.Equal(16, b.getElementWidth(0));
		Assert.Equal(32, b.getElementHeight(0));
		for (int y = 0; y < 32; y++)
			for (int x = 0; x < 16; x++)
				Assert.Equal(px[(15 - x) * 32 + y], turned[y * 16 + x]);	// a quarter turn clockwise, every pixel
		Assert.NotNull(b.freeRotate_do(92160 * 2, 8, 16, 0, turned));		// half a turn

		// a midp image from pixels, turned: (A B C / D E F) -> (D A / E B / F C)
		int[] rgb = new[] { 0xff0000, 0x00ff00, 0x0000ff, 0xffff00, 0x00ffff, 0xffffff }.Select(c => c | unchecked((int)0xff000000)).ToArray();
		var bmp = Image.createRGBImage_withflip(rgb, 3, 2, BoxImage.ROTATE90).jsharp_bitmap;
		Assert.Equal(2, bmp.Width);
		Assert.Equal(new[] { rgb[3], rgb[0], rgb[4], rgb[1], rgb[5], rgb[2] }, new[] { bmp.GetPixel(0, 0), bmp.GetPixel(1, 0), bmp.GetPixel(0, 1), bmp.GetPixel(1, 1), bmp.GetPixel(0, 2), bmp.GetPixel(1, 2) }.Select(c => c.ToArgb() | unchecked((int)0xff000000)));
		byte rt = BoxALForm.render_type; int wf = BoxALForm.wFormat;
		try
		{
			BoxALForm.render_type = BoxALForm.RENDER_TYPE_DIRECT_TO_MEMORY_BUFFER; BoxALForm.wFormat = Graphics.TYPE_USHORT_4444_ARGB;
			ushort[] enc = Image.createRGBImage_withflip(new short[] { unchecked((short)0xF00F), unchecked((short)0xF0F0) }, 2, 1, BoxImage.XFLIP).pixelbuffer;
			Assert.Equal(Graphics.convertRGB_444toUSHORT(0xF0F0, BoxALForm.wFormat), enc[2]);	// the right pixel first
		}
		finally { BoxALForm.render_type = rt; BoxALForm.wFormat = wf; }

		// flat colour: the alpha given is kept
		b = BoxImage.createBoxImage(IMG_INTRO_BORDER, BoxImage.FORCE_FLAT_COLOUR);
		// Sets red with full alpha, which flat-colour mode keeps.
		b.modColours(0xff, 0, 0, 0xff);
		b.finalise();
		Assert.Equal(System.Drawing.Color.Red.ToArgb(), b.midpimage[0].jsharp_bitmap.GetPixel(0, 0).ToArgb() | unchecked((int)0xff000000));

		// RLE: bytes that differ up to the end, or up to a last pair, pack and unpack
		foreach (sbyte[] raw in new[] { new sbyte[] { 1, 2, 3, 4, 5 }, new sbyte[] { 1, 2, 3, 3 } })
		{
			// The packed buffer has room to spare for run headers.
			sbyte[] packed = new sbyte[16], unpacked = new sbyte[raw.Length];
			BoxImage.compressDataRLE(raw, packed, 0, 0, raw.Length, 0, BoxImage.COMPRESSION_TYPE_RLE);
			BoxImage.unCompressData(packed, raw.Length, unpacked, 0, 0, null, null, 0, BoxImage.COMPRESSION_TYPE_RLE);
			Assert.Equal(raw, unpacked);
		}

		// a palette's plain data is its two-byte colours
		int mark = 6 + (A.numberOfAssets << 2), last = A.fileBuffer[mark] & 0xff;
		Assert.Equal(A.fileBuffer.Skip(mark + 1).Take(last * 2), BoxImage.get_plain_pallete_data(0));

		// an image sharing another's midp images leaves them to it when collected
		BoxImage owner = BoxImage.createBoxImage(IMG_INTRO_BORDER);
		owner.finalise();
		// The sharing image is dropped and collected; the owner's bitmap must still work
		// afterwards.
		ShareAndDrop(owner);
		GC.Collect(); GC.WaitForPendingFinalizers();
		Assert.Equal(32, owner.midpimage[0].jsharp_bitmap.Width);
	}

	/// <summary>
	/// NoInlining keeps the sharing image's reference inside its own call, so nothing holds it once
	/// the call returns.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void ShareAndDrop(BoxImage owner) { BoxImage.createBoxImage(IMG_INTRO_BORDER).shareframebuffer(owner); }

	[Fact]
	public void RamGraphics_LinesPointsTrianglesAndColour()
	{
		var ram = new ushort[16 * 16];
		// A 16 x 16 buffer with a row stride of 16, so a pixel is at y * 16 + x.
		var g = new Graphics(ram, 16, 16, 16);
		g.setColor(0xffffff);
		Assert.Equal(0xffffff, g.getColor());
		ushort c = g.currentShortColour;
		g.drawLine(3, 3, 3, 3);									// a point
		Assert.Equal(c, ram[3 * 16 + 3]);
		// With a slope of 1/2, x = 2 lands at y = 9 and x = 4 at y = 10, while the point above, at
		// row 8, stays empty.
		g.drawLine(0, 8, 8, 12);								// half a pixel down for each across
		Assert.Equal(c, ram[9 * 16 + 2]);
		Assert.Equal(c, ram[10 * 16 + 4]);
		Assert.Equal(0, ram[8 * 16 + 4]);
		g.drawLine(8, 11, 0, 15);								// right to left and upwards, to its end
		Assert.Equal(c, ram[14 * 16 + 2]);
		Assert.Equal(c, ram[11 * 16 + 8]);
		// The triangle's diagonal runs from 8, 0 to 0, 8, so 2, 2 is inside and 7, 7 lies beyond
		// it.
		g.fillTriangle(0, 0, 8, 0, 0, 8);
		Assert.Equal(c, ram[2 * 16 + 2]);
		Assert.Equal(0, ram[7 * 16 + 7]);
	}

	[Fact]
	public void Fonts_SharedBufferColourClipRestoredAndWidthClip()
	{
		Harness.AtMainMenu();
		var bmp = new System.Drawing.Bitmap(640, 480);
		var g = new Graphics(System.Drawing.Graphics.FromImage(bmp));
		// 0x00ff00 is the font's own colour, so lime pixels mark its text.
		var f = new BoxFont(HF_FONT_SMALL, IMG_FONT_SMALL, 0x00ff00, hfont[LRGFONT_RED]);
		f.drawStringWrapped(g, "HHHH", 320, 240, 600, MIDCENTRE);
		Assert.Contains(Enumerable.Range(0, 640 * 480).Select(i => bmp.GetPixel(i % 640, i / 640).ToArgb()), v => v == System.Drawing.Color.Lime.ToArgb());	// its own colour
		// The fill lands outside the text, which shows that the colour and clip were put back
		// after drawing.
		g.setColor(0xff0000);
		g.fillRect(0, 0, 4, 4);									// outside the text's box
		Assert.Equal(System.Drawing.Color.Red.ToArgb(), bmp.GetPixel(1, 1).ToArgb());

		// Text that fits within the width is returned unchanged.
		Assert.Equal("Hello", f.stringWidthClip("Hello", 1000, ".."));
		// The box is one pixel taller than a line, so three lines can scroll down.
		int r = f.drawText(g, f.getFromString("A\nB\nC"), 0, 0, -1, f.getHeight() + 1, 0, 0);	// taller than the box
		Assert.NotEqual(0, r & BoxFont.BOXFONT_CANSCROLLDOWN);
		// Bits 10 to 19 of the result hold the width of the drawn text.
		Assert.InRange(r >> 10 & 1023, 1, f.stringWidth("A") + 8);	// the text's width

		// decodeColour is private and is reached by reflection.
		var decode = typeof(BoxFont).GetMethod("decodeColour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.Equal(0xff20ff, decode.Invoke(f, new object[] { -6 }));	// magenta
		Assert.Equal(0x20ffff, decode.Invoke(f, new object[] { -7 }));	// cyan
	}
}
