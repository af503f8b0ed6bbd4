/*
 * Drives the ragdoll level and three one-object scenes through Play. The ragdoll tests read the
 * level's state, the pieces' rigidbodies and flags, and the camera after wait, touch, click, move
 * and enter lines. LoneComponentTests registers a scene that builds one object with a callback,
 * starts it, and returns that object so each test can change fields directly between steps.
 */
using UnityEngine;
using Xunit;

public class RagdollTests
{
	static readonly string[] pieces = { "Bip01_Pelvis", "Bip01_Spine", "Bip01_L_Thigh", "Bip01_R_Thigh" };

	[Fact]
	public void LevelStartsPlayingAndTurnsTouchesAndClicksIntoPoints()
	{
		// gameStatus is static and outlives a scene, so it is reset here; two steps after start
		// the level has turned it to PLAYING.
		myLevelScript.gameStatus = FSM_ENUM.MAINMENU;
		Play.Start("Ragdoll");
		var level = Play.Get<myLevelScript>("myLevel");
		Play.Run("wait 2");
		Assert.Equal(FSM_ENUM.PLAYING, myLevelScript.gameStatus);
		// A touch that moves sets finger 2 and a target whose x is about 2.774.
		Play.Run("touch 510 480", "touch 510 480 Moved");
		Assert.Equal(2, level.releasedFinger);
		Assert.Equal(2.774f, level.whereToGo.x, 2);
		// A mouse click instead sets finger 1 and a target of (0, 0, 10).
		Play.Run("wait 1", "click 270 480");
		Assert.Equal(1, level.releasedFinger);
		Assert.Equal(new Vector3(0, 0, 10), level.whereToGo);
		level.PauseGame();
		Assert.Equal(FSM_ENUM.PAUSE, myLevelScript.gameStatus);
		level.ResumeGame();
		Assert.Equal(FSM_ENUM.PLAYING, myLevelScript.gameStatus);
		level.QuitGame();
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void TapsPushEveryPieceAwayOnceTheRagdollHasRested()
	{
		Play.Start("Ragdoll");
		// A tap five steps in leaves every piece still, because the ragdoll has not rested yet.
		Play.Run("wait 5", "touch 100 480 Ended", "wait 2");
		Assert.All(pieces, p => Assert.Equal(Vector3.zero, Play.Get<Rigidbody>(p).velocity));
		// After 47 steps it has rested, and a tap gives each piece positive x velocity and spin.
		Play.Run("wait 40", "touch 100 480 Ended", "wait 1");
		Assert.All(pieces, p => Assert.True(Play.Get<Rigidbody>(p).velocity.x > 0 && Play.Get<Rigidbody>(p).angularVelocity.x > 0));
	}

	[Fact]
	public void RagdollRestsAfterThePelvisStaysStillForASecond()
	{
		Play.Start("Ragdoll");
		var ragdoll = Play.Get<YokoRagdoll>("YokoRagdoll");
		// The rest flag turns on between 25 and 35 steps after start.
		Play.Run("wait 25");
		Assert.False(ragdoll.bHasStayedEnoughOnGround);
		Play.Run("wait 10");
		Assert.True(ragdoll.bHasStayedEnoughOnGround);
		// Moving the pelvis clears the flag within one step.
		Play.Run("move Bip01_Pelvis 0 0.5 0", "wait 1");
		Assert.False(ragdoll.bHasStayedEnoughOnGround);
	}

	[Fact]
	public void CameraWaitsForTheFirstRestThenKeepsOneUnitAboveThePelvis()
	{
		Play.Start("Ragdoll");
		var cam = Play.Object("myCam").transform;
		// While the ragdoll has not rested the camera stays at y 0.
		Play.Run("move Bip01_Pelvis 0 3 0", "wait 20");
		Assert.Equal(0f, cam.position.y);
		Play.Run("wait 50");
		// Once it has rested the camera y ends one above the height given to the move line: 4 for
		// 3, then -1 for -2.
		Assert.Equal(4f, cam.position.y, 4);
		Play.Run("move Bip01_Pelvis 0 -2 0", "wait 20");
		Assert.Equal(-1f, cam.position.y, 4);
	}

	[Fact]
	public void LimitsSetTheOppositeFlagsAndDetectZonesClearThem()
	{
		Play.Start("Ragdoll");
		var pelvis = Play.Get<myRagdollPiece>("Bip01_Pelvis");
		var spine = Play.Get<myRagdollPiece>("Bip01_Spine");
		// The spine reports the flags opposite the limits the pelvis entered: up gives down, left
		// gives right.
		Play.Run("wait 2", "enter limitUp Bip01_Pelvis", "enter limitLeft Bip01_Pelvis");
		Assert.Equal((false, true, false, true), (spine.bUp, spine.bDown, spine.bLeft, spine.bRight));
		Play.Run("enter limitBottom Bip01_Pelvis", "enter limitRight Bip01_Pelvis");
		// Entering the opposite limits turns the flags round: down and right are cleared, and up
		// and left are set.
		Assert.Equal((true, false, true, false), (pelvis.bUp, pelvis.bDown, pelvis.bLeft, pelvis.bRight));
		Play.Run("enter limitDetectHorizontal Bip01_Pelvis");
		// The horizontal detect zone clears up and down and leaves left set.
		Assert.Equal((false, false, true, false), (pelvis.bUp, pelvis.bDown, pelvis.bLeft, pelvis.bRight));
		Play.Run("enter limitDetectVertical Bip01_Pelvis");
		// The vertical detect zone clears the remaining left flag, so all four read false.
		Assert.Equal((false, false, false, false), (spine.bUp, spine.bDown, spine.bLeft, spine.bRight));
	}
}

public class LoneComponentTests
{
	static GameObject Scene(System.Action<GameObject> build)
	{
		// Replaces any earlier "Test" scene with one that builds a single object named Thing
		// through the callback.
		PlayerLoop.scenes["Test"] = () => build(new GameObject("Thing"));
		Play.Start("Test");
		return Play.Object("Thing");
	}

