/*
 * Tracks progress by the player's x: each frame it flags checkpoints the player has passed and,
 * once past end, loads the next scene or wraps to scene 0. ReturnToHighestCheckpoint and
 * ReturnToStart are reached by SendMessage from the hazard and enemy scripts.
 */
using UnityEngine;

public class GameWorld : MonoBehaviour {
	public GameObject player;
	public GameObject enemy;

	public GameObject start;
	public GameObject end;
	public GameObject[] checkpoint;

	public float enemyRespawnDistance;
	bool[] hasCrossed;

	// Use this for initialization
	void Start () {

		hasCrossed = new bool[checkpoint.Length];
		for(int i = 0; i<checkpoint.Length;i++){
			hasCrossed[i] = false;
			Debug.Log ("The " + i.ToString() + "Checkpoint has been set up");
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i<checkpoint.Length;i++){
			// Flags are never cleared, so moving back left keeps them.
			if(player.transform.position.x>checkpoint[i].transform.position.x&&!hasCrossed[i]){
				hasCrossed[i] = true;
				Debug.Log("The " + i.ToString() + "Checkpoint has been crossed");
			}
		}

		if (player.transform.position.x > end.transform.position.x) {

			if(Application.loadedLevel < Application.levelCount-1){
				Application.LoadLevel (Application.loadedLevel + 1);
			}else{
				Application.LoadLevel(0);
			}

		}
	}

	void ReturnToHighestCheckpoint(){
		// Ends as the highest crossed index, or -1 if none.
		int last = -1;
		for(int i = 0; i<checkpoint.Length;i++){
			if(hasCrossed[i]){
				last = i;
			}
		}

		if (last == -1) {

			player.transform.position = start.transform.position;
			// The enemy goes enemyRespawnDistance to the left of the player and keeps its y; z
			// becomes 0.
			enemy.transform.position = new Vector3(player.transform.position.x - enemyRespawnDistance,enemy.transform.position.y);
			
		} else {
			player.transform.position = checkpoint[last].transform.position;
			enemy.transform.position = new Vector3(player.transform.position.x - enemyRespawnDistance,enemy.transform.position.y);
		}
	}

	void ReturnToStart(){

		player.transform.position = start.transform.position;
	}
}
