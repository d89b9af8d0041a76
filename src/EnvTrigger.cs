/*
 * A collider named Player entering this trigger re-arms the enviroment track recycler and resets
 * its counter.
 */
using UnityEngine;

public class EnvTrigger : MonoBehaviour {

    public enviroment envScript;

    void OnTriggerEnter(Collider coll) {
        if (coll.gameObject.name == "Player") {
            envScript.envChecker = true;
            envScript.envCount = 0;    
        }
    }
}
