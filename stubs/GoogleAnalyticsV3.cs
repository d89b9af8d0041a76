// Stand-in for the Google Analytics plug-in: each call is a log line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession()
    {
        Debug.Log("Analytics: session started");
    }

    public void LogScreen(string title)
    {
        Debug.Log("Analytics: screen " + title);
    }
}
