using UnityEngine;

public class DarkPortal : MonoBehaviour {
	public GameObject darkWorld;
	public GameObject greyWorld;
	public GameObject player;
	public GameObject darkVoice;
	public GameObject menu;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Matches the player only by object name, so renaming the player breaks this trigger.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Player"){
			//teleport the player into the area
			print("dark");
			// The blinder is turned on before the move so the teleport is hidden.
			player.GetComponent<PlayerScript>().enableBlinder();
			
			darkWorld.SetActive(true);
			greyWorld.SetActive(false);
			player.GetComponent<PlayerScript>().SpawnDark();
			
			darkVoice.GetComponent<DarkVoiceScript>().PlayFarewell();
			
			// The end screen is requested here and from the light portal, so either portal ends
			// the game.
			menu.GetComponent<MenuScript>().EndGame();
			// Footstep audio stays on only in the dark world.
			player.audio.enabled = true;
		}
	}
}
