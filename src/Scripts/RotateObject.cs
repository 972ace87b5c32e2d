using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float rx, ry, rz;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		// Rotates by these degrees every frame, so the speed depends on frame rate.
		Vector3 rotate = new Vector3 (rx, ry, rz);
		transform.Rotate (rotate);
	
	}
}
