/*
 * xUnit tests that play the game's scenes from a text script. Each test brings a scene up with
 * Play.Start or Play.ToTricks, optionally passing key and value pairs. It then feeds commands such
 * as wait, enter, click, key, touch and move through Play.Run, and checks either the printed
 * screen text or the state of objects and components fetched by name. Frame counts stand in for
 * time, so every assertion depends on how many frames have passed since the scene loaded. Several
 * checks read static state of UIreception, such as playerStatus, and compare text from the stub
 * ToString methods, whose rounding decides what counts as equal.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Reaches the trick phase, clicks one trick, and three frames later enters the left
	/// acceleration trigger mid-trick, which LandingMidTrickIsACrash shows sets playerStatus to
	/// CRASHED. It returns the UIreception given by Play.ToTricks.
	/// </summary>
	static UIreception Crash()
	{
		var ui = Play.ToTricks();
		Play.ClickTrick();
		Play.Run("wait 3", "enter triggerLeftAccel Player");
		return ui;
	}

	[Fact]
	public void GameStartsWithTheChosenRiderDressedAndTheRightLandingArmed()
	{
		// With 2 for XSPSPWHICHPLAYER the Boy model is expected to be inactive, and with 3 for the
		// texture key the Yoko renderer's second material is expected to carry skin3.
		Play.Start("XSPSP", ("XSPSPWHICHPLAYER", 2), ("XSPSPNUMTEXTUREPLAYER_NAME", 3));
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_Y", 1);
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_W", 1);
		string screen = Play.Run("wait 3", "screen");
		Assert.Contains("GUIText guiTextScore \"Score\\n0\"", screen);
		Assert.Contains("GUIText guiTextTrick \"Trick\\n1\"", screen);
		Assert.False(Play.Object("playerAnimatedBoy").activeSelf);
		Assert.Equal("skin3", Play.Get<Renderer>("playerAnimatedYoko").materials[1].mainTexture.name);
		// Colours are compared as text, which Color.ToString rounds to three decimals, so tiny
		// float differences don't fail the check.
		Assert.Equal(new Color(0, 1, 0).ToString(), Play.Get<Renderer>("skateYoko").materials[0].color.ToString());
		// Assert.Equal goes through Vector3.Equals, which uses the stub's == and so accepts any
		// two positions closer than 1e-5.
		Assert.Equal(new Vector3(0, 1, 0), Play.Object("Player").transform.position);
		Assert.True(Play.Object("triggerRightAccel").activeSelf);
		Assert.False(Play.Object("triggerRightTop").activeSelf || Play.Object("triggerLeftTop").activeSelf || Play.Object("triggerLeftAccel").activeSelf);
	}

	[Fact]
	public void TopOfTheRampArmsItsLandingAndShowsOneTrickButtonAtATime()
	{
		var ui = Play.ToTricks();
		Assert.False(Play.Object("triggerLeftTop").activeSelf);
		Assert.True(Play.Object("triggerLeftAccel").activeSelf);
		Assert.True(ui.bTricksPlaying);
		string first = Play.Run("screen");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(first, "\"trick"));
		// Rect prints as (x, y, width, height), so this matches a trick button 108 wide and 128
		// high.
		Assert.Contains(", 108, 128) alpha", first);
		string second = Play.Run("wait 45", "screen");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(second, "\"trick"));
		// The 30 characters from GUITrick hold the button's name and the start of its texture
		// name; they must differ after 45 frames, showing that another trick button took its
		// place.
		Assert.NotEqual(first.Substring(first.IndexOf("GUITrick"), 30), second.Substring(second.IndexOf("GUITrick"), 30));
	}

	[Fact]
	public void TricksScoreFiftyTimesADoublingMultiplierAndCountOncePerJump()
	{
		var ui = Play.ToTricks();
		string colour = Play.ClickTrick();
		Play.Run("wait 1");
		// On the first click, 50 points are multiplied by 1 and the multiplier then doubles to 2.
		// The second click below adds 50 × 2 = 100, giving 150, and doubles the multiplier to 4.
		Assert.Equal((50f, 2f), (ui.score, ui.scoreMultiplicator));
		var button = Play.Get<GUITexture>("GUITrick" + colour);
		Assert.Equal("ring" + colour, button.texture.name);
		Assert.InRange(button.color.a, 0.8f, 0.99f);
		// Blue, Yellow and Pink map to STATE_SKATER 1, 2 and 3, their index plus one.
		Assert.Equal(System.Array.IndexOf(new[] { "Blue", "Yellow", "Pink" }, colour) + 1, Play.Get<Animator>("playerAnimatedBoy").GetInteger("STATE_SKATER"));
		Assert.True(UIreception.bNextFlashAllowed);
		Assert.Equal(0.5f, ui.audioAaaahVolumeMax);
		Play.ClickTrick();
		Play.Run("wait 2");
		Assert.Equal((150f, 4f), (ui.score, ui.scoreMultiplicator));
		Assert.Equal(2, ui.trick);
		Play.Run("wait 16");
		Assert.False(button.enabled);
		Assert.Equal(1f, button.color.a);
	}

	[Fact]
	public void LandingWhileIdlePushesThePlayerAndArmsTheOppositeTop()
	{
		Play.Start("XSPSP");
		Play.Run("wait 20");
		// Before any trick the player's collider has zero dynamic friction;
		// LandingMidTrickIsACrash expects 0.15 mid-trick.
		Assert.Equal(0f, Play.Get<Collider>("Player").material.dynamicFriction);
		Play.Run("enter triggerRightAccel Player");
		Assert.True(Play.Get<Rigidbody>("Player").velocity.y < 0);
		Assert.True(Play.Object("triggerLeftTop").activeSelf);
		Assert.False(Play.Object("triggerRightAccel").activeSelf);
		Assert.Equal(PLAYERFSM_ENUM.PLAYING, UIreception.playerStatus);
	}

	[Fact]
	public void LandingMidTrickIsACrash()
	{
		Play.ToTricks();
		Play.ClickTrick();
		Play.Run("wait 3");
		Assert.Equal(0.15f, Play.Get<Collider>("Player").material.dynamicFriction);
		Play.Run("enter triggerLeftAccel Player");
		Assert.Equal(PLAYERFSM_ENUM.CRASHED, UIreception.playerStatus);
		Assert.False(Play.Object("triggerLeftAccel").activeSelf);
	}

	[Fact]
	public void CrashThrowsTheRagdollAndBoardThenShowsStartAgainAfterFiveSeconds()
	{
		var ui = Play.ToTricks();
		Play.ClickTrick();
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_X", 1);
		Play.Run("wait 3", "enter triggerLeftAccel Player", "wait 1");
		var pelvis = Play.Object("Bip01 Pelvis");
		Assert.False(Play.Object("playerAnimatedBoy").activeSelf);
		Assert.Equal("skin10", pelvis.renderer.material.mainTexture.name);
		Assert.True(pelvis.rigidbody.velocity.magnitude > 0);
		var board = Play.Object("skateboardCrash(Clone)");
		Assert.True(board.rigidbody.velocity.magnitude > 0);
		Assert.Equal(1f, board.renderer.material.color.r);
		Assert.Same(pelvis.transform, Play.Get<MyCamera>("Main Camera").targetYoko);
		Assert.True(ui.audioOoooh.isPlaying);
		// After 145 more frames StartAgain is still disabled, and after 10 more it is enabled,
		// bracketing the frame when the panel appears; the 50 points from the one trick are then
		// stored under XSPSPSCORE.
		Play.Run("wait 145");
		Assert.False(Play.Get<StartAgain>("UIreception").enabled);
		Play.Run("wait 10");
		Assert.True(Play.Get<StartAgain>("UIreception").enabled);
		Assert.Equal(50, PlayerPrefs.GetInt("XSPSPSCORE"));
	}

	[Fact]
	public void StartAgainPanelRestartsOrGoesToTheMenuWithTheScore()
	{
		Crash();
		// Waiting 155 frames reaches the count at which the crash test found StartAgain enabled.
		// Clicks use top-left screen pixels: 336 restarts the scene and 432 goes to the menu.
		Assert.Contains("loaded XSPSP", Play.Run("wait 155", "click 250 336"));
		Crash();
		Assert.Contains("loaded MainMenu", Play.Run("wait 155", "click 250 432"));
		string screen = Play.Run("wait 1", "screen");
		Assert.Contains("Label \"Score 50\"", screen);
		Assert.Contains("Label \"Best score 50\"", screen);
	}

	[Fact]
	public void PauseStopsTimeAndMutesUntilResume()
	{
		var ui = Play.ToTricks();
		float crowd = ui.audioAaaah.volume;
		// Entering the crowd cube first gives its sound some volume, so the zero checked after
		// pausing shows that the pause muted it.
		Play.Run("enter CubeSound Player", "wait 5", "key Escape", "key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal((0f, 0f, 0f), (ui.audioAaaah.volume, ui.audioFlash.volume, Play.Get<AudioSource>("CubeSound").volume));
		Vector3 at = Play.Object("Player").transform.position;
		string screen = Play.Run("wait 10", "screen");
		Assert.Contains("Button \"Resume\"", screen);
		Assert.Equal(at, Play.Object("Player").transform.position);
		Play.Run("click 250 336");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Get<Pause>("Main Camera").enabled);
		Assert.True(Play.Get<AudioSource>("CubeSound").volume > 0);
		Assert.Equal((1f, 1f), (ui.audioOoooh.volume, ui.audioFlash.volume));
		// The inset x of -27 is minus half of the width, 54.
		Assert.Equal((-27f, 54f), (Play.Get<GUITexture>("GUIPause").pixelInset.x, Play.Get<GUITexture>("GUIPause").pixelInset.width));
		// A touch that begins and then ends at this spot pauses again, leaving timeScale at 0.
		Play.Run("touch 486 48", "touch 486 48 Ended");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("loaded MainMenu", Play.Run("wait 1", "click 250 432"));
	}

	[Fact]
	public void CameraFollowsSmoothlyLooksAtItsTargetAndSwingsZ()
	{
		Play.Start("XSPSP");
		var cam = Play.Get<MyCamera>("Main Camera");
		Play.Run("wait 5");
		float y = cam.transform.position.y;
		Play.Run("move Player 0 11 0", "wait 1");
		Assert.InRange(cam.transform.position.y, y + 0.001f, 10f);
		Play.Run("wait 150");
		Assert.InRange(cam.transform.position.y, 13.5f, 14.5f);
		// Rotations are compared as text, which Quaternion.ToString rounds to one decimal per
		// component.
		Assert.Equal(Quaternion.LookRotation(cam.targetYoko.position - cam.transform.position).ToString(), cam.transform.rotation.ToString());
		// newZ follows the player's height: -10 at y 11, -12 after moving to -10, and -8 after
		// moving to 20.
		Assert.Equal(-10f, cam.newZ);
		Play.Run("move Player 0 -10 0", "wait 2");
		Assert.Equal(-12f, cam.newZ);
		Play.Run("move Player 0 20 0", "wait 30");
		Assert.Equal(-8f, cam.newZ);
	}

	[Fact]
	public void CrowdCubeFadesInWhenThePlayerEntersAndOutWhenItLeaves()
	{
		Play.Start("XSPSP");
		var sound = Play.Get<AudioSource>("CubeSound");
		Play.Run("wait 20", "enter CubeSound Player", "wait 14");
		Assert.True(sound.isPlaying);
		// Fourteen frames after the player enters, the fade-in should be near half volume.
		Assert.InRange(sound.volume, 0.45f, 0.55f);
		Play.Run("exit CubeSound Player", "wait 2");
		Assert.False(sound.isPlaying);
		Assert.Equal(0f, sound.volume);
	}

	[Fact]
	public void BoardAndRiderTiltToTheRampTriangleUnderThem()
	{
		Play.Start("XSPSP", ("XSPSPWHICHPLAYER", 2));
		var board = Play.Get<orientSkate>("skateYoko");
		var rider = Play.Get<OrientYoko>("playerAnimatedYoko");
		Play.Run("wait 3");
		Assert.Equal(0f, board.faceNormalZ, 3);
		Play.Run("move Player -4.5 2.5 0", "wait 2");
		// Moving the player to x -4.5 sets the board's faceNormalZ to -0.3536 and the rider's to
		// 0.4243. Each local rotation component must equal its saved value plus that tilt, to four
		// places.
		Assert.Equal(-0.3536f, board.faceNormalZ, 3);
		Assert.Equal(board.savLocalRotX + board.faceNormalZ, board.transform.localRotation.x, 4);
		Assert.Equal(0.4243f, rider.faceNormalZ, 3);
		Assert.Equal(rider.savLocalRotX + rider.faceNormalZ, rider.transform.localRotation.z, 4);
	}

	[Fact]
	public void AnimatorPlaysTheQueuedTrickWhenIdleAndEndsIt()
	{
		Play.Start("XSPSP");
		var animator = Play.Get<Animator>("playerAnimatedBoy");
		Play.Run("wait 2");
		Assert.Equal("figure1", animator.state);
		Assert.True(animator.GetBool("bEndTrick"));
		// While the first queued trick plays, bReceptionOK is false; once the animator is back in
		// staticAnim with STATE_SKATER 0, it is true.
		Assert.False(UIreception.bReceptionOK);
		Play.Run("wait 18");
		Assert.Equal(("staticAnim", 0, false), (animator.state, animator.GetInteger("STATE_SKATER"), animator.GetBool("bEndTrick")));
		Assert.True(UIreception.bReceptionOK);
		// Two tricks are queued back to back, and the later one, 3, is the one expected to play.
		Play.Get<YokoManageAnimator>("playerAnimatedBoy").newTrick(2);
		Play.Get<YokoManageAnimator>("playerAnimatedBoy").newTrick(3);
		Play.Run("wait 2");
		Assert.Equal("figure3", animator.state);
	}

	[Fact]
	public void RightReceptionTriggerTurnsItselfOff()
	{
		Play.Start("XSPSP");
		Play.Run("wait 2", "enter triggerRightReception Player");
		Assert.False(Play.Object("triggerRightReception").activeSelf);
	}
}
