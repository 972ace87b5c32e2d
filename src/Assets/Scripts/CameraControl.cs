/*
 * Keeps a camera following this object each frame at a fixed offset, with its rotation set from
 * three Euler angles.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public float height,distance;
	public Camera cameraTransform;
	public float rotateX, rotateY, rotateZ;
	// Use this for initialization
	void Start () {

		cameraTransform.transform.position=transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		// x tracks this object exactly; height offsets y and distance offsets z.
		cameraTransform.transform.position= new Vector3(transform.position.x, transform.position.y + height, transform.position.z + distance);
		cameraTransform.transform.rotation= Quaternion.Euler(new Vector3(rotateX,rotateY,rotateZ));
	}
}
