/*
 * Turns the object every frame to face the world origin.
 */
using UnityEngine;

public class LookAt0 : MonoBehaviour {

	void Update () {
        transform.LookAt(Vector3.zero);
	}
}
