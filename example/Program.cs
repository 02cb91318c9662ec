/*
 * Runs the game's scenes from console commands. Main builds the level given as the first argument,
 * or 0 when there is none. Run then turns each input line into held keys or a button click plus a
 * frame count, advances Scene.Frame that many times, and rebuilds through Build when a frame asks
 * for a level load. After each line, Main prints the strings drawn by GUI calls and the name, x, z
 * and Text of each active object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	static void Main(string[] args){
		string line;
		if(!Build(args.Length>0 ? int.Parse(args[0]) : 0)){
			return;
		}
		// Stops at end of input, when a requested level cannot be built, or after
		// Application.Quit; the output of the line that quits is not printed.
		while((line=Console.ReadLine())!=null && Run(line) && !Application.quit){
			foreach(string d in GUI.drawn){
				Console.WriteLine(d);
			}
			foreach(GameObject g in Scene.objects.Where(g=>g.activeInHierarchy)){
				Console.WriteLine($"{g.name} {g.transform.position.x:0.##} {g.transform.position.z:0.##} {g.GetComponent<Text>()?.text}");
			}
		}
	}

	public static bool Run(string line){
		List<string> w=line.Split(' ',StringSplitOptions.RemoveEmptyEntries).ToList();
		int n=1;
		// A click line sets GUI.click to everything after "click ", spaces included, so "click New
		// Game" matches the button labelled New Game; it holds no keys and runs one frame.
		if(line.StartsWith("click ")){
			GUI.click=line.Substring(6);
			w.Clear();
		}else if(w.Count>0 && int.TryParse(w[^1],out n)){
			w.RemoveAt(w.Count-1);
		}else{
			n=1;
		}
		// Drops one "wait", so "wait 45" runs 45 frames with nothing held; any other word must
		// name a KeyCode, or Enum.Parse throws.
		w.Remove("wait");
		// Keys read as newly pressed only in the first of the n frames, because Scene.Frame
		// empties Input.down and GUI.click after each frame.
		Input.Hold(w.Select(Enum.Parse<KeyCode>).ToArray());
		for(int i=0;i<n;i++){
			// A true Frame means a script asked for a level load and the scene was emptied; Build
			// refills it, and for an unknown level Run returns false without running the remaining
			// frames.
			if(Scene.Frame() && !Build(Application.loadedLevel)){
				return false;
			}
		}
		Input.Hold();
		return true;
	}

	public static bool Build(int level){
		Scene.Clear();
		Application.loadedLevel=level;
		if(level==0){
			GameObject g=Add("MenuJogo",0,0);
			g.AddComponent<AudioSource>();
			MenuJogo m=g.AddComponent<MenuJogo>();
			m.skin=new GUISkin();
			m.confirma=Art<AudioClip>("confirma");
			m.cancela=Art<AudioClip>("cancela");
		}else if(level==1){
			Laboratory();
		}else if(level==2){
			GameObject g=Add("Historia",0,0);
			g.AddComponent<Text>();
			g.AddComponent<Historia>().source=Sound(g,"pagina");
		}else if(level==3){
			Add("Creditos",0,0).AddComponent<Retorna>();
		}
		return level>=0 && level<=3;
	}

	static void Laboratory(){
		Transform grupo=Add("Alternador",0,0).AddComponent<Alternador>().transform;
		Militar m=Character<Militar>("Militar",0,grupo);
		m.GetComponent<Movimentacao>().ativo=true;
		m.retrato=Art<Texture>("militar");
		m.fuzil=Art<Texture>("fuzil");
		m.escudo=Art<Texture>("escudo");
		m.vidas=Arts<Texture>("vidas",4);
		m.cooldown=0.5f;
		m.spawnpoint=Add("Spawn",0,0,m.transform).transform;
		// The bullet template stays inactive, so frames and collisions skip it; copies made by
		// Object.Instantiate start active.
		m.bullet=Solid("Bala",0,0,"Untagged",0.1f);
		m.bullet.AddComponent<Bala>().velocidade=10;
		m.bullet.SetActive(false);
		Sound(m.gameObject,"tiro");
		Operario o=Character<Operario>("Operario",2,grupo);
		o.retrato=Art<Texture>("operario");
		o.pa=Art<Texture>("pa");
		o.solda=Art<Texture>("solda");
		o.vidas=Arts<Texture>("vidas",4);
		Cachorro c=Character<Cachorro>("Cachorro",4,grupo);
		c.retrato=Art<Texture>("cachorro");
		c.vodka=Art<Texture>("vodka");
		c.latir=Art<Texture>("latir");
		c.vidas=Arts<Texture>("vidas",4);
		Add("Menu",0,0).AddComponent<Menu>();
		Enemy("Inimigo",12,-12,false);
		Enemy("Furioso",14,8,true);
		Solid("Parede",12,-8,"parede");
		Solid("Terra",-2,3,"terra").AddComponent<Terra>();
		GameObject maquina=Solid("Maquina",2,3,"maquina");
		Sound(maquina,"maquina");
		maquina.AddComponent<Maquina>();
		Door("Porta",-2,12,TipoPorta.NORMAL,null);
		Door("PortaChave",-12,-8,TipoPorta.COM_CHAVE,Solid("Chave",-4,-2,"chave"));
		Door("PortaBotao",8,10,TipoPorta.COM_BOTAO,maquina);
		Solid("Vodka",7,-2).AddComponent<Vodka>();
		Solid("Buraco",-4,-6,"buraco");
		Solid("Escada",2,-12,"Untagged",3).AddComponent<Escada>();
		Add("Piso",0,0).AddComponent<SorteiaLado>();
		GameObject som=Add("Som",0,0);
		som.AddComponent<AudioSource>();
		som.AddComponent<SomEsporadico>().au=Arts<AudioClip>("ambiente",3);
	}

	static T Character<T>(string name, float x, Transform grupo) where T : Inventario, new(){
		GameObject g=Solid(name,x,-2,"jogador");
		g.transform.SetParent(grupo);
		g.AddComponent<Animator>();
		Add("Camera",0,0,g.transform);
		g.AddComponent<Movimentacao>().velocidade=3;
		return g.AddComponent<T>();
	}

	static void Enemy(string name, float x, float z, bool furioso){
		GameObject g=Solid(name,x,z,"inimigo");
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Animator>();
		Inimigo i=g.AddComponent<Inimigo>();
		i.vida=3;
		i.furioso=furioso;
		i.sprites=Arts<Sprite>("inimigo",4);
	}

	static void Door(string name, float x, float z, TipoPorta tipo, GameObject ativacao){
		GameObject g=Add(name,x,z);
		g.AddComponent<Animator>();
		Sound(g,"porta");
		Porta p=g.AddComponent<Porta>();
		p.tipo=tipo;
		p.ativacao=ativacao;
	}

	static GameObject Add(string name, float x, float z, Transform parent=null){
		GameObject g=new GameObject(name);
		if(parent!=null){
			g.transform.SetParent(parent);
		}
		g.transform.localPosition=new Vector3(x,0,z);
		return g;
	}

	static GameObject Solid(string name, float x, float z, string tag="Untagged", float radius=0.5f){
		GameObject g=Add(name,x,z);
		g.tag=tag;
		// Two solids touch when their centres are closer than the sum of their radii: the
		// characters, 2 apart with 0.5 each, do not.
		g.AddComponent<Collider>().radius=radius;
		return g;
	}

	static AudioSource Sound(GameObject g, string clip){
		AudioSource a=g.AddComponent<AudioSource>();
		a.clip=Art<AudioClip>(clip);
		return a;
	}

	static T Art<T>(string name) where T : UnityEngine.Object, new() => new T{name=name};
	static T[] Arts<T>(string name, int n) where T : UnityEngine.Object, new() => Enumerable.Range(0,n).Select(i=>Art<T>(name+i)).ToArray();
}
