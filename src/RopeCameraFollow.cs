/*
 * Keeps this object at the z offset from the camera measured in Start; x and y stay as they are.
 */
using UnityEngine;

public class RopeCameraFollow : MonoBehaviour {
	public Transform camera;
	float difference ;

	// Use this for initialization
	void Start () {
		difference = camera.transform.position.z - transform.position.z;
	}
	
	void FixedUpdate () {
		transform.position = new Vector3(transform.position.x,transform.position.y,camera.transform.position.z - difference);
	}
}
