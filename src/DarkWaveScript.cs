/*
 * Plays the dark wave animation and, when the player touches the wave, moves them into the dark
 * world and restarts the light wave's timer so the two waves alternate.
 */
using UnityEngine;

public class DarkWaveScript : MonoBehaviour {
	public GameObject player;
	public GameObject lightWorld;
	public GameObject darkWorld;
	float startTime;
	public float firstWaveDelayTime;
	public float waveDelayTime;
	bool firstWave = true;
	Animator animator;
	public GameObject lightWave;
	public GameObject darkVoice;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Once any wave has started, StartWave is called each frame after more than waveDelayTime
		// seconds have passed since startTime was last reset.
		if(!firstWave && Time.time - startTime > waveDelayTime) StartWave();
	}
	
	public void StartWave(){
		if(darkVoice.GetComponent<DarkVoiceScript>().shardsCollected !=3){
			animator.Play("DarkWave");
			firstWave = false;
		}
		
	}
	
	public void ResetStartTime(){
		startTime = Time.time;
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Player"){
			//teleport the player to the dark world
			PlayerScript pScript = player.GetComponent<PlayerScript>();
			pScript.enableBlinder();
			firstWave = false;
			darkWorld.SetActive(true);
			lightWave.GetComponent<LightWaveScript>().ResetStartTime();
			darkVoice.GetComponent<DarkVoiceScript>().EnteringWorld();
			animator.Play("idleWave");
			// The 0.1 s delay leaves both worlds active for a moment while the player is moved.
			Invoke("DeactivateLightWorld", .1f);
			pScript.SpawnDark();
			player.audio.enabled = true;
			print("waved");
		}
	}
	
	void DeactivateLightWorld(){
		lightWorld.SetActive(false);
	}
}
