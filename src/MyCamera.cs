/// <summary>
/// Moves the camera smoothly toward a point 2 units above targetYoko and offset along z by newZ,
/// keeps it aimed at the target, and swaps that z offset to the other side of the starting z each
/// time the camera's vertical smoothing velocity changes sign. Start rescales the pause button from
/// a 320x480 layout and disables the Pause component on the same GameObject. OnPostRender calls
/// PauseGame on Escape or when a touch ends on that button. PauseGame stops time, pauses the
/// components on GOUIReception and GOCubeSound, and enables Pause, whose Resume button calls
/// ResumeGame to undo all four steps.
/// </summary>
[System.Serializable]
public class MyCamera : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform targetYoko;
	public UnityEngine.Vector3 velocity;
	public float smoothTime;
	public float newZ;
	public float saveZ;
	/// <summary>
	/// Holds 1 or -1 and picks which side of saveZ the next offset swap moves newZ to.
	/// </summary>
	public float dir;
	public UnityEngine.GUITexture GUIPause;
	public UnityEngine.AudioSource audioMouseClick;
	public UnityEngine.GameObject GOUIReception;
	public UnityEngine.GameObject GOCubeSound;

	public MyCamera()
	{
		this.velocity = UnityEngine.Vector3.zero;
		this.smoothTime = 1.3f;
		// The (-1,-1,-1) value marks that no velocity has been recorded yet, which Update tests on
		// its first frame.
		this.oldVelocity = new UnityEngine.Vector3(-1, -1, -1);
	}

	public UnityEngine.Vector3 oldVelocity;
	public UnityEngine.Vector3 calcTargetIdeal;
	public virtual void Start()
	{
		this.saveZ = this.newZ = this.transform.position.z;
		this.oldVelocity = new UnityEngine.Vector3(-1, -1, -1);
		this.dir = 1;
		UnityEngine.Time.timeScale = 1f;
		((UnityEngine.Behaviour)((Pause)this.GetComponent(typeof(Pause)))).enabled = false;
		this.GUIPause.active = true;
		// Each inset value is scaled from a 320x480 reference screen; for example, a width of 50
		// becomes 100 on a 640-pixel-wide screen.
		float x = this.GUIPause.pixelInset.width * (UnityEngine.Screen.width / 320f);
		UnityEngine.Rect tempRect__ = this.GUIPause.pixelInset;
		System.Single tempVector3 = tempRect__.width = x;
		// Rect is a struct, so the copy must be written back for the change to take effect.
		this.GUIPause.pixelInset = tempRect__;
		float y = this.GUIPause.pixelInset.height * (UnityEngine.Screen.height / 480f);
		UnityEngine.Rect tempRect___ = this.GUIPause.pixelInset;
		System.Single tempVector3_ = tempRect___.height = y;
		this.GUIPause.pixelInset = tempRect___;
		float z = this.GUIPause.pixelInset.x * (UnityEngine.Screen.width / 320f);
		UnityEngine.Rect tempRect___2 = this.GUIPause.pixelInset;
		System.Single tempVector3_2 = tempRect___2.x = z;
		this.GUIPause.pixelInset = tempRect___2;
		float bp = this.GUIPause.pixelInset.y * (UnityEngine.Screen.height / 480f);
		UnityEngine.Rect tempRect___3 = this.GUIPause.pixelInset;
		System.Single tempVector3_3 = tempRect___3.y = bp;
		this.GUIPause.pixelInset = tempRect___3;
	}

	public virtual void OnPostRender()
	{
		UnityEngine.Touch touch_;
		// Touches are only checked in frames where Escape was not pressed.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			this.PauseGame();
		}
		else if (UnityEngine.Input.touchCount > 0)
		{
			UnityEngine.Touch[] tempArray = UnityEngine.Input.touches;
			for (int i = 0; i < tempArray.Length; i++)
			{
				touch_ = tempArray[i];
				// Only touches over the pause button count, and the game pauses when such a touch
				// ends rather than when it begins.
				if (this.GUIPause.HitTest(touch_.position))
				{
					if (touch_.phase == UnityEngine.TouchPhase.Began)
					{
						float bz = -0.01f;
						UnityEngine.Vector3 tempVector3_4 = this.GUIPause.transform.localScale;
						System.Single tempVector3_5 = tempVector3_4.x = bz;
						this.GUIPause.transform.localScale = tempVector3_4;
						float ua = -0.01f;
						UnityEngine.Vector3 tempVector3_6 = this.GUIPause.transform.localScale;
						System.Single tempVector3_7 = tempVector3_6.y = ua;
						this.GUIPause.transform.localScale = tempVector3_6;
						this.audioMouseClick.Play();
					}
					else if (touch_.phase == UnityEngine.TouchPhase.Ended)
					{
						float ub = 0;
						UnityEngine.Vector3 tempVector3_8 = this.GUIPause.transform.localScale;
						System.Single tempVector3_9 = tempVector3_8.x = ub;
						this.GUIPause.transform.localScale = tempVector3_8;
						float uc = 0;
						UnityEngine.Vector3 tempVector3_10 = this.GUIPause.transform.localScale;
						System.Single tempVector3_11 = tempVector3_10.y = uc;
						this.GUIPause.transform.localScale = tempVector3_10;
						this.PauseGame();
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		this.calcTargetIdeal = this.targetYoko.position + new UnityEngine.Vector3(0, 2, this.newZ);
		// With smoothTime at 1.3, the camera takes roughly that many seconds to catch up, and
		// velocity is carried between frames by ref.
		this.transform.position = UnityEngine.Vector3.SmoothDamp(this.transform.position, this.calcTargetIdeal, ref this.velocity, this.smoothTime);
		this.transform.LookAt(this.targetYoko);
		// On the first frame the current velocity is stored without swapping the offset.
		if (this.oldVelocity == new UnityEngine.Vector3(-1, -1, -1))
		{
			this.oldVelocity = this.velocity;
		}
		else if ((!(this.oldVelocity.y >= 0) && (this.velocity.y > 0)) || (!(this.oldVelocity.y <= 0) && !(this.velocity.y >= 0)))
		{
			this.newZ = this.saveZ - 2f * this.dir;
			this.dir *= -1f;
			this.oldVelocity.y = this.velocity.y;
		}
	}

	public virtual void PauseGame()
	{
		// A timeScale of 0 freezes the SmoothDamp motion while OnGUI in Pause keeps drawing the
		// menu.
		UnityEngine.Time.timeScale = 0;
		((UIreception)this.GOUIReception.GetComponent(typeof(UIreception))).Pause();
		((CubeSound)this.GOCubeSound.GetComponent(typeof(CubeSound))).Pause();
		((UnityEngine.Behaviour)((Pause)this.GetComponent(typeof(Pause)))).enabled = true;
	}

	public virtual void ResumeGame()
	{
		UnityEngine.Time.timeScale = 1f;
		((UIreception)this.GOUIReception.GetComponent(typeof(UIreception))).Resume();
		((CubeSound)this.GOCubeSound.GetComponent(typeof(CubeSound))).Resume();
		((UnityEngine.Behaviour)((Pause)this.GetComponent(typeof(Pause)))).enabled = false;
	}
}
