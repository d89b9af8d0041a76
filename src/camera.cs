using UnityEngine;
using UnityEngine.UI;

public class camera : MonoBehaviour {

    public Text scoretxt;

	// Use this for initialization
	void Start () {
        scoretxt = GameObject.Find("acc").GetComponent<Text>();
        // Shows x acceleration once at start. Update never refreshes it.
        scoretxt.text = ""+Input.acceleration.x;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
