/*
 * Door that opens once any player found at Start comes within 7 units and its type condition
 * holds: always for NORMAL, holding the ativacao key for COM_CHAVE, or the ativacao machine at 100
 * for COM_BOTAO.
 */
using UnityEngine;

public enum TipoPorta{
	NORMAL,COM_CHAVE,COM_BOTAO
}

public class Porta : MonoBehaviour {
	public TipoPorta tipo;
	public GameObject ativacao;
	public GameObject[] jogadores;
	public bool aberta;
	

	// Use this for initialization
	void Start () {
		jogadores=GameObject.FindGameObjectsWithTag("jogador");
	}

	/// <summary>
	/// The trigger and the sound fire only on the first opening.
	/// </summary>
	void AbrePorta(){
		if(!aberta){
			GetComponent<Animator>().SetTrigger("AbrePorta");
			audio.Play();
		}
		aberta=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(aberta){
			return;
		}
		for(int i=0;i<jogadores.Length;i++){
			if(Vector3.Distance(jogadores[i].transform.position,transform.position)<7f){
				if(tipo==TipoPorta.NORMAL){
					AbrePorta();
				}
				if(tipo==TipoPorta.COM_CHAVE && jogadores[i].GetComponent<Inventario>().temChave(ativacao)){
					AbrePorta();
				}				
				if(tipo==TipoPorta.COM_BOTAO && ativacao.GetComponent<Maquina>().pctCompleto>=100){
					AbrePorta();
				}
			}
		}
	}
}
