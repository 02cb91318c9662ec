/*
 * Types story text into a UI Text one character at a time, pausing at each ';' until Next is
 * pressed. aumenta advances i every 0.01 s after a 1 s delay, and while not paused Update shows
 * the first i characters. Next cuts the shown paragraph off total, resets i, restarts typing and
 * plays the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Historia : MonoBehaviour {
	public Text texto;
	public int i;
	public bool proximo;
	/// <summary>
	/// Each paragraph ends with ';', which marks where typing pauses.
	/// </summary>
	private string total="The great nation of Brastovia is again in peril. One of our finest top secret laboratories just got shut down in order to contain a terrible outbreak.;"
						+"We do not know the details of what caused the outbreak or its damage extension. What we do know is that no citizen or foreigner can know of what happened, or what is about to happen.;"
						+"You, doctor Boris, was specially assigned to investigate the place and discover what caused the outbreak. You are expected to repair any broken machinery hindering your progress, and to interact with any computer terminal required to gather all the information needed.;"
						+"To keep you looking into your obligations we are also assigning one of our finest soldiers to keep an eye on you. He is authorized to provide any help requested by you and to protect you from anything harmful inside. His codename for this operation is ‘Volkov’.;"
						+"And since sending only two people to such a place would be considered too inhuman even to our standards, we are also sending in a dog. The dog’s name is Chitzkoi, and he is authorized to provide you both with Vodka and cuteness.;"
						+"Tomorrow you, Volkov and Chitzkoi will be transported into the facility. Any of the laboratory personnel is expected to be already dead, and to be killed if not. Stay focused to your job, and Brastovia will reward you immensely.;";
	public AudioSource source;

	// Use this for initialization
	void Start () {
		texto=GetComponent<Text>();
		texto.text="Hello World";
		InvokeRepeating("aumenta",1f,0.01f);

	}
	
	// Update is called once per frame
	void Update () {
		if(!proximo){
			texto.text=total.Substring(0,i);
		}
		// Only an empty total loads level 1, which happens when Next consumes the last paragraph,
		// since the text ends in ';'.
		if(total.Length==0){
			Application.LoadLevel(1);
		}
	}

	private void aumenta(){
		// i still advances past the ';', so it ends one beyond the separator.
		if(total[i]==';'){
			CancelInvoke("aumenta");
			proximo=true;
		}
		i++;
	}

	void OnGUI(){
		if(proximo){
			if(GUI.Button(new Rect(Screen.width-60,Screen.height-30,50,30),"Next")){
				// Here i is one past the ';', so the cut removes the separator together with its
				// paragraph. For example, a ';' at index 140 gives i=141, and the next paragraph
				// starts at total[0].
				texto.text=total.Substring(0,i);
				total=total.Substring(i);
				i=0;
				InvokeRepeating("aumenta",1f,0.01f);
				proximo=false;
				source.Play();
			}
		}
	}
}
