using UnityEngine;

public class Terra : MonoBehaviour {
	void Hit(int n){
		return;
	}
	
	private void Pa(){
		Destroy(gameObject);
	}
}
