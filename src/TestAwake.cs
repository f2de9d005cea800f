/*
 * Logs when Unity calls Awake and Start, showing their order.
 */
using UnityEngine;

public class TestAwake : MonoBehaviour {

	void Awake () 
    {
        Debug.Log("TestAwake: Awake");
	}

    void Start() 
    {
        Debug.Log("TestAwake: Start");
    }

	void Update () {
	
	}
}
