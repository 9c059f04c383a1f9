/*
 * Runs one timed level: an intro that can be skipped, an ignition key that starts a 240 second
 * countdown, three trigger pickups that march soldiers and light glow markers, and four proximity
 * mines that wreck the jeep. Start resets the timers, flags and scene objects, including a set of
 * PlayerPrefs string flags that Update, OnGUI, OnTriggerStay and the Invoke callbacks then read
 * and write to hand control between stages. OnTriggerStay adds up seconds in time, time1 and
 * time2, and a chain of checks in Update acts on them; each later pickup zeroes the earlier
 * counter. Each mine goes from an EnableMine request, to a delayed EnableExplosion call, to one or
 * more frames of ExplosionBool effects.
 */
using UnityEngine;

public class ArmyPickingScript4 : MonoBehaviour {

	// Glow Sphere
	
	public GameObject GlowPoint1;
	public GameObject GlowPoint2;
	public GameObject GlowPoint3;


	//ArmyMen

	public GameObject ArmyMan1;
	public GameObject ArmyMan2;
	public GameObject ArmyMan5;
	public GameObject ArmyMan6;
	public GameObject ArmyMan3;		
	public GameObject ArmyMan4;

	//ActiveScripts;

	public CanControlScript CanControls;

	// GameObjects;

	public GameObject ArmyManJeep1;
	
	/// <summary>
	/// time, time1 and time2 are seconds spent inside the Majic, Majic1 and Majic2 triggers; Update
	/// moves to the next stage once time or time1 reaches 3 or time2 reaches 5.
	/// </summary>
	float time;
	float time1;
	float time2;	
	/// <summary>
	/// Screen size is read once when the component is created; every GUI rectangle in OnGUI is a
	/// fraction of these two values.
	/// </summary>
	float SH = Screen.height;
	float SW = Screen.width;
	public GUISkin ArmyPickingSkin;
	public GameObject MainCamera;
	/// <summary>
	/// True while the ignition button is drawn; Update recomputes it each frame from the
	/// NullBoolean preference.
	/// </summary>
	bool EngineBool;
	public AudioClip GlowPickSound;	
	public GameObject ArmyJeep;
	public GameObject ArmyManCamera;

	public GameObject BusEndPoint;
	public GameObject AlaramSound;

	public GameObject Mine1;
	GameObject ExplosionClone;
	GameObject ExplosionClone1;

	/// <summary>
	/// ExplosionBool and ExplosionBool1 drive the two timed house explosions; while either is true,
	/// Update spawns a Mine1 clone every frame.
	/// </summary>
	bool ExplosionBool;
	bool ExplosionBool1;

	public GameObject HitPoint;
	public GameObject HitPoint1;

	/// <summary>
	/// Request flags: Update turns each true frame into one delayed EnableExplosion call and clears
	/// the flag.
	/// </summary>
	bool EnableMine;	
	bool EnableMine1;	

	public GameObject ArmyManGlow2;
	public GameObject ArmyManGlow3;
	public GameObject ArmyManGlow4;

	/// <summary>
	/// Whole minutes and whole seconds of MainTimer, shown by OnGUI.
	/// </summary>
	float min;
	float sec;

	/// <summary>
	/// Countdown in seconds, set in Start; the stage chain near the end of Update reads it to run
	/// the destruction camera, the house explosions and game over.
	/// </summary>
	float MainTimer;

	public GameObject DestructionAnimationCamera;
	public GameObject DestructionAnimationCamera1;

	public GameObject House1;
	public GameObject House2;

	public GameObject AutoTyping;

	bool TypingBool;



	public GameObject Ignition_Sound;

	Vector2 pivotPoint;
	
	/// <summary>
	/// Applies to all GUI drawn after RotateAroundPivot; each ignition click subtracts 90 degrees.
	/// </summary>
	float rotAngle;
	
	bool KeyBool;	



	public GameObject Heli1;
	public GameObject Heli2;
	public GameObject Heli3;

