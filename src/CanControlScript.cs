/*
 * Drives a four-wheeled vehicle from on-screen buttons and a draggable steering wheel. Each Update
 * reads mouse and touch input against the Buttons children and turns it into motor, brake and
 * steer values on four WheelColliders, spins the wheel meshes and spawns explosions near four
 * marker points. OnGUI draws the health bar, the speed readout, the rotating wheel and the pause,
 * game-over and level-clear dialogs, and sets Time.timeScale to 0 while a dialog shows. Health,
 * sound and the StartButton and LevelComplete switches are kept in PlayerPrefs keys. The public
 * static GameOver and LevelCompleted flags hold the game state. Awake must have found the button
 * textures before Update runs, and Unity runs Awake before Start and Update.
 */
using UnityEngine;

using System;

/// <summary>
/// Start sets rigidbody.centerOfMass, so the Rigidbody must exist.
/// </summary>
[RequireComponent (typeof (Rigidbody))]

public class CanControlScript : MonoBehaviour 
{
	public GUISkin skin;
	
	/// <summary>
	/// Limit for SteerWheelAngle in degrees while the wheel is held. Update divides by 20, so 500
	/// gives a collider steer angle of 25 degrees, and the on-screen wheel can turn past a full
	/// turn.
	/// </summary>
	public float SteerMaxAngle = 500;
	private bool levelClear;
	
	public AudioClip CarCrash;
	public AudioClip blastSFX;
	
	public int Crashes;
	
	public GameObject firePlace;
	public GameObject blastEff;

	public GameObject alarm;
	
	public WheelCollider FL, FR;
	public WheelCollider RL, RR;
	
	public GameObject Nav1;

	public float GoalTimer;
	
	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;

	/// <summary>
	/// Recomputed every Update as SteerWheelAngle / 20 and copied to the two front colliders only.
	/// </summary>
	public float steerAngle;

	/// <summary>
	/// Set to 75 in Start. Acceleration cuts motor torque once CurrentSpeed is above it.
	/// </summary>
	private float TopSpeed;
	public float ReverseTopSpeed;
	/// <summary>
	/// Signed while the controls read it, because Update recomputes it from FL.rpm after taking its
	/// absolute value for the engine pitch.
	/// </summary>
	public float CurrentSpeed;

	private GUITexture AccTexture, BrakeTexture, ReverseT, PauseT;
	public bool Reverse;

	AudioClip click, back; 

////////////////////////////////////////////////////////////////////////////////
	//Steering Wheel

	public float SteerWheelSize;

	public Texture2D steeringWheelTexture;
	public Vector2 steeringWheelPivotPos = Vector2.zero;

	/// <summary>
	/// Start overrides this to 400. It is how fast the released wheel rotates back to zero.
	/// </summary>
	public float WheelBackSpeed = 200; // In degrees/second 

	/// <summary>
	/// Angle the GUI wheel is drawn at and the only source of steering.
	/// </summary>
	private float SteerWheelAngle;

	public bool WheelTouched;

	/// <summary>
	/// Kept in GUI coordinates, with the origin at the top left, so it can be passed straight to
	/// GUI.DrawTexture.
	/// </summary>
	private Rect SteerWheelRect;
	/// <summary>
	/// Kept in screen coordinates, with the origin at the bottom left and y flipped from the rect,
	/// so raw touch and mouse positions can be measured against it.
	/// </summary>
	private Vector2 SteerWheelCenter;
	/// <summary>
	/// Finger angle from the previous frame. The wheel turns by the change in angle, not by the
	/// absolute angle.
	/// </summary>
	private float SteerWheelTempAngle;
	/// <summary>
	/// Finger that grabbed the wheel. It stays -1 until a touch starts inside the wheel rect.
	/// </summary>
	private int touchId = -1;

	private Vector2 touchPos;
////////////////////////////////////////////////////////////////////////////////

	public static bool GameOver = false;
	public GameObject Buttons;
	public bool pessengerDone;
	private bool GamePaused = false;
	public int Stops = 1;

	private Texture GPBG, LCBG, GOBG;
	
	public bool DisableButtons;
	
	public static bool started;

	public GameObject Navigator;

	public Texture PauseText, GameOverText, LevelClearText;

	public static bool LevelCompleted = false;
	
	private Texture Background_Bar, Collision_Bar;
	
	public GameObject Smoke, SmokePoint;

	private GameObject SmokeClone;
	
