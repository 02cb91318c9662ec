/*
 * Each frame has a 10 in 4000 chance, 0.25%, to play a random clip from au.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SomEsporadico : MonoBehaviour {
	public AudioClip[] au;

	void Update () {
		if(Random.Range(0,4000)<10){
			GetComponent<AudioSource>().clip=au[Random.Range(0,au.Length)];
			GetComponent<AudioSource>().Play();
		}
	}
}
