/*
 * Shows a title screen with a blinking "tap" prompt and, on the first key press or tap, plays a
 * click and loads scene 1 one second later. Start logs the screen, starts an analytics session if
 * the singleton exists, and applies the saved Sound value to the global listener volume.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour {

    public Texture2D tapBG,loadingTex;
    public GUISkin skin;

    float val;
    bool positive,loading;

	public AudioClip click;
    public Texture Title;
    public Texture Tap;
    bool blink;

	// Use this for initialization
	void Start ()
    {

        blink = true;
        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("TapScreen");
            GoogleAnalyticsV3.instance.StartSession();
        }

        if (PlayerPrefs.GetString("Sound") == "FALSE")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }

        loading = false;
        val = 1;
        positive = false;
        // At a width of 1200 the label font size is 30.
        skin.label.fontSize = Screen.width * 30 / 1200;

	}
	
	// Update is called once per frame
	void Update () 
    {
        // The blink flips every 40 frames, so its rate depends on the frame rate: at 60 fps it
        // toggles about every 0.67 seconds.
        if (Time.frameCount % 40 == 0)
        {
            EnableBool();
        }
        // The loading guard means only the first press schedules a load.
        if (Input.anyKeyDown && !loading)
        {
            GetComponent<AudioSource>().PlayOneShot(click);
            // Invoke delays the scene load by one second, and loading is set at once so further
            // presses in that second are ignored.
            Invoke("EnableLevel", 1);
            loading = true;

        }

        if(positive)
        {
            val = Mathf.Lerp(val,1.2f,0.02f);
            if (val >= 1)
            {
                positive = false;
            }

        }
        else
        {
            val = Mathf.Lerp(val,-0.2f,0.02f);
            if (val <= 0)
            {
                positive = true;
            }
        }
	

	}

    void EnableLevel()
    {
        Application.LoadLevel(1);
        
    }

    void EnableBool()
    {
        blink = !blink;
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tapBG);
        GUI.DrawTexture(new Rect(Screen.width*0.004f,Screen.height*0.027f,Screen.width*0.984f,Screen.height*0.107f),Title );
        // Once loading starts, the loading texture replaces the tap prompt.
        if (loading)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.9f, Screen.width * 0.433f, Screen.height * 0.11f), loadingTex);
        }
        else
        {
            if (blink)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.287f, Screen.height * 0.91f, Screen.width * 0.416f, Screen.height * 0.065f), Tap);
            }
        }

    }


}
