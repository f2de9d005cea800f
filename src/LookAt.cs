using UnityEngine;

/// <summary>
/// Turns this object every frame to face playerPosition, a world-space point set from outside.
/// </summary>
public class LookAt : MonoBehaviour
{
    public Vector3 playerPosition;

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(playerPosition);
    }
}
