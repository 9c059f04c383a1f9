/*
 * Runs the main menu with Unity's immediate-mode GUI, where a few flags decide which panels each
 * OnGUI pass draws: the main buttons while play is false, the level grid while LevelsBool is set,
 * and the settings panel while settings is set. Start writes first-run defaults to PlayerPrefs and
 * applies the Sound and Music values to the global listener volume and the attached AudioSource. A
 * level click sets a request flag, and a later block in the same pass removes the ad banner and
 * loads that level's scene. The settings buttons save "TRUE" or "FALSE" strings and apply them
 * right away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class MainMenuScript : MonoBehaviour 
{
    /// <summary>
    /// The skin's customStyles supply every button's artwork, since the button text is empty: 0
    /// play, 1 settings, 2 more apps, 24 rate, 3 back, 4 to 7 the music and sound on/off states,
    /// and 10 to 15 the six level buttons.
    /// </summary>
    public GUISkin mainMenuSkin;
    public Texture2D screenBG,screenBG2,screenBG3,exitBG,lockTex,loadingTex;

	public AudioClip appearWave, backWave, click, back, menuAppear, changeChoice;

	Rect settingsRect,missionRect;
	Vector2 settingsRectCenter;

	/// <summary>
	/// play hides the main panel whenever it is true, so Play, Settings and Escape each set it
	/// before another panel takes over. settings shows the settings panel and also stops Escape
	/// from toggling exit.
	/// </summary>
	bool play,settings,positive,negative,exit,loading;
	float SW = Screen.width, SH = Screen.height,val;
	int levelNum;
    public Texture MenuText,ExitText,SettingText,LevelsText;


    /// <summary>
    /// LevelsBool shows the level grid. Level1Bool to Level5Bool each request a scene load, for
    /// scenes 3 to 7 in order.
    /// </summary>
    bool LevelsBool = false;
    bool Level1Bool = false;
    bool Level2Bool = false;
    bool Level3Bool = false;
    bool Level4Bool = false;
    bool Level5Bool = false;

    public Texture LockedTexture;
    public AudioClip Click1;

    /// <summary>
    /// Loading_Bool is set once a level load has begun and keeps the loading label on screen.
    /// </summary>
    bool Loading_Bool = false;

	void Start () 
	{
        // Every request flag is cleared so that a return to this scene starts on the main panel
        // with nothing pending.
        Loading_Bool = false;
        LevelsBool = false;
        Level1Bool = false;
        Level2Bool = false;
        Level3Bool = false;
        Level4Bool = false;
        Level5Bool = false;


        // Analytics logs only if its singleton exists.
        if (GoogleAnalyticsV3.instance)
            GoogleAnalyticsV3.instance.LogScreen("Main Menu");
        
        val = 2;
        positive = false;
		negative = false;
		play = false;
		settings = false;
		exit = false;
		loading = false;
		levelNum = 1;
		// Integer arithmetic truncates: at a width of 1366 the size is 68300 / 1000, which is 68.
		mainMenuSkin.label.fontSize = Screen.width *50/1000;
		missionRect = new Rect (Screen.width * 0.339f, Screen.height * 0.3125f, Screen.width * 0.3175f, Screen.height   * 0.3825f);
		settingsRect = new Rect (Screen.width * 0.33f, Screen.height * 0.398f, Screen.width * 0.345f,Screen.height * 0.11f);        
		settingsRectCenter = new Vector2 ((settingsRect.xMin + settingsRect.xMax) / 2, (settingsRect.yMin + settingsRect.yMax) / 2);

		// A key that has never been saved reads back empty, so first launch stores the defaults:
		// level 1 unlocked, and sound and music on.
		if (PlayerPrefs.GetString ("UnlockedLevel1") == string.Empty) 
		{
			PlayerPrefs.SetString ("UnlockedLevel1", "TRUE");
		}
		if (PlayerPrefs.GetString ("Sound") == string.Empty) 
		{
			PlayerPrefs.SetString ("Sound", "TRUE");
		}
		if (PlayerPrefs.GetString ("Music") == string.Empty) 
		{
			PlayerPrefs.SetString ("Music", "TRUE");
		}

		// Sound drives AudioListener.volume, which mutes every source in the scene, music and
		// clicks included.
		if (PlayerPrefs.GetString ("Sound") == "FALSE") 
		{
			AudioListener.volume = 0;
		} else 
		{
			AudioListener.volume = 1;
		}

		// Music only stops or starts the AudioSource on this same GameObject, which must have one.
		if (PlayerPrefs.GetString ("Music") == "FALSE") 
		{
            GetComponent <AudioSource>().Stop();
		} else 
		{
            GetComponent<AudioSource>().Play ();
		}


	}


	void Awake(){
	}

	void Update () 
	{
		// Escape flips exit and play together. Once exit is true, the next OnGUI pass calls
		// Application.Quit.
		if (!settings && Input.GetKeyDown (KeyCode.Escape)) 
		{
		    GetComponent <AudioSource>().PlayOneShot (menuAppear);
			exit = !exit;
			play = !play;
		}

		if (positive) 
		{	
			val = Mathf.Lerp (val , 1.2f, 0.1f);
		}
		if (negative) 
		{
			val = Mathf.Lerp (val , -0.2f , 0.1f);
		}

		if (negative && val <= 0) 
		{
			val = 0;
			negative = false;
			settings = false;
		}

		if (positive && val >= 1) 
		{
			positive = false;
			val = 1;
		}
	}

    

   void OnGUI()
	{

        // Each button is laid out in fractions of the screen size, so the layout scales with
        // resolution.
        if(!play)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screenBG);
            GUI.DrawTexture(new Rect(Screen.width*0.38f,Screen.height*0.2f,Screen.width*0.25f,Screen.height*0.08f), MenuText);
            // Rate Us opens the store page. No menu flag changes.
            if (GUI.Button(new Rect (Screen.width * 0.33f, Screen.height * 0.664f, Screen.width * 0.345f,Screen.height * 0.11f), string.Empty, mainMenuSkin.customStyles[24])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                GoogleAnalyticsV3.instance.LogEvent("Army Transport Bus Driving 3D", "Main Menu", "Rate Us Button", 1);
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriving3d&hl=en");
            }
            // Play switches from the main panel to the level grid.
            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.298f, Screen.width * 0.345f,Screen.height * 0.11f), string.Empty, mainMenuSkin.customStyles[0])) 
            {
                GoogleAnalyticsV3.instance.LogEvent("Army Transport Bus Driving 3D", "Main Menu", "Play Button", 1);

                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);
                play = true;
                LevelsBool = true;

            }
            // Settings sets play as well, so the main buttons are hidden behind the settings
            // panel.
            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.42f, Screen.width * 0.345f,Screen.height * 0.11f), string.Empty, mainMenuSkin.customStyles[1])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);
                settings = true;
                play = true;
                GoogleAnalyticsV3.instance.LogEvent("Army Transport Bus Driving 3D", "Main Menu", "Settings Button", 1);
            }

            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.542f, Screen.width * 0.345f, Screen.height * 0.11f), string.Empty, mainMenuSkin.customStyles[2])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);
                GoogleAnalyticsV3.instance.LogEvent("Army Transport Bus Driving 3D", "Main Menu", "More Apps", 1);
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
            }

        }



        // The level buttons form an else-if chain, so at most one level click is handled per GUI
        // event, and on that event the buttons after it are not laid out.
        if (LevelsBool)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screenBG2);
            GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.2f, Screen.width * 0.22f, Screen.height * 0.07f), LevelsText);

            // The first level button has no unlock check and loads scene 2 directly.
            if (GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.3f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[10]))
            {
                Load();
                // GameObject.Find returns null if no object named AdCallerObject is in the scene,
                // and the call then throws.
                GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
                Application.LoadLevel(2);
                Loading_Bool = true;

                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);
            }

            else

            if (GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.45f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[11]))
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                // Button n unlocks only when Level(n-1)Cleared is exactly "True". The comparison
                // is case-sensitive, so "TRUE" would not unlock it.
                if (PlayerPrefs.GetString("Level1Cleared")=="True")
                {
                    Level1Bool = true;
                }


            }

            else

            if (GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.6f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[12]))
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                if (PlayerPrefs.GetString("Level2Cleared") == "True")
                {
                    Level2Bool = true;
                }
            }

            else

            if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.3f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[13])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                if (PlayerPrefs.GetString("Level3Cleared") == "True")
                {
                    Level3Bool = true;
                }

            }
            else

            if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.45f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[14])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                if(PlayerPrefs.GetString("Level4Cleared" )=="True")
                {
                    Level4Bool = true;
                }
            }

            else

            if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.6f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[15])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                if(PlayerPrefs.GetString("Level5Cleared" )=="True")
                {
                    Level5Bool = true;
                }
            }


            // Back returns to the main panel by clearing both flags.
            if (GUI.Button(new Rect(Screen.width * 0.41f, Screen.height * 0.73f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, mainMenuSkin.customStyles[3])) 
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);

                LevelsBool= false;
                play = false;
            }
            // A lock icon sits over each of buttons 2 to 6 whose prerequisite level is not
            // cleared. For example, the icon at 0.47 of the height covers the second button, which
            // starts at 0.45.
            if(PlayerPrefs.GetString("Level1Cleared")!="True")
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.237f, Screen.height * 0.47f, Screen.width * 0.035f, Screen.height * 0.055f), LockedTexture);
            }
            if(PlayerPrefs.GetString("Level2Cleared")!="True")
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.237f, Screen.height * 0.62f, Screen.width * 0.035f, Screen.height * 0.055f), LockedTexture);
            }
            if (PlayerPrefs.GetString("Level3Cleared") != "True")
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5865f, Screen.height * 0.32f, Screen.width * 0.035f, Screen.height * 0.055f), LockedTexture);
            }
            if (PlayerPrefs.GetString("Level4Cleared") != "True")
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5865f, Screen.height * 0.47f, Screen.width * 0.035f, Screen.height * 0.055f), LockedTexture);
            }
            if (PlayerPrefs.GetString("Level5Cleared") != "True")
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5865f, Screen.height * 0.62f, Screen.width * 0.035f, Screen.height * 0.055f), LockedTexture);
            }
          
       }

        // These flags are never cleared here, so the block runs again on every later GUI pass
        // until the scene is replaced.
        if (Level1Bool)
        {
            Load();
            Loading_Bool = true;
            GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
            Application.LoadLevel(3);
        }
        if (Level2Bool)
        {
            Load();
            Loading_Bool = true;
            GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
            Application.LoadLevel(4);
        }
        if (Level3Bool)
        {
            Load();
            Loading_Bool = true;
            GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
            Application.LoadLevel(5);
        }
        if (Level4Bool)
        {
            Load();
            Loading_Bool = true;
            GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
            Application.LoadLevel(6);
        }
        if (Level5Bool)
        {
            Load();
            Loading_Bool = true;
            GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
            Application.LoadLevel(7);
        }


        // The loading texture is drawn as a label near the bottom edge.
        if (Loading_Bool)
        {
            GUI.Label(new Rect(Screen.width * 0.415f, Screen.height * 0.92f, Screen.width * 0.433f, Screen.height * 0.11f), loadingTex);
        }
		
        // The settings panel is drawn after the level blocks, so its background covers anything
        // drawn before it in the same pass.
        if (settings) 
		{
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screenBG2);
            GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.2f, Screen.width * 0.25f, Screen.height * 0.08f), SettingText);

            // Only one of the two music buttons exists in each pass, chosen by the saved value, so
            // the control shows the current state and switches it on click.
            if (PlayerPrefs.GetString ("Music") == "TRUE") 
			{

                if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.3f, Screen.width * 0.345f, Screen.height * 0.130f), string.Empty, mainMenuSkin.customStyles[4]))
                {
                    if (PlayerPrefs.GetString("Music") == "TRUE")
                        GetComponent<AudioSource>().PlayOneShot(click);
                    PlayerPrefs.SetString("Music", "FALSE");
                    GetComponent<AudioSource>().Stop();
                }
			}
            else if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.3f, Screen.width * 0.345f, Screen.height * 0.130f), string.Empty, mainMenuSkin.customStyles[5]))
            {
                // The click check reads Music before it is set to TRUE, so turning music on plays
                // no click.
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);
                PlayerPrefs.SetString("Music", "TRUE");
                GetComponent<AudioSource>().Play(); 
			}


			// Sound works the same way as Music but sets AudioListener.volume to 0 or 1 instead of
			// stopping the AudioSource.
			if (PlayerPrefs.GetString ("Sound") == "TRUE") 
			{
                if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.47f, Screen.width * 0.345f, Screen.height * 0.130f), string.Empty, mainMenuSkin.customStyles[6]))
                {
                    if (PlayerPrefs.GetString("Music") == "TRUE")
                        GetComponent<AudioSource>().PlayOneShot(click);
                    PlayerPrefs.SetString("Sound", "FALSE");
					AudioListener.volume = 0;
				}
			} 
            else if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.47f, Screen.width * 0.345f, Screen.height * 0.130f), string.Empty, mainMenuSkin.customStyles[7]))
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click);
                PlayerPrefs.SetString("Sound", "TRUE");
				AudioListener.volume = 1;	 
			}
		
            // Back clears settings and play, and the main panel shows again on the next pass.
            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.64f, Screen.width * 0.345f, Screen.height * 0.130f), string.Empty, mainMenuSkin.customStyles[3]))
            {
                if (PlayerPrefs.GetString("Music") == "TRUE")
                    GetComponent<AudioSource>().PlayOneShot(click, 1);


				settings = false;
				play = false;
			}		
		}
		
        // exit is set only by Escape.
        if (exit) 
		{
			Application.Quit ();
		} 
		
        if (loading)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screenBG3);
            GUI.DrawTexture(new Rect(0, Screen.height * 0.8f, Screen.width, Screen.height * 0.05f), loadingTex);
        }
	}

	IEnumerator Example()
	{
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Load starts the platform's large activity indicator just before a level scene is loaded.
	/// </summary>
	void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		Example();
	}

}