	[Fact]
	public void CameraShakeShakesAroundWhereItStoodAndSettles()
	{
		var thing = Scene(o => o.AddComponent<CameraShakeScript>());
		thing.transform.position = new Vector3(1, 2, 3);
		Play.Run("wait 1");
		thing.GetComponent<CameraShakeScript>().ShakeIt();
		Play.Run("wait 1");
		// One step after ShakeIt the camera is off its start point, but by less than 0.1.
		Assert.InRange((thing.transform.position - new Vector3(1, 2, 3)).magnitude, 0.0001f, 0.1f);
		Play.Run("wait 20");
		// Twenty steps later the intensity is back to zero and the camera is within 0.01 of where
		// it stood.
		Assert.Equal(0f, thing.GetComponent<CameraShakeScript>().shake_intensity);
		Assert.InRange((thing.transform.position - new Vector3(1, 2, 3)).magnitude, 0f, 0.01f);
	}

	[Fact]
	public void GUIRotateTurnsItsTextureAboutItsCentreWhileUploading()
	{
		var thing = Scene(o =>
		{
			o.transform.position = new Vector3(0.5f, 0.5f, 0);
			o.AddComponent<GUITexture>();
			o.AddComponent<GUIRotate>().txtupload = new Texture2D { name = "upload" };
		});
		Assert.Contains("GUITexture Thing", Play.Run("wait 1", "screen"));
		thing.GetComponent<GUIRotate>().bRotateUpload = true;
		// Once uploading is on, the plain GUITexture is no longer drawn; the upload texture is
		// drawn rotated instead, at about 3.3 after two steps and 5 after the third.
		string screen = Play.Run("wait 2", "screen");
		Assert.Contains("DrawTexture \"upload\"", screen);
		Assert.Contains("angle 3.3", screen);
		Assert.DoesNotContain("GUITexture Thing", screen);
		Assert.Contains("angle 5", Play.Run("wait 1", "screen"));
		thing.GetComponent<GUIRotate>().bRotateUpload = false;
		Assert.Contains("GUITexture Thing", Play.Run("wait 1", "screen"));
	}

	[Fact]
	public void TestRotationTurnsAboutTheWorldUpAxis()
	{
		var thing = Scene(o => o.AddComponent<testRotation>());
		thing.transform.rotation = Quaternion.Euler(90, 0, 0);
		Play.Run("wait 30");
		// Multiplying the new turn on the left applies it about the world up axis, so 30 steps add
		// one degree of yaw on top of the 90-degree pitch.
		Quaternion expected = Quaternion.Euler(0, 1, 0) * Quaternion.Euler(90, 0, 0), actual = thing.transform.rotation;
		Assert.Equal((expected.x, expected.y, expected.z, expected.w), (actual.x, actual.y, actual.z, actual.w), new ApproximateComparer());
	}

	class ApproximateComparer : System.Collections.Generic.IEqualityComparer<(float, float, float, float)>
	{
		/// <summary>
		/// Equal when the four absolute component differences add up to less than 1e-4.
		/// </summary>
		public bool Equals((float, float, float, float) a, (float, float, float, float) b) => System.Math.Abs(a.Item1 - b.Item1) + System.Math.Abs(a.Item2 - b.Item2) + System.Math.Abs(a.Item3 - b.Item3) + System.Math.Abs(a.Item4 - b.Item4) < 1e-4;
		/// <summary>
		/// A constant hash sends every pair to Equals.
		/// </summary>
		public int GetHashCode((float, float, float, float) a) => 0;
	}
}
