/*
 * Holds the player's shard counts and spawn points used by the world-switching scripts, and plays
 * the footstep loop while the audio source is enabled.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public GameObject blinder;
	public int lightShards;
	public int darkShards;
	public Vector3 darkWorldSpawn;
	public Vector3[] lightWorldSpawns;
	public int lightSpawnPoint = 0;
	public Vector3 greyWorldSpawn;
	public Vector3 greyWorldRotation;
	bool walking;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(audio.enabled){
			CharacterController controller = GetComponent<CharacterController>();
			
			if(controller.isGrounded){
				// Footsteps start once when speed exceeds 4 and stop at 4 or below; the walking
				// flag keeps Play from restarting the clip each frame.
				if(controller.velocity.magnitude >4){
					if(!walking){
						audio.Play();
						print("play");
						walking = true;
					}
				} else if (controller.isGrounded){
					if(controller.velocity.magnitude <= 4){
						walking = false;
						audio.Stop();
						print("stop");
					}
				}
			}
		}
	}
	
	public void SpawnDark(){
		transform.position = darkWorldSpawn;
	}
	
	public void SpawnLight(){
		// lightSpawnPoint must be a valid index into lightWorldSpawns.
		transform.position = lightWorldSpawns[lightSpawnPoint];
	}
	
	public void SpawnGrey(){
		transform.position = greyWorldSpawn;
		// Quaternion.EulerAngles reads the vector as radians, not degrees.
		transform.rotation = Quaternion.EulerAngles(greyWorldRotation);
	}
	
	public void setLightSpawnPoint(int x){
		lightSpawnPoint = x;
	}
	
	public void enableBlinder(){
		blinder.renderer.enabled = true;
	}
	public void disableBlinder(){
		blinder.renderer.enabled = false;
	}
	public void addShard(bool isLight){
		if(isLight){
			lightShards++;
		} else {
			darkShards++;
		}
	}
	/// <summary>
	/// No floor here; AltarStar checks that getShardCount is above zero before calling.
	/// </summary>
	public void removeShard(bool isLight){
		if(isLight){
			lightShards--;
		} else {
			darkShards--;
		}
	}
	public int getShardCount(bool isLight){
		if(isLight){
			return lightShards;
		} else {
			return darkShards;
		}
	}
}