	/// <summary>
	/// One-shot guards, so each dialog writes its PlayerPrefs flag once instead of on every OnGUI
	/// call.
	/// </summary>
	private bool PauseBool, GameOverBool, LevelClearBool;
	private Texture SpeedMeter_Texture;
	
/////////////////////////////////////////////////////////////////////
	// points jeep will be doing explosion when reaches at this
	public GameObject Player_Jeeb;
	public GameObject Explosion_Prefab;
	private GameObject Explosion_Clone;
	public GameObject point1, point2, point3, point4;
	private bool Loading_Bool;
	private Texture Background_Loading, Loading;

	
	void Start()
	{
		// Start resets the per-level state that Update and OnGUI depend on.
		Loading_Bool = false;

		PauseBool = true;
		GameOverBool = true;
		LevelClearBool = true;

		AudioListener.volume = 1;

		// Health restarts at 100 in every scene load. Collisions subtract from this key, and
		// Update ends the game when it reaches 0.
		PlayerPrefs.SetInt("PlayerHealth", 100);
		PlayerPrefs.SetInt("GameOver", 0);
		PlayerPrefs.SetInt("Paused", 0);
		PlayerPrefs.SetInt("LevelClear", 0);
		Navigator.SetActive (false);

		WheelBackSpeed = 400;
		
		if(GoogleAnalyticsV3.instance)
		{
			// Scene index minus one is logged as the level, so scene 2 is reported as "Level 1".
			GoogleAnalyticsV3.instance.LogScreen("Level " + (Application.loadedLevel-1).ToString());
		}

		TopSpeed = 75;

		DisableButtons = false;
		started = false;

		Crashes = 0;
		levelClear = false;
		Time.timeScale = 1;
		DisableButtons = false;
		
		// Overrides the center of mass Unity computes from the colliders, in the Rigidbody's local
		// space.
		rigidbody.centerOfMass = new Vector3(0, 0.5f,0);
		// Counter stored in PlayerPrefs, so it keeps growing across scene loads and sessions.
		PlayerPrefs.SetInt ("LevelsPlayed", PlayerPrefs.GetInt ("LevelsPlayed") + 1);
	/////////////////////////////////////////////////////////////
		
		WheelTouched = false;
		// A square of side 25% of the screen width, 2% in from the left and 55% down. At 1280x720
		// that is x 25.6, y 396 and side 320.
		SteerWheelRect = new Rect(Screen.width*0.02f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.25f);
		// Same example: x = 25.6 + 160 = 185.6, and y = 720 - 396 - 160 = 164 in screen space.
		SteerWheelCenter = new Vector2(SteerWheelRect.x + SteerWheelRect.width*0.5f, Screen.height - SteerWheelRect.y - SteerWheelRect.height*0.5f);
		SteerWheelAngle = 0;
		
	/////////////////////////////////////////////////////////////
		
		if (PlayerPrefs.GetString ("Sound") == "FALSE") 
		{
			AudioListener.volume = 0.0f;
		}
		else
		{
			AudioListener.volume = 1.0f;
		}

		// Integer arithmetic. At 1280 wide, 1280*15 = 19200, and 19200/1000 truncates to 19.
		skin.label.fontSize = Screen.width*15/1000;

	}
	


	void Awake()
	{
		// The on-screen buttons stay hidden until Update sees StartButton set to "True".
		Buttons.SetActive (false);

		// LCBG is reassigned to the Dialog texture below, so only SpeedMeter_Texture keeps
		// "speed".
		SpeedMeter_Texture = LCBG = Resources.Load ("speed", typeof(Texture)) as Texture;

		// Each child must exist under Buttons with exactly these names. Every HitTest in Update
		// uses these four references.
		AccTexture = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
		ReverseT = Buttons.transform.FindChild("Reverse").GetComponent<GUITexture>();
		BrakeTexture = Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();
		PauseT = Buttons.transform.FindChild("Pause").GetComponent<GUITexture>();


		GPBG = Resources.Load ("Dialog", typeof(Texture)) as Texture;
		GOBG = Resources.Load ("Dialog", typeof(Texture)) as Texture;
		LCBG = Resources.Load ("Dialog", typeof(Texture)) as Texture;

		Background_Loading = Resources.Load ("tap_continue_background", typeof(Texture)) as Texture;
		Loading = Resources.Load ("Loading", typeof(Texture)) as Texture;

		Background_Bar = Resources.Load ("timer", typeof(Texture)) as Texture;
		Collision_Bar = Resources.Load ("CollisionBar", typeof(Texture)) as Texture;

		click = Resources.Load ("Sounds/Click", typeof(AudioClip)) as AudioClip;
		back = Resources.Load ("Sounds/Back", typeof(AudioClip)) as AudioClip;
		
	}//awake


