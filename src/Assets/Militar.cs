/*
 * Character with Fuzil and Escudo options, set continuous so holding X keeps firing. Fuzil spawns
 * a bullet at most once per cooldown, aimed from the Militar object's facing. Escudo pins the
 * facing that Movimentacao uses while the shield is up, and switching back to Fuzil drops the
 * shield. Enemy contact costs one hp, and Vodka restores two thirds of maxHp, capped.
 */
using UnityEngine;

public class Militar : Inventario {
	private float ultimoTiro;
	public float cooldown;
	public Transform spawnpoint;
	public GameObject bullet;
	public int hp=3;
	public int maxHp=3;
	public bool escudoAtivo;
	public Direcao direcaoEscudo;
	public Texture retrato;
	public Texture fuzil;
	public Texture escudo;
	private Texture display;
	public Texture[] vidas;

	void Start(){
		adicionaOpcao("Fuzil");
		adicionaOpcao("Escudo");
		ultimoTiro=Time.time;
		setContinuo(true);
		setInformative(gameObject);
		display=fuzil;
	}

	public override void Acao(){
		string s=getAtual();
		switch(s){
		case "Fuzil":
			if(ultimoTiro+cooldown<Time.time){
				ultimoTiro=Time.time;
				Direcao d=GameObject.Find("Militar").GetComponent<Movimentacao>().direcaoPersonagem;
				// Left and right are swapped before the yaw of d*90 degrees, so DIREITA(3) becomes
				// ESQUERDA(1), giving 90.
				if(d==Direcao.DIREITA){
					d=Direcao.ESQUERDA;
				}else if(d==Direcao.ESQUERDA){
					d=Direcao.DIREITA;
				}
				Debug.LogWarning(d.ToString());	
				Instantiate(bullet,spawnpoint.position,Quaternion.Euler(0,((int)d)*90,0));
				audio.Play();
			}
			
			break;
		case "Escudo":
			if(!escudoAtivo){
				escudoAtivo=true;
				direcaoEscudo=GetComponent<Movimentacao>().direcaoPersonagem;
			}
			break;
		}
		
		
		
	}

	void OnCollisionEnter(Collision c){
		base.OnCollisionEnter(c);
		if(c.gameObject.tag=="inimigo"){
			hp--;		
			if(hp<0){
				gameObject.SetActive(false);
			}
		}
	}

	private void Vodka(){
		// Integer math: with maxHp 3, 2*3/3 adds 2.
		hp+=2*maxHp/3;
		if(hp>maxHp){
			hp=maxHp;
		}
	}

	private void Inventario(string s){
		if(s=="Fuzil"){
			display=fuzil;
			escudoAtivo=false;
		}else{
			display=escudo;
		}
		Debug.Log(s);
	}

	void OnGUI(){
		GUI.Label(new Rect(10,70,50,50),retrato);
		GUI.Label(new Rect(19,115,30,19),display);
		GUI.Label(new Rect(16,106,32,70),vidas[hp]);
	}
}
