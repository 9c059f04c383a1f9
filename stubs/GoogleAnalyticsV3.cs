// Stand-in for the GoogleAnalyticsV3 analytics plug-in: an analytics service is not rebuilt.
// It keeps the static instance that the scripts test; each call writes one line and sends nothing.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Engine.Log("analytics: screen " + title);
    }

    public void StartSession()
    {
        Engine.Log("analytics: session started");
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Engine.Log("analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}
