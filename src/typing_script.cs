/*
 * Shows a briefing for the current level by typing it out one character at a time into the GUIText
 * on the same object. Start picks the text by the loaded level index, 2 to 7, and then starts the
 * TypeText coroutine. That coroutine appends each character, plays the clip when sound is on, and
 * waits letterpause seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class typing_script : MonoBehaviour
{

    public float letterpause = 0.1f;

    public AudioClip sound;

    private string mytext = string.Empty;

    public virtual void Start()
    {
        PlayerPrefs.SetString("NullBoolean", "False");
        // Any other level index leaves mytext empty, so TypeText finishes at once and nothing is
        // typed.
        if (Application.loadedLevel == 2) {
            mytext = "Take the \"Captain\" from his room to office as \n" +
                "he is going to attend an important meeting \n" +
                "about the security issues\n" +
                "Remember, there are mines on the way, drive very  \n" +
                "carefully Good Luck.";
        }
        else if (Application.loadedLevel == 3) {
            mytext = "Take a \"Brigadier\" from his office to the helicopter as\n" +
                "he is going to investigate a bomb blast\n" +
                "Remember, there are mines on the way, drive very \n" +
                " carefully Good Luck.";
        }
        else if (Application.loadedLevel == 4) {
            mytext = "Take  \"Captain, Brigadier and Lieutenant\" to \n" +
                "different parts of the Army Camp because the base\n" +
                "is under attack Follow a specfic path as there are  \n" +
                "mines on the way Good Luck.";
        }
        else if (Application.loadedLevel == 5) {
            mytext = "Take \"Lieutenants\" to the helicopter of the Army Camp \n" +
                "Follow a specific path as there are mines on the way.";
        }
        else if (Application.loadedLevel == 6) {
            mytext = "Take the \"Soldiers\" to different parts of\n" +
                "the Army base Camp within 2 Minutes \n" +
                "as they are needed there.";
        }
        else if (Application.loadedLevel == 7) {
            mytext = "Take \"Captains\" to different helicopters \n" +
                "for their Security within 4 Minutes as\n" +
                "they are needed there.";
        }
        StartCoroutine(TypeText());
    }

    public virtual IEnumerator TypeText()
    {
        // Characters are added after whatever text the GUIText already holds; with letterpause at
        // 0.1, a 50-character briefing takes about 5 seconds.
        foreach (char letter in mytext.ToCharArray())
        {
            guiText.text += letter;
            if (sound)
            {
                // The game's sound setting: any value but "FALSE", a missing key too, is on.
                if (PlayerPrefs.GetString("Sound") != "FALSE") audio.PlayOneShot(sound);
                // The wait sits inside the clip check, so with no clip assigned every character is
                // added in the same frame.
                yield return new WaitForSeconds(letterpause);
            }
        }
    }
}
