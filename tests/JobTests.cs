using Xunit;

public class JobTests
{
	[Fact]
	public void Start_ShowsLogoSplashLoadingThenLanguageList()
	{
		Harness.Boot();
		Harness.Until(() => GoGoRescue.display_state == GoGoRescue.DISPLAY_LOGO, 50);
		Harness.Frames(1);
		Harness.Key(Harness.FIRE);	// skips the logo's minimum time
		Harness.Until(() => GoGoRescue.display_state == GoGoRescue.DISPLAY_SPLASH1, 10);
		Harness.Until(() => GoGoRescue.bar > 0, 50);		// the splash shows the loading bar
		Harness.Until(() => GoGoRescue.game_state == GoGoRescue.GAMESTATE_MENUS, 20000);
		Harness.Frames(3);
		Assert.Equal(Menus.MNU_LANGUAGE, GoGoRescue.menus.menuCurrent);
	}
}
