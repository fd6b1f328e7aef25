using UnityEngine;

public class StartWaveTriggerScript : MonoBehaviour {
	public GameObject darkWave;
	public GameObject player;
	Vector3 playerLocation;
	public float pickupDistance;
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
			playerLocation = player.transform.position;
			float distance = Vector3.Distance(playerLocation, transform.position);
			// Only starts the wave when the player is within pickupDistance of this object.
			if(Mathf.Abs(distance) < pickupDistance){
				darkWave.GetComponent<DarkWaveScript>().StartWave();
			}
		}
		
	}
}
