// The scenes, built in code: only the objects, names and values that the scripts read or find,
// with blank placeholder textures and colours.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		PlayerLoop.scenes["SplashBeltario"] = () => SplashScene("Beltario");
		PlayerLoop.scenes["SplashLansatec"] = () => SplashScene("Lansatec");
		PlayerLoop.scenes["Splash"] = () => Make("Splash").AddComponent<splash>();
		PlayerLoop.scenes["MainMenu"] = MainMenuScene;
		PlayerLoop.scenes["Help"] = () => ScrollScene("Help");
		PlayerLoop.scenes["Credits"] = () => ScrollScene("Credits");
	}

	static GameObject Make(string name, GameObject parent = null, Vector3 at = default)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = at;
		return o;
	}

	static Texture2D Blank(string name) => new Texture2D { name = name };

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

	static void SplashScene(string studio)
	{
		var quad = Make("QuadBlack");
		Paint(quad).material.color = new Color(0, 0, 0, 1);
		var logo = Make("Logo" + studio);
		Paint(logo).material.mainTexture = Blank(studio.ToLower());
		if (studio == "Beltario")
			logo.AddComponent<splashBeltario>().GOQuadBlack = quad;
		else
			logo.AddComponent<splashLansatec>().GOQuadBlack = quad;
	}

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
		menu.GOQuadBlack = QuadBlack();
		menu.audioMusic = Sound("Music", o);
		menu.audioMusic.Play();
		menu.audioMouseClick = Sound("MouseClick", o);
		menu.guiStyle = Style("Name");
		menu.GOPlayerBoy = Make("PlayerBoy");
		menu.GOPlayerYoko = Make("PlayerYoko");
		Paint(menu.GOPlayerBoy);
		Paint(menu.GOPlayerYoko);
		menu.GOSkateObjectBoy = Make("SkateBoy");
		menu.GOSkateObjectYoko = Make("SkateYoko");
		menu.GOSkateColorBoy = Make("SkateColorBoy", menu.GOSkateObjectBoy);
		menu.GOSkateColorYoko = Make("SkateColorYoko", menu.GOSkateObjectYoko);
		Paint(menu.GOSkateColorBoy);
		Paint(menu.GOSkateColorYoko);
		menu.textures = Skins();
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

	static Texture[] Skins() => Enumerable.Range(0, 15).Select(i => (Texture)Blank("skin" + i)).ToArray();

	static void ScrollScene(string name)
	{
		var text = Make(name + "Text");
		Paint(text).material.mainTexture = Blank(name.ToLower());
		var s = text.AddComponent<scroll>();
		s.speed = 0.1f;
		s.ySrc = -5;
		s.yDst = 5;
		s.audioMouseClick = Sound("MouseClick", text);
	}
}
