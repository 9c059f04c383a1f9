using UnityEngine;

/// <summary>
/// Intro camera that hands control to gameCam when it gets near endPos or on any key press.
/// </summary>
public class StartCamCtrl : MonoBehaviour {

    public Transform startPos;
    public Transform endPos;

    public Camera gameCam;

    bool stopped, moving;
	// Use this for initialization
	void Start () {
        stopped = false;
        transform.position = startPos.position;
        Invoke("StartInterpolation",2);
	
	}


    void Awake() {
    }

    void StartInterpolation() {
        moving = true;
    }

	// Update is called once per frame
	void Update () {

        // Each frame covers a share of the distance left, so the camera eases in toward endPos.
        if (moving)
            transform.position = Vector3.MoveTowards(transform.position, endPos.position, Vector3.Distance(transform.position, endPos.position) * 2f * Time.deltaTime);

        // The 2-unit threshold snaps the camera to endPos; stopped makes sure the hand-over is
        // scheduled only once.
        if (Vector3.Distance(transform.position, endPos.position) <= 2f && !stopped)
        {
            transform.position = endPos.position;
            Invoke("DestroyStartCam", 2f);
            stopped = true;
        }
        else if (Input.anyKeyDown) {
            DestroyStartCam();
        }
	
	}

    /// <summary>
    /// Sets CanControlScript.started and removes this intro object, so it runs once per scene.
    /// </summary>
    void DestroyStartCam() {
        GetComponentInChildren<Camera>().enabled = false;
        gameCam.enabled = true;

        CanControlScript.started = true;
        Destroy(this.gameObject);
    }
}
