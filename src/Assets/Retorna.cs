/*
 * Draws a << button in the bottom-right corner that loads level 0.
 */
using UnityEngine;

public class Retorna : MonoBehaviour {

	
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width-30,Screen.height-30,30,30),"<<")){
			Application.LoadLevel(0);
		}	
	}
}
