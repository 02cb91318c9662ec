/*
 * Main menu with three centred buttons. New Game loads level 1, Credits loads level 3, and Exit
 * quits, each also setting and playing the confirm or cancel clip.
 */
using UnityEngine;

public class MenuJogo : MonoBehaviour {
	public GUISkin skin;
	public AudioClip confirma;
	public AudioClip cancela;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		GUI.skin=skin;
		// Each button is 200 wide, offset 100 left of centre, and stacked 50 pixels below the
		// previous one.
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+60,200,40),"New Game")){
			Application.LoadLevel(1);
			audio.clip=confirma;
			audio.Play();
		}
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+110,200,40),"Credits")){
			Debug.Log("Creditos");
			Application.LoadLevel(3);
			audio.clip=confirma;
			audio.Play();
		}
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+160,200,40),"Exit")){
			Application.Quit();
			audio.clip=cancela;
			audio.Play();
		}
	  
	}
}
