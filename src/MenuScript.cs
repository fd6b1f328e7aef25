/*
 * Locks the cursor for play and draws centred overlay textures: controls for the first 10 seconds,
 * headphones until 13 seconds, and the end screen once EndGame is called.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	public Texture2D controls;
	public Texture2D headphones;
	
	
	float startTime;
	
	Rect pos;

	bool endGame = false;
	public Texture2D theEnd;
	// Use this for initialization
	void Start () {
		Screen.lockCursor = true;
		startTime = Time.time;
		
		// All three textures are drawn in this rect, sized and centred from the controls texture.
		pos = new Rect((Screen.width-controls.width)/2 , (Screen.height-controls.height)/2 , controls.width, controls.height);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Screen.lockCursor = false;
		}
		if(Input.GetMouseButtonDown(0)){
			Screen.lockCursor = true;
		}
	}
	
	public void EndGame(){
		endGame =true;
	}
	
	void OnGUI(){
		if(Time.time-startTime<10){
			GUI.DrawTexture(pos, controls);
		} else if(Time.time-startTime>10 && Time.time - startTime < 13){
			GUI.DrawTexture(pos, headphones);
		}
		if(endGame){
			GUI.DrawTexture(pos, theEnd);
		}
		
	}
}
