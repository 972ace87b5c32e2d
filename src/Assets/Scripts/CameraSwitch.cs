using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	
	public GameObject[] blues;
	public GameObject[] greens;

	Material blueMat;
	Material greenMat;
	bool transparency;

	//related to how quickly and when the noise effect works
	public float noiseScale;
	public float noiseDistance;
	float noiseDistanceC;

	//related to how the switch between transparency in enemies and players fade happens
	public float lateFade;


	//how far does the collider extend from the centre of the map
	float collDistance;

	//how far away is the player from the  enemy?
	float distance;
	float enemyDistance;
	

	GameObject Enemy;
	GameObject Player;
	// Use this for initialization
	void Start () {
		Enemy = GameObject.Find ("Enemy");
		Player = GameObject.Find ("Character");
		// Half the enemy's x scale, e.g. scale 4 gives 2. It is added to noiseDistance so the
		// noise range is measured past the enemy's edge.
		collDistance = Enemy.transform.localScale.x * 0.5f;
		enabled = true;
		noise = GetComponent<NoiseEffect> ();

		// The first blue and first green materials are kept as the opaque looks to restore when
		// toggling. Both arrays must be non-empty.
		blueMat = blues [0].renderer.material;
		greenMat = greens [0].renderer.material;

		transparency = true;

		// This matches transparency = true: blues use the shared Transparent material and greens
		// stay opaque.
		for (int i = 0; i < blues.Length; i++) {
			blues[i].renderer.material = GameObject.Find("Transparent").renderer.material;
		}
		for (int i = 0; i < greens.Length; i++) {
			greens[i].renderer.material = greenMat;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Recomputed every frame so that changes to noiseDistance take effect while playing.
		noiseDistanceC = noiseDistance + collDistance;

		// level1 measures the distance to the enemy on y, other levels on x. The main menu gets no
		// noise update.
		if (Application.loadedLevelName == "level1") {
			AdjustNoiseY ();
	
		}else if(Application.loadedLevelName != "MainMenu"){
			AdjustNoise();
		}




		// M toggles grayscale and swaps which group is drawn with the Transparent material.
		if(Input.GetKeyDown(KeyCode.M)){
			GetComponent<GrayscaleEffect>().enabled = !GetComponent<GrayscaleEffect>().enabled;
			transparency = !transparency;

			if(transparency){
				for(int i = 0; i<blues.Length;i++){
					blues[i].renderer.material = GameObject.Find("Transparent").renderer.material;

				}
				for(int i = 0; i<greens.Length;i++){
					greens[i].renderer.material = greenMat;
					
				}
			}

			if(!transparency){
				for(int i = 0; i<blues.Length;i++){
					blues[i].renderer.material = blueMat;
				}
				for(int i = 0; i<greens.Length;i++){
					greens[i].renderer.material = GameObject.Find("Transparent").renderer.material;
					
				}
			}
		}

	}
	NoiseEffect noise;
	
	/// <summary>
	/// Grain and scratch noise grow as the player nears the enemy on the x axis.
	/// </summary>
	void AdjustNoise(){
		
		enemyDistance = Mathf.Abs(Player.transform.position.x - Enemy.transform.position.x);
		
		// This is 0 at the enemy's x and 1 at noiseDistanceC. E.g. a distance of 3 over 6 gives
		// 0.5, so grainIntensityMin is 0.5 * noiseScale.
		float fadeCalc = enemyDistance/noiseDistanceC;
		float threshold = 1;
		if(fadeCalc < 1){
			
			noise.grainIntensityMin = noiseScale*(threshold - fadeCalc); // intensity of grain is proportional to player's distance from enemy
			noise.grainIntensityMax = noiseScale*(threshold - fadeCalc) + 0.5f; // subscript of max is to ensure noise remains even when the player is at the enemy's xpos
			noise.grainSize = noiseScale*(threshold - fadeCalc + 0.1f); // size of grain is proportional to player's distance from enemy
			noise.scratchIntensityMin = noiseScale*(threshold - fadeCalc); // intensity of scratch is proportional to player's distance from enemy
			noise.scratchIntensityMax = noiseScale*(threshold - fadeCalc) + 0.5f; // to ensure noise remains even when the player is at the enemy's xpos
			
			if(transparency){
				for(int i = 0; i<blues.Length;i++){
					// Alpha falls as the player moves away, e.g. lateFade 1.2 with fadeCalc 0.5
					// gives 0.7.
					blues[i].renderer.material.color = new Color(0,0,0,lateFade - fadeCalc);	
				}
			}
		}
		else {
			// Out of range, all noise is cleared and the blues become fully transparent.
			noise.grainIntensityMin = 0;
			noise.grainIntensityMax = 0;
			noise.grainSize = 0.1f;
			noise.scratchIntensityMin = 0;
			noise.scratchIntensityMax = 0;
			if(transparency){
				for(int i = 0; i<blues.Length;i++){
					blues[i].renderer.material.color = new Color(0,0,0,0);	
				}
			}
		}
	}

	/// <summary>
	/// This is the same as AdjustNoise, but the distance is vertical.
	/// </summary>
	void AdjustNoiseY(){
		
		enemyDistance = Mathf.Abs(Player.transform.position.y - Enemy.transform.position.y);
		
		float fadeCalc = enemyDistance/noiseDistanceC;
		float threshold = 1;
		if(fadeCalc < 1){
			
			noise.grainIntensityMin = noiseScale*(threshold - fadeCalc); // intensity of grain is proportional to player's distance from enemy
			noise.grainIntensityMax = noiseScale*(threshold - fadeCalc) + 0.5f; // subscript of max is to ensure noise remains even when the player is at the enemy's ypos
			noise.grainSize = noiseScale*(threshold - fadeCalc + 0.1f); // size of grain is proportional to player's distance from enemy
			noise.scratchIntensityMin = noiseScale*(threshold - fadeCalc); // intensity of scratch is proportional to player's distance from enemy
			noise.scratchIntensityMax = noiseScale*(threshold - fadeCalc) + 0.5f; // to ensure noise remains even when the player is at the enemy's ypos
			
			if(transparency){
				for(int i = 0; i<blues.Length;i++){
					blues[i].renderer.material.color = new Color(0,0,0,lateFade - fadeCalc);	
				}
			}
		}
		else {
			noise.grainIntensityMin = 0;
			noise.grainIntensityMax = 0;
			noise.grainSize = 0.1f;
			noise.scratchIntensityMin = 0;
			noise.scratchIntensityMax = 0;
			if(transparency){
				for(int i = 0; i<blues.Length;i++){
					blues[i].renderer.material.color = new Color(0,0,0,0);	
				}
			}
		}
	}
}
