// Stand-in for the Unity engine: values, input, time, GUI, art and sound, as the scripts call them.
using System.Collections.Generic;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => new Vector3();
		public float magnitude => System.MathF.Sqrt(x*x+y*y+z*z);
		public static float Distance(Vector3 a, Vector3 b) => (a-b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
	}

	public record struct Quaternion(Vector3 eulerAngles) {
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x,y,z));
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Collision {
		public GameObject gameObject;
	}

	public enum KeyCode { C, X, Z, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		static HashSet<KeyCode> held=new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down=new HashSet<KeyCode>();

		public static void Hold(params KeyCode[] keys){
			held=new HashSet<KeyCode>(keys);
			down=new HashSet<KeyCode>(keys);
		}

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Time {
		public static float time, deltaTime, timeScale=1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600, whereas Unity reports the actual window size.
		/// </summary>
		public static int width=800, height=600;
	}

	public static class Random {
		static System.Random random=new System.Random();

		public static int Range(int min, int max) => random.Next(min,max);
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogWarning(object message) => Log(message);
	}

	public static class Application {
		public static int loadedLevel;
		public static bool quit;
		internal static bool loading;

		public static void LoadLevel(int level){
			loadedLevel=level;
			loading=true;
			Debug.Log("level "+level);
		}

		public static void Quit() => quit=true;
	}

	public static class GUI {
		public static GUISkin skin;
		public static string click;
		public static List<string> drawn=new List<string>();

		public static void Label(Rect r, string text) => drawn.Add(text);
		public static void Label(Rect r, Texture image) => drawn.Add(image?.name);
		public static void Box(Rect r, GUIContent content) => drawn.Add("box "+r.width);

		/// <summary>
		/// Returns true when its label equals GUI.click, rather than on a mouse click as in Unity.
		/// </summary>
		public static bool Button(Rect r, string text){
			drawn.Add("["+text+"]");
			return text==click;
		}
	}

	public class GUIContent {
		public static GUIContent none=new GUIContent();
	}

	public class GUISkin : Object {}
	public class Texture : Object {}
	public class Sprite : Object {}
	public class AudioClip : Object {}

	public class Collider : Behaviour {
		public float radius=0.5f;
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class Animator : Behaviour {
		public Dictionary<string, int> parameters=new Dictionary<string, int>();

		public void SetInteger(string name, int value) => parameters[name]=value;
		public void SetTrigger(string name) => parameters[name]=1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true until Stop, whereas Unity clears it when the clip ends.
		/// </summary>
		public void Play(){
			isPlaying=true;
			Debug.Log("play "+clip?.name);
		}

		public void Stop() => isPlaying=false;
	}

	public class RequireComponent : System.Attribute {
		public RequireComponent(System.Type type){}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
