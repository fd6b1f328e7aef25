/*
 * Counts completed altar stars and, on the second, runs a timed finale: both stars fly together,
 * the grey world appears with the player moved into it, and the light world is switched off.
 */
using UnityEngine;

public class AltarsScript : MonoBehaviour {
	int completedStars;
	public GameObject lightStar;
	public GameObject darkStar;
	public GameObject collisionPoint;
	public Color col;
	public GameObject greyWorld;
	public GameObject lightWorld;
	public GameObject player;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DeleteAltars(){
		Destroy(gameObject);
	}
	
	public void addStar(){
		completedStars++;
		
		// Only the exact count 2 schedules the finale; CombineStars' 1.5 s move starts at 2 s and
		// ends at 3.5 s, when the grey world appears.
		if(completedStars==2){
			Invoke("CombineStars", 2.0f);
			Invoke("CreateGreyWorld", 3.5f);
			Invoke("DisableLightWorld", 3.6f);
		}
	}
	
	void CombineStars(){
		iTween.MoveTo(lightStar,
		              iTween.Hash("position",collisionPoint.transform.position,"time",1.5f,"easetype", "easeOutCubic")
		              );
		iTween.MoveTo(darkStar,
		              iTween.Hash("position",collisionPoint.transform.position,"time",1.5f,"easetype", "easeOutCubic")
		              );
	}
	
	void CreateGreyWorld(){
		greyWorld.SetActive(true);
		Camera.main.backgroundColor = col;
		player.GetComponent<PlayerScript>().SpawnGrey();
	}
	
	void DisableLightWorld(){
		lightWorld.SetActive(false);
	}
}
