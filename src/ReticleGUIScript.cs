using UnityEngine;

public class ReticleGUIScript : MonoBehaviour {
	public Texture2D reticle;
	Rect position;
	// Use this for initialization
	void Start () {
		// Centred once at start; a later change in screen size does not move it.
		position = new Rect((Screen.width-reticle.width)/2, (Screen.height-reticle.height)/2,  reticle.width, reticle.height);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		GUI.DrawTexture(position, reticle);
	}
}
