/*
 * Removed by a Pa message, while Hit messages have no effect.
 */
using UnityEngine;

public class Terra : MonoBehaviour {
	void Hit(int n){
	}
	
	private void Pa(){
		Destroy(gameObject);
	}
}