	void Update()
	{

		// Only the first point within 200 units, in order 1 to 4, fires. A new explosion is
		// spawned on every frame the jeep stays in range, and each one is destroyed after 2
		// seconds.
		if (Vector3.Distance (Player_Jeeb.transform.position, point1.transform.position) <= 200f) {
						Explosion_Clone = Instantiate (Explosion_Prefab, point1.transform.position, Quaternion.identity) as GameObject;
						Destroy (Explosion_Clone, 2f);
				} else if (Vector3.Distance (Player_Jeeb.transform.position, point2.transform.position) <= 200f) {
						Explosion_Clone = Instantiate (Explosion_Prefab, point2.transform.position, Quaternion.identity) as GameObject;
						Destroy (Explosion_Clone, 2f);
				} else if (Vector3.Distance (Player_Jeeb.transform.position, point3.transform.position) <= 200f) {
						Explosion_Clone = Instantiate (Explosion_Prefab, point3.transform.position, Quaternion.identity) as GameObject;
						Destroy (Explosion_Clone, 2f);
				} else if (Vector3.Distance (Player_Jeeb.transform.position, point4.transform.position) <= 200f) {
						Explosion_Clone = Instantiate (Explosion_Prefab, point4.transform.position, Quaternion.identity) as GameObject;
						Destroy (Explosion_Clone, 2f);
				}

		// Engine audio follows the "SoundBool" key and needs exactly "True". The global listener
		// volume follows the separate "Sound" key.
		if (PlayerPrefs.GetString ("SoundBool") == "True") {
			
			audio.volume = 1;
			
		} else {
			
			audio.volume = 0;	
		}

		// Runs on every frame while health is at or below 0. Each frame queues another
		// CallGameOver 3 seconds out and reapplies full brakes.
		if (PlayerPrefs.GetInt ("PlayerHealth") <= 0) {
			Invoke ("CallGameOver", 3f);
			Breakfunction ();
		}

		// Any value other than "False" shows the buttons and the navigator.
		if (PlayerPrefs.GetString ("StartButton") == "False") {
			Buttons.SetActive (false);
			Navigator.SetActive(false);
		} else {
			Buttons.SetActive (true);
			Navigator.SetActive(true);
		}

		// Placed after the StartButton block so that, in the same frame, it hides the buttons
		// again and pauses the fire and alarm.
		if (GameOver || GamePaused || LevelCompleted) {
			if (Buttons.activeInHierarchy) {
				Buttons.SetActive (false);
				FireScript.paused = true;
				alarm.audio.mute = true;
			}
		}
		
		
		// Uses the previous frame's speed, before it is recomputed. Pitch is 1 + speed/20 capped
		// at 3, so 30 gives 2.5 and 50 gives 3.
		if(CurrentSpeed < 0)
			CurrentSpeed = -CurrentSpeed;
		audio.pitch = 1 + (CurrentSpeed/20);
		if(audio.pitch > 3)
			audio.pitch = 3;
		
		if(Input.GetKey(KeyCode.Escape))
		{
			GamePaused = true;
		}

		// Wheel circumference taken as 6 times the radius, times rpm and 60 minutes, over 1000.
		// With radius 0.5 and 500 rpm: 6*0.5*500*60/1000 = 90. Negative while the front-left wheel
		// turns backwards.
		CurrentSpeed = 6.0f * FL.radius * FL.rpm * 60 / 1000;
		CurrentSpeed = Mathf.Round (CurrentSpeed);


		steerAngle = SteerWheelAngle/20;
		
		

		// Mouse path, mirroring the touch path below. It runs whenever StartButton is "True", so
		// it also runs on devices where touch input drives the same buttons.
		if (PlayerPrefs.GetString ("StartButton") == "True") {
	
		// lets code of mouse control on buttons.
		// even if this code is copy of phone control but as this part is work in unity editor so we have to do it twice

		// MOUSE
		if (Input.GetMouseButton (0) && PauseT.HitTest (Input.mousePosition)) {
			GamePaused = true;
		}

		// Reverse flips on every frame the button is held. Reverse torque only applies while the
		// signed speed is above ReverseTopSpeed.
		if (Input.GetMouseButton (0) && ReverseT.HitTest (Input.mousePosition) && !DisableButtons) {
						Reverse = !Reverse;
						if (CurrentSpeed > ReverseTopSpeed) {
								// Scaled by fixedDeltaTime, so the value does not change with
								// frame rate: with the default 0.02 it is -10. The touch path uses
								// deltaTime, about -8.3 at 60 fps.
								FL.motorTorque = -500 * Time.fixedDeltaTime;
								FR.motorTorque = -500 * Time.fixedDeltaTime;
								RL.motorTorque = -500 * Time.fixedDeltaTime;
								RR.motorTorque = -500 * Time.fixedDeltaTime;
								FL.brakeTorque = 0;
								FR.brakeTorque = 0;
								RL.brakeTorque = 0;
								RR.brakeTorque = 0;
						} else {
								FL.motorTorque = 0;
								FR.motorTorque = 0;
								RL.motorTorque = 0;
								RR.motorTorque = 0;
						}
			// Set after the torque block, so moving forward with reverse held also brakes at 100
			// against the reverse torque.
			if( CurrentSpeed>0)
			{
				FL.brakeTorque = 100;
				FR.brakeTorque = 100;
				RL.brakeTorque = 100;
				RR.brakeTorque = 100;
			}
		} else if (Input.GetMouseButtonUp (0) && ReverseT.HitTest (Input.mousePosition)) {
						// On release the motor is cut and a light brake of 10 holds the car.
						FL.motorTorque = 0;
						FR.motorTorque = 0;
						RL.motorTorque = 0;
						RR.motorTorque = 0;
						FL.brakeTorque = 10;
						FR.brakeTorque = 10;
						RL.brakeTorque = 10;
						RR.brakeTorque = 10;
				}
		
				if (Input.GetMouseButton (0) && AccTexture.HitTest (Input.mousePosition) && !DisableButtons) {
						// With TopSpeed 75 and the default fixed step this is 14 per wheel up to
						// 75. Above it the car coasts.
						if (CurrentSpeed <= TopSpeed) {
								FL.motorTorque = 700 * Time.fixedDeltaTime;
								FR.motorTorque = 700 * Time.fixedDeltaTime;
								RL.motorTorque = 700 * Time.fixedDeltaTime;
								RR.motorTorque = 700 * Time.fixedDeltaTime;
								FL.brakeTorque = 0;
								FR.brakeTorque = 0;
								RL.brakeTorque = 0;
								RR.brakeTorque = 0;
						} else {
								FL.motorTorque = 0;
								FR.motorTorque = 0;
								RL.motorTorque = 0;
								RR.motorTorque = 0;
						}
						// When rolling backwards, a brake of 100 is added while forward torque is
						// applied.
						if (CurrentSpeed < 0) {
								FL.brakeTorque = 100;
								FR.brakeTorque = 100;
								RL.brakeTorque = 100;
								RR.brakeTorque = 100;
						}
				} else if (Input.GetMouseButtonUp (0) && AccTexture.HitTest (Input.mousePosition)) {
						FL.motorTorque = 0;
						FR.motorTorque = 0;
						RL.motorTorque = 0;
						RR.motorTorque = 0;
						FL.brakeTorque = 10;
						FR.brakeTorque = 10;
						RL.brakeTorque = 10;
						RR.brakeTorque = 10;
				}
		
				// The mouse brake is 100, while the touch brake below is 20.
				if (Input.GetMouseButton (0) && BrakeTexture.HitTest (Input.mousePosition)) {
						FL.brakeTorque = 100;
						FR.brakeTorque = 100;
						RL.brakeTorque = 100;
						RR.brakeTorque = 100;
				} else if (Input.GetMouseButtonUp (0) && BrakeTexture.HitTest (Input.mousePosition)) {
						FL.brakeTorque = 0;
						FR.brakeTorque = 0;
						RL.brakeTorque = 0;
						RR.brakeTorque = 0;
				}
		}

		FL.steerAngle = steerAngle;
		FR.steerAngle = steerAngle;
		
		// Each wheel mesh turns by rpm/60 revolutions per second times 360 degrees times the frame
		// time. For example, 120 rpm for 0.02 s gives 14.4 degrees. Each mesh follows its own
		// wheel collider.
		FR_Transform.Rotate ((((FR.rpm / 60) * 360) * Time.deltaTime), 0, 0);
		// The rotation is around the local x axis of each mesh.
		FL_Transform.Rotate ((((FL.rpm / 60) * 360) * Time.deltaTime), 0, 0);
		RL_Transform.Rotate ((((RL.rpm / 60) * 360) * Time.deltaTime), 0, 0);
		RR_Transform.Rotate ((((RR.rpm / 60) * 360) * Time.deltaTime), 0, 0);
		

		// Touch buttons respond only to TouchPhase.Stationary, so a finger that is moving over a
		// button does not drive or brake until it stops.
		if (!GameOver && !LevelCompleted && !GamePaused && PlayerPrefs.GetString ("StartButton") == "True") {
			//MOBILE controll
			foreach (Touch incomingTouch in Input.touches) {
								// PauseGame Button
								if (incomingTouch.phase == TouchPhase.Began && PauseT.HitTest (incomingTouch.position) && !GameOver && !LevelCompleted) {
										GamePaused = true;
										audio.PlayOneShot (click);
										// Writes the "Pause" key directly. OnGUI also writes it
										// once per pause through PauseBool.
										PlayerPrefs.SetInt ("Pause", 1);
								}
				
								// Reverse Button
								if (incomingTouch.phase == TouchPhase.Stationary && ReverseT.HitTest (incomingTouch.position) && !DisableButtons) {
										// Same logic as the mouse reverse, minus the Reverse
										// toggle, with torque scaled by frame time.
										if (CurrentSpeed > ReverseTopSpeed) {
												FL.motorTorque = -500 * Time.deltaTime;
												FR.motorTorque = -500 * Time.deltaTime;
												RL.motorTorque = -500 * Time.deltaTime;
												RR.motorTorque = -500 * Time.deltaTime;
												FL.brakeTorque = 0;
												FR.brakeTorque = 0;
												RL.brakeTorque = 0;
												RR.brakeTorque = 0;
										} else {
												FL.motorTorque = 0;
												FR.motorTorque = 0;
												RL.motorTorque = 0;
												RR.motorTorque = 0;
										}
										if(CurrentSpeed > 0)
										{
										FL.brakeTorque = 100;
										FR.brakeTorque = 100;
										RL.brakeTorque = 100;
										RR.brakeTorque = 100;
										}
								} else if (incomingTouch.phase == TouchPhase.Ended && ReverseT.HitTest (incomingTouch.position)) {
										FL.motorTorque = 0;
										FR.motorTorque = 0;
										RL.motorTorque = 0;
										RR.motorTorque = 0;
										FL.brakeTorque = 10;
										FR.brakeTorque = 10;
										RL.brakeTorque = 10;
										RR.brakeTorque = 10;
								}
				
								// Accelerator Button
								if (incomingTouch.phase == TouchPhase.Stationary && AccTexture.HitTest (incomingTouch.position) && !DisableButtons) {

										if (CurrentSpeed <= TopSpeed) {
												FL.motorTorque = 700 * Time.deltaTime;
												FR.motorTorque = 700 * Time.deltaTime;
												RL.motorTorque = 700 * Time.deltaTime;
												RR.motorTorque = 700 * Time.deltaTime;
												FL.brakeTorque = 0;
												FR.brakeTorque = 0;
												RL.brakeTorque = 0;
												RR.brakeTorque = 0;
										} else {
												FL.motorTorque = 0;
												FR.motorTorque = 0;
												RL.motorTorque = 0;
												RR.motorTorque = 0;
										}
					
										if (CurrentSpeed < 0) {
												FL.brakeTorque = 100;
												FR.brakeTorque = 100;
												RL.brakeTorque = 100;
												RR.brakeTorque = 100;
										}
				
								} else if (incomingTouch.phase == TouchPhase.Ended && AccTexture.HitTest (incomingTouch.position)) {
										FL.motorTorque = 0;
										FR.motorTorque = 0;
										RL.motorTorque = 0;
										RR.motorTorque = 0;
										FL.brakeTorque = 10;
										FR.brakeTorque = 10;
										RL.brakeTorque = 10;
										RR.brakeTorque = 10;
								}
				
								// Brake Button
								if (incomingTouch.phase == TouchPhase.Stationary && BrakeTexture.HitTest (incomingTouch.position)) {
										FL.brakeTorque = 20;
										FR.brakeTorque = 20;
										RL.brakeTorque = 20;
										RR.brakeTorque = 20;
								} else if (incomingTouch.phase == TouchPhase.Ended && BrakeTexture.HitTest (incomingTouch.position)) {
										FL.brakeTorque = 0;
										FR.brakeTorque = 0;
										RL.brakeTorque = 0;
										RR.brakeTorque = 0;
								}

						}





				}

				// While held, the wheel follows the grabbing finger by fingerId, or the mouse when
				// it is inside the rect. A touch ending or being cancelled, or the mouse being
				// released, lets go.
				if (WheelTouched) {
						foreach (Touch incomingTouch in Input.touches) {
								if (incomingTouch.fingerId == touchId) {
										touchPos = incomingTouch.position;
										if (incomingTouch.phase == TouchPhase.Ended || incomingTouch.phase == TouchPhase.Canceled) {
												WheelTouched = false;
										}
								}
						}
		
						if (Input.GetMouseButton (0)) {
								if (SteerWheelRect.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))) {
										touchPos = Input.mousePosition;
								}
						}
		
