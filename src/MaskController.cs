/*
 * Shows this object's Canvas while timer is positive and spins its first grandchild whenever the
 * Canvas is enabled. OpenMask starts a four-second countdown; CloseMask ends it at once.
 */
using UnityEngine;

public class MaskController : MonoBehaviour {

	public float timer;

	public void OpenMask () {
		timer = 4f;
	}
	
	// Update is called once per frame
	void Update () {
	    if(this.gameObject.GetComponent<Canvas>().enabled == true){
            transform.GetChild(0).GetChild(0).Rotate(-Vector3.forward * Time.deltaTime * 200);
        }
        if (timer <= 0)
        {
            this.GetComponent<Canvas>().enabled = false;
        }
        else
        {

            timer -= Time.deltaTime;
            this.GetComponent<Canvas>().enabled = true;
        }
	
	}
    public void CloseMask()
    {
        timer = 0;
    }
}
