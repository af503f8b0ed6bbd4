/// <summary>
/// Draws the pause menu in OnGUI using a virtual 1080x1920 layout, scaled to the screen by a matrix
/// built once in Start. MyCamera turns this component on when pausing. Resume calls back into
/// MyCamera on the same object, and that call turns this component off again. Main Menu loads the
/// scene named MainMenu.
/// </summary>
[System.Serializable]
public class Pause : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle guiStyle;
	public UnityEngine.Matrix4x4 matrix;
	public float virtualWidth;
	public float virtualHeight;

	public Pause()
	{
		this.virtualWidth = 1080f;
		this.virtualHeight = 1920f;
	}

	public virtual void Start()
	{
		// On a 540x960 screen the scale is 0.5 on both axes. Screen size changes after Start are
		// not picked up.
		this.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / this.virtualWidth, UnityEngine.Screen.height / this.virtualHeight, 1f));
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.matrix = this.matrix;
		this.guiStyle.normal.textColor = new UnityEngine.Color32(255, 255, 255, 255);
		this.guiStyle.fontSize = 52;
		// The box spans the middle half of the width and the second quarter of the height,
		// starting at (270, 480).
		UnityEngine.GUI.Box(new UnityEngine.Rect(this.virtualWidth / 4, this.virtualHeight / 4, this.virtualWidth / 2, this.virtualHeight / 4), string.Empty);
		// In virtual units the Resume button sits at x 270 + 162 = 432 and y 480 + 96 = 576, and
		// is 135 wide and 192 tall.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.virtualWidth / 4 + 3 * this.virtualWidth / 20, this.virtualHeight / 4 + this.virtualHeight / 20, this.virtualWidth / 8, 2 * this.virtualHeight / 20), "Resume", this.guiStyle))
		{
			((MyCamera)this.GetComponent(typeof(MyCamera))).ResumeGame();
		}
		// Main Menu sits directly below Resume at y 480 + 288 = 768, with the same size.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.virtualWidth / 4 + 3 * this.virtualWidth / 20, this.virtualHeight / 4 + 3 * this.virtualHeight / 20, this.virtualWidth / 8, 2 * this.virtualHeight / 20), "Main Menu", this.guiStyle))
		{
			UnityEngine.Application.LoadLevel("MainMenu");
		}
	}
}
