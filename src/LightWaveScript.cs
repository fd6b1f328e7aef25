/*
 * Touching the light wave returns the player to the light world, hides the blinder, mutes
 * footsteps and restarts the dark wave's timer, matching DarkWaveScript in reverse.
 */
using UnityEngine;

public class LightWaveScript : MonoBehaviour {
	public GameObject player;
	public GameObject lightWorld;
	public GameObject darkWorld;
	float startTime;
	public float firstWaveDelayTime;
	public float waveDelayTime;
	bool firstWave = true;
	Animator animator;
	public GameObject darkWave;
	public GameObject darkVoice;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Unlike the dark wave, StartWave has no shard check, so once started it repeats whenever
		// waveDelayTime passes since the last ResetStartTime.
		if(!firstWave && Time.time - startTime > waveDelayTime) StartWave();
	}
	
	public void StartWave(){
		animator.Play("LightWave");
		
		firstWave = false;
	}
	
	public void ResetStartTime(){
		startTime = Time.time;
	}
	
	
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Player"){
			//teleport the player to the light world
			PlayerScript pScript = player.GetComponent<PlayerScript>();
			firstWave = false;
			pScript.disableBlinder();
			lightWorld.SetActive(true);
			darkWave.GetComponent<DarkWaveScript>().ResetStartTime();
			animator.Play("idleWave");
			Invoke("DeactivateDarkWorld", .1f);
			// SpawnLight uses the spawn index last set by a SpawnSetterScript trigger.
			pScript.SpawnLight();
			player.audio.enabled = false;
			print("waved");
		}
	}
	
	void DeactivateDarkWorld(){
		darkWorld.SetActive(false);
	}
}
