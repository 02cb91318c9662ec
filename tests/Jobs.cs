/*
 * Plays the game's scenes through Host with the same command lines the console harness reads, then
 * checks objects, components and the strings drawn by GUI calls. Play rebuilds a level before
 * running lines, Run continues the current scene, and Find, Get, Put and Bullets look objects up
 * by name in the static Scene. At timeScale 1 a frame lasts 1/30 s, so a character with speed 3
 * walks 1 unit in 10 frames, the figure behind several position checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class Jobs {
	static GameObject Find(string name) => GameObject.Find(name);
	static T Get<T>(string name) => Find(name).GetComponent<T>();
	static void Put(string name, float x, float z) => Find(name).transform.position=new Vector3(x,0,z);
	/// <summary>
	/// Checks activeSelf so the inactive Bala template that Host builds is not counted as a fired
	/// bullet.
	/// </summary>
	static GameObject[] Bullets() => Scene.objects.Where(g=>g.name=="Bala" && g.activeSelf).ToArray();

	/// <summary>
	/// Build empties objects, invokes and contacts but leaves Time and Application.quit as earlier
	/// tests set them.
	/// </summary>
	static void Play(int level, params string[] lines){
		Host.Build(level);
		Run(lines);
	}

	static void Run(params string[] lines){
		foreach(string line in lines){
			Host.Run(line);
		}
	}

	[Fact]
	public void MenuLoadsTheLevelsAndQuitsWithItsSounds(){
		Play(0,"click Credits");
		Assert.Equal(3,Application.loadedLevel);
		Play(0,"click Exit");
		AudioSource audio=Get<AudioSource>("MenuJogo");
		Assert.True(Application.quit);
		Assert.Equal("cancela",audio.clip.name);
		// Run rebuilds level 1 once the click requests it, but the menu's AudioSource, held from
		// before, still shows the last clip chosen and that it started playing. Host.Run never
		// reads Application.quit, so the quit set above does not stop it.
		Run("click New Game");
		Assert.Equal(1,Application.loadedLevel);
		Assert.Equal("confirma",audio.clip.name);
		Assert.True(audio.isPlaying);
	}

	[Fact]
	public void StoryTypesEachParagraphThenLoadsTheLevel(){
		Play(2,"wait 45");
		Text text=Get<Text>("Historia");
		Assert.InRange(text.text.Length,5,20);
		Run("wait 200");
		Assert.EndsWith("outbreak.",text.text);
		Assert.Contains("[Next]",GUI.drawn);
		Run("click Next","wait 45");
		Assert.StartsWith("We do",text.text);
		Assert.True(Get<Historia>("Historia").source.isPlaying);
		for(int i=0;i<5;i++){
			Run("wait 330","click Next");
		}
		// After the fifth click the level is still 2; the load to level 1 shows only one frame
		// later.
		Assert.Equal(2,Application.loadedLevel);
		Run("wait 1");
		Assert.Equal(1,Application.loadedLevel);
	}

	[Fact]
	public void CreditsGoBackToTheMenu(){
		Play(3,"click <<");
		Assert.NotNull(Find("MenuJogo"));
	}

	[Fact]
	public void PauseHoldsTheGameAndRestartReloadsTheLevel(){
		// After Escape, timeScale 0 makes each deltaTime 0, so the second RightArrow 10 leaves the
		// soldier at x 1; restarting rebuilds the level with him back at 0.
		Play(1,"RightArrow 10","Escape","RightArrow 10");
		Assert.Equal(0,Time.timeScale);
		Assert.Equal(1,Find("Militar").transform.position.x,3);
		Run("click ||","wait 1");
		Assert.Equal(1,Time.timeScale);
		Run("click (*");
		Assert.Equal(0,Find("Militar").transform.position.x);
	}

	[Fact]
	public void CHandsControlAndCameraRoundTheThree(){
		// Each C passes control and the active camera on: soldier, worker, dog, then back to the
		// soldier.
		Play(1,"C");
		Movimentacao militar=Get<Movimentacao>("Militar"), operario=Get<Movimentacao>("Operario");
		Assert.False(militar.ativo || militar.camera_.activeSelf);
		Assert.True(operario.ativo && operario.camera_.activeSelf);
		Run("C","C");
		Assert.True(militar.ativo && militar.camera_.activeSelf);
	}

	[Fact]
	public void ArrowsWalkTheActiveCharacterAndAHoleTakesItsCollider(){
		Play(1,"RightArrow 10");
		Assert.Equal(1,Find("Militar").transform.position.x,3);
		Assert.Equal(2,Find("Operario").transform.position.x);
		Assert.Equal(Direcao.DIREITA,Get<Movimentacao>("Militar").direcaoPersonagem);
		Assert.Equal(3,Get<Animator>("Militar").parameters["direcao"]);
		Put("Buraco",1,-2);
		Run("wait 1");
		Assert.False(Get<Collider>("Militar").enabled);
		Run("UpArrow 32");
		Assert.True(Get<Collider>("Militar").enabled);
	}

	[Fact]
	public void SoldierCyclesHisItemsAndCharactersTakeKeys(){
		Play(1,"Z");
		Assert.Contains("escudo",GUI.drawn);
		Run("Z","wait 20","X 20");
		Assert.Contains("fuzil",GUI.drawn);
		Assert.Equal(2,Bullets().Length);
		GameObject chave=Find("Chave");
		Put("Chave",0,-2);
		Run("wait 1");
		Assert.False(chave.activeSelf);
		Assert.True(Get<Militar>("Militar").temChave(chave));
	}

	[Fact]
	public void RifleFiresTheWayTheSoldierFacesAndHurtsEnemies(){
		Play(1,"LeftArrow","wait 20","X","X");
		GameObject bala=Assert.Single(Bullets());
		Assert.True(Get<AudioSource>("Militar").isPlaying);
		Put("Inimigo",-1.5f,-2);
		Run("wait 10");
		Assert.True(bala.transform.position.x<-2);
		Assert.Equal(1,Get<Inimigo>("Inimigo").vida);
		Run("wait 160");
		Assert.Empty(Bullets());
	}

	[Fact]
	public void ShieldKeepsTheFacingUntilTheRifleIsChosen(){
		// One LeftArrow frame moves the soldier by -0.1 and five RightArrow frames by +0.5, giving
		// 0.4, yet with the shield up he keeps facing left.
		Play(1,"LeftArrow","Z","X","RightArrow 5");
		Militar militar=Get<Militar>("Militar");
		Assert.True(militar.escudoAtivo);
		Assert.Equal(Direcao.ESQUERDA,Get<Movimentacao>("Militar").direcaoPersonagem);
		Assert.Equal(0.4f,militar.transform.position.x,3);
		Run("Z","RightArrow");
		Assert.False(militar.escudoAtivo);
		Assert.Equal(Direcao.DIREITA,Get<Movimentacao>("Militar").direcaoPersonagem);
	}

	[Fact]
	public void WorkerRepairsTheMachineUnlessHeWalksAway(){
		Play(1,"C");
		Put("Operario",2,2.5f);
		// At (2,2.5) the worker is 0.5 from the machine at (2,3), under the 1.0 sum of their
		// radii, so they touch.
		Run("wait 1","Z","wait 100");
		Maquina maquina=Get<Maquina>("Maquina");
		int feito=maquina.pctCompleto;
		Assert.InRange(feito,20,50);
		Put("Operario",2,-2);
		Run("wait 100");
		Assert.False(maquina.consertando);
		Assert.InRange(maquina.pctCompleto,feito,feito+45);
		Put("Operario",2,2.5f);
		Run("wait 1","Z");
		Assert.True(Get<AudioSource>("Maquina").isPlaying);
		Run("wait 300");
		Assert.Equal(100,maquina.pctCompleto);
		Assert.Contains("box 618",GUI.drawn);
		Assert.False(Get<AudioSource>("Maquina").isPlaying);
	}

	[Fact]
	public void ShovelRemovesDirtAndBulletsDoNot(){
		Play(1,"wait 20");
		Put("Terra",0,1);
		Run("X","wait 20");
		Assert.Empty(Bullets());
		Run("C");
		Put("Operario",0,1);
		Run("wait 1","X");
		Assert.Null(Find("Terra"));
	}

	[Fact]
	public void BarkCallsTheEnemiesWithinSevenToTheDog(){
		Play(1,"C","C");
		// The dog stands at (4,-2): an enemy at (4,6) is 8 away and ignored, while one at (4,4) is
		// 6 away and gets the dog's position as its destination.
		Put("Inimigo",4,6);
		Run("Z");
		Assert.Equal(Vector3.zero,Get<Inimigo>("Inimigo").destino);
		Put("Inimigo",4,4);
		Run("Z");
		Assert.Equal(new Vector3(4,0,-2),Get<Inimigo>("Inimigo").destino);
	}

	[Fact]
	public void DogPassesVodkaOnAndTakesNewBottles(){
		Play(1,"C","C");
		Militar militar=Get<Militar>("Militar");
		militar.hp=0;
		Put("Militar",4.5f,-2);
		Run("wait 1","X");
		Assert.Equal(2,militar.hp);
		Assert.DoesNotContain("vodka",GUI.drawn);
		// MonoBehaviour.Call catches exceptions a script throws and prints them through Debug.Log,
		// so the test captures console output to detect a failing second X.
		System.IO.StringWriter log=new System.IO.StringWriter();
		System.Console.SetOut(log);
		Run("X");
		Assert.DoesNotContain("Exception",log.ToString());
		Put("Vodka",3.5f,-2);
		Run("wait 1");
		Assert.Null(Find("Vodka"));
		Assert.Contains("vodka",GUI.drawn);
	}

	[Fact]
	public void EnemiesCostLivesAndTheHudShowsThem(){
		Play(1,"wait 1");
		// Full hp of 3 draws vidas3, the last of the four textures vidas0 to vidas3 that Host
		// gives each character.
		Assert.Equal(new[]{"militar","fuzil","vidas3","operario","pa","vidas3","cachorro","vodka","vidas3"},GUI.drawn.Take(9));
		Operario operario=Get<Operario>("Operario");
		Put("Inimigo",2,-2);
		Run("wait 1");
		Assert.Equal(2,operario.hp);
		Assert.Contains("vidas2",GUI.drawn);
		operario.hp=0;
		Put("Furioso",2,-2);
		Run("wait 1");
		Assert.False(operario.gameObject.activeSelf);
	}

	[Fact]
	public void EnemiesTurnReverseChaseTheNearestAndDie(){
		Play(1,"wait 1");
		Inimigo inimigo=Get<Inimigo>("Inimigo");
		Put("Parede",30,30);
		Run("wait 85");
		Assert.Null(Get<SpriteRenderer>("Inimigo").sprite);
		Run("wait 105");
		Direcao d=inimigo.direcao;
		Assert.NotNull(Get<SpriteRenderer>("Inimigo").sprite);
		Put("Parede",inimigo.transform.position.x,inimigo.transform.position.z);
		Run("wait 1");
		Assert.Equal((Direcao)(((int)d+2)%4),inimigo.direcao);
		Put("Furioso",2,2);
		Run("wait 1");
		// From (2,2) the worker at (2,-2) is 4 away, nearer than the soldier or the dog at about
		// 4.47 from their start positions, so the furious enemy heads for him; moved to (20,20),
		// its destino is zero again.
		Assert.Equal(new Vector3(2,0,-2),Get<Inimigo>("Furioso").destino);
		Put("Furioso",20,20);
		Run("wait 1");
		Assert.Equal(Vector3.zero,Get<Inimigo>("Furioso").destino);
		inimigo.vida=2;
		inimigo.SendMessage("Hit",2);
		Run("wait 1");
		Assert.NotNull(Find("Inimigo"));
		inimigo.SendMessage("Hit",2);
		Run("wait 1");
		Assert.Null(Find("Inimigo"));
	}

	[Fact]
	public void DoorsOpenForTheRightCharacterNearby(){
		Play(1,"wait 1");
		// The plain door at (-2,12) opens for the soldier 6 away. The key door at (-12,-8) stays
		// shut for him 4 away until the key is put on him. The button door at (8,10) waits for the
		// machine to reach 100.
		Put("Militar",-2,6);
		Run("wait 1");
		Assert.Equal(1,Get<Animator>("Porta").parameters["AbrePorta"]);
		Assert.True(Get<AudioSource>("Porta").isPlaying);
		Put("Militar",-12,-4);
		Run("wait 1");
		Assert.False(Get<Porta>("PortaChave").aberta);
		Put("Chave",-12,-4);
		Run("wait 1");
		Assert.True(Get<Porta>("PortaChave").aberta);
		Put("Operario",8,5);
		Run("wait 1");
		Assert.False(Get<Porta>("PortaBotao").aberta);
		Get<Maquina>("Maquina").pctCompleto=100;
		Run("wait 1");
		Assert.True(Get<Porta>("PortaBotao").aberta);
	}

	[Fact]
	public void AllThreeOnTheStairsLoadLevelFour(){
		Play(1,"wait 1");
		// The stairs have radius 3, so with 0.5 per character the soldier at distance 2 and the
		// worker at 0 both touch. Once all three are on them, the load of level 4 finds no such
		// level and Run returns false.
		Put("Militar",0,-12);
		Put("Operario",2,-12);
		Run("wait 1");
		Put("Operario",2,-2);
		Run("wait 1");
		Assert.Equal(1,Get<Escada>("Escada").personagens);
		Put("Operario",2,-12);
		Put("Cachorro",4,-12);
		Assert.False(Host.Run("wait 1"));
		Assert.Equal(4,Application.loadedLevel);
	}

	[Fact]
	public void AmbientSoundPlaysARandomClipNowAndThen(){
		Play(1);
		AudioSource som=Get<AudioSource>("Som");
		for(int i=0;i<4000 && !som.isPlaying;i++){
			Run("wait 1");
		}
		Assert.StartsWith("ambiente",som.clip.name);
		Assert.True(som.isPlaying);
	}

	[Fact]
	public void FloorTilesTakeARandomQuarterTurn(){
		float[] voltas=Enumerable.Range(0,12).Select(i=>{
			Play(1,"wait 1");
			return Find("Piso").transform.rotation.eulerAngles.z;
		}).ToArray();
		Assert.All(voltas,z=>Assert.Equal(0,z%90));
		Assert.Contains(voltas,z=>z>0);
	}

	[Fact]
	public void WorkersXUsesTheShovelAndZRepairs(){
		Play(1,"C");
		Put("Operario",2,2.5f);
		Run("wait 1","X");
		Assert.False(Get<Maquina>("Maquina").consertando);
		Run("Z");
		Assert.True(Get<Maquina>("Maquina").consertando);
	}

	[Fact]
	public void VodkaHealsNoFurtherThanMaxHp(){
		Play(1,"wait 1");
		Get<Operario>("Operario").hp=2;
		Put("Vodka",2,-2);
		Run("wait 1");
		Assert.Equal(3,Get<Operario>("Operario").hp);
	}

	[Fact]
	public void BulletPassesACharacterUnharmed(){
		// Fired to the right from x 0, the bullet passes the worker at x 2 and leaves his hp at 3.
		Play(1,"RightArrow","wait 20","X","wait 10");
		Assert.True(Assert.Single(Bullets()).transform.position.x>2.5f);
		Assert.Equal(3,Get<Operario>("Operario").hp);
	}
}
