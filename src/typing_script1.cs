/*
 * Types a level's report mission into the object's GUIText one character at a time, in the same
 * way as typing_script. Start chooses the text from the loaded level index, 2 to 6, then runs
 * TypeText.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class typing_script1 : MonoBehaviour
{

    public float letterpause = 0.1f;

    public AudioClip sound;

    private string mytext;

    public virtual void Start()
    {
        if (Application.loadedLevel == 2) {
            mytext = "Gunshots have been heard in the downtown area,  \n" +
                "Go and check it out to report it";
        }
        else if (Application.loadedLevel == 3) {
            mytext = "A fire has engulfed the real estate business hut \n" +
                "hurry to the scene to report it";
        }
        else if (Application.loadedLevel == 4) {
            mytext = "The police radio reports an accident on the beach side\n" +
                "Get to the location and record it";
        }
        else if (Application.loadedLevel == 5) {
            mytext = "Police chatter over the radio indicates a bank \n" +
                "robbery. Get to the spot to record the crime scene";
        }
        else if (Application.loadedLevel == 6) {
            mytext = "A criminal has fled from the SWAT task force\n" +
                "Rush and try to record the crime scene";
        }
        // TypeText runs as a coroutine, so Start returns at once while the text keeps appearing
        // over later frames.
        StartCoroutine(TypeText());
    }

    public virtual IEnumerator TypeText()
    {
        foreach (char letter in mytext.ToCharArray())
        {
            guiText.text += letter;
            // Without a clip, neither the sound nor the letterpause wait happens, so the whole
            // text appears in one frame.
            if (sound)
            {
                // The sound follows the game's "Sound" setting, as in typing_script.
                if (PlayerPrefs.GetString("Sound") != "FALSE") audio.PlayOneShot(sound);
                yield return new WaitForSeconds(letterpause);
            }
        }
    }
}
