/*
 * Plays the game end to end, from the outside, through the Harness helper. Each test first brings
 * the game to a known point with Boot, AtMainMenu or InLevel. It then sends keys, taps and frame
 * ticks, and checks the static state in GoGoRescue, Menus, Island, GamePlay and BoxALApplication.
 * That state is static and so outlives each test, which is why every test begins from one of those
 * entry points. Tap positions are worked out from the game's own layout fields, such as button
 * arrays, arrow widths and island rows, so they follow any layout change.
 */
using System.IO;
using System.Reflection;
using Xunit;

// One test a job, each driving the game from its own start through keys, taps and frames.
public class JobTests
{
	/// <summary>
	/// Rereads GoGoRescue.menus on every use, so a menu object that was replaced after a restart is
	/// still the one the asserts see.
	/// </summary>
	static Menus M { get { return GoGoRescue.menus; } }

	[Fact]
	public void Start_ShowsLogoSplashWithLoadingBarThenLanguageList()
	{
		// Runs the start-up path; the asserts then check that the logo and first splash were
		// shown, the loading bar reached 256, and the language list came up first.
		Harness.Boot();
		Assert.True(Harness.seen[GoGoRescue.DISPLAY_LOGO]);
		Assert.True(Harness.seen[GoGoRescue.DISPLAY_SPLASH1]);
		Assert.Equal(256, Harness.maxBar);
		Assert.Equal(Menus.MNU_LANGUAGE, Harness.firstMenu);
	}

