// Stand-in for the Unity engine, not the engine: the assets and components that the game's
// scripts call. There is no physics, sound or drawing: physics values are set by the host, and a
// sound played or stopped is written out, one line each.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;

        public float pitch { get; set; } = 1;

        public bool mute { get; set; }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Log(name + " plays " + (clip ? clip.name : "nothing") + Silence());
        }

        public void Play()
        {
            Engine.Log(name + " plays its music" + Silence());
        }

        public void Stop()
        {
            Engine.Log(name + " stops its music");
        }

        string Silence()
        {
            return mute || volume == 0 || AudioListener.volume == 0 ? " (silent)" : "";
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        /// <summary>
        /// The first enabled camera on an active object tagged "MainCamera", or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects)
                {
                    Camera c = o.GetComponent<Camera>();
                    if (c && c.enabled && o.activeInHierarchy && o.tag == "MainCamera")
                        return c;
                }
                return null;
            }
        }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class GUITexture : Behaviour
    {
        /// <summary>
        /// Where the texture stands, in screen pixels with y up; set by the host.
        /// </summary>
        public Rect screenRect;

        public bool HitTest(Vector3 screenPosition)
        {
            return screenRect.Contains(screenPosition);
        }
    }

    public class Animation : Behaviour
    {
        public string playing { get; private set; }

        public void Play(string animation)
        {
            playing = animation;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass { get; set; }
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// rpm is what physics would report; the host sets it.
    /// </summary>
    public class WheelCollider : Collider
    {
        public float radius, rpm, motorTorque, brakeTorque, steerAngle;
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }
    }
}
