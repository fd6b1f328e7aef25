using UnityEngine;

public class AltarShard : MonoBehaviour {
	
	public GameObject player;
	public Vector3 placedLocation;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//Lerping
	public void PlaceShard(){
		
		// Starts the shard at the player so the tween visibly carries it from the player to its
		// slot on the altar.
		transform.position = player.transform.position;
		gameObject.renderer.enabled = true;
		
		//Animation stuff
		iTween.MoveTo(gameObject, iTween.Hash("position",placedLocation,"time",1f, "islocal", true));
		
		
	}
}