	[Fact]
	public void Language_ChosenFromListLoadsItsFile()
	{
		Harness.AtMainMenu();
		// Jumps straight to the language list instead of reaching it by keys.
		M.menuSetState(Menus.MNU_LANGUAGE);
		// DOWN then FIRE picks the second entry, which is index 1.
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);
		Assert.Equal(1, GoGoRescue.langSelect);
		Assert.Equal(Menus.MNU_SOUND_SELECT, M.menuCurrent);
		// The lookup goes through whichever file was just chosen, so this proves the file was
		// actually loaded and not only that the index was set.
		Assert.Equal("Play [fr]", BoxALApplication.dictionary(GoGoRescue.TXT_PLAY));	// only language.fr-FR holds it
	}

	[Fact]
	public void SoundPrompt_YesTurnsSoundAndIntroTuneOn_NoLeavesItOff()
	{
		Harness.AtMainMenu();
		M.menuSetState(Menus.MNU_SOUND_SELECT);
		// Answers No; the prompt then hands over to the main menu, which is recognised by its
		// first item's target.
		Harness.Key(Harness.SOFT2);
		Assert.False(BoxALApplication._isSoundOn);
		Assert.Equal((int)Menus.ACTION_START_GAME, (int)M.vTarget[0]);	// the main menu's items
		M.menuSetState(Menus.MNU_SOUND_SELECT);
		// fxPlayer is private, so it is read by reflection. Emptying the intro tune's slot means
		// that any value found there afterwards must have come from the Yes answer.
		var loaded = (byte[][])typeof(BoxALApplication).GetField("fxPlayer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		loaded[GoGoRescue.TUNE_INTRO_THEME] = null;
		Harness.Key(Harness.SOFT1);
		Assert.True(BoxALApplication._isSoundOn);
		Assert.Equal(GoGoRescue.TUNE_INTRO_THEME, GoGoRescue.tuneCurrent);
		Assert.Equal(File.ReadAllBytes("tune" + GoGoRescue.TUNE_INTRO_THEME + ".wav"), loaded[GoGoRescue.TUNE_INTRO_THEME]);	// its WAV, handed to PlaySound
		// The slot is emptied between pausing and restarting, so the NotNull check shows that
		// restartTune put the tune back itself.
		BoxALApplication.pauseTune();
		loaded[GoGoRescue.TUNE_INTRO_THEME] = null;
		BoxALApplication.restartTune();
		Assert.NotNull(loaded[GoGoRescue.TUNE_INTRO_THEME]);	// the paused tune plays again
	}

	[Fact]
	public void MainMenu_KeysAndTapsMoveAndChoose()
	{
		Harness.AtMainMenu();
		Harness.Key(Harness.RIGHT);
		Assert.Equal(1, M.menuSelect);
		// Lets SELECT_STEPS frames pass after each move, so the next input lands on a settled
		// selection.
		Harness.Frames(Menus.SELECT_STEPS);
		// Finds the right arrow's offset from the centre: half the selected item's width plus one
		// arrow width, clamped between canvas_midx / 2 and canvas_midx minus half an arrow. For
		// example, with midx 120, arrowW 16 and an item width of 100: 50 + 16 = 66, which passes
		// both clamps, giving a tap at x = 186.
		int x = System.Math.Max(Menus.canvas_midx >> 1, System.Math.Min((M.selItemWidth >> 1) + Menus.arrowW, Menus.canvas_midx - (Menus.arrowW >> 1)));
		Harness.Tap(Menus.canvas_midx + x, (Menus.menuYtop + Menus.menuYbottom) >> 1);	// the right arrow
		Assert.Equal(2, M.menuSelect);
		Harness.Frames(Menus.SELECT_STEPS);
		Harness.Tap(2, GoGoRescue.canvas_height - 2);							// the left soft key: Select
		Assert.Equal(Menus.MNU_HELP, M.menuCurrent);
		// SOFT2 backs out of Help to the main menu.
		Harness.Key(Harness.SOFT2);
		Assert.Equal(Menus.MNU_MAIN, M.menuCurrent);
	}

	[Fact]
	public void Options_SoundsOnOffAndResetGame_WithConfirmations()
	{
		Harness.AtMainMenu();
		// RIGHT moves to the second item, Options.
		Harness.Key(Harness.RIGHT);
		Harness.Key(Harness.FIRE);
		Assert.Equal(Menus.MNU_OPTIONS, M.menuCurrent);
		Harness.Key(Harness.FIRE);						// Sounds
		Harness.Key(Harness.FIRE);						// No
		Assert.Equal(0, GoGoRescue.savedata[GoGoRescue.SD_SOUND]);
		Assert.False(BoxALApplication._isSoundOn);
		Assert.Equal(Menus.ACTION_SOUND_OFF, M.menuCurrent);	// its confirmation screen
		// Reopens the sound question directly, since answering it moved on to the confirmation
		// screen.
		M.menuSetState(Menus.MNU_ENABLE_SOUND);
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);						// Yes
		Assert.Equal(1, GoGoRescue.savedata[GoGoRescue.SD_SOUND]);
		Assert.True(BoxALApplication._isSoundOn);

		// Puts a gold medal on level 3, so the reset can be seen to clear it.
		GoGoRescue.level_state[3] = GoGoRescue.LEVELSTATE_GOLD;
		M.menuSetState(Menus.MNU_OPTIONS);
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);						// Reset game
		Assert.Equal(Menus.MNU_RESET_GAME, M.menuCurrent);
		Harness.Key(Harness.SOFT1);						// Yes
		Assert.Equal(Menus.ACTION_RESET_GAME, M.menuCurrent);
		Assert.Equal(GoGoRescue.LEVELSTATE_UNPLAYED, GoGoRescue.level_state[3]);
	}

	[Fact]
	public void HelpTopicsPagesAndAbout()
	{
		Harness.AtMainMenu();
		M.menuSetState(Menus.MNU_HELP);
		// DOWN and FIRE take the second Help item, which opens the first page.
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);
		Assert.Equal(Menus.MNU_HELP_1, M.menuCurrent);
		// A text screen with laid-out lines is what marks a help page, as opposed to a list.
		Assert.True(M.bTextScreen);
		Assert.NotEmpty(Menus.vMenuText);
		Harness.Key(Harness.SOFT2);
		Assert.Equal(Menus.MNU_HELP, M.menuCurrent);
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);
		Assert.Equal(Menus.MNU_HELP_2, M.menuCurrent);
		Harness.Key(Harness.SOFT2);
		M.menuSetState(Menus.MNU_MAIN);
		// LEFT from the first item wraps round to the last.
		Harness.Key(Harness.LEFT);
		Harness.Key(Harness.FIRE);						// About, the last item
		Assert.Equal(Menus.MNU_ABOUT, M.menuCurrent);
		Assert.NotEmpty(Menus.vMenuText);
	}

	[Fact]
	public void Island_ChooseDistrictAndLevel_BackToMenu()
	{
		Harness.AtMainMenu();
		Harness.Key(Harness.FIRE);						// Play
		// Play passes through loading before the island shows, so the test runs frames until it
		// does.
		Harness.Until(() => GoGoRescue.display_state == GoGoRescue.DISPLAY_ISLAND);
		Assert.Equal(GoGoRescue.TUNE_ISLAND_SELECT, GoGoRescue.tuneCurrent);
		// Rows are rowH tall starting at listY; adding 1 keeps the tap inside row 2, the third
		// row.
		Harness.Tap(10, Island.listY + Island.rowH * 2 + 1);	// the third district
		// The district number counts from one, so the third row gives 3.
		Assert.Equal(3, Island.district);
		Assert.Equal(GoGoRescue.MENU_ISLAND_LEVEL, Island.screen);
		// Each SOFT2 goes back one level: the level list, then the district list, then the menus.
		Harness.Key(Harness.SOFT2);
		Assert.Equal(GoGoRescue.MENU_ISLAND_DISTRICT, Island.screen);
		Harness.Key(Harness.SOFT2);
		Assert.Equal(GoGoRescue.GAMESTATE_MENUS, GoGoRescue.game_state);

		// The second pass makes the same choice by keys instead of a tap.
		Harness.AtMainMenu();
		Harness.Key(Harness.FIRE);
		Harness.Until(() => GoGoRescue.display_state == GoGoRescue.DISPLAY_ISLAND);
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);						// the fourth district
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);						// its second level
		Assert.Equal(GoGoRescue.GAMESTATE_LOADGAME, GoGoRescue.game_state);
		Assert.Equal(Island.districtMaps[3] + 1, GamePlay.level_num);
		// Waits until loading finishes and the level runs, so the level choice is known to load.
		Harness.Until(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME);
	}

	[Fact]
	public void Level_FiremanCarriesAndThrowsVictimToTheExit()
	{
		Harness.InLevel();
		int first = GamePlay.active;
		// STAR moves control to another fireman; the second press brings control back to the
		// first.
		Harness.Key(Harness.STAR);						// the next fireman
		Assert.Equal(GoGoRescue.OBJTYPE_FIREMAN, GamePlay.obj[GamePlay.active][GamePlay.OBJ_TYPE]);
		Assert.NotEqual(first, GamePlay.active);
		Harness.Key(Harness.STAR);
		Assert.Equal(first, GamePlay.active);
		int[] man = GamePlay.obj[GamePlay.active];
		// This level has no window glass, so the graphic is requested and loaded first; otherwise
		// the effect would have no image.
		Game.RequestGFX(Effects.gfx[Effects.FX_GLASS_SHARD]);		// a window's glass, which this level has none of
		while (Game.LoadNextGFX()) { }
		// The effect is created on a background thread whose source and target are the same point.
		// Join(5000) then turns a hang into a failed assert, and IsBackground keeps a stuck thread
		// from holding the process open.
		var glass = new System.Threading.Thread(() => Effects.CreateEffect(Effects.FX_GLASS_SHARD, man[GamePlay.OBJ_X], man[GamePlay.OBJ_Y], man[GamePlay.OBJ_X], man[GamePlay.OBJ_Y])) { IsBackground = true };
		glass.Start();
		Assert.True(glass.Join(5000), "glass breaking at its own source point hangs");
		// Records the victim's index before the throw, so its state can be checked afterwards.
		int v = Harness.Find(GoGoRescue.OBJTYPE_TWONK);
		Harness.CarryAndThrow();
		Assert.Equal(GoGoRescue.STATE_FLYING, GamePlay.obj[v][GamePlay.OBJ_STATE]);
		// Runs frames until either the quit timer starts or completion begins, whichever comes
		// first.
		Harness.Until(() => GamePlay.quittimer > 0 || GamePlay.completeState != 0);
		Assert.Equal(GamePlay.QUITYPE_COMPLETE, GamePlay.quittype);
	}

	[Fact]
	public void Level_PauseLookAroundAndRewindButtons()
	{
		Harness.InLevel();
		// A few frames pass before tapping, so the level's buttons are showing.
		Harness.Frames(5);
		int b = GoGoRescue.ICON_LOOK;
		// Taps 2 pixels inside the button's top-left corner; a second tap on the same spot turns
		// look-around off again.
		Harness.Tap(GoGoRescue.buttonX[b] + 2, GoGoRescue.buttonY[b] + 2);
		Assert.True(GamePlay.bLookAround);
		Harness.Tap(GoGoRescue.buttonX[b] + 2, GoGoRescue.buttonY[b] + 2);
		Assert.False(GamePlay.bLookAround);
		Harness.CarryAndThrow();						// the throw is a point to rewind to
		b = GoGoRescue.ICON_REWIND;
		// The rewind button only shows once a rewind point exists, which the throw provides.
		Assert.NotEqual(0, GoGoRescue.buttonState[b] & GoGoRescue.BUTTON_SHOWING);
		Harness.Tap(GoGoRescue.buttonX[b] + 2, GoGoRescue.buttonY[b] + 2);
		// Rewind opens the minimap; the tick button closes it again.
		Assert.True(GamePlay.minimap);
		b = GoGoRescue.ICON_TICK;
		Harness.Tap(GoGoRescue.buttonX[b] + 2, GoGoRescue.buttonY[b] + 2);
		Assert.False(GamePlay.minimap);
		b = GoGoRescue.ICON_PAUSE;
		Harness.Tap(GoGoRescue.buttonX[b] + 2, GoGoRescue.buttonY[b] + 2);
		Assert.Equal(GoGoRescue.GAMESTATE_GAMEPAUSED, GoGoRescue.game_state);
	}

	[Fact]
	public void PauseMenu_ContinueRestartQuitToIslandQuitToMenu()
	{
		Harness.InLevel();
		// Records the start x, so the check after Restart can see the move undone.
		int x0 = GamePlay.obj[GamePlay.active][GamePlay.OBJ_X];
		// Moves the fireman, so that a restart has something to undo.
		Harness.Key(Harness.RIGHT, 20);
		Pause();
		Assert.Equal(GoGoRescue.GAMESTATE_GAMEPAUSED, GoGoRescue.game_state);
		Assert.Equal(Menus.MNU_GAMEPAUSE, M.menuCurrent);
		Harness.Key(Harness.FIRE);						// Continue
		Assert.Equal(GoGoRescue.GAMESTATE_GAME, GoGoRescue.game_state);
		Pause();
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);						// Restart
		Assert.Equal(GoGoRescue.GAMESTATE_GAME, GoGoRescue.game_state);
		Assert.Equal(x0, GamePlay.obj[GamePlay.active][GamePlay.OBJ_X]);
		Pause();
		Harness.Key(Harness.DOWN, 1);
		Harness.Key(Harness.DOWN);
		Harness.Key(Harness.FIRE);						// Quit to island
		Assert.Equal(Menus.MNU_CONFIRM_ISLAND, M.menuCurrent);
		Harness.Key(Harness.SOFT1);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);

		Harness.InLevel();
		Pause();
		// UP from the first item wraps to the last.
		Harness.Key(Harness.UP);						// wraps to Quit to menu
		Harness.Key(Harness.FIRE);
		Assert.Equal(Menus.MNU_CONFIRM_QUIT, M.menuCurrent);
		Harness.Key(Harness.SOFT1);
		Assert.Equal(GoGoRescue.GAMESTATE_MENUS, GoGoRescue.game_state);
	}

	static void Pause()
	{
		// Two frames let the pause button show before it is tapped 2 pixels inside its corner.
		Harness.Frames(2);
		Harness.Tap(GoGoRescue.buttonX[GoGoRescue.ICON_PAUSE] + 2, GoGoRescue.buttonY[GoGoRescue.ICON_PAUSE] + 2);
	}

	[Fact]
	public void LevelEnd_ShowsMedal_StoresIt_BackToIslandWithIt()
	{
		// Starts from a fresh level table, so the state of level 0 afterwards comes from this run.
		GoGoRescue.initGameLevels();
		Harness.InLevel();
		Harness.CarryAndThrow();
		Harness.Until(() => GamePlay.completeState == 6);
		Assert.Equal(GoGoRescue.LEVELSTATE_ROSETTE, GoGoRescue.level_state[0]);	// a training level earns the rosette
		Assert.Equal(GoGoRescue.LEVELSTATE_ROSETTE, Island.new_reward);
		// Button 0 leaves the end screen.
		Harness.Tap(GoGoRescue.buttonX[0] + 2, GoGoRescue.buttonY[0] + 2);
		Assert.Equal(GoGoRescue.GAMESTATE_ISLAND, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.MENU_ISLAND_LEVEL, Island.screen);
		// The reward is kept after going back, so the island can still show it.
		Assert.Equal(GoGoRescue.LEVELSTATE_ROSETTE, Island.new_reward);
	}

	[Fact]
	public void Progress_SurvivesARestart()
	{
		Harness.AtMainMenu();
		// Sound starts on, so that the No answer is a real change to be saved.
		GoGoRescue.savedata[GoGoRescue.SD_SOUND] = 1;
		GoGoRescue.level_state[7] = GoGoRescue.LEVELSTATE_SILVER;
		M.menuSetState(Menus.MNU_ENABLE_SOUND);
		Harness.Key(Harness.FIRE);						// No: saved with the medal
		Assert.True(File.Exists("GoGoSave_0.sd"));
		GoGoRescue.SD_Init();							// the next start: defaults, then the file
		GoGoRescue.SD_Load();
		Assert.Equal(0, GoGoRescue.savedata[GoGoRescue.SD_SOUND]);
		Assert.False(BoxALApplication._isSoundOn);
		Assert.Equal(GoGoRescue.LEVELSTATE_SILVER, GoGoRescue.level_state[7]);
		// Resets the levels and saves, so later tests don't find the silver medal.
		GoGoRescue.initGameLevels();
		GoGoRescue.SD_Save();
	}

	[Fact]
	public void FocusLoss_SuspendsAndATapResumes()
	{
		Harness.InLevel();
		Harness.app.applicationSuspend();				// what the canvas thread calls on focus loss
		Assert.Equal(1, GoGoRescue.suspended);
		Assert.True(GoGoRescue.tunePaused);
		// While suspended, frames don't move the game out of play.
		Harness.Frames(3);
		Assert.Equal(GoGoRescue.GAMESTATE_GAME, GoGoRescue.game_state);
		// Any tap resumes.
		Harness.Tap(100, 100);
		Assert.Equal(0, GoGoRescue.suspended);
	}

	[Fact]
	public void Exit_ConfirmThenExitScreenThenTheLoopEnds()
	{
		Harness.AtMainMenu();
		Harness.Key(Harness.SOFT2);						// Exit
		Assert.Equal(Menus.MNU_CONFIRM_EXIT, M.menuCurrent);
		Harness.Key(Harness.SOFT2);						// No
		Assert.Equal(Menus.MNU_MAIN, M.menuCurrent);
		Harness.Key(Harness.SOFT2);
		Harness.Key(Harness.SOFT1);						// Yes
		Assert.Equal(GoGoRescue.GAMESTATE_EXIT, GoGoRescue.game_state);
		Assert.Equal(GoGoRescue.DISPLAY_EXIT, GoGoRescue.display_state);
		// Gives the exit screen up to 150 frames of about 40 ms each to end the loop.
		for (int i = 0; i < 150 && BoxALCanvas.keepLooping; i++)
		{
			Harness.Frames(1);
			System.Threading.Thread.Sleep(40);
		}
		Assert.False(BoxALCanvas.keepLooping);
		// Turns looping back on, so that later tests still run frames.
		BoxALCanvas.keepLooping = true;
	}
}
