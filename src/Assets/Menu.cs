using UnityEngine;

public class Menu : MonoBehaviour {
	private bool pause;

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			pause=!pause;
		}
		int aux;
		if(pause){
			aux=0;
		}else{
			aux=1;
		}
		Time.timeScale=aux;
	}

	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width-40,0,40,40),"||")){
			pause=!pause;
		}
		if(GUI.Button(new Rect(Screen.width-80,0,40,40),"(*")){
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