	/// <summary>
	/// Set by EnableExplosion3 to EnableExplosion6 and cleared in the same Update that acts on
	/// them.
	/// </summary>
	bool ExplosionBool3;
	bool ExplosionBool4;
	bool ExplosionBool5;
	bool ExplosionBool6;

	/// <summary>
	/// Whether the jeep was within 10 units of the matching hit point on the previous checked
	/// frame.
	/// </summary>
	bool BombSoundBool3;
	bool BombSoundBool4;
	bool BombSoundBool5;
	bool BombSoundBool6;

	bool EnableMine3;	
	bool EnableMine4;	
	bool EnableMine5;	
	bool EnableMine6;
	
	public GameObject HitPoint3;
	public GameObject HitPoint4;
	public GameObject HitPoint5;
	public GameObject HitPoint6;
	
	
	public GameObject ArmyJeepDestructionPrefab;
	public GameObject ArmyJeepGameObject;


	public GameObject ExplosionEndPoint;

	public AudioClip BombExplosionSound;

	public GameObject Mine2;
	
	
	/// <summary>
	/// Set while the jeep is within 70 units of HitPoint3 to HitPoint6; any one of them shows the
	/// warning label in OnGUI.
	/// </summary>
	bool Danger_Bool;
	bool Danger_Bool1;
	bool Danger_Bool2;
	bool Danger_Bool3;	
	public Texture Danger_texture;	
	
	public GameObject Glow1;
	public GameObject Glow2;
	public GameObject Glow3;
	public GameObject Glow4;

	public GameObject SmokeEngine;
	GameObject SmokeClone;
	public GameObject SmokePosition;


	public GameObject AnimationCamera;

	// Use this for initialization


