/*
 * Turns the player left or right with A and D and drives the Animator. Movement keys stop playback
 * and idling resumes it, and Space sets Direction to 1 for about 0.33 seconds before switching it
 * to 2.
 */
using UnityEngine;


public class PlayerScript : MonoBehaviour {

	private Animator animator;
	Quaternion rightRotation;
	Quaternion leftRotation;
	float timer;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		// These are raw quaternion components, not Euler degrees.
		leftRotation = new Quaternion (0, 180, 0, 1);
		rightRotation = new Quaternion (0, 0, 0, 1);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.A)) {
			transform.rotation=leftRotation;
			animator.StopPlayback();
		}else if (Input.GetKey (KeyCode.D)) {
			transform.rotation=rightRotation;
			animator.StopPlayback();
		}else if(animator.GetInteger("Direction")!=1){
			
			animator.StartPlayback();
		}

		if (Input.GetKey (KeyCode.Space)) {
			animator.SetInteger("Direction",1);
			animator.StopPlayback();
			// Holding Space resets timer every frame, so the switch to 2 comes 0.33 s after
			// release.
			timer = 0;
			
		}
		if(animator.GetInteger("Direction")==1){

		
			timer+=Time.deltaTime;

			if(timer>0.33f){
				animator.SetInteger("Direction",2);
			}
		}

	}

	void OnTriggerEnter(Collider other){
		Debug.Log ("A COLLISION HAS BEEN MADE");

		if (other.gameObject.tag == "Checkpoint") {
			Debug.Log("THE COLLISION IS A CHECKPOINT");		
		}
	}
}
