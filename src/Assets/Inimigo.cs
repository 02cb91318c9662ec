/*
 * Wanders in one of four directions, rerolled after a whole number of seconds from 3 to 6, and
 * turns around on hitting a wall. A bark (Latido) or, when furioso, the nearest player within 10
 * units sets destino. A nonzero destino makes it head toward that point instead of wandering. Hit
 * subtracts damage and destroys it once vida drops below zero.
 */
using UnityEngine;

public class Inimigo : MonoBehaviour {
	public int vida;
	public Vector3 destino;
	public Direcao direcao;
	public Sprite[] sprites;
	public bool furioso;
	private float velocidade=3f;

	// Use this for initialization
	void Start () {
		// Integer division: Random.Range(0,40) gives 0–39, /10 gives 0–3, and +3 gives 3–6.
		Invoke("mudaDirecao",Random.Range(0,40)/10+3);
	}
	
	void Hit(int n){
		vida-=n;
		if(vida<0){
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		if(furioso){
			GameObject[] gos=GameObject.FindGameObjectsWithTag("jogador");
			int alvo=0;
			// Starts from gos[0] and keeps the closest; distances 12, 5 and 8 pick index 1 with
			// min 5.
			float min=Vector3.Distance(transform.position,gos[0].transform.position);
			for (int i = 0; i < gos.Length; i++) {
				if(Vector3.Distance(transform.position,gos[i].transform.position)<min){
					alvo=i;
					min=Vector3.Distance(transform.position,gos[i].transform.position);
				}
			}
			destino=gos[alvo].transform.position;
			// Beyond 10 units the chase is dropped by zeroing destino, which returns it to
			// wandering.
			if(min>10f){
				destino=Vector3.zero;
			}
		}
		// Vector3.zero means no target. The step scales with the x/z gap, so it slows as it closes
		// in.
		if(destino!=Vector3.zero){
			float x=destino.x-transform.position.x;
			float z=destino.z-transform.position.z;
			transform.Translate(x*Time.deltaTime,0f,z*Time.deltaTime);
		}else if(direcao==Direcao.CIMA){
			transform.Translate(0,0,velocidade*Time.deltaTime);
		}else if(direcao==Direcao.BAIXO){
			transform.Translate(0,0,velocidade*-Time.deltaTime);
		}else if(direcao==Direcao.ESQUERDA){
			transform.Translate(velocidade*-Time.deltaTime,0,0);
		}else if(direcao==Direcao.DIREITA){
			transform.Translate(velocidade*Time.deltaTime,0,0);
		}
		
	}

	void Latido(Vector3 posicao){
		destino=posicao;
	}

	void mudaDirecao(){
		// Integer Random.Range(0,4) yields 0–3, one per Direcao value, which also indexes sprites.
		direcao=(Direcao)Random.Range(0,4);
		GetComponentInChildren<SpriteRenderer>().sprite=sprites[(int)direcao];
		Invoke("mudaDirecao",Random.Range(0,40)/10+3);		
		GetComponentInChildren<Animator>().SetInteger("direcao",(int)direcao);
	}

	void mudaDirecao(Direcao d){
		direcao=d;
		GetComponentInChildren<SpriteRenderer>().sprite=sprites[(int)d];
		GetComponentInChildren<Animator>().SetInteger("direcao",(int)d);
	}
	
	void OnCollisionEnter(Collision c){
		if(c.gameObject.tag=="parede"){
			// Adding 2 mod 4 gives the opposite direction in Direcao order: CIMA(0)↔BAIXO(2) and
			// ESQUERDA(1)↔DIREITA(3).
			mudaDirecao((Direcao)(((int)direcao+2)%4));
		}
	}
}
