/*
 * Sends Vodka to a touching player, then destroys itself on any collision.
 */
using UnityEngine;

public class Vodka : MonoBehaviour {
	void OnCollisionEnter(Collision c){
		if(c.gameObject.tag=="jogador"){
			c.gameObject.SendMessage("Vodka");
		}
		Destroy(gameObject);
	}
}
