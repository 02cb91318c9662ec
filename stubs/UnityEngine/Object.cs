// Stand-in for the Unity engine: objects, components and scripts, as the scripts use them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy(Object o){
			Scene.destroyed.Add(o);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject g=(GameObject)original;
			// The copy is always active and gets no children, unlike Unity, which keeps the
			// original's active state and clones its whole hierarchy.
			GameObject copy=new GameObject(g.name){tag=g.tag};
			foreach(Component c in g.components.Skip(1)){
				Component n=(Component)c.MemberwiseClone();
				n.gameObject=copy;
				copy.components.Add(n);
			}
			copy.transform.position=position;
			copy.transform.rotation=rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag="Untagged";
		public Transform transform;
		public bool activeSelf=true;
		internal List<Component> components=new List<Component>();

		public GameObject(string name){
			this.name=name;
			transform=AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value){
			activeSelf=value;
		}

		public T AddComponent<T>() where T : Component, new(){
			T c=new T{gameObject=this};
			components.Add(c);
			return c;
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>(){
			return transform.children.Select(t=>t.gameObject.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c=>c!=null);
		}

		public void SendMessage(string method, params object[] args){
			foreach(MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()){
				m.Call(method,args);
			}
		}

		public static GameObject Find(string name){
			return Scene.Live().FirstOrDefault(g=>g.name==name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Scene.Live().Where(g=>g.tag==tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string method, params object[] args) => gameObject.SendMessage(method,args);
	}

	public class Behaviour : Component {
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string method, float time) => InvokeRepeating(method,time,-1);
		public void CancelInvoke(string method) => Scene.invokes.RemoveAll(p=>p.script==this && p.method==method);

		public void InvokeRepeating(string method, float time, float repeatRate){
			Scene.invokes.Add(new Scene.Pending{script=this, method=method, time=Time.time+time, repeat=repeatRate});
		}

		internal void Call(string method, params object[] args){
			for(System.Type t=GetType(); t!=typeof(MonoBehaviour); t=t.BaseType){
				MethodInfo m=t.GetMethods(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.DeclaredOnly).FirstOrDefault(x=>x.Name==method && x.GetParameters().Length==args.Length);
				if(m!=null){
					try{
						m.Invoke(this,args);
					}catch(TargetInvocationException e){
						Debug.Log(e.InnerException);
					}
					return;
				}
			}
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		public Transform parent;
		internal List<Transform> children=new List<Transform>();

		public Vector3 position {
			get => parent==null ? localPosition : parent.position+localPosition;
			set => localPosition=parent==null ? value : value-parent.position;
		}

		/// <summary>
		/// Keeps localPosition, so the world position moves with the new parent, and the old parent
		/// still lists the transform among its children; Unity's SetParent keeps the world position
		/// by default and detaches from the old parent.
		/// </summary>
		public void SetParent(Transform p){
			parent=p;
			p.children.Add(this);
		}

		public Transform GetChild(int i) => children[i];

		public void Translate(float x, float y, float z){
			float a=rotation.eulerAngles.y*System.MathF.PI/180, cos=System.MathF.Cos(a), sin=System.MathF.Sin(a);
			localPosition+=new Vector3(x*cos+z*sin,y,z*cos-x*sin);
		}

		public void Rotate(float x, float y, float z){
			rotation=new Quaternion(rotation.eulerAngles+new Vector3(x,y,z));
		}
	}
}
