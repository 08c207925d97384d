using UnityEngine;

public class TouchEffect : MonoBehaviour {

	bool mouseHold;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			mouseHold = true;

		}
		// Emission stops on release, and the emitter keeps its last position.
		if (Input.GetMouseButtonUp(0)) {
			mouseHold = false;
			transform.particleEmitter.emit = false;
		}

		if (mouseHold) {
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Z is set to 0 so the trail sits on the play plane rather than at the camera depth.
			point.z = 0;
			transform.position = point;
			transform.particleEmitter.emit = true;
		}
	}
}
