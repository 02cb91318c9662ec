/*
 * Character built on Inventario with two options. Latir sends Latido with its position to every
 * object tagged inimigo within 7 units. Vodka sends a Vodka message to a touched jogador, then
 * drops that option, and receiving Vodka adds it back. The last touched object is forgotten 1.3 s
 * after any contact ends, enemy contact lowers hp, and OnGUI draws the portrait, the vodka icon
 * and an hp texture.
 */
using UnityEngine;

public class Cachorro : Inventario {
	private GameObject colidindo;
	public int hp=3;
	public int maxhp=3;

	public Texture retrato;
	public Texture vodka;
	public Texture latir;
	public Texture display;
	public Texture[] vidas;

	// Use this for initialization
	void Start () {
		adicionaOpcao("Latir");
		adicionaOpcao("Vodka");
		setInformative(this.gameObject);
		display=latir;
		
	}

	public override void Acao(){
		string s=getAtual();
		switch(s){
		case "Latir":
			GameObject[] gos=GameObject.FindGameObjectsWithTag("inimigo");
			for(int i=0;i<gos.Length;i++){
				if(Vector3.Distance(transform.position,gos[i].transform.position)<7f){			
					gos[i].SendMessage("Latido",transform.position);
				}
			}
			break;
		case "Vodka":
			if(colidindo!=null && colidindo.tag=="jogador"){
				colidindo.SendMessage("Vodka");
			}
			remove("Vodka");
			break;
		}
	}

	/// <summary>
	/// This method hides Inventario's OnCollisionEnter, so the base call is what keeps key pickup
	/// working.
	/// </summary>
	void OnCollisionEnter(Collision c){
		base.OnCollisionEnter(c);	
		colidindo=c.gameObject;
		if(colidindo.tag=="inimigo"){
			hp--;	
			if(hp<0){
				gameObject.SetActive(false);
			}
		}
	}

	void OnCollisionExit(Collision c){
		Invoke("Limpa",1.3f);
	}

	void OnGUI(){
		GUI.Label(new Rect(10,10,50,50),retrato);
		if(hasOpcao("Vodka")){
			GUI.Label(new Rect(19,55,30,19),vodka);
		}
		GUI.Label(new Rect(16,46,32,70),vidas[hp]);
	}

	private void Limpa(){
		colidindo=null;
	}
	
	private void Vodka(){
		adicionaOpcao("Vodka");
	}

	/// <summary>
	/// Target of the Inventario message sent when the option changes; it only swaps the display
	/// texture.
	/// </summary>
	private void Inventario(string s){
		if(s=="Vodka"){
			display=vodka;
		}else{
			display=latir;
		}
		Debug.Log(s);
	}
}
