using UnityEngine;

public class SorteiaLado : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Picks one of four quarter turns: 0, 90, 180 or 270 degrees.
		transform.Rotate(0,0,Random.Range(0,4)*90);
	}
}
