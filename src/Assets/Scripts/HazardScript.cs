using UnityEngine;

public class HazardScript : MonoBehaviour {

	GameObject gameWorld;

	// Use this for initialization
	void Start () {
		gameWorld = GameObject.Find ("GameWorld"); 
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other){

		// Only objects tagged Player are sent back to the highest checkpoint.
		if (other.gameObject.tag == "Player") {

			gameWorld.SendMessage("ReturnToHighestCheckpoint");

		}
	}
		

}
