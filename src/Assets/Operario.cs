/*
 * Character with Consertar and Pa options that act on the last touched object. Pa sends Pa to a
 * terra, and Consertar starts a repeating Conserto on a maquina. Leaving a maquina schedules Limpa
 * 3 s later, which forgets the contact, stops the machine and cancels repair. Enemy contact costs
 * one hp, and Vodka restores two thirds of maxHp, capped.
 */
using UnityEngine;

public class Operario : Inventario {
	private GameObject colidindo;
	private Maquina consertando;
	public int hp=3;
	public int maxHp=3;
	public Texture retrato;
	public Texture pa;
	public Texture solda;
	private Texture display;
	public Texture[] vidas;

	// Use this for initialization
	void Start () {
		adicionaOpcao("Consertar");
		adicionaOpcao("Pa");
		setInformative(gameObject);
		display=pa;
	}



	public override void Acao(){
		string s=getAtual();
		switch(s){
		case "Pa":
			Debug.Log("Açao da Pa");
			if(colidindo!=null && colidindo.tag=="terra"){
				colidindo.SendMessage("Pa");
			}
			break;
		case "Consertar":
			if(colidindo!=null && colidindo.tag=="maquina"){
				Debug.Log("Consertando");
				// After 1 s, Conserto runs every 0.07 s, so going from 0 to 100 takes about 1 + 7
				// = 8 s. It cancels itself once consertaUnidade reports completion.
				InvokeRepeating("Conserto",1f,0.07f);
				consertando=colidindo.GetComponent<Maquina>();
				consertando.Inicia();
			}
			break;
		}
	}

	void OnCollisionEnter(Collision c){
		base.OnCollisionEnter(c);
		colidindo=c.gameObject;
		if(c.gameObject.tag=="inimigo"){
			hp--;		
			if(hp<0){
				gameObject.SetActive(false);
			}
		}
	}

	void OnCollisionExit(Collision c){
		if(c.gameObject.tag=="maquina"){
			Invoke("Limpa",3f);
		}
	}

	void Limpa(){
		colidindo=null;
		if(consertando!=null){
			consertando.para();
		}
		CancelInvoke("Conserto");
	}

	void Conserto(){
		if(consertando.consertaUnidade()){
			CancelInvoke("Conserto");
		}
	}

	private void Vodka(){
		hp+=2*maxHp/3;
		if(hp>maxHp){
			hp=maxHp;
		}
	}

	private void Inventario(string s){
		if(s=="Pa"){
			display=pa;
		}else{
			display=solda;
		}
		Debug.Log(s);
	}

	void OnGUI(){
		GUI.Label(new Rect(10,130,50,50),retrato);
		GUI.Label(new Rect(19,175,30,19),display);
		GUI.Label(new Rect(16,166,32,70),vidas[hp]);
	}
}
