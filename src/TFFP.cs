/*
 * Drives a first-person CharacterController from keys and mouse or touch, removing any orbit
 * camera at Start. Each frame, drag becomes yaw and pitch, the body moves in yaw-facing space, and
 * the camera sits at head height.
 */
using UnityEngine;

public class TFFP : MonoBehaviour {
	
	private Camera cam;
	private CharacterController body;
	private float rx, ry;
	private Vector3 lastMousePosition;
	private float lastTouchTime = 0.0f;
	private bool running = false;
	private bool lastFrameTouched = false;

	void Start () {
		cam = Camera.main;
		TFOrbitCamera orbitCamera = cam.GetComponent<TFOrbitCamera>();
		if (orbitCamera) Destroy(orbitCamera);
		body = GetComponent<CharacterController>();
		lastMousePosition = Input.mousePosition;
	}

	void Update () {
		//input
		var velocity = Vector3.zero;
		if (Input.GetKey(KeyCode.W)) velocity.z = 1.0f;
		if (Input.GetKey(KeyCode.S)) velocity.z = -1.0f;
		if (Input.GetKey(KeyCode.A)) velocity.x = -1.0f;
		if (Input.GetKey(KeyCode.D)) velocity.x = 1.0f;
		// Walking speed is 4, or 20 with Left Shift.
		velocity *= 4.0f;
		if (Input.GetKey(KeyCode.LeftShift)) velocity *= 5.0f;
		if (Input.GetMouseButtonDown(0)) {
			// A press in consecutive frames or within 0.5 s of the previous press starts running,
			// holding forward speed at 20 while the button stays down.
			if (lastFrameTouched || (Time.time - lastTouchTime) < 0.5f) { //double tap - run
				running = true;
			}
			lastFrameTouched = true;
			lastTouchTime = Time.time;
			lastMousePosition = Input.mousePosition;
		} else lastFrameTouched = false;
		if (Input.GetMouseButton(0)) {
			var delta = lastMousePosition - Input.mousePosition;
			rx -= delta.y * 0.2f;
			ry -= delta.x * 0.2f;
			if (running) velocity.z = 20.0f;
		} else {
			running = false;
		}
		
		//transforms
		var qy = Quaternion.AngleAxis(ry, Vector3.up);
		var qx = Quaternion.AngleAxis(rx, Vector3.left);
		cam.transform.rotation = qy * qx;
		velocity.y = -100;
		// Only yaw rotates movement, so looking up or down never tilts the walk; the constant -100
		// y pushes the body downward.
		body.Move(qy * velocity * Time.deltaTime);
		cam.transform.position = transform.position + new Vector3(0, 0.8f, 0);

		lastMousePosition = Input.mousePosition;
	}
}
