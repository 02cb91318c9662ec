/*
 * Base for characters whose actions are string options in pertences, with atual choosing the one
 * Acao runs. Update acts only while the sibling Movimentacao is ativo. An informe named Militar
 * cycles options with Z and acts with X, held down if continuo. Others run option 0 on Z and
 * option 1 on X. Keys picked up by collision are stored, and the current option is shown along the
 * screen bottom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class Inventario : MonoBehaviour{
	private ArrayList pertences=new ArrayList();
	private ArrayList chaves=new ArrayList();
	private Rect r;
	private int atual;
	private bool continuo;
	private GameObject informe;

	private void Awake(){
		r =new Rect(0,Screen.height-20,Screen.width,20);
	}

	public void Update(){
		if(!GetComponent<Movimentacao>().ativo){
			return;
		}
		if(informe!=null && informe.name=="Militar"){
			if(Input.GetKeyDown(KeyCode.Z)){
				// Wraps the selection, so with two options 1 becomes 0, then tells informe through
				// its Inventario message.
				atual=(atual+1)%pertences.Count;
				if(informe!=null){
					informe.SendMessage("Inventario",getAtual());
				}
			}
			if(informe!=null && informe.name=="Militar"){
				if(continuo && Input.GetKey(KeyCode.X)){
					if(GetComponent<Movimentacao>().ativo)
						Acao();
				}else if(!continuo && Input.GetKeyDown(KeyCode.X)){
					if(GetComponent<Movimentacao>().ativo)
						Acao();
				}
			}
		}else if(Input.GetKeyDown(KeyCode.Z)){
			atual=0;
			Acao();
		}else if(Input.GetKeyDown(KeyCode.X) && pertences.Count>1){
			atual=1;
			Acao();
		}
	}

	protected void setInformative(GameObject g){
		informe=g;
	}

	private void OnGUI(){
		if(GetComponent<Movimentacao>().ativo)
			GUI.Label(r,(string)pertences[atual]);
	}

	protected void adicionaOpcao(string o){
		pertences.Add(o);
	}

	protected string getAtual(){
		return (string)pertences[atual];
	}

	protected void setContinuo(bool continuo){
		this.continuo=continuo;
	}

	public void OnCollisionEnter(Collision c){
		if(c.gameObject.tag=="chave"){
			chaves.Add(c.gameObject);
			c.gameObject.SetActive(false);
			Debug.Log("chave");
		}
	}

	/// <summary>
	/// Compares stored key objects by reference with the given one.
	/// </summary>
	public bool temChave(GameObject chave){
		foreach(GameObject go in chaves){
			if(go==chave){
				return true;
			}
		}
		return false;
	}

	public abstract void Acao();

	public bool hasOpcao(object o){
		return pertences.Contains(o);
	}

	public void remove(string s){
		pertences.Remove(s);
		// Steps atual back when the removed entry was last, keeping it below Count while items
		// remain.
		if(atual>=pertences.Count && atual>0)
			atual--;
	}
}
