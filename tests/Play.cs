// Drives the example's scenes with script lines through the player loop, as the program does.
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static StringWriter output = new StringWriter();

	public static void Start(string scene, params (string key, int value)[] prefs)
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Time.timeScale = 1;
		PlayerLoop.quit = false;
		PlayerLoop.Out = output = new StringWriter();
		PlayerLoop.Load(scene);
	}

	// Runs the lines and returns what they printed.
	public static string Run(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (var line in lines)
			PlayerLoop.Run(line);
		return output.ToString().Substring(from);
	}

	public static GameObject Object(string name) => PlayerLoop.Named(name);

	public static T Get<T>(string name) where T : Component => Object(name).GetComponent<T>();

	// The game scene at the top of the left side, with a trick button shown.
	public static UIreception ToTricks()
	{
		Start("XSPSP");
		Run("wait 20", "enter triggerRightAccel Player", "enter triggerLeftTop Player", "wait 50");
		return Get<UIreception>("UIreception");
	}

	// Clicks the middle of the trick button that the screen shows and returns its colour.
	public static string ClickTrick()
	{
		Match m = Regex.Match(Run("screen"), @"GUITexture GUITrick(\w+) ""trick\w+"" \(([\d.-]+), ([\d.-]+), ([\d.]+), ([\d.]+)\)");
		float x = float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) + float.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) / 2;
		float y = float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) + float.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture) / 2;
		Run(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", x, y));
		return m.Groups[1].Value;
	}
}
