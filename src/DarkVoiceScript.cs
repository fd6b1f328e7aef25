/*
 * Plays the dark world's narration: an intro on the first frame with timed follow-ups, a return
 * line on the second world entry, and one line per collected light shard, the third of which
 * starts the light wave.
 */
using UnityEngine;

public class DarkVoiceScript : MonoBehaviour {
	bool firstDark;
	float startTime;
	float previousTime;
	public GameObject player;
	PlayerScript pScript;
	public AudioClip introClip;
	public AudioClip movingTrueClip;
	public AudioClip movingFalseClip;
	public AudioClip helpClip;
	public AudioClip hitWallClip;
	public AudioClip distanceClip;
	public AudioClip shard1Clip;
	public AudioClip shard2Clip;
	public AudioClip shard3Clip;
	public AudioClip returnClip;
	public AudioClip farewellClip;
	public AudioClip movingNewClip;
	public float closeThreshold;
	Vector3 playerLocation;
	bool hitWall;
	public int shardsCollected = 0;
	int timesEntered;
	public GameObject lightWave;
	// Use this for initialization
	
	void Start () {
		firstDark = true;
		startTime = Time.time;
		previousTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs on the first Update only, so the moving and help clips play 10 s and 15 s after the
		// intro.
		if(firstDark){
			PlayIntro();
			Invoke("PlayMoving", 10f);
			Invoke("PlayHelp", 15f);
			firstDark = false;
		}
		// Samples the player position every frame from 2 to 3 seconds after Start, keeping the
		// last sample.
		if (Time.time - startTime > 2 && Time.time -startTime < 3){
			playerLocation = player.transform.position;
		}
		

		
	}

	public void EnteringWorld(){
		timesEntered++;
		// Only the second entry plays the return clip; later entries play nothing.
		if(timesEntered == 2) PlayReturn();
	}

	void PlayIntro(){
		audio.Stop();
		audio.PlayOneShot(introClip);
	}
	void PlayMoving(){
		audio.Stop();
		audio.PlayOneShot(movingNewClip);
	}
	void PlayHelp(){
		audio.Stop();
		audio.PlayOneShot(helpClip);
	}
	public void PlayHitWall(){
		if(hitWallClip){
			audio.PlayOneShot(hitWallClip);
		}
		hitWall = true;
	}
	void PlayDistance(){
		float distance = 0f;
		if(distance<closeThreshold){
			audio.PlayOneShot(distanceClip);
		}
	}
	public void PlayGetShard(){
		audio.Stop();
		// Each branch plays the clip for the current count before incrementing, so calls one to
		// three play shard1 to shard3 and later calls only stop the audio; DarkWaveScript stops
		// its waves once this reaches 3.
		if(shardsCollected == 0){
			audio.PlayOneShot(shard1Clip);
			shardsCollected++;
		} else if (shardsCollected == 1){
			audio.PlayOneShot(shard2Clip);
			shardsCollected++;
		} else if (shardsCollected == 2){
			audio.PlayOneShot(shard3Clip);
			shardsCollected++;
			lightWave.GetComponent<LightWaveScript>().StartWave();
		}
	}
	void PlayReturn(){
		audio.Stop();
		audio.PlayOneShot(returnClip);
	}
	public void PlayFarewell(){
		audio.Stop();
		audio.PlayOneShot(farewellClip);
	}
}
