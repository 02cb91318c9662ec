/*
 * Moves a projectile along its local z each frame and removes it after five seconds. On contact it
 * sends Hit(2) to objects tagged inimigo.
 */
using UnityEngine;

public class Bala : MonoBehaviour {
	public float velocidade;

	// Use this for initialization
	void Start () {
		Invoke("Destruir",5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0,0,velocidade*Time.deltaTime);	
	}

	void Destruir(){
		Destroy(gameObject);
	}

	void OnCollisionEnter(Collision c){
		Debug.Log("colidiu"+c.gameObject.tag);
		if(c.gameObject.tag=="inimigo"){
			Debug.Log("com o inimigo");
			c.gameObject.SendMessage("Hit",2);
		}else if(c.gameObject.tag!="jogador"){
			Destroy(gameObject);
		}
	}
}
