/*
 * Declares an empty component; adding it to an object changes nothing.
 */
using UnityEngine;

public class TFAtlasRenderer : MonoBehaviour {
}