	void Start () {

		min=0;
		sec=0;


		// The intro plays through AnimationCamera; MainCamera stays off until the intro is skipped
		// or NullBoolean is True.
		MainCamera.SetActive(false);
		AnimationCamera.SetActive(true);

		// Only the exact string "FALSE" mutes; any other stored value, or no value, leaves the
		// volume at 1.
		AudioListener.volume = PlayerPrefs.GetString("Sound")=="FALSE" ? 0f : 1f;

		Glow1.SetActive(true);
		Glow2.SetActive(true);
		Glow3.SetActive(true);
		Glow4.SetActive(true);


		Danger_Bool =false;
		Danger_Bool1 =false;		
		Danger_Bool2 =false;		
		Danger_Bool3 =false;
		
		
		Ignition_Sound.SetActive(false);
		
		Heli1.SetActive(false);
		Heli2.SetActive(false);		
		Heli3.SetActive(false);
		
		ExplosionBool3 =false;
		ExplosionBool4 =false;
		ExplosionBool5 =false;
		ExplosionBool6 =false;		
		
		EnableMine3 =false;
		EnableMine4 =false;		
		EnableMine5 =false;		
		EnableMine6 =false;		
		
		
		AutoTyping.SetActive(true);
		
		// Time.timeScale is global and survives scene loads, so it is set back to normal speed
		// here.
		Time.timeScale=1f;
		
		TypingBool =true;
		
		
		EngineBool = false;		
		
		
		EnableMine =false;			
		EnableMine1 =false;		
		
		House1.SetActive(true);
		House2.SetActive(true);	
		
		// PlayerPrefs are saved between sessions, so each flag written here starts the level from
		// a known value instead of one left by an earlier run.
		PlayerPrefs.SetString("SoundBool","False");
		
		PlayerPrefs.SetString("HeliAnimtionOn","False");
		
		// 240 seconds is four minutes, which OnGUI shows as 4 : 0.
		MainTimer =240f;		
		
		DestructionAnimationCamera.SetActive(false);		
		DestructionAnimationCamera1.SetActive(false);
		
		PlayerPrefs.SetString("CompleteObjectives","False");
		
	
		time2=0;
		
		ArmyManGlow2.SetActive(false);
		ArmyManGlow3.SetActive(false);
		ArmyManGlow4.SetActive(false);
		
		ExplosionBool =false;		
		ExplosionBool1 =false;		
		
		
		PlayerPrefs.SetString("LevelComplete","False");
		
		
		PlayerPrefs.SetString("StartButton","False");
		
		ArmyManCamera.SetActive(false);
		
		PlayerPrefs.SetInt("Counter",0);
		
		
		
		time =0;
		
		time1 =0;
		
		PlayerPrefs.SetString("CanControls","False");
		
		PlayerPrefs.SetString("MainCameraMove","False");
		
		// Both bomb flags start armed; the four mine checks in Update test only EnableBomb.
		PlayerPrefs.SetString("EnableBomb","True");
		PlayerPrefs.SetString("EnableBomb1","True");		
		
		PlayerPrefs.SetString("EngineSound","False");
		
		// Only the first marker is visible; OnTriggerStay reveals GlowPoint2 and GlowPoint3 as the
		// earlier markers are reached.
		GlowPoint1.SetActive(true);
		GlowPoint2.SetActive(false);
		GlowPoint3.SetActive(false);
		
		
		ArmyMan1.SetActive(false);
		ArmyMan5.SetActive(false);
		ArmyMan6.SetActive(false);
		ArmyMan2.SetActive(false);
		ArmyMan3.SetActive(false);
		ArmyMan4.SetActive(false);
		// The soldiers stay hidden until the first pickup has been held for 3 seconds.
		ArmyManJeep1.SetActive(true);
		
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// The timer loses deltaTime once per frame, so 240 units last 240 seconds. min and sec are
		// taken from the value after the subtraction.
		if(PlayerPrefs.GetString("EngineSound")=="True")
		{
			MainTimer = MainTimer - Time.deltaTime;			
			// Example: with 125.7 left, sec is floor(5.7) = 5 and min is floor(2.095) = 2.
			sec=Mathf.Floor (MainTimer%60);
			min=Mathf.Floor (MainTimer/60);
		}		
		
		// One frame in every 100 (frames 100, 200, 300 and so on) hides the four glows, which
		// makes them blink briefly.
		if (Time.frameCount%100==0)
		{
			Glow1.SetActive(false);	
			Glow2.SetActive(false);			
			Glow3.SetActive(false);			
			Glow4.SetActive(false);			
		}

		else
		{
			Glow1.SetActive(true);	
			Glow2.SetActive(true);			
			Glow3.SetActive(true);			
			Glow4.SetActive(true);			
		}
		
		if(TypingBool)			
		{
			// Escape skips the intro the same way as the skip button in OnGUI, and stores
			// NullBoolean so that the branch below keeps it skipped on later frames.
			if(Input.GetKeyDown (KeyCode.Escape))
			{
		
				MainCamera.SetActive(true);
				AnimationCamera.SetActive(false);
				EngineBool = true;
				KeyBool = true;
				TypingBool = false;
				PlayerPrefs.SetString("NullBoolean","True");
				
			}
		}
		
		if(TypingBool)
		{
			AutoTyping.SetActive(true);
		}
		else
		{
			AutoTyping.SetActive(false);			
		}
		
		// NullBoolean governs EngineBool every frame. It stays True until EnableControls writes
		// False, so the ignition button stays drawn from the skip until one second after it is
		// clicked.
		if(PlayerPrefs.GetString("NullBoolean")=="True")
		{
			TypingBool = false;
			
			MainCamera.SetActive(true);			
			AnimationCamera.SetActive(false);
			
			EngineBool = true;	
		}
		
		else
		{
			EngineBool = false;			
		}
		
		
		
		// EnableMine stays set on each frame of the 20 to 25 second window, so each of those
		// frames queues another 3 second EnableExplosion1 call.
		if(EnableMine)
		{
			Invoke("EnableExplosion1",3);	
			EnableMine = false;
		}
		
		
		if(ExplosionBool)
		{
			
			// Each clone lives one second, and each frame also queues DisableExplosionBool; the
			// first of those calls ends the burst about one second after it began.
			ExplosionClone = (GameObject)Instantiate(Mine1,HitPoint1.transform.position,Quaternion.identity);
			Destroy(ExplosionClone,1);			
			Invoke("DisableExplosionBool",1);			
		}
		
		
		
		if(EnableMine1)
		{
			Invoke("EnableExplosion2",3);	
			EnableMine1 = false;
		}
		
		
		if(ExplosionBool1)
		{
			
			// Same burst for the second house, placed at HitPoint rather than HitPoint1.
			ExplosionClone1 = (GameObject)Instantiate(Mine1,HitPoint.transform.position,Quaternion.identity);
			Destroy(ExplosionClone1,1);			
			Invoke("DisableExplosionBool1",1);			
		}
		
		
		
		if(EnableMine3)
		{
			// A mine hit waits one second before EnableExplosion3 sets ExplosionBool3.
			Invoke("EnableExplosion3",1);	
			EnableMine3 = false;
		}
		
		
		// The four mine blocks share EnableBomb. The first hit writes False, so the later blocks
		// in the same frame and every later mine are skipped; in this file only Start sets it back
		// to True.
		if(PlayerPrefs.GetString("EnableBomb")=="True")
		{
			
			// Inside 5 units the mine is hit. The jeep is held with Breakfunction, and this object
			// is lifted at 15 units and rolled at 25 degrees per second for this single frame,
			// about 0.25 units and 0.42 degrees at 60 frames per second.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=5)
			{				
				EnableMine3 = true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15f*Time.deltaTime,0);
				transform.Rotate(0,0,25f*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");		
			}
			
			// The sound check uses a wider 10 unit radius and plays a one-shot each time the jeep
			// comes inside it; BombSoundBool3 holds whether it was inside on the frame before.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=10 && !BombSoundBool3)
			{
				audio.PlayOneShot(BombExplosionSound,2f);
			}
			BombSoundBool3 = Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=10;
			
			// At exactly 70 both tests pass and the second one wins, so the warning stays on.
			// These flags are only updated while EnableBomb is True.
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)>=70)
			{
				Danger_Bool =false;				
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint3.transform.position)<=70)
			{				
				Danger_Bool =true;				
			}			
		}
		
		
		
		// Runs once when the mine goes off: it spawns a mine effect and a destruction prefab,
		// subtracts 100 from "PlayerHealth" and vibrates, then DisableExplosionBool3 clears the flag
		// in the same frame so the hit counts once.
		if(ExplosionBool3)
		{
			ExplosionClone = (GameObject)Instantiate(Mine2,HitPoint3.transform.position,Quaternion.identity);
			Camera.main.fieldOfView =80;
			Destroy(ExplosionClone,0.5f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",(PlayerPrefs.GetInt("PlayerHealth") - 100));
			Handheld.Vibrate();
			DisableExplosionBool3();			
		}
		
		
		// Mine 4 repeats mine 3 with HitPoint4, ExplosionBool4 and Danger_Bool1.
		if(EnableMine4)
		{
			Invoke("EnableExplosion4",1);	
			EnableMine4 = false;
		}
		
		
		if(PlayerPrefs.GetString("EnableBomb")=="True")
		{
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=5)
			{				
				EnableMine4 = true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15f*Time.deltaTime,0);
				transform.Rotate(0,0,25f*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");		
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=10 && !BombSoundBool4)
			{
				audio.PlayOneShot(BombExplosionSound,2f);
			}
			BombSoundBool4 = Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=10;
			
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)>=70)
			{
				Danger_Bool1 =false;				
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint4.transform.position)<=70)
			{				
				Danger_Bool1 =true;				
			}			
		}
		
		
		if(ExplosionBool4)
		{
			ExplosionClone = (GameObject)Instantiate(Mine2,HitPoint4.transform.position,Quaternion.identity);
			Camera.main.fieldOfView =80;
			Destroy(ExplosionClone,0.5f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",(PlayerPrefs.GetInt("PlayerHealth") - 100));
			Handheld.Vibrate();
			DisableExplosionBool4();			
		}
		
		
		
		// Mine 5 repeats the pattern with HitPoint5, ExplosionBool5 and Danger_Bool2.
		if(EnableMine5)
		{
			Invoke("EnableExplosion5",1);	
			EnableMine5 = false;
		}
		
		
		if(PlayerPrefs.GetString("EnableBomb")=="True")
		{
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=5)
			{				
				EnableMine5 = true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15f*Time.deltaTime,0);
				transform.Rotate(0,0,25f*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");		
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=10 && !BombSoundBool5)
			{
				audio.PlayOneShot(BombExplosionSound,2f);
			}
			BombSoundBool5 = Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=10;
			
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)>=70)
			{
				Danger_Bool2 =false;				
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint5.transform.position)<=70)
			{				
				Danger_Bool2 =true;				
			}			
		}
		
		
		if(ExplosionBool5)
		{
			ExplosionClone = (GameObject)Instantiate(Mine2,HitPoint5.transform.position,Quaternion.identity);
			Camera.main.fieldOfView =80;
			Destroy(ExplosionClone,0.5f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",(PlayerPrefs.GetInt("PlayerHealth") - 100));
			Handheld.Vibrate();
			DisableExplosionBool5();			
		}
		
		
		
		// Mine 6 repeats the pattern with HitPoint6, ExplosionBool6 and Danger_Bool3.
		if(EnableMine6)
		{
			Invoke("EnableExplosion6",1);	
			EnableMine6 = false;
		}
		
		
		if(PlayerPrefs.GetString("EnableBomb")=="True")
		{
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint6.transform.position)<=5)
			{				
				EnableMine6 = true;
				GetComponent<CanControlScript>().Breakfunction();
				transform.Translate(0,15f*Time.deltaTime,0);
				transform.Rotate(0,0,25f*Time.deltaTime);
				PlayerPrefs.SetString("EnableBomb","False");		
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint6.transform.position)<=10 && !BombSoundBool6)
			{
				audio.PlayOneShot(BombExplosionSound,2f);
			}
			BombSoundBool6 = Vector3.Distance(ArmyJeep.transform.position,HitPoint6.transform.position)<=10;
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint6.transform.position)>=70)
			{
				Danger_Bool3 =false;				
			}
			
			if(Vector3.Distance(ArmyJeep.transform.position,HitPoint6.transform.position)<=70)
			{				
				Danger_Bool3 =true;				
			}			
		}
		
		
		if(ExplosionBool6)
		{
			ExplosionClone = (GameObject)Instantiate(Mine2,HitPoint6.transform.position,Quaternion.identity);
			Camera.main.fieldOfView =80;
			Destroy(ExplosionClone,0.5f);
			Instantiate(ArmyJeepDestructionPrefab,ExplosionEndPoint.transform.position,Quaternion.identity);
			ArmyJeepGameObject.SetActive(false);
			PlayerPrefs.SetInt("PlayerHealth",(PlayerPrefs.GetInt("PlayerHealth") - 100));
			Handheld.Vibrate();
			DisableExplosionBool6();			
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		// Branches are tested in order, so a boundary value goes to the first match: 20 runs the
		// 15 to 20 branch, 15 and 5 run this branch, and 25 runs the 20 to 25 branch. Values
		// between 4 and 5 reach only the last branch. Until the engine starts, MainTimer stays at
		// 240 and the branch for 25 and above runs each frame.
		if(MainTimer>=5 && MainTimer<=15)
		{
			DestructionAnimationCamera.transform.Translate(40f*Time.deltaTime,0,0);
			MainCamera.SetActive(false);		
			// In the last 5 to 15 seconds the second house explosion is requested on every frame,
			// and CompleteObjectives is set True.
			EnableMine1 = true;
			PlayerPrefs.SetString("CompleteObjectives","True");
		}
		
		else if(MainTimer >= 15  && MainTimer <= 20)
		{
			DestructionAnimationCamera.transform.Translate(40f*Time.deltaTime,0,0);
		}
		
		else if(MainTimer >= 20 && MainTimer <= 25)
		{
			// From 25 down to 20 seconds the destruction camera is shown and pans along x at 40
			// units per second, and the first house explosion is requested.
			DestructionAnimationCamera.SetActive(true);
			DestructionAnimationCamera.transform.Translate(40f*Time.deltaTime,0,0);			
			MainCamera.SetActive(false);
			EnableMine = true;
		}

		
		else if(MainTimer <= 4 )
		{
			// Called on every frame once the countdown is at 4 seconds or less.
			GetComponent<CanControlScript>().CallGameOver();
			
		}
		
		else if(MainTimer >= 25)
		{
			PlayerPrefs.SetString("StartButton","True");
			DestructionAnimationCamera.SetActive(false);
		}
		
		else if(MainTimer < 25)
		{
			PlayerPrefs.SetString("StartButton","False");
		}
		
		if(PlayerPrefs.GetString("CanControls")=="True")
		{
			// The CanControls component follows the stored flag each frame, so it stays disabled
			// until EnableControls writes True.
			CanControls.enabled =true;			
		}
		
		else
		{
			CanControls.enabled = false;			
		}
		
		// The stages run one at a time, in priority order: time, then time1, then time2. Each
		// later pickup zeroes the earlier counter in OnTriggerStay, which moves this chain on to
		// the next stage.
		if(time >=3)
		{
			// Once ArmyMan1 is within 20 units of BusEndPoint, the first group is swapped for
			// ArmyMan2, ArmyMan5 and ArmyMan6 and time goes back to 0, which ends this stage until
			// Majic is entered again.
			if(Vector3.Distance(ArmyMan1.transform.position,BusEndPoint.transform.position)<=20)
			{
				ArmyMan1.SetActive(false);									
				
				PlayerPrefs.SetString("StartButton","True");				
				
				ArmyMan3.SetActive(false);
				ArmyMan4.SetActive(false);
				ArmyMan2.SetActive(true);
				ArmyMan5.SetActive(true);
				ArmyMan6.SetActive(true);
				time =0;
				MainCamera.SetActive(true);
				Camera.main.fieldOfView =70;
				ArmyManCamera.SetActive(false);
			}
			
			else
			{
				PlayerPrefs.SetString("StartButton","False");	
				
				ArmyMan1.SetActive(true);
				ArmyMan3.SetActive(true);
				ArmyMan4.SetActive(true);
				// The walkers close in at 5 units per second, so from 60 units away ArmyMan1
				// reaches the 20 unit stop radius after about 8 seconds.
				ArmyMan1.transform.position = Vector3.MoveTowards(ArmyMan1.transform.position,BusEndPoint.transform.position,5f*Time.deltaTime);
				ArmyMan1.animation.Play("Walking");
				ArmyMan1.transform.LookAt(BusEndPoint.transform);
				ArmyMan1.SetActive(true);
				ArmyMan3.transform.position = Vector3.MoveTowards(ArmyMan3.transform.position,BusEndPoint.transform.position,5f*Time.deltaTime);
				ArmyMan3.animation.Play("Walking");
				ArmyMan3.transform.LookAt(BusEndPoint.transform);
				ArmyMan3.SetActive(true);
				ArmyMan4.transform.position = Vector3.MoveTowards(ArmyMan4.transform.position,BusEndPoint.transform.position,5f*Time.deltaTime);
				ArmyMan4.animation.Play("Walking");
				ArmyMan4.transform.LookAt(BusEndPoint.transform);
				ArmyMan4.SetActive(true);
				MainCamera.SetActive(false);
				ArmyManCamera.SetActive(true);
			}
			GlowPoint1.SetActive(false);
		}

		else if(time1 >=3)
		{			
			// Majic1 held for 3 seconds: the second marker and ArmyMan2 are hidden and
			// ArmyManGlow2 is shown in their place.
			GlowPoint2.SetActive(false);			
			PlayerPrefs.SetString("StartButton","True");
			Camera.main.fieldOfView =80;
			ArmyMan2.SetActive(false);
			ArmyManGlow2.SetActive(true);			
		}
		
		else if(time2 >= 5)
		{
			// Majic2 held for 5 seconds: each frame in this stage queues another
			// EnableLevelComplete call, so LevelComplete turns True 3 seconds after the first of
			// those frames.
			PlayerPrefs.SetString("StartButton","False");
			
			Invoke("EnableLevelComplete",3);
			
			ArmyMan5.SetActive(false);
			GlowPoint3.SetActive(false);
			Camera.main.fieldOfView =80;			
			ArmyManGlow3.SetActive(true);
		}
		

		
	}
	
	
	/// <summary>
	/// Invoked by Update 3 seconds after the last stage starts; it only writes the LevelComplete
	/// flag.
	/// </summary>
	void EnableLevelComplete()
	{
		PlayerPrefs.SetString("LevelComplete","True");
		
	}
	
	/// <summary>
	/// Runs 3 seconds after an EnableMine request: starts the Mine1 burst over HitPoint1 and hides
	/// House1.
	/// </summary>
	void EnableExplosion1()
	{
		ExplosionBool = true;
		EnableMine = false;		
		House1.SetActive(false);		
		
	}
	
	/// <summary>
	/// Queued once for each burst frame; the first call to run stops the burst.
	/// </summary>
	void DisableExplosionBool()
	{
		ExplosionBool = false;
	}
	
	
	/// <summary>
	/// Second house: starts the burst at HitPoint and hides House2.
	/// </summary>
	void EnableExplosion2()
	{
		ExplosionBool1 = true;
		EnableMine1 = false;
		House2.SetActive(false);
		
	}
	
	void DisableExplosionBool1()
	{
		ExplosionBool1 = false;
	}
	
	
	
	/// <summary>
	/// Invoked one second after a jeep hit; Update then applies the blast once and clears the flag
	/// itself.
	/// </summary>
	void EnableExplosion3()
	{
		ExplosionBool3 = true;
		EnableMine3 = false;		
		
	}
	
	void DisableExplosionBool3()
	{
		ExplosionBool3 = false;
	}
	
	
	void EnableExplosion4()
	{
		ExplosionBool4 = true;
		EnableMine4 = false;		
		
	}
	
	void DisableExplosionBool4()
	{
		ExplosionBool4 = false;
	}




	void EnableExplosion5()
	{
		ExplosionBool5 = true;
		EnableMine5 = false;		
		
	}

	
	void DisableExplosionBool5()
	{
		ExplosionBool5 = false;
	}


	
	
	void EnableExplosion6()
	{
		ExplosionBool6 = true;
		EnableMine6 = false;		
		
	}
	
	void DisableExplosionBool6()
	{
		ExplosionBool6 = false;
	}

	
	
	/// <summary>
	/// Runs every physics step while this object's collider stays in a trigger. The tag picks the
	/// stage, and each stage adds the step time to its own counter, which Update compares with 3 or
	/// 5 seconds.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag=="Majic")
		{
			PlayerPrefs.SetString("CompleteObjectives","False");
			// The pickup sound plays on the first stay callback only, while time is still 0.
			if(time==0) audio.PlayOneShot(GlowPickSound,1f);
			PlayerPrefs.SetInt("Counter",1);
			PlayerPrefs.SetInt("Counter1",1);	
			House1.SetActive(true);
			GlowPoint2.SetActive(true);

			Camera.main.fieldOfView =80;
			GetComponent<CanControlScript>().Breakfunction();
			
			time = Time.deltaTime + time;
			// Tilts MainCamera about its x axis at 5 degrees per second of stay.
			MainCamera.transform.Rotate(5f*Time.deltaTime,0,0);
		}
		
		
		else if(other.gameObject.tag=="Majic1")
		{
			
			if(time1==0) audio.PlayOneShot(GlowPickSound,1f);			
			
			House2.SetActive(true);
			
			PlayerPrefs.SetInt("Counter1",7);
			
			PlayerPrefs.SetString("StartButton","False");
			PlayerPrefs.SetString("CompleteObjectives","False");
			// Zeroing time ends the first stage in Update so the time1 branch can run.
			time = 0;
			
			GlowPoint3.SetActive(true);			
			PlayerPrefs.SetInt("Counter",2);
			Camera.main.fieldOfView =80;		
			time1 = Time.deltaTime + time1;
			GetComponent<CanControlScript>().Breakfunction();
		}
		
		else if(other.gameObject.tag=="Majic2")
		{
			if(time2==0) audio.PlayOneShot(GlowPickSound,1f);
			
			PlayerPrefs.SetString("StartButton","False");
			PlayerPrefs.SetString("CompleteObjectives","False");
			
			
			ArmyMan5.SetActive(false);
			
			// Zeroing time1 hands Update's chain over to the time2 branch.
			time1 = 0;			
			
			time2 = Time.deltaTime + time2;			
			GetComponent<CanControlScript>().Breakfunction();				
			PlayerPrefs.SetInt("Counter",3);
		}
	}
	
	
	void OnGUI()
	{
		
		GUI.skin = ArmyPickingSkin;
		
		// The values are not zero-padded, so 65 seconds left reads 1 : 5; the mine warning is
		// shown only while this timer is visible.
		if(PlayerPrefs.GetString("EngineSound")=="True"&&  PlayerPrefs.GetString("StartButton")=="True" )
		{
			GUI.Label (new Rect(SW*0.395f,SH*0.058f,SW*0.1f,SH*0.1f),min.ToString(),ArmyPickingSkin.customStyles[28]);
			GUI.Label (new Rect(SW*0.414f,SH*0.055f,SW*0.1f,SH*0.1f),":",ArmyPickingSkin.customStyles[28]);			
			GUI.Label (new Rect(SW*0.425f,SH*0.058f,SW*0.1f,SH*0.1f),sec.ToString(),ArmyPickingSkin.customStyles[28]);
			
			if(Danger_Bool ||Danger_Bool1||Danger_Bool2||Danger_Bool3)
			{
				GUI.Label(new Rect(SW*0.05f,SH*0.5f,SW*0.1f,SH*0.16f),"Avoid Land Mines",ArmyPickingSkin.customStyles[27]);	
			}
		}
		
		// The pivot is 25 pixels right of and below the ignition button's top-left corner, and the
		// rotation applies to every GUI call drawn after it in this pass.
		pivotPoint = new Vector2(SW*0.15f,SH*0.7f);
		
		GUIUtility.RotateAroundPivot(rotAngle,pivotPoint);
		
		if(EngineBool)
		{
			if(GUI.Button(new Rect(SW*0.15f-25,SH*0.7f-25,SW*0.15f,SH*0.14f),"",ArmyPickingSkin.customStyles[20]))
			{
				// Each click turns the key graphic a further 90 degrees.
				rotAngle-=90;
				KeyBool=false;
				Ignition_Sound.SetActive(true);
				// Controls, helicopters and the countdown start one second after the click; the
				// smoke effect lives 3 seconds.
				Invoke("EnableControls",1);				
				PlayerPrefs.SetString("SoundBool","True");
				
				SmokeClone = (GameObject)Instantiate(SmokeEngine,SmokePosition.transform.position,this.transform.rotation);
				Destroy(SmokeClone,3); 				
			}
		}
		
		
		
		if(TypingBool)
		{
			// Skip button: works the same as Escape in Update; the cameras switch on the next
			// frame, when Update reads NullBoolean.
			if(GUI.Button(new Rect(SW*0.05f,SH*0.8f,SW*0.18f,SH*0.12f),"",ArmyPickingSkin.customStyles[25]))
			{
				EngineBool = true;		
				KeyBool = true;
				TypingBool = false;
				PlayerPrefs.SetString("NullBoolean","True");
				
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Ends the ignition step. It shows the helicopters, enables the control script through the
	/// CanControls flag, removes the ignition button by writing NullBoolean False, and starts the
	/// countdown by writing EngineSound True.
	/// </summary>
	void EnableControls()
	{
		Heli1.SetActive(true);
		Heli2.SetActive(true);		
		Heli3.SetActive(true);
		
		PlayerPrefs.SetString("StartButton","True");
		PlayerPrefs.SetString("CanControls","True");
		EngineBool = false;		
		PlayerPrefs.SetString("NullBoolean","False");
		
		
		PlayerPrefs.SetString("EngineSound","True");		
		
		
	}
	
	
	
	
	
	
}
