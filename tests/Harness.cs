using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game the way BoxALCanvas's thread and BoxALForm's input handlers do,
// frame by frame, painting into an off-screen bitmap instead of the window.
internal static class Harness
{
	/// <summary>
	/// Every test drives this one static game, so the assembly attribute turns off parallel runs.
	/// </summary>
	internal static GoGoRescue app;
	internal static System.Drawing.Bitmap screen = new System.Drawing.Bitmap(640, 480);
	static Graphics g;

	internal static GoGoRescue Boot()
	{
		// Only the first call replays the start; later calls return the same app, so seen, maxBar
		// and firstMenu always describe that first boot.
		if (app != null) return app;
		// Relative paths such as the save file and the tune WAVs resolve next to the test
		// assembly.
		Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Harness).Assembly.Location);
		// Without a save file the start begins from defaults. File.Delete does not throw when the
		// file is absent.
		File.Delete("GoGoSave_0.sd");
		BoxALForm.isActivated = false;	// the canvas thread idles: the tests run the frames
		form = new TouchForm();			// the program's own start
		form.ClientSize = new System.Drawing.Size(1280, 960);	// a window twice the picture's size: taps are scaled by half
		app = BoxALCanvas.iBoxALAppToPaint;
		while (BoxALCanvas.firstframe) System.Threading.Thread.Sleep(5);
		g = new Graphics(System.Drawing.Graphics.FromImage(screen));
		// the start, up to the first menu: logo (skipped with Select), splash with the loading bar
		Frames(2);
		// seen is indexed by display_state, so every display state must stay below 32.
		seen[GoGoRescue.display_state] = true;
		Key(FIRE);
		// The cap of 20000 frames keeps a load that never finishes from hanging the run. The bar's
		// peak is kept for the start test.
		for (int i = 0; i < 20000 && GoGoRescue.game_state == GoGoRescue.GAMESTATE_INIT; i++)
		{
			Frames(1);
			seen[GoGoRescue.display_state] = true;
			maxBar = Math.Max(maxBar, GoGoRescue.bar);
		}
		Frames(2);
		firstMenu = GoGoRescue.menus.menuCurrent;
		return app;
	}

	internal static bool[] seen = new bool[32];
	internal static int maxBar, firstMenu = -1;

	/// <summary>
	/// Each frame updates the game, then paints into the off-screen bitmap.
	/// </summary>
	internal static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			app.threadFrame();
			app.paint(g);
		}
	}

	// runs frames until the condition holds; fails after max frames
	internal static void Until(Func<bool> cond, int max = 3000)
	{
		// The condition is checked before each frame, so one that already holds costs no frames.
		// The final assert checks again after the last frame.
		for (int i = 0; i < max; i++)
		{
			if (cond()) return;
			Frames(1);
		}
		Assert.True(cond(), "condition not reached in " + max + " frames");
	}

	/// <summary>
	/// Windows virtual-key codes: the arrows, Enter, F1, F2 and F8.
	/// </summary>
	internal const int UP = 38, DOWN = 40, LEFT = 37, RIGHT = 39, FIRE = 13, SOFT1 = 112, SOFT2 = 113, STAR = 119;

	/// <summary>
	/// held frames pass between press and release. The two frames after the release let it take
	/// effect before the caller asserts.
	/// </summary>
	internal static void Key(int code, int held = 1)
	{
		Canvas.made_canvas.launch_keyPressed(code);
		Frames(held);
		Canvas.made_canvas.launch_keyReleased(code);
		Frames(2);
	}

	// a tap at (x, y) of the picture, through the form's mouse handling
	internal static void Tap(int x, int y)
	{
		// The window is twice the picture's size, so picture point (10, 50) arrives as (20, 100).
		form.Mouse(true, x * 2, y * 2);
		Frames(1);
		form.Mouse(false, x * 2, y * 2);
		Frames(2);
	}

	internal static TouchForm form;

	/// <summary>
	/// This subclass exists only to reach the form's protected mouse handlers.
	/// </summary>
	internal class TouchForm : BoxALForm
	{
		internal void Mouse(bool down, int x, int y)
		{
			var e = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0);
			if (down) OnMouseDown(e); else OnMouseUp(e);
		}
	}

	/// <summary>
	/// These press or release without running frames, so a key can stay down across an Until.
	/// </summary>
	internal static void Hold(int code) { Canvas.made_canvas.launch_keyPressed(code); }
	internal static void Release(int code) { Canvas.made_canvas.launch_keyReleased(code); }

	// the main menu, from wherever the last test left the game
	internal static void AtMainMenu()
	{
		Boot();
		// Forcing the menu state leaves a level, a pause or the island from an earlier test.
		if (GoGoRescue.game_state != GoGoRescue.GAMESTATE_MENUS || GoGoRescue.menus.bInGame)
			app.setGameState(GoGoRescue.GAMESTATE_MENUS);
		// After a fresh boot the language list and then the sound prompt come first; these keys
		// answer them.
		if (GoGoRescue.menus.menuCurrent == Menus.MNU_LANGUAGE)
			Key(FIRE);
		if (GoGoRescue.menus.menuCurrent == Menus.MNU_SOUND_SELECT)
			Key(SOFT2);
		// Clearing the remembered selections stops an earlier test's choices from moving where the
		// main menu starts.
		Array.Clear(GoGoRescue.menus.remember, 0, Menus.REMEMBER_THESE);
		GoGoRescue.menus.menuSetState(Menus.MNU_MAIN);
		Frames(Menus.SELECT_STEPS);
	}

	// Play, the first district, its first level, loaded and running
	internal static void InLevel()
	{
		AtMainMenu();
		Key(FIRE);
		Until(() => GoGoRescue.display_state == GoGoRescue.DISPLAY_ISLAND);
		while (Island.sel != 0)
			Key(UP);
		Key(FIRE);
		Key(FIRE);
		Until(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_GAME);
	}

	// walks the active fireman to the victim, picks it up (Up), carries it past the wall,
	// then aims and throws it with taps on the touch bubbles; returns when the victim is thrown
	internal static void CarryAndThrow()
	{
		// This assumes the level holds a victim; Find returns -1 otherwise.
		int f = GamePlay.active, v = Find(GoGoRescue.OBJTYPE_TWONK);
		int[] man = GamePlay.obj[f];
		for (int i = 0; i < 600 && man[GamePlay.OBJ_STATE] != GoGoRescue.STATE_CARRYING; i++)
		{
			// Positions carry 8 fraction bits, so >> 8 gives pixels: 0x1400 is 20. Within 6
			// pixels, Up picks the victim up.
			int dx = (GamePlay.obj[v][GamePlay.OBJ_X] - man[GamePlay.OBJ_X]) >> 8;
			int key = System.Math.Abs(dx) < 6 ? UP : dx > 0 ? RIGHT : LEFT;
			Key(key, key == UP ? 1 : 2);
		}
		Hold(RIGHT);
		// 440 pixels is past the wall.
		Until(() => (man[GamePlay.OBJ_X] >> 8) >= 440);
		Release(RIGHT);
		Frames(2);
		int[] bubble = { GamePlay.BUBBLE_AIM, GamePlay.BUBBLE_THROW };
		foreach (int b in bubble)
		{
			Frames(10);
			Tap(GamePlay.bubbleX[b], GamePlay.bubbleY[b]);
		}
		Until(() => man[GamePlay.OBJ_STATE] != GoGoRescue.STATE_AIMING);
	}

	internal static int Find(int type)
	{
		// This walks the active list through OBJ_NEXT until -1 and returns the first match, or -1.
		for (int i = GamePlay.actlist; i != -1; i = GamePlay.obj[i][GamePlay.OBJ_NEXT])
			if (GamePlay.obj[i][GamePlay.OBJ_TYPE] == type) return i;
		return -1;
	}
}
