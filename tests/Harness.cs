using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game the way BoxALCanvas's thread and BoxALForm's input handlers do,
// frame by frame, painting into an off-screen bitmap instead of the window.
internal static class Harness
{
	internal static GoGoRescue app;
	internal static System.Drawing.Bitmap screen = new System.Drawing.Bitmap(640, 480);
	static Graphics g;

	internal static GoGoRescue Boot()
	{
		if (app != null) return app;
		Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Harness).Assembly.Location);
		File.Delete("GoGoSave_0.sd");
		BoxALForm.SCREENWIDTH = 640;
		BoxALForm.SCREENHEIGHT = 480;
		BoxALForm.render_type = BoxALForm.RENDER_TYPE_GDI;
		BoxALForm.isActivated = false;	// the canvas thread idles: the tests run the frames
		new BoxALMidlet();
		app = BoxALCanvas.iBoxALAppToPaint;
		while (BoxALCanvas.firstframe) System.Threading.Thread.Sleep(5);
		g = new Graphics(System.Drawing.Graphics.FromImage(screen));
		return app;
	}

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
		for (int i = 0; i < max; i++)
		{
			if (cond()) return;
			Frames(1);
		}
		Assert.True(cond(), "condition not reached in " + max + " frames");
	}

	internal const int UP = 38, DOWN = 40, LEFT = 37, RIGHT = 39, FIRE = 13, SOFT1 = 112, SOFT2 = 113, STAR = 119;

	internal static void Key(int code, int held = 1)
	{
		Canvas.made_canvas.launch_keyPressed(code);
		Frames(held);
		Canvas.made_canvas.launch_keyReleased(code);
		Frames(2);
	}

	internal static void Tap(int x, int y)
	{
		BoxALApplication.pointerX = x;
		BoxALApplication.pointerY = y;
		app.pointerPressed(0);
		Frames(1);
		app.pointerReleased(0);
		Frames(2);
	}

	// boots to the main menu: logo, splash, loader, language list (first language), sound prompt (answer)
	internal static void ToMainMenu(bool sound = false)
	{
		Boot();
		if (GoGoRescue.game_state == GoGoRescue.GAMESTATE_INIT)
		{
			Until(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_MENUS, 20000);
			Frames(5);
			Key(FIRE);		// language
			Frames(5);
			Key(sound ? SOFT1 : SOFT2);
			Frames(30);
		}
	}
}
