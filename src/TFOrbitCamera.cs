/*
 * Orbits the camera around a pivot point: left drag turns it, middle drag pans the pivot, and the
 * wheel zooms.
 */
using UnityEngine;

public class TFOrbitCamera : MonoBehaviour {
	
	private float ry = 0.0f, rx = 45.0f, zoom = 300.0f;
	private Vector3 pos = Vector3.zero, lastMousePosition = Vector3.zero;

	void Start () {
		UpdateTransform();
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(2)) {
			lastMousePosition = Input.mousePosition;
		}
		if (Input.GetMouseButton(0)) {
			var delta = Input.mousePosition - lastMousePosition;
			lastMousePosition = Input.mousePosition;
			rx -= delta.y * 0.5f;
			ry += delta.x * 0.5f;
			while (ry > 360.0f) ry -= 360.0f;
			while (ry < 0.0f) ry += 360.0f;
			// Pitch stays between 1 and 89 degrees, keeping the camera above the pivot.
			rx = Mathf.Clamp(rx, 1.0f, 89.0f);
			UpdateTransform();
		}
		if (Input.GetMouseButton(2)) {
			var delta = Input.mousePosition - lastMousePosition;
			lastMousePosition = Input.mousePosition;
			var d = Vector3.zero;
			d.z = -delta.y;
			d.x = -delta.x;
			// Panning scales with zoom: at 300, one pixel moves the pivot 1.5 units.
			pos += Quaternion.AngleAxis(ry, Vector3.up) * d * zoom * 0.005f;
			UpdateTransform();
		}
		var wheelDelta = Input.GetAxis("Mouse ScrollWheel");
		if (wheelDelta != 0.0f) {
			// Zoom changes by a fraction of itself; a 0.1 wheel step takes 300 to 270.
			zoom -= wheelDelta * zoom;
			zoom = Mathf.Clamp(zoom, 10.0f, 2000.0f);
			UpdateTransform();
		}		
	}
	
	private void UpdateTransform() {
		transform.position = pos;
		transform.rotation = Quaternion.Euler(rx, ry, 0.0f);
		transform.Translate(0, 0, -zoom);
	}
}
