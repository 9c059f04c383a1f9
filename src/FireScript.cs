using UnityEngine;

/// <summary>
/// Holds the pause flag that CanControlScript raises while a menu is up and lowers on resume.
/// </summary>
public class FireScript : MonoBehaviour {

    public static bool paused;
}
