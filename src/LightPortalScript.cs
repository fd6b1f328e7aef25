/*
 * Ends the game in the light world: when the player enters, it swaps the grey world for the light
 * world, moves the player to lightSpawn, destroys the altars, shows the end screen, mutes
 * footsteps and recolours the background.
 */
using UnityEngine;

public class LightPortalScript : MonoBehaviour {
	
	public GameObject lightWorld;
	public GameObject greyWorld;
	public GameObject player;
	public Vector3 lightSpawn;
	public Color color;
	public GameObject altars;
	public GameObject menu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Player"){
			print("light");
			lightWorld.SetActive(true);
			greyWorld.SetActive(false);
			player.transform.position = lightSpawn;
			altars.GetComponent<AltarsScript>().DeleteAltars();
			
			menu.GetComponent<MenuScript>().EndGame();
			
			player.audio.enabled = false;
			Camera.main.backgroundColor = color;
		}
	}
}
