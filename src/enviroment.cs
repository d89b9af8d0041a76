/*
 * Recycles track pieces during gameplay. Once envCount reaches envCap, the current track moves to
 * Endpoint, and Endpoint moves to that track's PathScript end. envChecker then blocks further
 * moves until EnvTrigger re-arms it.
 */
using UnityEngine;
using System.Collections.Generic;

public class enviroment : MonoBehaviour {
	public theWalk.theSceneScripts script;
	public List<GameObject> tracks;
    public GameObject Endpoint;
    public GoogleAnalyticsV3 googleAnalytics;

    public int tracksListIndex = 0;
    public int envCount=0;
    public int envCap;
    public bool envChecker;
	

	// Use this for initialization
	void Start () {
        envChecker = true;
        googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
        googleAnalytics.StartSession();
        googleAnalytics.LogScreen("Scene");
	}
	
	// Update is called once per frame
	void Update () {
		if (script.gamePlay ) {

            // Counts frames, not time, and only while gameplay runs; EnvTrigger resets it to 0.
            envCount++;
            if (envCount >= envCap && envChecker)
            {
                envChecker = false;

                tracks[tracksListIndex].transform.position = Endpoint.transform.position;
                Endpoint.transform.position = tracks[tracksListIndex].GetComponent<PathScript>().endPoint.position;
                
                tracksListIndex++;

                // Wraps the index so tracks are reused in order; with three tracks it goes 0, 1,
                // 2, 0.
                if (tracksListIndex == tracks.Count)
                {
                    tracksListIndex = 0;
                }
            }
		}
	}
}
