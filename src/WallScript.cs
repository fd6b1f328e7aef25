using UnityEngine;

public class WallScript : MonoBehaviour {
	public GameObject darkVoice;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Player"){
			audio.Play();
			// Plays the wall's own sound and also a narrated line.
			darkVoice.GetComponent<DarkVoiceScript>().PlayHitWall();
		}
	}
}
