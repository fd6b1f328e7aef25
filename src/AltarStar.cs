using UnityEngine;

public class AltarStar : MonoBehaviour {
	
	public GameObject player;
	PlayerScript pScript;
	
	public GameObject[] altarShards;
	/// <summary>
	/// The index of the next slot of altarShards to fill, from 0.
	/// </summary>
	public int shardsCollected = 0;
	public bool isLight;
	public GameObject completedStar;
	public GameObject altars;
	AltarsScript aScript;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnMouseOver(){
		
		//on mouse click
		if(Input.GetMouseButtonDown(0)) 
		{
			
			//get the script that has the amount of shards
			pScript = player.GetComponent<PlayerScript>();
			//If the player is dark or light and there is a shard to place
			if(pScript.getShardCount(isLight)>0 && shardsCollected < altarShards.Length){
				
				//Find the shard and place 
				AltarShard a = altarShards[shardsCollected].GetComponent<AltarShard>();
				// The shard is placed before the count moves so it uses the slot at the current
				// index.
				a.PlaceShard();
				//increment the number of shards collected
				shardsCollected++;
				//remove the shard from the player's shard count
				pScript.removeShard(isLight);
				
				//if we have full shards, then we have completed the star
				if(shardsCollected == altarShards.Length){
					Invoke("OnCompleteStar",1.0f);
				}
			}
			
		}
	}
	
	void OnCompleteStar(){
		//Hide the clickable star and shards and show the completed star
		foreach (GameObject g in altarShards){
			g.renderer.enabled = false;
		}
		
		// Hides this clickable star itself, which stops it being seen as the click target while
		// the completed star shows.
		renderer.enabled = false;
		completedStar.renderer.enabled = true;
		
		//Tell the altars script this star has been completed to count 
		//How many stars have been completed
		aScript = altars.GetComponent<AltarsScript>();
		// The altars count completions, so each call here moves the whole game toward the grey
		// world.
		aScript.addStar();
	}
}
