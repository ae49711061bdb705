// Stand-in for the Google Analytics service: an event is logged, not sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("Analytics: " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
    }
}
