/*
 * Drives the splash scenes and the main menu through Play and checks what they print, draw and
 * store. Each test starts a scene with Play.Start, which clears the saved preferences and sets any
 * given ones. It then feeds script lines through Play.Run and asserts on the text those lines
 * printed, or on objects and PlayerPrefs afterwards. Clicks use fixed points on the 540 by 960
 * screen, and most menu clicks come after 31 wait steps so the fade-in is over.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashBeltarioFadesInThenSpaceFadesOutToLansatec()
	{
		Play.Start("SplashBeltario");
		// After 32 steps the black quad is fully transparent, so the fade-in is over.
		Play.Run("wait 32");
		Assert.Equal(0f, Play.Get<Renderer>("QuadBlack").material.color.a);
		// Twenty steps after Space the quad's alpha sits between 0.6 and 0.8, so the fade-out is
		// under way but not done.
		Play.Run("key Space", "wait 20");
		Assert.InRange(Play.Get<Renderer>("QuadBlack").material.color.a, 0.6f, 0.8f);
		// Twelve more steps finish the fade and load the next splash.
		Assert.Contains("loaded SplashLansatec", Play.Run("wait 12"));
	}

	[Fact]
	public void SplashLansatecLoadsTheMenuOnAReleasedTouchOrAfterHalfASecond()
	{
		Play.Start("SplashLansatec");
		// A touch that begins and ends, then 60 steps in all, loads nothing yet.
		Assert.DoesNotContain("loaded", Play.Run("wait 32", "touch 10 10", "touch 10 10 Ended", "wait 28"));
		// With the released touch, the menu loads by step 64, while without it the second run
		// loads only between steps 70 and 80.
		Assert.Contains("loaded MainMenu", Play.Run("wait 4"));
		Play.Start("SplashLansatec");
		Assert.DoesNotContain("loaded", Play.Run("wait 70"));
		Assert.Contains("loaded MainMenu", Play.Run("wait 10"));
	}

	[Fact]
	public void SplashLoadsTheMenuOnSpaceOrAfterFiveSeconds()
	{
		Play.Start("Splash");
		Assert.Contains("loaded MainMenu", Play.Run("key Space"));
		Play.Start("Splash");
		// Without input the menu loads between 145 and 155 steps.
		Assert.DoesNotContain("loaded", Play.Run("wait 145"));
		Assert.Contains("loaded MainMenu", Play.Run("wait 10"));
	}

	[Fact]
	public void MenuOpensWithTheSavedRiderSkinAndBoardColour()
	{
		Play.Start("MainMenu", ("XSPSPWHICHPLAYER", 2), ("XSPSPNUMTEXTUREPLAYER_NAME", 3), ("XSPSPNUMCOLORSKATE", 4));
		// Music starts near silent and has risen to 0.33 by step 31, alongside the fade.
		Assert.Contains("Sound Music volume 0.01", Play.Run("wait 2", "screen"));
		string screen = Play.Run("wait 29", "screen");
		Assert.Contains("GUITexture QuadBlack \"black\" (0, 0, 540, 960) alpha 0.00", screen);
		Assert.Contains("Sound Music volume 0.33", screen);
		Assert.Contains("Renderer PlayerYoko [skin3 ", screen);
		// Saved colour index 4 shows as cyan, (0, 1, 1).
		Assert.Contains("Renderer SkateColorYoko [ RGBA(0.000, 1.000, 1.000, 1.000)]", screen);
		Assert.DoesNotContain("PlayerBoy", screen);
		foreach (var control in new[] { "Label \"Score 0\"", "TextField \"your_name\"", "Button \"Play\"", "Button \"Help\"", "Button \"Credits\"" })
			Assert.Contains(control, screen);
		Assert.DoesNotContain("Best score", screen);
		// With no saved score this click opens nothing; ScoreTests shows the same point opening a
		// page once a score is stored.
		Assert.DoesNotContain("open URL", Play.Run("click 472 768", "wait 1"));
	}

	[Fact]
	public void NextCharacterButtonStepsTheSkinAndKeepsIt()
	{
		Play.Start("MainMenu");
		Play.Run("wait 31", "click 486 397", "click 486 397");
		// Two steps with no saved skin end at 12, so the menu starts from skin 10.
		Assert.Equal(12, PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME"));
		Assert.Equal("skin12", Play.Get<Renderer>("PlayerBoy").material.mainTexture.name);
	}

	[Fact]
	public void SkinsSwitchRiderBetween9And10AndWrapAtBothEnds()
	{
		Play.Start("MainMenu", ("XSPSPNUMTEXTUREPLAYER_NAME", 14));
		var menu = Play.Get<MainMenu>("MainMenu");
		Play.Run("wait 31", "click 486 397");
		// Stepping forward from 14 wraps to 0 and switches to rider 2.
		Assert.Equal((0, 2), (menu.numTexturePlayer, menu.whichPlayer));
		Assert.True(Play.Object("PlayerYoko").activeSelf);
		Assert.False(Play.Object("SkateBoy").activeSelf);
		Play.Run("click 81 397");
		// Stepping back from 0 wraps to 14 on rider 1.
		Assert.Equal((14, 1), (menu.numTexturePlayer, menu.whichPlayer));
		Play.Run("click 81 397", "click 81 397", "click 81 397", "click 81 397", "click 81 397");
		// Five more steps back go 13, 12, 11, 10, 9, and reaching 9 switches to rider 2.
		Assert.Equal((9, 2), (menu.numTexturePlayer, menu.whichPlayer));
		Assert.Equal("skin9", Play.Get<Renderer>("PlayerYoko").material.mainTexture.name);
		Play.Run("click 486 397");
		Assert.Equal((10, 1), (menu.numTexturePlayer, menu.whichPlayer));
		Assert.Equal(10, PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME"));
	}

	[Fact]
	public void BoardColourButtonsCycleAndWrap()
	{
		Play.Start("MainMenu", ("XSPSPNUMCOLORSKATE", 9));
		Play.Run("wait 31", "click 486 589");
		// Index 9 wraps forward to 0, which is red.
		Assert.Equal(0, PlayerPrefs.GetInt("XSPSPNUMCOLORSKATE"));
		Assert.Equal(new Color(1, 0, 0).ToString(), Play.Get<Renderer>("SkateColorBoy").material.color.ToString());
		Play.Run("click 81 589");
		Assert.Equal(9, PlayerPrefs.GetInt("XSPSPNUMCOLORSKATE"));
		Play.Run("click 81 589");
		Assert.Equal(8, PlayerPrefs.GetInt("XSPSPNUMCOLORSKATE"));
	}

	[Fact]
	public void TypedNameIsKeptAndAnEmptiedFieldGivesItBack()
	{
		Play.Start("MainMenu");
		// The click focuses the name field, and nine backspaces delete the nine characters of the
		// default "your_name" before typing.
		Play.Run("wait 31", "click 300 900", "type \\b\\b\\b\\b\\b\\b\\b\\b\\bKim");
		Assert.Equal("Kim", PlayerPrefs.GetString("USERNAME"));
		// Emptying the field leaves the saved name as it was.
		Play.Run("type \\b\\b\\b");
		Assert.Equal("Kim", PlayerPrefs.GetString("USERNAME"));
		Assert.Contains("TextField \"Kim\"", Play.Run("wait 1", "screen"));
	}

	[Fact]
	public void PlayFadesOutAndLoadsTheGameWithTheChoicesSaved()
	{
		Play.Start("MainMenu", ("XSPSPWHICHPLAYER", 2), ("XSPSPNUMTEXTUREPLAYER_NAME", 5), ("XSPSPNUMCOLORSKATE", 3));
		Assert.DoesNotContain("loaded", Play.Run("wait 31", "click 270 438", "wait 20"));
		// The fade before loading the game runs between 20 and 32 steps after the click.
		Assert.Contains("loaded XSPSP", Play.Run("wait 12"));
		Assert.Equal((2, 5), (PlayerPrefs.GetInt("XSPSPWHICHPLAYER"), PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME")));
		// Colour index 3 is saved as its four components, (0, 1, 0, 1).
		Assert.Equal(new Vector4(0, 1, 0, 1).ToString(), new Vector4(PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_X"), PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_Y"), PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_Z"), PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_W")).ToString());
	}

	[Fact]
	public void HelpAndCreditsScrollAndGoBackToTheMenu()
	{
		Play.Start("MainMenu");
		Assert.Contains("loaded Help", Play.Run("wait 31", "click 81 768", "wait 32"));
		float y = Play.Object("HelpText").transform.position.y;
		Play.Run("wait 10");
		// The help text keeps moving up while it is shown.
		Assert.True(Play.Object("HelpText").transform.position.y > y);
		string back = Play.Run("click 10 10");
		Assert.Contains("loaded MainMenu", back);
		// Back on the menu, the 31-step fade-in has to pass again before the Credits button
		// answers.
		Assert.Contains("loaded Credits", Play.Run("wait 31", "click 81 888", "wait 32"));
		Assert.Contains("loaded MainMenu", Play.Run("key Space"));
	}

	[Fact]
	public void EscapeFadesToBlackAndQuits()
	{
		Play.Start("MainMenu");
		Assert.DoesNotContain("quit", Play.Run("wait 31", "key Escape", "wait 20"));
		// Quitting lands between 20 and 35 steps after Escape, with the black overlay fully
		// opaque.
		Assert.Contains("quit", Play.Run("wait 15"));
		Assert.True(PlayerLoop.quit);
		Assert.Equal(1f, Play.Get<GUITexture>("QuadBlack").color.a);
		Play.Start("MainMenu");
		// Sixty-two Escape lines with no wait lines also reach the quit.
		Assert.Contains("quit", Play.Run(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat("key Escape", 62))));
	}
}
