// Stand-in for the ad plug-in's caller: an ad service is not rebuilt. Removing the banner writes
// one line and shows nothing.
using UnityEngine;

public class AdCallerScript : MonoBehaviour
{
    public void destroyBanner()
    {
        Engine.Log("ads: banner destroyed");
    }
}
