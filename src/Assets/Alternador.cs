/*
 * Cycles control among the first three children: Start leaves only child 0 active, and each C
 * press deactivates the current character, then activates the next, wrapping back to 0.
 */
using UnityEngine;

public class Alternador : MonoBehaviour {
	public int i;
	public GameObject[] personagens=new GameObject[3];
	
	void Start(){
		for(int a=0;a<3;a++){
			personagens[a]=transform.GetChild(a).gameObject;
			if(a==0){
				continue;
			}
			personagens[a].GetComponent<Movimentacao>().Desativa();
		}	
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.C)){
			personagens[i].SendMessage("Desativa");
			i=(i+1)%personagens.Length;
			personagens[i].SendMessage("Ativa");
		}
	}
}
