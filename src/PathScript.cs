/*
 * Marks where a track piece ends, for the enviroment recycler.
 */
using UnityEngine;

public class PathScript : MonoBehaviour {

    public Transform endPoint;
}
