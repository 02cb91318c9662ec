/*
 * Moves the active character along local axes with the arrow keys, one key at a time with Up
 * first, and tracks its facing for the animator. Ativa and Desativa switch both input and the
 * camera that Awake takes as child 0. Touching a buraco turns the collider off for one second.
 */
using UnityEngine;

/// <summary>
/// The numeric order matters: values index sprites, set the animator's direcao, and give bullet yaw
/// in multiples of 90.
/// </summary>
public enum Direcao{
	CIMA,ESQUERDA,BAIXO,DIREITA
}

public class Movimentacao : MonoBehaviour {
	public float velocidade;
	public GameObject camera_;
	public bool ativo;
	public Direcao direcaoPersonagem;
	public Sprite[] sprites;


	void Awake(){
		camera_=transform.GetChild(0).gameObject;
	}

	// Update is called once per frame
	void Update () {
		if(!ativo){
			return;
		}
		if(Input.GetKey(KeyCode.UpArrow)){
			transform.Translate(0,0,velocidade*Time.deltaTime);
		}else if(Input.GetKey(KeyCode.DownArrow)){
			transform.Translate(0,0,velocidade*-Time.deltaTime);
		}else if(Input.GetKey(KeyCode.LeftArrow)){
			transform.Translate(velocidade*-Time.deltaTime,0,0);
		}else if(Input.GetKey(KeyCode.RightArrow)){
			transform.Translate(velocidade*Time.deltaTime,0,0);
		}

		Militar m=GetComponent<Militar>();
		Direcao anterior=direcaoPersonagem;
		// While Militar's shield is up, facing stays at direcaoEscudo, so moving does not turn the
		// character.
		if(m==null || !m.escudoAtivo){
			if(Input.GetKey(KeyCode.UpArrow)){
				direcaoPersonagem=Direcao.CIMA;
			}else if(Input.GetKey(KeyCode.DownArrow)){
				direcaoPersonagem=Direcao.BAIXO;
			}else if(Input.GetKey(KeyCode.LeftArrow)){
				direcaoPersonagem=Direcao.ESQUERDA;
			}else if(Input.GetKey(KeyCode.RightArrow)){
				direcaoPersonagem=Direcao.DIREITA;
			}	
		}else{
			direcaoPersonagem=m.direcaoEscudo;
		}
		// The animator is set only when the facing actually changed this frame.
		if(anterior!=direcaoPersonagem){
			GetComponentInChildren<Animator>().SetInteger("direcao",(int)direcaoPersonagem);			
		}
	}

	public void Desativa(){
		ativo=false;
		camera_.SetActive(false);
	}

	public void Ativa(){
		ativo=true;
		camera_.SetActive(true);
	}

	void OnCollisionEnter(Collision c){
		if(c.gameObject.tag=="buraco"){
			collider.enabled=false;
			Invoke("Reativa",1f);
		}
	}

	void Reativa(){
		collider.enabled=true;
	}
}
