using UnityEngine;

public class ShardScript : MonoBehaviour {
	
	public GameObject player;
	Vector3 playerLocation;
	public bool isLight;
	PlayerScript pScript;
	public GameObject darkVoice;
	public float pickupDistance;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	//When the mouse is hovering over this gameObject
	void OnMouseOver(){
		
		//on mouse click
		if(Input.GetMouseButtonDown(0)) 
		{
			playerLocation = player.transform.position;
			float distance = Vector3.Distance(playerLocation, transform.position);
			print(distance);
			//if the distance between the object and player is less than the pickup distance
			if(Mathf.Abs(distance) < pickupDistance){
				// Aims the tween just off from where the player stood at the click.
				playerLocation.z -=1f;
				playerLocation.y +=0.5f;
				print ("clicked "+ name);
				//pickup the shard
				pickup();
			}
		}
		
	}
	
	//Lerping
	public void pickup(){
		
		//Animation stuff
		iTween.MoveTo(gameObject, 
		              iTween.Hash("position",playerLocation,
		            		  		"time",0.75f,
		              				"easetype", "easeOutCubic",
		              				"oncomplete", "onCollected"));
		
		
	}
	
	//Do stuff after the gameObject has reached the player
	void onCollected(){
		pScript = player.GetComponent<PlayerScript>();
		pScript.addShard(isLight);
		if(isLight) {
			darkVoice.GetComponent<DarkVoiceScript>().PlayGetShard();
		}
		// Destroyed after counting so the shard can't be picked up twice.
		Destroy(gameObject);
	}
}