						if (Input.GetMouseButtonUp (0)) {
								WheelTouched = false;
						}
		
						// Vector2.Angle is unsigned (0 to 180 from straight up), so the side of
						// the center sets the sign. Moving from the top (0) to the right (90) adds
						// 90. The same motion on the left subtracts, which keeps the turn
						// continuous when crossing top or bottom.
						float touchAngle = Vector2.Angle (Vector2.up, touchPos - SteerWheelCenter);
						// Within 20 pixels of the center the angle jumps sharply for tiny moves,
						// so those frames add nothing. The reference angle is still updated below.
						if (Vector2.Distance (touchPos, SteerWheelCenter) > 20) {
								if (touchPos.x > SteerWheelCenter.x) {
										SteerWheelAngle += touchAngle - SteerWheelTempAngle;
								} else {
										SteerWheelAngle -= touchAngle - SteerWheelTempAngle;
								}
						}
		
						// Clamped only while held. Once released, the return to center below only
						// moves the angle toward 0.
						if (SteerWheelAngle > SteerMaxAngle) {
								SteerWheelAngle = SteerMaxAngle;
						} else if (SteerWheelAngle < -SteerMaxAngle) {
								SteerWheelAngle = -SteerMaxAngle;
						}

						// Stores this frame's angle as the base for the next frame's change.
						SteerWheelTempAngle = touchAngle;
				} else {
						foreach (Touch incomingTouch in Input.touches) {
								if (incomingTouch.phase == TouchPhase.Began) {
										// Flips touch y into GUI space to test against the rect.
										// The start angle, measured in screen space, becomes the
										// base for the first drag frame.
										if (SteerWheelRect.Contains (new Vector2 (incomingTouch.position.x, Screen.height - incomingTouch.position.y))) {
												WheelTouched = true;
												SteerWheelTempAngle = Vector2.Angle (Vector2.up, incomingTouch.position - SteerWheelCenter);
												touchId = incomingTouch.fingerId;
										}
								}
						}
		
						// The mouse grab sets no touchId. Its position is read in the held branch
						// on later frames.
						if (Input.GetMouseButtonDown (0)) {
								if (SteerWheelRect.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))) {
										WheelTouched = true;
										Vector2 touchPosition = Input.mousePosition;
										SteerWheelTempAngle = Vector2.Angle (Vector2.up, touchPosition - SteerWheelCenter);
								}
						}
		
						if (!Mathf.Approximately (0.0f, SteerWheelAngle)) {
								// At WheelBackSpeed 400 and 60 fps this is about 6.7 degrees per
								// frame. An angle of 5 is within one step, so it snaps to 0. The
								// return only exits Update, where nothing follows.
								float move = WheelBackSpeed * Time.deltaTime;
				
								if (Mathf.Abs (move) > Mathf.Abs (SteerWheelAngle)) {
										SteerWheelAngle = 0;
										return;
								}
				
								if (SteerWheelAngle > 0) {
										SteerWheelAngle -= move;
								} else {
										SteerWheelAngle += move;
								}
						}
				}

	}//update

	/// <summary>
	/// Reached through Invoke from Update. Setting StartButton to "False" makes the next Update
	/// hide the buttons and navigator.
	/// </summary>
	public void CallGameOver(){
		GameOver = true;
		AudioListener.volume = 0.0f;
		PlayerPrefs.SetString("StartButton", "False");
	}

	void OnCollisionEnter(Collision box)
	{
		// Anything not tagged Terrain, Road or Bullet1 counts as a crash. Damage depends on the
		// scene index: 25 in scene 2 (four crashes from 100 to 0) up to 50 in scene 7 (two
		// crashes). Other scenes play the sound and smoke without damage.
		if(box.gameObject.tag!="Terrain" && box.gameObject.tag!="Road" && box.gameObject.tag!="Bullet1")
		{
			audio.PlayOneShot(CarCrash);

			if(Application.loadedLevel==2) // level 1
				PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("PlayerHealth") - 25);
			else if(Application.loadedLevel==3) // level 2
				PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("PlayerHealth") - 30);
			else if(Application.loadedLevel==4) // level 3
				PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("PlayerHealth") - 35);
			else if(Application.loadedLevel==5) // level 4 
				PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("PlayerHealth") - 40);
			else if(Application.loadedLevel==6) // level 5
				PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("PlayerHealth") - 45);
			else if(Application.loadedLevel==7) // level 6
				PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("PlayerHealth") - 50);

		    // The smoke spawns at SmokePoint, not at the contact point, and is destroyed after 2
		    // seconds.
		    SmokeClone = Instantiate(Smoke, SmokePoint.transform.position, Quaternion.identity) as GameObject;
		    Destroy(SmokeClone, 2);
		}
	}

	void OnGUI()
	{
		if (!GameOver && !GamePaused && PlayerPrefs.GetString ("StartButton") == "True") {

						// Width scales with health: at 1280 wide and health 75 it is 320 * 0.75 =
						// 240 pixels. The background bar is drawn after it and so lies on top.
						GUI.DrawTexture (new Rect (Screen.width * 0.176f, Screen.height * 0.06f, Screen.width * 0.25f * (PlayerPrefs.GetInt ("PlayerHealth") / 100f), Screen.height * 0.065f), Collision_Bar);
						GUI.DrawTexture (new Rect (Screen.width * 0.07f, -Screen.height * 0.02f, Screen.width * 0.4f, Screen.height * 0.22f), Background_Bar);

						GUI.DrawTexture (new Rect (Screen.width * 0.472f, Screen.height * 0.05f, Screen.width * 0.19f, Screen.height * 0.08f), SpeedMeter_Texture);

						// Shows the magnitude only, so reversing reads as a positive speed.
						GUI.Label (new Rect (Screen.width * 0.585f, Screen.height * 0.068f, Screen.width * 0.1f, Screen.height * 0.1f), "" + Mathf.Abs (CurrentSpeed), skin.customStyles [21]);


				}

		GUI.skin = skin;

		// Set just before a LoadLevel call, so this full-screen overlay covers the last frames
		// before the new scene.
		if (Loading_Bool) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width * 1, Screen.height * 1), Background_Loading);
			GUI.Label (new Rect (Screen.width * 0.41f, Screen.height * 0.92f, Screen.width * 0.45f, Screen.height * 0.13f), "Loading...", skin.customStyles [29]);
		}


		// OnGUI can run several times a frame. Volume, StartButton and timeScale are reapplied on
		// each call, and the "Pause" key is written once through PauseBool.
		if(GamePaused)
		{
			if(PauseBool)
			{
				PlayerPrefs.SetInt("Pause", 1);
				PauseBool = false;
			}
			
			AudioListener.volume = 0.0f;
			PlayerPrefs.SetString("StartButton", "False");
			Time.timeScale = 0;
			
			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.8f),GPBG);
			
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.2f,Screen.width*0.25f,Screen.height*0.08f),PauseText);
			
			// The button has empty text, so the custom style at each index supplies its look.
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.33f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[0]))
			{
				Time.timeScale = 1.0f;
				PlayerPrefs.SetString("StartButton", "True");			
				GamePaused = false;
				PauseBool = true;
				Buttons.SetActive (true);
				// Restores the listener volume from the "Sound" key the same way Start does.
				AudioListener.volume = PlayerPrefs.GetString ("Sound") == "FALSE" ? 0.0f : 1.0f;
				alarm.audio.mute = false;
				FireScript.paused = false;

				audio.mute = false;
				audio.PlayOneShot(back);
				
			}

			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.49f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[10]))
			{
				Loading_Bool = true;
				Time.timeScale = 1.0f;
				GamePaused = false;
				
				audio.PlayOneShot(click);
				
				// Reloads the current scene, and Start then resets health and the PlayerPrefs
				// flags.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.65f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[9]))
			{
				Time.timeScale = 1.0f;
				GamePaused = false;
				
				audio.mute = false;
				audio.PlayOneShot(click);
				
				Application.LoadLevel(1);
			}
			
		}
		
		// GameOver is static, so it survives scene loads. Each button clears it before loading, or
		// the next scene would open on this dialog.
		if(GameOver)
			{
				if(GameOverBool)
				{
					PlayerPrefs.SetInt("GameOver", 1);
					GameOverBool = false;
				}
				
				if(!FireScript.paused)
					{
						FireScript.paused = true;
					}
				
				audio.mute = true;
				
				Time.timeScale = 0;
				
				GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.8f),GOBG);
				
				GUI.DrawTexture(new Rect(Screen.width*0.38f,Screen.height*0.2f,Screen.width*0.25f,Screen.height*0.08f),GameOverText);
				
				
				Buttons.SetActive (false);
				AudioListener.volume = 0.0f;
				
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.35f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[10]))
				{
					Loading_Bool = true;
					Time.timeScale = 1.0f;
					GameOver = false;
					
					audio.mute = false;
					audio.PlayOneShot(click);
					
					Application.LoadLevel(Application.loadedLevel);
				}
				
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.55f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[9]))
				{
					Time.timeScale = 1.0f;
					GameOver = false;
					
					audio.mute = false;
					audio.PlayOneShot(click);
					
					Application.LoadLevel(1);
				}
			}

		// Triggered by the PlayerPrefs key that completeLevel writes, not by the static
		// LevelCompleted flag.
		if (PlayerPrefs.GetString ("LevelComplete") == "True") {
			if (LevelClearBool) {
					PlayerPrefs.SetInt ("LevelClear", 1);
					// Unlocks the next level in the level select; scene 2 is level 1.
					PlayerPrefs.SetString ("Level" + (Application.loadedLevel - 1) + "Cleared", "True");
					LevelClearBool = false;
				}
			
			AudioListener.volume = 0.0f;
			
			if(!FireScript.paused)
			{
				FireScript.paused = true;
			}
			
			audio.mute = true;
			
			Time.timeScale = 0;

			if(!Loading_Bool)
			{
			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.height*0.1f,Screen.width*0.65f,Screen.height*0.8f),LCBG);
			
			GUI.DrawTexture(new Rect(Screen.width*0.38f,Screen.height*0.2f,Screen.width*0.25f,Screen.height*0.08f),LevelClearText);
			}

			// Scene 7 gets no next-level button.
			if(Application.loadedLevel!=7 && !Loading_Bool)
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.33f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[11]))
			{
				Loading_Bool = true;
				Time.timeScale = 1.0f;
				LevelCompleted = false;
				
				audio.mute = false;
				audio.PlayOneShot(click);
				
				// Loads the next scene index, so scene order in the build decides the next level.
				Application.LoadLevel(Application.loadedLevel+1);
			}

			if(!Loading_Bool)
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.49f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[10]))
			{
				Loading_Bool = true;
				Time.timeScale = 1.0f;
				LevelCompleted = false;
				
				audio.mute = false;
				audio.PlayOneShot(click);
				
				Application.LoadLevel(Application.loadedLevel);
			}

			if(!Loading_Bool)
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.65f,Screen.width*0.345f,Screen.height*0.11f), string.Empty, skin.customStyles[9]))
			{
				Time.timeScale = 1.0f;
				
				LevelCompleted = false;
				
				audio.mute = false;
				audio.PlayOneShot(click);
				
				Application.LoadLevel(1);
			}
		}
		
		// The wheel is drawn through a rotated GUI matrix. The saved matrix is restored afterwards
		// so later GUI drawing is not rotated.
		Matrix4x4 SomeWheel_Matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);
		
		if (!GameOver && !GamePaused && PlayerPrefs.GetString ("StartButton") == "True")
			GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
		
		GUI.matrix = SomeWheel_Matrix;
		
	}
	
	/// <summary>
	/// Invoke counts scaled time, so the 7-second delay stalls while timeScale is 0.
	/// </summary>
	public void level_complete(){
		levelClear = true;
		Invoke("completeLevel", 7);
	}

	void completeLevel(){
		PlayerPrefs.SetString("LevelComplete","True");
	}
	
	/// <summary>
	/// Sets brakes only and leaves motor torque as it was.
	/// </summary>
	public void Breakfunction(){
		FL.brakeTorque = 100;
		FR.brakeTorque = 100;
		RL.brakeTorque = 100;
		RR.brakeTorque = 100;
		}

}
