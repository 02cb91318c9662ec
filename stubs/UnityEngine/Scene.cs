// Stand-in for the Unity engine: the scene and its frame loop, which the host drives.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Scene {
		internal class Pending {
			internal MonoBehaviour script;
			internal string method;
			internal float time, repeat;
		}

		public static List<GameObject> objects=new List<GameObject>();
		internal static List<Object> destroyed=new List<Object>();
		internal static List<Pending> invokes=new List<Pending>();
		static HashSet<(GameObject, GameObject)> touching=new HashSet<(GameObject, GameObject)>();

		internal static List<GameObject> Live() => objects.Where(g=>g.activeInHierarchy).ToList();

		public static void Clear(){
			objects.Clear();
			destroyed.Clear();
			invokes.Clear();
			touching.Clear();
			Application.loading=false;
		}

		public static bool Frame(){
			// Unity takes deltaTime from real frame time; here each frame lasts exactly
			// timeScale/30 seconds, so timeScale 0 stops time.
			Time.deltaTime=Time.timeScale/30;
			Time.time+=Time.deltaTime;
			List<MonoBehaviour> scripts=Live().SelectMany(g=>g.components.OfType<MonoBehaviour>()).Where(s=>s.enabled).ToList();
			foreach(MonoBehaviour s in scripts.Where(s=>!s.awoken)){
				s.awoken=true;
				s.Call("Awake");
			}
			foreach(MonoBehaviour s in scripts.Where(s=>!s.started)){
				s.started=true;
				s.Call("Start");
			}
			Collide();
			Each(scripts,"Update");
			foreach(Pending p in invokes.ToList()){
				if(p.time<=Time.time && invokes.Contains(p) && p.script.gameObject.activeInHierarchy){
					if(p.repeat<0){
						invokes.Remove(p);
					}else{
						p.time+=p.repeat;
					}
					p.script.Call(p.method);
				}
			}
			GUI.drawn.Clear();
			Each(scripts,"OnGUI");
			GUI.click=null;
			Input.down.Clear();
			objects.RemoveAll(destroyed.Contains);
			invokes.RemoveAll(p=>destroyed.Contains(p.script.gameObject));
			destroyed.Clear();
			if(!Application.loading){
				return false;
			}
			Clear();
			return true;
		}

		static void Each(List<MonoBehaviour> scripts, string method){
			foreach(MonoBehaviour s in scripts){
				if(s.enabled && s.gameObject.activeInHierarchy){
					s.Call(method);
				}
			}
		}

		/// <summary>
		/// Contacts are found by sphere distance alone, without the Rigidbody Unity needs before it
		/// sends collision messages.
		/// </summary>
		static void Collide(){
			HashSet<(GameObject, GameObject)> now=new HashSet<(GameObject, GameObject)>();
			List<Collider> c=Live().Select(g=>g.GetComponent<Collider>()).Where(c=>c!=null && c.enabled).ToList();
			for(int i=0;i<c.Count;i++){
				for(int j=i+1;j<c.Count;j++){
					if(Vector3.Distance(c[i].transform.position,c[j].transform.position)<c[i].radius+c[j].radius){
						now.Add((c[i].gameObject,c[j].gameObject));
					}
				}
			}
			foreach((GameObject, GameObject) p in now.Except(touching)){
				Touch(p,"OnCollisionEnter");
			}
			foreach((GameObject, GameObject) p in touching.Except(now)){
				Touch(p,"OnCollisionExit");
			}
			touching=now;
		}

		static void Touch((GameObject a, GameObject b) p, string method){
			p.a.SendMessage(method,new Collision{gameObject=p.b});
			p.b.SendMessage(method,new Collision{gameObject=p.a});
		}
	}
}
