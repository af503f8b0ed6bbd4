// The scenes, built in code: only the objects, names and values that the scripts read or find,
// with blank placeholder textures and colours.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds every scene in code. Register keys each builder by scene name in PlayerLoop.scenes, and
/// each builder creates its objects through Make, whose GameObject constructor adds them to
/// PlayerLoop.objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Needs to run before PlayerLoop.Load, as Program.Main does, because Load is given one of
	/// these names ("SplashBeltario" when no argument is passed). Builders that take an argument
	/// are wrapped in lambdas, and the others are passed as method groups.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.scenes["SplashBeltario"] = () => SplashScene("Beltario");
		PlayerLoop.scenes["SplashLansatec"] = () => SplashScene("Lansatec");
		// The plain Splash scene has only the object carrying the splash component, with no quad
		// or logo.
		PlayerLoop.scenes["Splash"] = () => Make("Splash").AddComponent<splash>();
		PlayerLoop.scenes["MainMenu"] = MainMenuScene;
		PlayerLoop.scenes["Help"] = () => ScrollScene("Help");
		PlayerLoop.scenes["Credits"] = () => ScrollScene("Credits");
		PlayerLoop.scenes["XSPSP"] = GameScene;
		PlayerLoop.scenes["Ragdoll"] = RagdollScene;
	}

	/// <summary>
	/// The parent is set before localPosition on purpose. The Transform parent setter keeps the
	/// world position, so `at` ends up relative to the parent. With the player at (0,1,0) and at
	/// (0,1,0), the child sits at world (0,2,0). In the opposite order it would stay at (0,1,0)
	/// with a local offset of zero.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, Vector3 at = default)
	{
		var o = new GameObject(name);
		// A null parent leaves the object at the root.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = at;
		return o;
	}

	static Texture2D Blank(string name) => new Texture2D { name = name };

	/// <summary>
	/// Replaces the renderer's default one-material array with `materials` fresh materials. Riders
	/// and boards ask for two, and everything else asks for one, which .material then reads and
	/// writes.
	/// </summary>
	static Renderer Paint(GameObject o, int materials = 1)
	{
		var r = o.AddComponent<Renderer>();
		r.materials = Enumerable.Range(0, materials).Select(i => new Material()).ToArray();
		return r;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<AudioSource>();
	}

	static GUIStyle Style(string name) => new GUIStyle { name = name };

	/// <summary>
	/// The logo's texture is named after the studio in lower case, so "Beltario" gives "beltario".
	/// Both objects are roots at the origin.
	/// </summary>
	static void SplashScene(string studio)
	{
		var quad = Make("QuadBlack");
		Paint(quad).material.color = new Color(0, 0, 0, 1);
		var logo = Make("Logo" + studio);
		Paint(logo).material.mainTexture = Blank(studio.ToLower());
		// Any studio other than exactly "Beltario" gets the splashLansatec component.
		if (studio == "Beltario")
			logo.AddComponent<splashBeltario>().GOQuadBlack = quad;
		else
			logo.AddComponent<splashLansatec>().GOQuadBlack = quad;
	}

	/// <summary>
	/// Position (0.5,0.5) with the default scale of one covers the whole screen through
	/// GUITexture.ScreenRect. For example, x = 0.5·540 − 540/2 + 0 = 0 and width = 540.
	/// </summary>
	static GameObject QuadBlack()
	{
		var quad = Make("QuadBlack", null, new Vector3(0.5f, 0.5f, 0));
		var black = quad.AddComponent<GUITexture>();
		black.texture = Blank("black");
		black.color = new Color(0, 0, 0, 1);
		quad.AddComponent<Fade>();
		return quad;
	}

	static void MainMenuScene()
	{
		var o = Make("MainMenu");
		var menu = o.AddComponent<MainMenu>();
		// The menu gets a quad of its own with a Fade component, not the one from the splash
		// scenes.
		menu.GOQuadBlack = QuadBlack();
		menu.audioMusic = Sound("Music", o);
		// Play is called during the build, so the music already counts as playing when the scene's
		// first frame runs.
		menu.audioMusic.Play();
		menu.audioMouseClick = Sound("MouseClick", o);
		menu.guiStyle = Style("Name");
		menu.GOPlayerBoy = Make("PlayerBoy");
		menu.GOPlayerYoko = Make("PlayerYoko");
		Paint(menu.GOPlayerBoy);
		Paint(menu.GOPlayerYoko);
		menu.GOSkateObjectBoy = Make("SkateBoy");
		menu.GOSkateObjectYoko = Make("SkateYoko");
		// The colour objects are children of the skate objects, so they follow them.
		menu.GOSkateColorBoy = Make("SkateColorBoy", menu.GOSkateObjectBoy);
		menu.GOSkateColorYoko = Make("SkateColorYoko", menu.GOSkateObjectYoko);
		Paint(menu.GOSkateColorBoy);
		Paint(menu.GOSkateColorYoko);
		menu.textures = Skins();
		// Ten colours, with white and dark grey as the last two.
		menu.colors = new[] { new Color(1, 0, 0), new Color(1, 0.5f, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 1, 1), new Color(0, 0, 1), new Color(0.5f, 0, 1), new Color(1, 0.4f, 0.7f), new Color(1, 1, 1), new Color(0.2f, 0.2f, 0.2f) };
		menu.buttonStylePrevChr = Style("PrevChr");
		menu.buttonStyleNextChr = Style("NextChr");
		menu.buttonStylePrevClr = Style("PrevClr");
		menu.buttonStyleNextClr = Style("NextClr");
		menu.buttonStyleHelp = Style("Help");
		menu.buttonStyleCredits = Style("Credits");
		menu.buttonStyleWinner = Style("Winner");
		menu.buttonStyleWinnerFirst = Style("WinnerFirst");
		menu.buttonStyleWinnerSecond = Style("WinnerSecond");
		menu.buttonStyleWinnerThird = Style("WinnerThird");
		menu.buttonStyleTitle = Style("Title");
		menu.buttonStylePlay = Style("Play");
		menu.buttonStyleDisplay = Style("Display");
		menu.buttonStyleUpload = Style("Upload");
	}

	/// <summary>
	/// Returns a new array of 15 textures, named "skin0" to "skin14", on every call. The menu, each
	/// rider and each ragdoll prefab therefore hold separate arrays.
	/// </summary>
	static Texture[] Skins() => Enumerable.Range(0, 15).Select(i => (Texture)Blank("skin" + i)).ToArray();

	static void ScrollScene(string name)
	{
		var text = Make(name + "Text");
		Paint(text).material.mainTexture = Blank(name.ToLower());
		// Speed and the range from y = −5 to y = 5 are values the scroll component reads.
		var s = text.AddComponent<scroll>();
		s.speed = 0.1f;
		s.ySrc = -5;
		s.yDst = 5;
		s.audioMouseClick = Sound("MouseClick", text);
	}

	/// <summary>
	/// x and y are screen fractions, while the inset is given in pixels and is added to the scaled
	/// rect.
	/// </summary>
	static GUITexture Picture(string name, string texture, float x, float y, Rect inset)
	{
		var t = Make(name, null, new Vector3(x, y, 0)).AddComponent<GUITexture>();
		t.texture = Blank(texture);
		t.pixelInset = inset;
		return t;
	}

	static GUITexture TrickButton(string colour)
	{
		var button = Picture("GUITrick" + colour, "trick" + colour, 0, 0, new Rect(-32, -32, 64, 64));
		// With zero scale, ScreenRect reduces to the inset alone. At position (0,0) the button
		// covers (−32,−32,64,64) around the bottom-left corner.
		button.transform.localScale = Vector3.zero;
		button.gameObject.AddComponent<trickCircle>().txtCircles = Blank("ring" + colour);
		return button;
	}

	/// <summary>
	/// The rider is a child of the player and moves with it. Three transition pairs are added. For
	/// each n, staticAnim goes to figure n as soon as STATE_SKATER equals n (for example 2 gives
	/// figure2). The figure goes back to staticAnim once bEndTrick is true and at least 0.5 s have
	/// passed. The stub Animator compares bEndTrick as a bool, since value 1 means true.
	/// </summary>
	static GameObject Rider(string name, bool yoko, GameObject player)
	{
		var rider = Make(name, player);
		Paint(rider, 2);
		var skin = rider.AddComponent<LoadTexture>();
		skin.bIsYoko = yoko;
		skin.textures = Skins();
		var animator = rider.AddComponent<Animator>();
		for (int n = 1; n <= 3; n++)
		{
			animator.AddTransition("staticAnim", "figure" + n, "STATE_SKATER", n, 0);
			animator.AddTransition("figure" + n, "staticAnim", "bEndTrick", 1, 0.5f);
		}
		rider.AddComponent<YokoManageAnimator>();
		// Only the Yoko rider gets OrientYoko.
		if (yoko)
			rider.AddComponent<OrientYoko>();
		// The board is a child of the rider and is named for it: skateYoko or skateBoy.
		var board = Make(yoko ? "skateYoko" : "skateBoy", rider);
		Paint(board, 2);
		board.AddComponent<LoadColor>();
		board.AddComponent<orientSkate>();
		return rider;
	}

	static GameObject Body(string name, GameObject parent)
	{
		var body = Make(name, parent);
		body.AddComponent<Rigidbody>();
		body.AddComponent<Collider>();
		Paint(body);
		return body;
	}

	/// <summary>
	/// The pelvis name is passed in because the two ragdolls spell it differently: "Bip01 Pelvis"
	/// for the boy and "Bip01_Pelvis" for Yoko.
	/// </summary>
	static GameObject RagdollPrefab(string name, string pelvis, bool yoko)
	{
		var root = Make(name);
		var skin = Body(pelvis, root).AddComponent<LoadTextureRagdoll>();
		skin.bIsYoko = yoko;
		skin.textures = Skins();
		return PlayerLoop.Prefab(root);
	}

	static GameObject Trigger(string name, float x, float y)
	{
		var trigger = Make(name, null, new Vector3(x, y, 0));
		trigger.AddComponent<Collider>();
		return trigger;
	}

	// A halfpipe of three slopes, two triangles each, under the riders.
	static void Ramp()
	{
		var mesh = new Mesh();
		// The cross-section points are (−6,3), (−3,0), (3,0) and (6,3): a left slope, a flat floor
		// and a right slope.
		float[] xs = { -6, -3, 3, 6 }, ys = { 3, 0, 0, 3 };
		var vertices = new System.Collections.Generic.List<Vector3>();
		var normals = new System.Collections.Generic.List<Vector3>();
		for (int i = 0; i < 3; i++)
		{
			// The segment's direction turned a quarter turn. For the left slope, (3−0, −3+6) =
			// (3,3,0) normalises to about (0.71,0.71,0), facing up into the pipe. The floor gives
			// (0,1,0).
			Vector3 normal = new Vector3(ys[i] - ys[i + 1], xs[i + 1] - xs[i], 0).normalized;
			// Four corners per slope, running across the pipe from z = −2 to z = 2.
			foreach (var (x, z) in new[] { (xs[i], -2f), (xs[i + 1], -2f), (xs[i + 1], 2f), (xs[i], 2f) })
			{
				// The height is chosen by matching x against the segment's start. This works
				// because all four xs differ.
				vertices.Add(new Vector3(x, x == xs[i] ? ys[i] : ys[i + 1], z));
				normals.Add(normal);
			}
		}
		mesh.vertices = vertices.ToArray();
		mesh.normals = normals.ToArray();
		// Each slope's quad is split into the triangles 0,1,2 and 0,2,3, offset by 4 per slope.
		// Slope 1 gives 4,5,6,4,6,7, for 18 indices in total.
		mesh.triangles = Enumerable.Range(0, 3).SelectMany(q => new[] { 0, 1, 2, 0, 2, 3 }.Select(v => v + 4 * q)).ToArray();
		// The collider sits at the origin, so the stub's Raycast, which adds the object's
		// position, sees these vertices as world coordinates.
		Make("Ramp").AddComponent<MeshCollider>().sharedMesh = mesh;
	}

	static void GameScene()
	{
		Ramp();
		var player = Make("Player", null, new Vector3(0, 1, 0));
		player.AddComponent<Rigidbody>().mass = 50;
		player.AddComponent<Collider>();
		player.AddComponent<changeFriction>();
		// The camera target is one unit above the player, at world (0,2,0).
		var target = Make("targetYokoCamera", player, new Vector3(0, 1, 0));
		var o = Make("UIreception", null, new Vector3(0.5f, 0.5f, 0));
		var reception = o.AddComponent<UIreception>();
		o.AddComponent<GUITexture>().texture = Blank("reception");
		o.AddComponent<StartAgain>().guiStyle = Style("StartAgain");
		// Both riders hang under the same player object.
		reception.playerAnimatedYoko = Rider("playerAnimatedYoko", true, player);
		reception.playerAnimatedBoy = Rider("playerAnimatedBoy", false, player);
		reception.GUITrickBlue = TrickButton("Blue");
		reception.GUITrickYellow = TrickButton("Yellow");
		reception.GUITrickPink = TrickButton("Pink");
		reception.playerBoyRagdollPrefab = RagdollPrefab("playerBoyRagdoll", "Bip01 Pelvis", false);
		reception.playerYokoRagdollPrefab = RagdollPrefab("playerYokoRagdoll", "Bip01_Pelvis", true);
		reception.skateboardCrashPrefab = PlayerLoop.Prefab(Body("skateboardCrash", null));
		// Added after PlayerLoop.Prefab, so it goes onto the object Prefab returns.
		reception.skateboardCrashPrefab.AddComponent<LoadColorCrashSkate>();
		reception.guiTextScore = Make("guiTextScore").AddComponent<GUIText>();
		reception.guiTextTrick = Make("guiTextTrick").AddComponent<GUIText>();
		reception.audioMouseClick = Sound("MouseClick", null);
		reception.audioOoooh = Sound("CrowdOoh", null);
		reception.audioAaaah = Sound("CrowdAah", null);
		reception.audioAaaah.Play();
		reception.audioFlash = Sound("FlashSound", null);
		reception.flash = Make("Flash").AddComponent<Light>();
		reception.GOBlob = Make("Blob");
		Paint(reception.GOBlob).material.mainTexture = Blank("blob");
		// The top triggers sit high on each slope at (±5,4), and the accel triggers sit lower at
		// (±3,1).
		reception.triggerRightTop = Trigger("triggerRightTop", 5, 4);
		reception.triggerLeftTop = Trigger("triggerLeftTop", -5, 4);
		reception.triggerRightAccel = Trigger("triggerRightAccel", 3, 1);
		reception.triggerLeftAccel = Trigger("triggerLeftAccel", -3, 1);
		foreach (var (top, accel) in new[] { (reception.triggerRightTop, reception.triggerRightAccel), (reception.triggerLeftTop, reception.triggerLeftAccel) })
		{
			// Each top trigger points at the accel trigger on its own side.
			var t = top.AddComponent<triggerTop>();
			t.triggerAccel = accel;
			t.GOUIReception = o;
		}
		foreach (var (accel, oppositeTop) in new[] { (reception.triggerRightAccel, reception.triggerLeftTop), (reception.triggerLeftAccel, reception.triggerRightTop) })
		{
			var a = accel.AddComponent<triggerAccel>();
			// Each accel trigger points at the top trigger on the opposite side.
			a.triggerOppositeTop = oppositeTop;
			a.triggerOppositeAccel = accel;
			a.GOUIReception = o;
		}
		Trigger("triggerRightReception", 4, 2).AddComponent<triggerRightReception>();
		var cube = Trigger("CubeSound", 0, 0);
		cube.AddComponent<AudioSource>();
		cube.AddComponent<CubeSound>();
		var cam = Make("Main Camera", null, new Vector3(0, 3, -10));
		// The tag lets Camera.main find this camera. The stub camera looks along +z from
		// (0,3,−10).
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var follow = cam.AddComponent<MyCamera>();
		follow.targetYoko = target.transform;
		// At zero scale this is a 32-pixel square around (486,912), i.e. 0.9·540 and 0.95·960,
		// covering (470,896,32,32).
		follow.GUIPause = Picture("GUIPause", "pause", 0.9f, 0.95f, new Rect(-16, -16, 32, 32));
		follow.GUIPause.transform.localScale = Vector3.zero;
		// The camera and the reception share a single click sound object.
		follow.audioMouseClick = reception.audioMouseClick;
		follow.GOUIReception = o;
		follow.GOCubeSound = cube;
		cam.AddComponent<Pause>().guiStyle = Style("Pause");
	}

	static GameObject Piece(string name, GameObject parent, Vector3 at)
	{
		var piece = Make(name, parent, at);
		piece.AddComponent<Rigidbody>().mass = 0.1f;
		piece.AddComponent<Collider>();
		piece.AddComponent<myRagdollPiece>();
		return piece;
	}

	/// <summary>
	/// A camera, a level that holds that camera, and a Yoko ragdoll under the level. The pelvis
	/// sits at the ragdoll's origin, with the spine and thighs offset from it. Six bare triggers
	/// mark limits at y = ±5 and x = ±3, plus two detection lines at 2.
	/// </summary>
	static void RagdollScene()
	{
		var cam = Make("myCam", null, new Vector3(0, 0, -10));
		var camera = cam.AddComponent<Camera>();
		cam.AddComponent<yokoCamScript>();
		var level = Make("myLevel");
		level.AddComponent<myLevelScript>().cam = camera;
		var ragdoll = Make("YokoRagdoll", level);
		ragdoll.AddComponent<YokoRagdoll>();
		var pelvis = Piece("Bip01_Pelvis", ragdoll, Vector3.zero);
		pelvis.AddComponent<yokoScript>();
		Piece("Bip01_Spine", pelvis, new Vector3(0, 0.5f, 0));
		Piece("Bip01_L_Thigh", pelvis, new Vector3(-0.2f, -0.5f, 0));
		Piece("Bip01_R_Thigh", pelvis, new Vector3(0.2f, -0.5f, 0));
		foreach (var (name, x, y) in new[] { ("limitUp", 0f, 5f), ("limitBottom", 0f, -5f), ("limitLeft", -3f, 0f), ("limitRight", 3f, 0f), ("limitDetectHorizontal", 0f, 2f), ("limitDetectVertical", 2f, 0f) })
			Trigger(name, x, y);
	}
}
