using UnityEngine;

public class SpawnSetterScript : MonoBehaviour {
	public GameObject player;
	public int spawnPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Player"){
			//set the player's light world spawn point
			PlayerScript pScript = player.GetComponent<PlayerScript>();
			// Later triggers overwrite earlier ones; the value must be a valid index into the
			// player's light spawns.
			pScript.setLightSpawnPoint(spawnPoint);
		}
	}
}
