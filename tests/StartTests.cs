using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void SplashLoadsTheGameThenIntroThenMainMenu_AndLaterStartsSkipTheIntro()
	{
		Start();
		Assert.Contains("screens: intro", Do("wait 12", "show"));
		string menu = Do("wait 20", "show");
		Assert.True(MainMenuManager.instance.tapToStart.activeInHierarchy);
		Assert.Contains("versionNum: v." + Application.version, menu);

		// Three birthdays (runs) saved: the next start goes straight to the main menu.
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "howOldAreYou", 3);
		Start();
		Assert.DoesNotContain("screens: intro", Do("wait 15", "show"));
		Assert.True(MainMenuManager.instance.tapToStart.activeInHierarchy);
	}
}
