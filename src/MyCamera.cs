/// <summary>
/// Makes a camera follow and look at targetYoko, and handles the pause button. Update damps the
/// camera toward a point 2 units above the target, offset along z by newZ. Each time the vertical
/// damping velocity changes sign, it swaps newZ between two points 2 units either side of the
/// starting z. Start must run first because it records that starting z and scales the pause button
/// from a 320x480 layout. PauseGame and ResumeGame set the time scale, call Pause or Resume on
/// components of two other objects, and switch the Pause menu component on or off.
/// </summary>
[System.Serializable]
public class MyCamera : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform targetYoko;
	public UnityEngine.Vector3 velocity;
	public float smoothTime;
	public float newZ;
	public float saveZ;
	public float dir;
	public UnityEngine.GUITexture GUIPause;
	public UnityEngine.AudioSource audioMouseClick;
	public UnityEngine.GameObject GOUIReception;
	public UnityEngine.GameObject GOCubeSound;

	public MyCamera()
	{
		this.velocity = UnityEngine.Vector3.zero;
		this.smoothTime = 1.3f;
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
		((Pause)this.GetComponent(typeof(Pause))).enabled = false;
		this.GUIPause.active = true;
		UnityEngine.Rect inset = this.GUIPause.pixelInset;
		// Scales by the ratio of the real screen to a 320x480 layout, so on a 640-wide screen an
		// inset 50 pixels wide becomes 100.
		inset.width *= UnityEngine.Screen.width / 320f;
		inset.height *= UnityEngine.Screen.height / 480f;
		inset.x *= UnityEngine.Screen.width / 320f;
		inset.y *= UnityEngine.Screen.height / 480f;
		this.GUIPause.pixelInset = inset;
	}

	public virtual void OnPostRender()
	{
		// Input is read here instead of in Update; Escape pauses at once, without the touch
		// feedback.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			this.PauseGame();
		}
		else if (UnityEngine.Input.touchCount > 0)
		{
			foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
			{
				if (this.GUIPause.HitTest(touch.position))
				{
					if (touch.phase == UnityEngine.TouchPhase.Began)
					{
						UnityEngine.Vector3 scale = this.GUIPause.transform.localScale;
						// While a finger is down on the button its x and y scale are set to -0.01,
						// and the click sound plays.
						scale.x = -0.01f;
						scale.y = -0.01f;
						this.GUIPause.transform.localScale = scale;
						this.audioMouseClick.Play();
					}
					else if (touch.phase == UnityEngine.TouchPhase.Ended)
					{
						UnityEngine.Vector3 scale = this.GUIPause.transform.localScale;
						// The game pauses only when the touch that ends is still over the button.
						scale.x = 0;
						scale.y = 0;
						this.GUIPause.transform.localScale = scale;
						this.PauseGame();
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		this.calcTargetIdeal = this.targetYoko.position + new UnityEngine.Vector3(0, 2, this.newZ);
		this.transform.position = UnityEngine.Vector3.SmoothDamp(this.transform.position, this.calcTargetIdeal, ref this.velocity, this.smoothTime);
		this.transform.LookAt(this.targetYoko);
		// The (-1,-1,-1) value marks that no velocity has been recorded yet, so the first frame
		// only stores it.
		if (this.oldVelocity == new UnityEngine.Vector3(-1, -1, -1))
		{
			this.oldVelocity = this.velocity;
		}
		else if ((!(this.oldVelocity.y >= 0) && (this.velocity.y > 0)) || (!(this.oldVelocity.y <= 0) && !(this.velocity.y >= 0)))
		{
			// With saveZ = -10 and dir = 1, newZ becomes -12 and dir becomes -1; the next flip
			// gives -8, so the offset keeps alternating between saveZ - 2 and saveZ + 2.
			this.newZ = this.saveZ - 2f * this.dir;
			this.dir *= -1f;
			this.oldVelocity.y = this.velocity.y;
		}
	}

	public virtual void PauseGame()
	{
		// With time scale 0 the frame delta is 0, so the SmoothDamp in Update stops moving the
		// camera.
		UnityEngine.Time.timeScale = 0;
		((UIreception)this.GOUIReception.GetComponent(typeof(UIreception))).Pause();
		((CubeSound)this.GOCubeSound.GetComponent(typeof(CubeSound))).Pause();
		((Pause)this.GetComponent(typeof(Pause))).enabled = true;
	}

	public virtual void ResumeGame()
	{
		UnityEngine.Time.timeScale = 1f;
		((UIreception)this.GOUIReception.GetComponent(typeof(UIreception))).Resume();
		((CubeSound)this.GOCubeSound.GetComponent(typeof(CubeSound))).Resume();
		((Pause)this.GetComponent(typeof(Pause))).enabled = false;
	}
}
