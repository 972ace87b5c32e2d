/*
 * Moves this object along its local x at a steady rate and, on entering any trigger, has GameWorld
 * send the player to start, then snaps back to enemyStart.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public float speed;
	public Transform respawnPoint;
	GameObject gameWorld;
	public GameObject enemyStart;

	// Use this for initialization
	void Start () {
		gameWorld = GameObject.Find("GameWorld");
		transform.position = enemyStart.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by frame time makes speed units per second.
		Vector3 translation = new Vector3 (Time.deltaTime*speed, 0);
		transform.Translate (translation);
	}

	void OnTriggerEnter(Collider other){
		Debug.Log ("ENEMY ON TRIGGER ENTER");
		gameWorld.SendMessage ("ReturnToStart");
		transform.position = enemyStart.transform.position;

	}
}
