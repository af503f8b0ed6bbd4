/*
 * Runs a tap-the-trick minigame on a shared static player state machine. Buttons in three colours
 * take turns appearing at random screen spots, and the interval between moves shrinks as tricks
 * succeed. A click or an ended touch on the current button adds score and doubles a multiplier,
 * and that multiplier also drives the crowd volume and the rhythm of a flashing light. Start picks
 * the character from PlayerPrefs and scales the buttons from a 320x480 layout. Update reads
 * playerStatus each frame to reset the run, take input, spawn the crash ragdoll, count down, and
 * finally save the score and enable StartAgain.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class UIreception : MonoBehaviour {
	/// <summary>
	/// Starting interval in seconds between button moves; Start copies it into lapsUIRef, which
	/// then loses 0.02 per advanced trick down to a floor of 0.1.
	/// </summary>
	private float lapsUIRefMaster = 1.5F;
	public float lapsUIRef;
	public float lapsUI;
	/// <summary>
	/// Index of the button shown last: 0 blue, 1 yellow, 2 pink.
	/// </summary>
	public int whichUI = 0;
	public GUITexture GUITrickBlue;
	public GUITexture GUITrickYellow;
	public GUITexture GUITrickPink;
	public GameObject triggerRightTop;
	public GameObject triggerRightAccel;
	public GameObject triggerLeftTop;
	public GameObject triggerLeftAccel;
	private GameObject player;
	public Transform playerVisualSceneNode;
	public Transform ragdollVisualSceneNode;
	private GameObject playerAnimated;
	private GameObject offGO;
	public GameObject playerAnimatedYoko;
	public GameObject playerAnimatedBoy;
	public GameObject playerBoyRagdollPrefab;
	public GameObject playerYokoRagdollPrefab;
	private GameObject playerRagdollPrefab;
	private GameObject playerRagdoll;
	public GameObject skateboardCrashPrefab;
	private GameObject skateboardCrash;
	public float m_NativeRatio = 1.3333334F;
	[NonSerialized]
	public static bool bReceptionOK = false;
	public Vector3 savePos;
	public Quaternion saveRot;
	public float timeOfCrash;
	[NonSerialized]
	public static PLAYERFSM_ENUM playerStatus = PLAYERFSM_ENUM.PLAYING;
	public bool bTricksPlaying = false;
	public float scoreToAdd = 0;
	public float score = 0;
	/// <summary>
	/// Starts at 1 and doubles after each hit, so successive hits score 50, 100, 200 and so on; it
	/// resets to 1 whenever bTricksPlaying is false or the run restarts.
	/// </summary>
	public float scoreMultiplicator;
	public GUIText guiTextScore;
	/// <summary>
	/// Gate that lets a true btrickit advance the trick counter once; it is cleared on use and set
	/// again on restart.
	/// </summary>
	public bool btrickitallowed = false;
	public bool btrickit = false;
	public int trick = 0;
	public int oldTrick = 0;
	public GUIText guiTextTrick;
	public GameObject GOQuadBlack;
	public int whichPlayer;
	public AudioSource audioMouseClick;
	public AudioSource audioOoooh;
	public AudioSource audioAaaah;
	/// <summary>
	/// Crowd volume ramp: audioAaaahVolume moves by audioAaaahVolumeDir per second and is capped at
	/// audioAaaahVolumeMax.
	/// </summary>
	public float audioAaaahVolume;
	public float audioAaaahVolumeMax;
	public float audioAaaahVolumeDir;
	public AudioSource audioFlash;
	public Light flash;
	/// <summary>
	/// Flash intensity ramps at flashIntensityDir per second between 0 and flashIntensityMax.
	/// </summary>
	public float flashIntensity;
	public float flashIntensityMax = 8;
	public float flashIntensityDir;
	[NonSerialized]
	public static bool bNextFlashAllowed = false;
	public float timeNextFlash;
	public float savVolumeaudioOoooh;
	public float savVolumeaudioAaaah;
	public float savVolumeaudioFlash;
	public GameObject GOBlob;
	public Vector2 oldPos;
	/// <summary>
	/// oldPos and newPos are viewport coordinates (0 to 1) of the last button placement; each move
	/// must land at least sqrt(0.08), about 0.28, away from the previous spot.
	/// </summary>
	public Vector2 newPos = new Vector2(-10, -10);
	public Vector2 recepPos;
	public bool bPause;
	/// <summary>
	/// Mutes the three ambience sources after saving their volumes; bPause only freezes the audio
	/// and flash ramps in Update, while scoring and the state machine keep running.
	/// </summary>
	public void Pause() {
		savVolumeaudioOoooh = audioOoooh.volume;
		audioOoooh.volume = 0;
		savVolumeaudioAaaah = audioAaaah.volume;
		audioAaaah.volume = 0;
		savVolumeaudioFlash = audioFlash.volume;
		audioFlash.volume = 0;
		bPause = true;
	}
	/// <summary>
	/// Restores the volumes saved by Pause; without a prior Pause the saved fields still hold their
	/// defaults of 0.
	/// </summary>
	public void Resume() {
		audioOoooh.volume = savVolumeaudioOoooh;
		audioAaaah.volume = savVolumeaudioAaaah;
		audioFlash.volume = savVolumeaudioFlash;
		bPause = false;
	}
	/// <summary>
	/// Coroutine: the setup runs in the first frame, and the lines after the yield run one frame
	/// later.
	/// </summary>
	public IEnumerator Start() {
		this.player = GameObject.Find("Player");
		this.playerVisualSceneNode = GameObject.Find("targetYokoCamera").transform;
		// GetInt returns 0 for a missing key, so a first launch defaults to player 1 and stores
		// it; 2 selects the Yoko rig, and every other value selects the boy rig.
		this.whichPlayer = PlayerPrefs.GetInt("XSPSPWHICHPLAYER");
		if(this.whichPlayer == 0) {
			this.whichPlayer = 1;
			PlayerPrefs.SetInt("XSPSPWHICHPLAYER", this.whichPlayer);
		}
		if(this.whichPlayer == 2) {
			this.playerAnimated = this.playerAnimatedYoko;
			this.offGO = this.playerAnimatedBoy;
			this.playerAnimated.SetActive(true);
			this.offGO.SetActive(false);
			this.playerRagdollPrefab = this.playerYokoRagdollPrefab;
		}
		else {
			this.playerAnimated = this.playerAnimatedBoy;
			this.offGO = this.playerAnimatedYoko;
			this.playerAnimated.SetActive(true);
			this.offGO.SetActive(false);
			this.playerRagdollPrefab = this.playerBoyRagdollPrefab;
		}
		// Spawn pose that the START_PLAYING reset puts the player back to.
		this.savePos = this.player.transform.position;
		this.saveRot = this.player.transform.rotation;
		// The first Update then runs the full reset branch before play begins.
		UIreception.playerStatus = PLAYERFSM_ENUM.START_PLAYING;
		// With zero scale, a legacy GUITexture is sized only by its pixelInset, which is then
		// scaled from the 320x480 reference. For example, on 640x960 both factors are 2, so a
		// 64x64 inset at (-32,-32) becomes 128x128 at (-64,-64).
		this.GUITrickBlue.transform.localScale = Vector3.zero;
		Rect insetBlue = this.GUITrickBlue.guiTexture.pixelInset;
		insetBlue.width *= Screen.width / 320f;
		insetBlue.height *= Screen.height / 480f;
		insetBlue.x *= Screen.width / 320f;
		insetBlue.y *= Screen.height / 480f;
		this.GUITrickBlue.guiTexture.pixelInset = insetBlue;
		this.GUITrickYellow.transform.localScale = Vector3.zero;
		Rect insetYellow = this.GUITrickYellow.guiTexture.pixelInset;
		insetYellow.width *= Screen.width / 320f;
		insetYellow.height *= Screen.height / 480f;
		insetYellow.x *= Screen.width / 320f;
		insetYellow.y *= Screen.height / 480f;
		this.GUITrickYellow.guiTexture.pixelInset = insetYellow;
		this.GUITrickPink.transform.localScale = Vector3.zero;
		Rect insetPink = this.GUITrickPink.guiTexture.pixelInset;
		insetPink.width *= Screen.width / 320f;
		insetPink.height *= Screen.height / 480f;
		insetPink.x *= Screen.width / 320f;
		insetPink.y *= Screen.height / 480f;
		this.GUITrickPink.guiTexture.pixelInset = insetPink;
		this.GUITrickBlue.enabled = false;
		this.GUITrickYellow.enabled = false;
		this.GUITrickPink.enabled = false;
		this.bTricksPlaying = false;
		this.lapsUIRef = this.lapsUIRefMaster;
		this.lapsUI = 0;
		score = scoreToAdd = 0;
		this.guiTextScore.text = "Score\n" + score;
		this.scoreMultiplicator = 1F;
		this.trick = 1;
		this.oldTrick = 0;
		this.guiTextTrick.text = "Trick\n1";
		// Integer arithmetic: a 768-pixel-high screen gives 48*768/1024 = 36.
		this.guiTextScore.fontSize = 48 * Screen.height / 1024;
		this.guiTextTrick.fontSize = 48 * Screen.height / 1024;
		// Both prefabs are created far off-screen and destroyed on the next frame, after the
		// yield.
		this.playerRagdoll = (GameObject)(Instantiate(this.playerRagdollPrefab, new Vector3(-1000, -1000, -1000), Quaternion.identity));
		this.skateboardCrash = (GameObject)(Instantiate(this.skateboardCrashPrefab, new Vector3(-1000, -1000, -1000), Quaternion.identity));
		yield return 1;
		Destroy(this.playerRagdoll);
		Destroy(this.skateboardCrash);
		// The crowd ramp starts silent and rises at 0.333 per second toward 0.25.
		this.audioAaaahVolume = 0F;
		this.audioAaaahVolumeDir = 0.333F;
		this.audioAaaahVolumeMax = 0.25F;
	}
	public void Update() {
		if(!this.bPause) {
			// At the cap the ramp reverses at -0.25 times the multiplier, and at zero it stops.
			// With a multiplier of 1, it rises from 0 to 0.25 in about 0.75 s and falls back in 1
			// s.
			this.audioAaaahVolume += Time.deltaTime * this.audioAaaahVolumeDir;
			if(this.audioAaaahVolume < 0) {
				this.audioAaaahVolume = 0;
				this.audioAaaahVolumeDir = 0F;
			}
			else if(this.audioAaaahVolume > this.audioAaaahVolumeMax) {
				this.audioAaaahVolume = this.audioAaaahVolumeMax;
				this.audioAaaahVolumeDir = -0.25F * this.scoreMultiplicator;
			}
			this.audioAaaah.volume = this.audioAaaahVolume;
			// Three phases: below zero, clamp and schedule the next flash; exactly zero, count
			// down and fire; above the maximum, clamp and turn down. At 100 per second, rising to
			// the maximum of 8 takes 0.08 s.
			this.flashIntensity += Time.deltaTime * this.flashIntensityDir;
			if(this.flashIntensity < 0) {
				this.flashIntensity = 0;
				this.flashIntensityDir = 0;
				// The delay shrinks with the multiplier: at 4 it is between 0.11 and 0.44 s.
				if(bNextFlashAllowed) this.timeNextFlash = UnityEngine.Random.Range(0.45F, 1.75F) / this.scoreMultiplicator;
			}
			else if(this.flashIntensity == 0) {
				// The flash fires only when the countdown overshoots below zero; a delay sitting
				// at exactly 0 leaves the light idle.
				if(this.timeNextFlash > 0) this.timeNextFlash -= Time.deltaTime;
				if(this.timeNextFlash < 0) {
					this.timeNextFlash = 0;
					this.flashIntensityDir = 100F;
					// Flash loudness grows with the multiplier: 1/30 at 1, 8/30 at 8.
					this.audioFlash.volume = this.scoreMultiplicator / 30F;
					this.audioFlash.Play();
				}
			}
			else if(this.flashIntensity > this.flashIntensityMax) {
				this.flashIntensity = this.flashIntensityMax;
				this.flashIntensityDir = -100F;
			}
			this.flash.intensity = this.flashIntensity;
		}

		// score adds
		if(this.scoreToAdd > 0) {
			// Hits from one frame pile up in scoreToAdd and are added here in one step, with a
			// single refresh of the label.
			score += scoreToAdd;
			scoreToAdd = 0;
			this.guiTextScore.text = "Score\n" + score;
		}
		// trick number update
		if(this.oldTrick != this.trick) {
			// oldTrick starts at 0 so the first frame always writes the label; after that the text
			// is rebuilt only when trick changes.
			this.oldTrick = this.trick;
			this.guiTextTrick.text = "Trick\n" + this.trick;
		}

		// kikoo update
		if(this.bTricksPlaying) {
			// incrément du trick selon dernier reéssi ou pas
			if(this.btrickit && this.btrickitallowed) {
				// btrickit stays true after the first hit, so clearing btrickitallowed keeps later
				// frames from advancing again. Setting lapsUI to 0 makes the countdown below go
				// negative on this same frame, so the button moves at once.
				this.trick += 1;
				this.btrickitallowed = false;
				this.lapsUIRef -= 0.02F;
				// Starting from 1.5, seventy advances reach the 0.1 floor.
				if(this.lapsUIRef < 0.1F) this.lapsUIRef = 0.1F;
				this.lapsUI = 0;
			}

			// next Ipad thingie
			this.lapsUI -= Time.deltaTime;
			if(this.lapsUI < 0) {
				this.lapsUI = this.lapsUIRef;
				// new height setup
				int previousUI = this.whichUI;
				while(previousUI == this.whichUI) this.whichUI = UnityEngine.Random.Range(0, 2 + 1);
				this.recepPos = new Vector2(this.transform.position.x, this.transform.position.y);
				while((this.oldPos - this.newPos).sqrMagnitude < 0.08F) this.newPos = new Vector2(UnityEngine.Random.Range(0.15F, 0.85F), UnityEngine.Random.Range(0.15F, 0.7F));
				this.oldPos = this.newPos;
				// recall old trick button
				if(this.whichUI == 0) {
					this.GUITrickBlue.enabled = true;
					if(((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).bPlay) ((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).unCircle();
					Vector3 bluePosition = this.GUITrickBlue.transform.position;
					bluePosition.x = this.newPos.x;
					bluePosition.y = this.newPos.y;
					this.GUITrickBlue.transform.position = bluePosition;
					if(!((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickYellow.enabled = false;
					if(!((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickPink.enabled = false;
				}
				// recall old trick button
				else if(this.whichUI == 2) {
					if(!((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickBlue.enabled = false;
					if(!((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickYellow.enabled = false;
					this.GUITrickPink.enabled = true;
					if(((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).bPlay) ((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).unCircle();
					Vector3 pinkPosition = this.GUITrickPink.transform.position;
					pinkPosition.x = this.newPos.x;
					pinkPosition.y = this.newPos.y;
					this.GUITrickPink.transform.position = pinkPosition;
				}
				// recall old trick button
				else {
					if(!((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickBlue.enabled = false;
					this.GUITrickYellow.enabled = true;
					if(((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).bPlay) ((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).unCircle();
					Vector3 yellowPosition = this.GUITrickYellow.transform.position;
					yellowPosition.x = this.newPos.x;
					yellowPosition.y = this.newPos.y;
					this.GUITrickYellow.transform.position = yellowPosition;
					if(!((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickPink.enabled = false;
				}
			}
		}
		else {
			// A short countdown, so a button appears almost at once when tricks resume; the
			// multiplier falls back to 1 while tricks are off.
			this.lapsUI = 0.02F;
			if(!((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickBlue.enabled = false;
			if(!((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickYellow.enabled = false;
			if(!((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).bPlay) this.GUITrickPink.enabled = false;
			this.scoreMultiplicator = 1F;
		}

		// trick management
		if(UIreception.playerStatus == PLAYERFSM_ENUM.START_PLAYING) {
			// One-shot reset that switches straight to PLAYING. Deactivating this object also
			// stops this Update until something activates it again.
			UIreception.playerStatus = PLAYERFSM_ENUM.PLAYING;
			this.gameObject.SetActive(false);
			this.btrickit = false;
			this.btrickitallowed = true;
			// Velocity is cleared before the pose is restored, so the body does not keep moving
			// from the spawn point.
			this.player.rigidbody.velocity = Vector3.zero;
			this.player.transform.position = this.savePos;
			this.player.transform.rotation = this.saveRot;

			this.playerAnimated.SetActive(true);
			this.GOBlob.SetActive(true);
			// A ragdoll or crashed board left from the last crash is removed.
			if(this.playerRagdoll != null) {
				Destroy(this.playerRagdoll);
				this.playerRagdoll = null;
			}
			if(this.skateboardCrash != null) {
				Destroy(this.skateboardCrash);
				this.skateboardCrash = null;
			}
			this.triggerRightTop.SetActive(false);
			// Only the right accel trigger is left active; the crash branch reads it to decide
			// which side the explosion comes from.
			this.triggerRightAccel.SetActive(true);
			this.triggerLeftTop.SetActive(false);
			this.triggerLeftAccel.SetActive(false);
			((MyCamera)(Camera.main.GetComponent(typeof(MyCamera)))).targetYoko = this.playerVisualSceneNode;
			this.GUITrickBlue.enabled = false;
			this.GUITrickYellow.enabled = false;
			this.GUITrickPink.enabled = false;
			score = scoreToAdd = 0;
			this.scoreMultiplicator = 1F;
			this.guiTextScore.text = "Score\n" + score;
			this.trick = 1;
			this.oldTrick = 0;
			this.guiTextTrick.text = "Trick\n1";
		}
		else if(UIreception.playerStatus == PLAYERFSM_ENUM.PLAYING) {
			// A Fire1 press is checked first, and touches are read only on frames without one. The
			// else-if chain lets one press score at most one button, tested blue, then yellow,
			// then pink. A button counts only if it is enabled, not mid-circle and under the
			// pointer.
			if(Input.GetButtonDown("Fire1")) {
				if(this.GUITrickBlue.enabled && !((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).bPlay && this.GUITrickBlue.HitTest(Input.mousePosition)) {
					// Worked example: with a multiplier of 1 this adds 50, then the multiplier
					// becomes 2. The crowd cap and rise rate are set to 0.25 times the new
					// multiplier, so they reach 1.0 at a multiplier of 4.
					this.scoreToAdd += 50F * this.scoreMultiplicator;
					((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).circle(scoreMultiplicator);
					this.scoreMultiplicator *= 2F;
					this.btrickit = true;
					((YokoManageAnimator)(this.playerAnimated.GetComponent(typeof(YokoManageAnimator)))).newTrick(1);
					this.audioAaaahVolumeMax = 0.25F * this.scoreMultiplicator;
					this.audioAaaahVolumeDir = 0.25F * this.scoreMultiplicator;
					bNextFlashAllowed = true;
					// Sending the flash downward puts its intensity below zero on the next
					// unpaused frame, which, now that bNextFlashAllowed is set, schedules a flash.
					this.flashIntensityDir = -100F;
					this.audioMouseClick.Play();
				}
				else if(this.GUITrickYellow.enabled && !((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).bPlay && this.GUITrickYellow.HitTest(Input.mousePosition)) {
					this.scoreToAdd += 50F * this.scoreMultiplicator;
					((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).circle(scoreMultiplicator);
					this.scoreMultiplicator *= 2F;
					this.btrickit = true;
					((YokoManageAnimator)(this.playerAnimated.GetComponent(typeof(YokoManageAnimator)))).newTrick(2);
					this.audioAaaahVolumeMax = 0.25F * this.scoreMultiplicator;
					this.audioAaaahVolumeDir = 0.25F * this.scoreMultiplicator;
					bNextFlashAllowed = true;
					this.flashIntensityDir = -100F;
					this.audioMouseClick.Play();
				}
				else if(this.GUITrickPink.enabled && !((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).bPlay && this.GUITrickPink.HitTest(Input.mousePosition)) {
					this.scoreToAdd += 50F * this.scoreMultiplicator;
					((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).circle(scoreMultiplicator);
					this.scoreMultiplicator *= 2F;
					this.btrickit = true;
					((YokoManageAnimator)(this.playerAnimated.GetComponent(typeof(YokoManageAnimator)))).newTrick(3);
					this.audioAaaahVolumeMax = 0.25F * this.scoreMultiplicator;
					this.audioAaaahVolumeDir = 0.25F * this.scoreMultiplicator;
					bNextFlashAllowed = true;
					this.flashIntensityDir = -100F;
					this.audioMouseClick.Play();
				}
			}
			else if(Input.touchCount > 0) {
				// Each ended touch is tested on its own, so several touches in one frame can each
				// score and double the multiplier; scoreToAdd sums them.
				foreach(Touch touch in Input.touches) {
					if(touch.phase == TouchPhase.Ended && !((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).bPlay && this.GUITrickBlue.enabled && this.GUITrickBlue.HitTest(touch.position)) {
						this.scoreToAdd += 50F * this.scoreMultiplicator;
						((trickCircle)(this.GUITrickBlue.GetComponent(typeof(trickCircle)))).circle(scoreMultiplicator);
						this.scoreMultiplicator *= 2F;
						this.btrickit = true;
						((YokoManageAnimator)(this.playerAnimated.GetComponent(typeof(YokoManageAnimator)))).newTrick(1);
						this.audioAaaahVolumeMax = 0.25F * this.scoreMultiplicator;
						this.audioAaaahVolumeDir = 0.25F * this.scoreMultiplicator;
						bNextFlashAllowed = true;
						this.flashIntensityDir = -100F;
						this.audioMouseClick.Play();
					}
					else if(touch.phase == TouchPhase.Ended && !((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).bPlay && this.GUITrickYellow.enabled && this.GUITrickYellow.HitTest(touch.position)) {
						this.scoreToAdd += 50F * this.scoreMultiplicator;
						((trickCircle)(this.GUITrickYellow.GetComponent(typeof(trickCircle)))).circle(scoreMultiplicator);
						this.scoreMultiplicator *= 2F;
						this.btrickit = true;
						((YokoManageAnimator)(this.playerAnimated.GetComponent(typeof(YokoManageAnimator)))).newTrick(2);
						this.audioAaaahVolumeMax = 0.25F * this.scoreMultiplicator;
						this.audioAaaahVolumeDir = 0.25F * this.scoreMultiplicator;
						bNextFlashAllowed = true;
						this.flashIntensityDir = -100F;
						this.audioMouseClick.Play();
					}
					else if(touch.phase == TouchPhase.Ended && !((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).bPlay && this.GUITrickPink.enabled && this.GUITrickPink.HitTest(touch.position)) {
						this.scoreToAdd += 50F * this.scoreMultiplicator;
						((trickCircle)(this.GUITrickPink.GetComponent(typeof(trickCircle)))).circle(scoreMultiplicator);
						this.scoreMultiplicator *= 2F;
						this.btrickit = true;
						((YokoManageAnimator)(this.playerAnimated.GetComponent(typeof(YokoManageAnimator)))).newTrick(3);
						this.audioAaaahVolumeMax = 0.25F * this.scoreMultiplicator;
						this.audioAaaahVolumeDir = 0.25F * this.scoreMultiplicator;
						bNextFlashAllowed = true;
						this.flashIntensityDir = -100F;
						this.audioMouseClick.Play();
					}
				}
			}
		}
		else if(UIreception.playerStatus == PLAYERFSM_ENUM.CRASHING) {
			// One-shot crash handling that ends in CRASHED on this same frame. It hides the
			// animated player and spawns the ragdoll and board at its pose. The camera then
			// follows the pelvis bone, found by name; the two rigs spell that name with an
			// underscore and with a space.
			this.playerAnimated.SetActive(false);
			this.playerRagdoll = (GameObject)(Instantiate(this.playerRagdollPrefab, player.transform.position, player.transform.rotation));
			this.skateboardCrash = (GameObject)(Instantiate(this.skateboardCrashPrefab, player.transform.position, player.transform.rotation));
			if(this.whichPlayer == 2)
				this.ragdollVisualSceneNode = GameObject.Find("Bip01_Pelvis").transform;
			else
				this.ragdollVisualSceneNode = GameObject.Find("Bip01 Pelvis").transform;
			((MyCamera)(Camera.main.GetComponent(typeof(MyCamera)))).targetYoko = this.ragdollVisualSceneNode;
			this.audioOoooh.Play();
			this.GOBlob.SetActive(false);
			// Fades the crowd fast: from 0.25 to 0 takes 0.025 s.
			this.audioAaaahVolumeDir = -10F;
			UIreception.playerStatus = PLAYERFSM_ENUM.CRASHED;
			// Seconds the CRASHED state lasts before the fade-out.
			this.timeOfCrash = 5;

			// physic the crash
			Collider[] hitColliders = Physics.OverlapSphere(this.playerRagdoll.transform.position, 3);
			Vector3 explosionCenter = this.playerRagdoll.transform.position;
			if(this.triggerRightAccel.activeInHierarchy)
				explosionCenter.x += 1;
			else
				explosionCenter.x -= 1;
			Vector2 randomOffset = UnityEngine.Random.insideUnitCircle;
			explosionCenter.y += randomOffset.y;
			explosionCenter.z += randomOffset.x;
			for(int i = 0 ; i < hitColliders.Length ; i++) {
				// Uses the Unity null check to skip destroyed colliders.
				if(!(hitColliders[i])) {
					continue;
				}
				if(hitColliders[i].rigidbody) hitColliders[i].rigidbody.AddExplosionForce(500, explosionCenter, 3);
			}
			this.skateboardCrash.rigidbody.AddExplosionForce(100, explosionCenter, 3);
		}
		else if(UIreception.playerStatus == PLAYERFSM_ENUM.CRASHED) {
			// time of crash
			this.timeOfCrash -= Time.deltaTime;
			// Runs once, because the status leaves CRASHED here. The cast to int drops the
			// fraction of the score before it is saved.
			if(this.timeOfCrash < 0) {
				UIreception.playerStatus = PLAYERFSM_ENUM.FADEOUT;
				PlayerPrefs.SetInt("XSPSPSCORE", (int)score);
				((StartAgain)(GetComponent(typeof(StartAgain)))).enabled = true;
			}
		}
		else if(UIreception.playerStatus == PLAYERFSM_ENUM.FADEIN || UIreception.playerStatus == PLAYERFSM_ENUM.FADEOUT) {
			// nothing to do, wait for the fadein to finish
		}
	}
}
