/*
 * Runs a Unity main menu drawn with the immediate-mode GUI on a fixed 1080 by 1920 virtual canvas.
 * Start restores the chosen character, outfit texture and skate colour from PlayerPrefs. OnGUI
 * draws and handles the buttons every frame, and Update animates a 0 to 1 pulse value and
 * re-enables the buttons after an alert closes. The buttons share a set of *active flags: clearing
 * them keeps each button drawn but ignores its clicks. Scene changes go through launchNewLevel,
 * which saves the selection and hands the scene name to the Fade component on GOQuadBlack, whose
 * percentBlack also dims the music and the GUI. Upload runs as a coroutine that waits on a WWW
 * request and shows the reply in a modal window whose OK button, through bGetOut, lets Update
 * restore the buttons.
 */
using System.Collections; using UnityEngine;

[System.Serializable]
public partial class MainMenu : MonoBehaviour
{
	public AudioSource audioMusic;

	public AudioSource audioMouseClick;

	public string refOnUserName;

	public int refOnLastScore;

	public int lengthMax = 20;

	public bool doWindowAlert;

	public bool waitForDoWindowAlert;

	public bool textureUIHighScoreDisplayactive;

	public bool textureUIHighScoreUploadactive;

	public bool textureUIHighScoreUploadbRotateUpload;

	public bool textureWinneractive;

	public bool textureWinnerFirstactive;

	public bool textureWinnerSecondactive;

	public bool textureWinnerThirdactive;

	public bool helpTextureactive;

	public bool creditsTextureactive;

	public bool goTextureactive;

	public bool prevClrTextureactive;

	public bool nextClrTextureactive;

	public bool prevChrTextureactive;

	public bool nextChrTextureactive;

	public GUIStyle guiStyle;

	public bool bWaitUnpress;

	public float timeRef;

	/// <summary>
	/// A value of 2 selects the GOPlayerYoko objects. Any other value takes the default branches,
	/// which select the GOPlayerBoy objects, and Start turns a stored 0 into 1.
	/// </summary>
	public int whichPlayer;

	/// <summary>
	/// Index into textures shared by both characters: 0 to 9 belong to GOPlayerYoko and 10 to 14 to
	/// GOPlayerBoy, so stepping past either end of one range moves to the other character.
	/// </summary>
	public int numTexturePlayer;

	/// <summary>
	/// Index into colors; the same colour is applied to both skate colour objects, so switching
	/// character keeps it.
	/// </summary>
	public int numColorSkate;

	public GameObject GOPlayerBoy;

	public GameObject GOPlayerYoko;

	public GameObject GOSkateObjectBoy;

	public GameObject GOSkateObjectYoko;

	public GameObject GOSkateColorBoy;

	public GameObject GOSkateColorYoko;

	public Texture[] textures;

	public Color[] colors;

	public GameObject GOQuadBlack;

	/// <summary>
	/// Pulse value that Update keeps between 0 and 1, moving by dir per second; OnGUI uses it to
	/// scale the upload button while an upload is running.
	/// </summary>
	public float ratio;

	public float dir;

	public string tempostr = "your_name";

	/// <summary>
	/// Maps virtual canvas units to screen pixels and is built once in Start.
	/// </summary>
	public Matrix4x4 matrix;

	public GUIStyle buttonStylePrevChr;

	public GUIStyle buttonStyleNextChr;

	public GUIStyle buttonStylePrevClr;

	public GUIStyle buttonStyleNextClr;

	public GUIStyle buttonStyleHelp;

	public GUIStyle buttonStyleCredits;

	public GUIStyle buttonStyleWinner;

	public GUIStyle buttonStyleWinnerFirst;

	public GUIStyle buttonStyleWinnerSecond;

	public GUIStyle buttonStyleWinnerThird;

	public GUIStyle buttonStyleTitle;

	public GUIStyle buttonStylePlay;

	public GUIStyle buttonStyleDisplay;

	public GUIStyle buttonStyleUpload;

	/// <summary>
	/// Every GUI rectangle in this class is written in these virtual units.
	/// </summary>
	public float virtualWidth = 1080f;

	public float virtualHeight = 1920f;

	/// <summary>
	/// Holds the last upload request; DoWindowAlert reads it, and UploadScore sets it before
	/// doWindowAlert turns true.
	/// </summary>
	public WWW download;

	public string addscore_url = "http://scores.example/AS.php";

	/// <summary>
	/// Set by the alert's OK button; Update clears it and re-enables the menu buttons.
	/// </summary>
	public bool bGetOut;

	private string displayscore_url = "http://scores.example/DS.php?GameName=XSP&HowToCompare=0&ShowOS=0&Level=0";

	public virtual void Start()
	{
		// Scale factors are screen size over virtual size, so on a 540 by 960 screen both are 0.5
		// and a 216-unit button draws 108 pixels wide.
		matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(UnityEngine.Screen.width / virtualWidth, UnityEngine.Screen.height / virtualHeight, 1f));
		// The music starts silent, and Update sets its real volume from the fade on the first
		// frame.
		audioMusic.volume = 0f;
		// Restores a normal time scale so Time.deltaTime, which drives the pulse, runs at real
		// speed.
		Time.timeScale = 1f;
		textureWinneractive = false;
		textureWinnerFirstactive = false;
		textureWinnerSecondactive = false;
		textureWinnerThirdactive = false;
		if (PlayerPrefs.GetInt("XSPSPBESTSCORE") != 0 || PlayerPrefs.GetInt("XSPSPSCORE") != 0)
		{
			textureUIHighScoreDisplayactive = true;
			textureUIHighScoreUploadactive = true;
		}
		else
		{
			textureUIHighScoreDisplayactive = false;
			textureUIHighScoreUploadactive = false;
		}
		bWaitUnpress = false;
		timeRef = 2f;
		whichPlayer = PlayerPrefs.GetInt("XSPSPWHICHPLAYER");
		// A missing key reads as 0, so a first run falls back to player 1 and stores that choice.
		if (whichPlayer == 0)
		{
			whichPlayer = 1;
			PlayerPrefs.SetInt("XSPSPWHICHPLAYER", whichPlayer);
		}
		switch (whichPlayer)
		{
		case 2:
			GOPlayerYoko.SetActive(true);
			GOPlayerBoy.SetActive(false);
			GOSkateObjectYoko.SetActive(true);
			GOSkateObjectBoy.SetActive(false);
			// Clamps a stored index into this character's texture range of 0 to 9 and writes any
			// corrected value back.
			numTexturePlayer = PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME");
			if (numTexturePlayer < 0)
			{
				numTexturePlayer = 0;
				PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
			}
			else if (numTexturePlayer > 9)
			{
				numTexturePlayer = 9;
				PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
			}
			// If textures is shorter than the index, the material keeps its current texture.
			if (textures.Length > numTexturePlayer)
			{
				GOPlayerYoko.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
			}
			// The colour index is clamped to 0 to 9 but not written back here, and it is only
			// applied if colors has that many entries.
			numColorSkate = PlayerPrefs.GetInt("XSPSPNUMCOLORSKATE");
			if (numColorSkate < 0)
			{
				numColorSkate = 0;
			}
			else if (numColorSkate > 9)
			{
				numColorSkate = 9;
			}
			if (colors.Length > numColorSkate)
			{
				GOSkateColorYoko.GetComponent<Renderer>().material.color = colors[numColorSkate];
			}
			break;
		default:
			GOPlayerYoko.SetActive(false);
			GOPlayerBoy.SetActive(true);
			GOSkateObjectYoko.SetActive(false);
			GOSkateObjectBoy.SetActive(true);
			numTexturePlayer = PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME");
			// This character's textures are 10 to 14, so a stored 0 becomes 10.
			if (numTexturePlayer < 10)
			{
				numTexturePlayer = 10;
				PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
			}
			else if (numTexturePlayer > 14)
			{
				numTexturePlayer = 14;
				PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
			}
			if (textures.Length > numTexturePlayer)
			{
				GOPlayerBoy.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
			}
			numColorSkate = PlayerPrefs.GetInt("XSPSPNUMCOLORSKATE");
			if (numColorSkate < 0)
			{
				numColorSkate = 0;
			}
			else if (numColorSkate > 9)
			{
				numColorSkate = 9;
			}
			if (colors.Length > numColorSkate)
			{
				GOSkateColorBoy.GetComponent<Renderer>().material.color = colors[numColorSkate];
			}
			break;
		}
		// All menu buttons start enabled, while the high-score pair depends on whether any score
		// has been stored.
		goTextureactive = true;
		helpTextureactive = true;
		creditsTextureactive = true;
		if (PlayerPrefs.GetInt("XSPSPBESTSCORE") != 0 || PlayerPrefs.GetInt("XSPSPSCORE") != 0)
		{
			textureUIHighScoreDisplayactive = true;
			textureUIHighScoreUploadactive = true;
		}
		else
		{
			textureUIHighScoreDisplayactive = false;
			textureUIHighScoreUploadactive = false;
		}
		prevClrTextureactive = true;
		nextClrTextureactive = true;
		prevChrTextureactive = true;
		nextChrTextureactive = true;
		ratio = 0f;
		dir = 1f;
	}

	public virtual void Update()
	{
		// Music follows the fade: percentBlack 0 gives volume 1/3, 0.5 gives 1/6 and 1 gives
		// silence.
		audioMusic.volume = 0.33333334f - ((Fade)GOQuadBlack.GetComponent(typeof(Fade))).percentBlack / 3f;
		// Escape leaves through the same fade path as every other scene change, using the scene
		// name Quit.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			launchNewLevel("Quit");
		}
		// Bounces the pulse at its ends. The clamp runs before the step, so ratio can pass 0 or 1
		// by one frame's deltaTime before it is pulled back and reversed.
		if (!(ratio >= 0f))
		{
			ratio = 0f;
			dir = 1f;
		}
		else if (!(ratio <= 1f))
		{
			ratio = 1f;
			dir = -1f;
		}
		ratio = ratio + dir * Time.deltaTime;
		// Buttons are re-enabled only after OK has set bGetOut, the alert is closed and no touch
		// remains on the screen, so a press still held on OK cannot reach a menu button.
		if (Input.touchCount > 0 || !bGetOut || doWindowAlert)
		{
			return;
		}
		bGetOut = false;
		goTextureactive = true;
		helpTextureactive = true;
		creditsTextureactive = true;
		if (PlayerPrefs.GetInt("XSPSPBESTSCORE") != 0 || PlayerPrefs.GetInt("XSPSPSCORE") != 0)
		{
			textureUIHighScoreDisplayactive = true;
			textureUIHighScoreUploadactive = true;
		}
		else
		{
			textureUIHighScoreDisplayactive = false;
			textureUIHighScoreUploadactive = false;
		}
		prevClrTextureactive = true;
		nextClrTextureactive = true;
		prevChrTextureactive = true;
		nextChrTextureactive = true;
	}

	/// <summary>
	/// Starts a scene change. It disables every menu button so no further click acts during the
	/// fade, then saves the score and the selection before handing the scene name in which to the
	/// Fade component.
	/// </summary>
	public virtual void launchNewLevel(string which)
	{
		textureUIHighScoreUploadbRotateUpload = false;
		goTextureactive = false;
		helpTextureactive = false;
		creditsTextureactive = false;
		textureUIHighScoreUploadactive = false;
		textureUIHighScoreDisplayactive = false;
		prevClrTextureactive = false;
		nextClrTextureactive = false;
		prevChrTextureactive = false;
		nextChrTextureactive = false;
		// OnGUI copies SAVEXSPSPSCORE back whenever XSPSPSCORE reads 0, so the shown score
		// survives while the fade runs.
		PlayerPrefs.SetInt("SAVEXSPSPSCORE", PlayerPrefs.GetInt("XSPSPSCORE"));
		PlayerPrefs.SetInt("XSPSPSCORE", 0);
		PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
		PlayerPrefs.SetInt("XSPSPWHICHPLAYER", whichPlayer);
		// Color converts to Vector4 as x=r, y=g, z=b and w=a. colors is indexed directly here, so
		// numColorSkate must be a valid index into it.
		Vector4 skateColor = colors[numColorSkate];
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_W", skateColor.w);
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_X", skateColor.x);
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_Y", skateColor.y);
		PlayerPrefs.SetFloat("XSPSPNUMCOLORSKATE_Z", skateColor.z);
		((Fade)GOQuadBlack.GetComponent(typeof(Fade))).whichLevel = which;
		((Fade)GOQuadBlack.GetComponent(typeof(Fade))).bLoadLevel = true;
		((Fade)GOQuadBlack.GetComponent(typeof(Fade))).bFadeOut = false;
		((Fade)GOQuadBlack.GetComponent(typeof(Fade))).percentBlack = 0;
	}

	public virtual void OnGUI()
	{
		GUI.matrix = matrix;
		// A zeroed current score is refilled from the copy that launchNewLevel saved.
		if (PlayerPrefs.GetInt("XSPSPSCORE") == 0)
		{
			PlayerPrefs.SetInt("XSPSPSCORE", PlayerPrefs.GetInt("SAVEXSPSPSCORE"));
		}
		int score = PlayerPrefs.GetInt("XSPSPSCORE");
		int bestScore = PlayerPrefs.GetInt("XSPSPBESTSCORE");
		// A current score above the stored best replaces it at once.
		if (score > bestScore)
		{
			bestScore = score;
			PlayerPrefs.SetInt("XSPSPBESTSCORE", bestScore);
		}
		if (doWindowAlert)
		{
			// The modal window is centred: at the default canvas it sits at 270,480 with a size of
			// 540 by 960.
			GUI.Window(0, new Rect(virtualWidth / 4f, virtualHeight / 4f, virtualWidth / 2f, virtualHeight / 2f), new GUI.WindowFunction(DoWindowAlert), string.Empty);
		}
		// The GUI fades with the screen: percentBlack 0 draws fully opaque and 1 fully
		// transparent.
		float alpha = 1f - ((Fade)GOQuadBlack.GetComponent(typeof(Fade))).percentBlack;
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		// Style text colours carry their own alpha, so each winner style gets the fade alpha
		// copied in whether or not it is drawn.
		Color winnerColor = buttonStyleWinner.normal.textColor;
		winnerColor.a = GUI.color.a;
		buttonStyleWinner.normal.textColor = winnerColor;
		if (textureWinneractive)
		{
			Rect position = new Rect(virtualWidth * 5f / 20f, virtualHeight * 1.5f / 20f, 10f * (2f * virtualHeight / 20f), 10f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleWinner);
		}
		Color winnerFirstColor = buttonStyleWinnerFirst.normal.textColor;
		winnerFirstColor.a = GUI.color.a;
		buttonStyleWinnerFirst.normal.textColor = winnerFirstColor;
		if (textureWinnerFirstactive)
		{
			Rect position = new Rect(virtualWidth * 5f / 20f, virtualHeight * 1.5f / 20f, 10f * (2f * virtualHeight / 20f), 10f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleWinnerFirst);
		}
		Color winnerSecondColor = buttonStyleWinnerSecond.normal.textColor;
		winnerSecondColor.a = GUI.color.a;
		buttonStyleWinnerSecond.normal.textColor = winnerSecondColor;
		if (textureWinnerSecondactive)
		{
			Rect position = new Rect(virtualWidth * 5f / 20f, virtualHeight * 1.5f / 20f, 10f * (2f * virtualHeight / 20f), 10f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleWinnerSecond);
		}
		Color winnerThirdColor = buttonStyleWinnerThird.normal.textColor;
		winnerThirdColor.a = GUI.color.a;
		buttonStyleWinnerThird.normal.textColor = winnerThirdColor;
		if (textureWinnerThirdactive)
		{
			Rect position = new Rect(virtualWidth * 5f / 20f, virtualHeight * 1.5f / 20f, 10f * (2f * virtualHeight / 20f), 10f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleWinnerThird);
		}
		// The text colour's alpha also follows the fade.
		guiStyle.normal.textColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 1f - ((Fade)GOQuadBlack.GetComponent(typeof(Fade))).percentBlack);
		guiStyle.fontSize = 48;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		// A stored name overwrites the field every frame before it is drawn. An empty entry is not
		// saved, so clearing the field brings the stored name back on the next frame.
		if (PlayerPrefs.GetString("USERNAME").Length > 0)
		{
			tempostr = PlayerPrefs.GetString("USERNAME");
		}
		// The text field accepts at most 25 characters.
		tempostr = GUI.TextField(new Rect(virtualWidth * 2.15f / 5f, virtualHeight * 29.5f / 32f, virtualHeight * 1f / 3f, virtualHeight * 1f / 16f), tempostr, 25, guiStyle);
		if (tempostr.Length != 0)
		{
			PlayerPrefs.SetString("USERNAME", tempostr);
		}
		guiStyle.fontSize = 48;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		// Assigning the style to GUI.skin.label makes the labels that follow in this call use it.
		GUI.skin.label = guiStyle;
		GUI.Label(new Rect(virtualWidth * 2.15f / 5f, virtualHeight * 28f / 32f, virtualHeight * 2f / 3f, virtualHeight * 1f / 16f), "Score " + score);
		if (bestScore != 0)
		{
			guiStyle.normal.textColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 1f - ((Fade)GOQuadBlack.GetComponent(typeof(Fade))).percentBlack);
			guiStyle.fontSize = 48;
			GUI.skin.label = guiStyle;
			GUI.Label(new Rect(virtualWidth * 2.15f / 5f, virtualHeight * 26.5f / 32f, virtualHeight * 2f / 3f, virtualHeight * 1f / 16f), "Best score " + bestScore);
		}
		// Each button is drawn in both branches so its picture stays visible; only the active
		// branch acts on a click.
		if (goTextureactive)
		{
			// At the default canvas the play button is a 216 by 216 square at 432,768.
			Rect position = new Rect(virtualWidth * 8f / 20f, 8 * (virtualHeight / 20), 4f * (virtualWidth / 20f), 4f * (virtualWidth / 20f));
			if (GUI.Button(position, string.Empty, buttonStylePlay))
			{
				audioMouseClick.Play();
				launchNewLevel("XSPSP");
			}
		}
		else
		{
			Rect position = new Rect(virtualWidth * 8f / 20f, 8 * (virtualHeight / 20), 4f * (virtualWidth / 20f), 4f * (virtualWidth / 20f));
			GUI.Button(position, string.Empty, buttonStylePlay);
		}
		if (textureUIHighScoreDisplayactive)
		{
			Rect position = new Rect(15.5f * virtualWidth / 20f, 15 * (virtualHeight / 20), 4f * (virtualWidth / 20f), 2f * (virtualHeight / 20f));
			if (GUI.Button(position, string.Empty, buttonStyleDisplay))
			{
				audioMouseClick.Play();
				DisplayScore();
			}
		}
		else
		{
			Rect position = new Rect(15.5f * virtualWidth / 20f, 15 * (virtualHeight / 20), 4f * (virtualWidth / 20f), 2f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleDisplay);
		}
		// Upload scale is 0.5 + ratio/2 of the full 216 by 192. At ratio 0.5 that gives 162 by
		// 144, shifted by 27 and 24 so it stays centred.
		float uploadWidth = 4f * (virtualWidth / 20f);
		float uploadHeight = 2f * (virtualHeight / 20f);
		float scaledWidth = (0.5f + ratio / 2f) * uploadWidth;
		float scaledHeight = (0.5f + ratio / 2f) * uploadHeight;
		// Without an upload in progress the button keeps its full size.
		if (!textureUIHighScoreUploadbRotateUpload)
		{
			scaledWidth = uploadWidth;
			scaledHeight = uploadHeight;
		}
		if (textureUIHighScoreUploadactive)
		{
			Rect position = new Rect(15.5f * virtualWidth / 20f + (uploadWidth - scaledWidth) / 2f, 17.5f * (virtualHeight / 20) + (uploadHeight - scaledHeight) / 2f, scaledWidth, scaledHeight);
			if (GUI.Button(position, string.Empty, buttonStyleUpload))
			{
				// The pulse restarts from full size and shrinks, so the animation begins without a
				// jump in size.
				ratio = 1f;
				dir = -1f;
				audioMouseClick.Play();
				// UploadScore runs as a coroutine across frames, turning this button off and the
				// pulse on until the request ends.
				StartCoroutine(UploadScore());
			}
		}
		else
		{
			Rect position = new Rect(15.5f * virtualWidth / 20f + (uploadWidth - scaledWidth) / 2f, 17.5f * (virtualHeight / 20) + (uploadHeight - scaledHeight) / 2f, scaledWidth, scaledHeight);
			GUI.Button(position, string.Empty, buttonStyleUpload);
		}
		if (helpTextureactive)
		{
			Rect position = new Rect(1f * virtualWidth / 20f, 15 * (virtualHeight / 20), 4f * (virtualWidth / 20f), 2f * (virtualHeight / 20f));
			if (GUI.Button(position, string.Empty, buttonStyleHelp))
			{
				audioMouseClick.Play();
				launchNewLevel("Help");
			}
		}
		else
		{
			Rect position = new Rect(1f * virtualWidth / 20f, 15 * (virtualHeight / 20), 4f * (virtualWidth / 20f), 2f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleHelp);
		}
		if (creditsTextureactive)
		{
			Rect position = new Rect(1f * virtualWidth / 20f, 17.5f * (virtualHeight / 20), 4f * (virtualWidth / 20f), 2f * (virtualHeight / 20f));
			if (GUI.Button(position, string.Empty, buttonStyleCredits))
			{
				audioMouseClick.Play();
				launchNewLevel("Credits");
			}
		}
		else
		{
			Rect position = new Rect(1f * virtualWidth / 20f, 17.5f * (virtualHeight / 20), 4f * (virtualWidth / 20f), 2f * (virtualHeight / 20f));
			GUI.Button(position, string.Empty, buttonStyleCredits);
		}
		if (prevClrTextureactive)
		{
			Rect position = new Rect(2f * virtualWidth / 20f, 12 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			if (GUI.Button(position, string.Empty, buttonStylePrevClr))
			{
				// Below 0 the colour index wraps to the last colour.
				numColorSkate--;
				if (numColorSkate < 0)
				{
					numColorSkate = colors.Length - 1;
				}
				GOSkateColorYoko.GetComponent<Renderer>().material.color = colors[numColorSkate];
				GOSkateColorBoy.GetComponent<Renderer>().material.color = colors[numColorSkate];
				PlayerPrefs.SetInt("XSPSPNUMCOLORSKATE", numColorSkate);
				audioMouseClick.Play();
			}
		}
		else
		{
			Rect position = new Rect(2f * virtualWidth / 20f, 12 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			GUI.Button(position, string.Empty, buttonStylePrevClr);
		}
		if (nextClrTextureactive)
		{
			Rect position = new Rect(17f * virtualWidth / 20f, 12 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			if (GUI.Button(position, string.Empty, buttonStyleNextClr))
			{
				audioMouseClick.Play();
				// At colors.Length the colour index wraps back to 0.
				numColorSkate++;
				if (numColorSkate >= colors.Length)
				{
					numColorSkate = 0;
				}
				GOSkateColorYoko.GetComponent<Renderer>().material.color = colors[numColorSkate];
				GOSkateColorBoy.GetComponent<Renderer>().material.color = colors[numColorSkate];
				PlayerPrefs.SetInt("XSPSPNUMCOLORSKATE", numColorSkate);
			}
		}
		else
		{
			Rect position = new Rect(17f * virtualWidth / 20f, 12 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			GUI.Button(position, string.Empty, buttonStyleNextClr);
		}
		if (prevChrTextureactive)
		{
			Rect position = new Rect(2f * virtualWidth / 20f, 8 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			if (GUI.Button(position, string.Empty, buttonStylePrevChr))
			{
				audioMouseClick.Play();
				// Stepping back from 0 on character 2 wraps to 14 on character 1. Stepping back
				// from 10 on character 1 gives 9 and switches to character 2, so the 15 textures
				// form one loop.
				numTexturePlayer--;
				switch (whichPlayer)
				{
				case 2:
					if (numTexturePlayer < 0)
					{
						numTexturePlayer = 14;
						whichPlayer = 1;
						GOPlayerYoko.SetActive(false);
						GOPlayerBoy.SetActive(true);
						GOSkateObjectYoko.SetActive(false);
						GOSkateObjectBoy.SetActive(true);
						GOPlayerBoy.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					else
					{
						GOPlayerYoko.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					break;
				default:
					if (numTexturePlayer < 10)
					{
						whichPlayer = 2;
						GOPlayerYoko.SetActive(true);
						GOPlayerBoy.SetActive(false);
						GOSkateObjectYoko.SetActive(true);
						GOSkateObjectBoy.SetActive(false);
						GOPlayerYoko.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					else
					{
						GOPlayerBoy.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					break;
				}
				// The texture index is saved at once so Start restores the same texture.
				PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
			}
		}
		else
		{
			Rect position = new Rect(2f * virtualWidth / 20f, 8 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			GUI.Button(position, string.Empty, buttonStylePrevChr);
		}
		if (nextChrTextureactive)
		{
			Rect position = new Rect(17f * virtualWidth / 20f, 8 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			if (GUI.Button(position, string.Empty, buttonStyleNextChr))
			{
				audioMouseClick.Play();
				// Going forward, 9 + 1 = 10 moves to character 1 at its first texture, and 14 + 1
				// = 15 wraps to 0 on character 2.
				numTexturePlayer++;
				switch (whichPlayer)
				{
				case 2:
					if (numTexturePlayer > 9)
					{
						whichPlayer = 1;
						GOPlayerYoko.SetActive(false);
						GOPlayerBoy.SetActive(true);
						GOSkateObjectYoko.SetActive(false);
						GOSkateObjectBoy.SetActive(true);
						GOPlayerBoy.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					else
					{
						GOPlayerYoko.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					break;
				default:
					if (numTexturePlayer > 14)
					{
						numTexturePlayer = 0;
						whichPlayer = 2;
						GOPlayerYoko.SetActive(true);
						GOPlayerBoy.SetActive(false);
						GOSkateObjectYoko.SetActive(true);
						GOSkateObjectBoy.SetActive(false);
						GOPlayerYoko.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					else
					{
						GOPlayerBoy.GetComponent<Renderer>().material.mainTexture = textures[numTexturePlayer];
					}
					break;
				}
				PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME", numTexturePlayer);
			}
		}
		else
		{
			Rect position = new Rect(17f * virtualWidth / 20f, 8 * (virtualHeight / 20), 2f * (virtualWidth / 20f), 1f * (virtualWidth / 20f));
			GUI.Button(position, string.Empty, buttonStyleNextChr);
		}
		// At the default canvas x is 1080/6.5 - 324, about -158, so the 1080-wide title starts
		// partly left of the canvas.
		Rect titlePosition = new Rect(virtualWidth / 6.5f - 12f * (virtualWidth / 20f) / 2f, 1 * (virtualHeight / 20), 20f * (virtualWidth / 20f), 6f * (virtualHeight / 20f));
		GUI.Button(titlePosition, string.Empty, buttonStyleTitle);
	}

	/// <summary>
	/// Sends the best score rather than the current one, together with the user name. Nothing is
	/// sent, and no alert appears, when the best score is 0 or less.
	/// </summary>
	public virtual IEnumerator UploadScore()
	{
		refOnUserName = tempostr;
		if (refOnUserName.Length == 0)
		{
			refOnUserName = "NO_NAME";
		}
		refOnLastScore = PlayerPrefs.GetInt("XSPSPBESTSCORE");
		if (refOnLastScore > 0)
		{
			// Plain assignment restarts the URL, so parameters from an earlier upload are not
			// carried over.
			addscore_url = "http://scores.example/AS.php?GameName=XSP";
			addscore_url += "&Ver=1";
			addscore_url += "&Level=0";
			addscore_url += "&MyScore=" + refOnLastScore;
			// The checksum adds each character code plus its position, then multiplies by the
			// score: for "AB" and score 10 it is ((65+0)+(66+1))*10 = 1320.
			int scoreChecksum = 0;
			for (int i = 0; i < refOnUserName.Length; i++)
			{
				scoreChecksum += refOnUserName[i] + i;
			}
			scoreChecksum *= refOnLastScore;
			addscore_url += "&MyScoreEncrypted=" + scoreChecksum;
			// EscapeURL encodes the name so it can sit in the query string.
			addscore_url += "&UserName=" + WWW.EscapeURL(refOnUserName);
			if (Application.platform == RuntimePlatform.Android)
			{
				addscore_url += "&OS=5";
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				addscore_url += "&OS=4";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				addscore_url += "&OS=3";
			}
			else if (Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
			{
				addscore_url += "&OS=2";
			}
			else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor)
			{
				addscore_url += "&OS=1";
			}
			else
			{
				addscore_url += "&OS=0";
			}
			addscore_url += "&Country=RE";
			addscore_url += "&HowToCompare=0";
			download = new WWW(addscore_url);
			waitForDoWindowAlert = true;
			textureUIHighScoreUploadactive = false;
			textureUIHighScoreUploadbRotateUpload = true;
			// Yielding the WWW object suspends the coroutine until the request has finished,
			// whether it succeeded or failed.
			yield return download;
			textureUIHighScoreUploadbRotateUpload = false;
			waitForDoWindowAlert = false;
			// Opening the alert disables every menu button; they come back only through OK and
			// Update.
			doWindowAlert = true;
			goTextureactive = false;
			helpTextureactive = false;
			creditsTextureactive = false;
			textureUIHighScoreUploadactive = false;
			textureUIHighScoreDisplayactive = false;
			prevClrTextureactive = false;
			nextClrTextureactive = false;
			prevChrTextureactive = false;
			nextChrTextureactive = false;
		}
	}

	/// <summary>
	/// Window body for the alert. It shows the request's error if there is one, otherwise the
	/// response text, and its OK button closes the window and sets bGetOut for Update.
	/// </summary>
	public virtual void DoWindowAlert(int windowID)
	{
		GUI.Label(new Rect(virtualWidth / 40f, virtualHeight / 20f, virtualWidth * 9f / 20f, virtualHeight / 5f), string.IsNullOrEmpty(download.error) ? download.text : download.error);
		if (GUI.Button(new Rect(virtualWidth / 8f, virtualHeight * 3f / 10f, virtualWidth / 4f, virtualHeight / 10f), "OK"))
		{
			doWindowAlert = false;
			bGetOut = true;
		}
	}

	/// <summary>
	/// Hands the score listing address to Application.OpenURL; this class makes no request of its
	/// own for it.
	/// </summary>
	public virtual void DisplayScore()
	{
		Application.OpenURL(displayscore_url);
	}
}
