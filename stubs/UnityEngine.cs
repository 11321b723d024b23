// A plain stand-in for the Unity engine, the game's host: not Unity, and no renderer, physics or sound.
// It holds the members that the scripts in src/ use, and the host's part that the start and the tests
// need: scenes built by registered builders, frames at a fixed step that call Start once and then
// Update, Invoke on scaled time, SendMessage by name, and a mouse press lasting one frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be copied here, and a component throws InvalidCastException; Unity
		/// also instantiates components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy=((GameObject)original).Clone();
			copy.transform.position=position;
			copy.transform.rotation=rotation;
			return copy;
		}

		/// <summary>
		/// The object, its children and their pending Invoke calls leave the scene at once, and no
		/// OnDestroy is called; Unity destroys after the current Update loop, calls OnDestroy, and
		/// also accepts a component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy(GameObject to)
		{
			Component copy=(Component)MemberwiseClone();
			copy.gameObject=to;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { target=this, method=methodName, due=Host.time+time });
		}

		public static void print(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag="Untagged";
		public Transform transform;
		public bool activeSelf=true;
		internal bool inScene;
		readonly List<Component> components=new List<Component>();

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			inScene=true;
			Host.Scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
			{
				if(c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c=new T();
			c.gameObject=this;
			components.Add(c);
			return c;
		}

		internal List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts=new List<MonoBehaviour>();
			foreach(Component c in components)
			{
				if(c is MonoBehaviour)
				{
					scripts.Add((MonoBehaviour)c);
				}
			}
			return scripts;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received=false;
			foreach(MonoBehaviour script in Scripts())
			{
				received|=Host.Call(script, methodName, value);
			}
			if(!received && options==SendMessageOptions.RequireReceiver)
			{
				MonoBehaviour.print("SendMessage "+methodName+" has no receiver!");
			}
		}

		internal GameObject Clone()
		{
			GameObject copy=new GameObject(name+"(Clone)");
			copy.tag=tag;
			copy.activeSelf=activeSelf;
			foreach(Component c in components)
			{
				if(c!=transform)
				{
					Component added=c.Copy(copy);
					if(added is MonoBehaviour)
					{
						((MonoBehaviour)added).started=false;
					}
					copy.components.Add(added);
				}
			}
			return copy;
		}

		internal void Remove()
		{
			inScene=false;
			Host.Scene.Remove(this);
			Host.invokes.RemoveAll(p => p.target.gameObject==this);
			foreach(Transform child in transform.children)
			{
				child.gameObject.Remove();
			}
		}

		public static GameObject Find(string name)
		{
			return Host.Find(go => go.name==name);
		}

		/// <summary>
		/// A tag that no active object uses gives null here; Unity throws for a tag that is not
		/// defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.Find(go => go.tag==tag);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation=Quaternion.Euler(0, 0, 0);
		internal readonly List<Transform> children=new List<Transform>();
		Transform parentTransform;

		public Vector3 forward { get { return rotation*new Vector3(0, 0, 1); } }

		public Transform parent
		{
			get { return parentTransform; }
			// null is not accepted here, and the old parent keeps this child in its list; in
			// Unity, null detaches the transform to the scene root.
			set
			{
				parentTransform=value;
				value.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		internal float magnitude { get { return (float)System.Math.Sqrt(Dot(this, this)); } }

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x*d, a.y*d, a.z*d);
		}

		internal static float Dot(Vector3 a, Vector3 b)
		{
			return a.x*b.x+a.y*b.y+a.z*b.z;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y*b.z-a.z*b.y, a.z*b.x-a.x*b.z, a.x*b.y-a.y*b.x);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a-b).magnitude;
		}

		/// <summary>Turns current toward target by at most maxRadiansDelta; its length moves toward
		/// target's by at most maxMagnitudeDelta.</summary>
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float from=current.magnitude, to=target.magnitude;
			Vector3 a=current*(1/from), b=target*(1/to);
			double angle=System.Math.Acos(System.Math.Clamp(Dot(a, b), -1f, 1f));
			// The unit vector at right angles to a, in the plane that turns a toward b.
			Vector3 side=b-a*Dot(a, b);
			if(side.magnitude<1e-6f)
			{
				side=Cross(up, a);
			}
			side=side*(1/side.magnitude);
			double step=System.Math.Min(maxRadiansDelta, angle);
			float length=from+System.Math.Clamp(to-from, -maxMagnitudeDelta, maxMagnitudeDelta);
			return (a*(float)System.Math.Cos(step)+side*(float)System.Math.Sin(step))*length;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		static Quaternion AngleAxis(double radians, Vector3 axis)
		{
			float s=(float)System.Math.Sin(radians/2);
			return new Quaternion { x=axis.x*s, y=axis.y*s, z=axis.z*s, w=(float)System.Math.Cos(radians/2) };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion {
				w=a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z,
				x=a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,
				y=a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
				z=a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w };
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u=new Vector3(q.x, q.y, q.z);
			Vector3 t=Vector3.Cross(u, v)*2;
			return v+t*q.w+Vector3.Cross(u, t);
		}

		/// <summary>Degrees, applied as Unity does: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double toRadians=System.Math.PI/180;
			return AngleAxis(y*toRadians, Vector3.up)*AngleAxis(x*toRadians, new Vector3(1, 0, 0))*AngleAxis(z*toRadians, new Vector3(0, 0, 1));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 axis=Vector3.Cross(fromDirection, toDirection);
			// Opposite directions also give a zero cross product, so they get no rotation here,
			// where Unity turns 180 degrees.
			if(axis.magnitude<1e-6f)
			{
				return Euler(0, 0, 0);
			}
			double angle=System.Math.Atan2(axis.magnitude, Vector3.Dot(fromDirection, toDirection));
			return AngleAxis(angle, axis*(1/axis.magnitude));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			double toDegrees=180/System.Math.PI;
			// A zero vector gives no rotation without any message; Unity also returns identity but
			// logs that the viewing vector is zero.
			double yaw=System.Math.Atan2(forward.x, forward.z);
			double pitch=System.Math.Atan2(-forward.y, System.Math.Sqrt(forward.x*forward.x+forward.z*forward.z));
			return Euler((float)(pitch*toDegrees), (float)(yaw*toDegrees), 0);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color { r=1, a=1 }; } }
	}

	public static class Debug
	{
		// No renderer: nothing is drawn.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Random
	{
		static readonly System.Random random=new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale=1;
		/// <summary>
		/// This is a fixed 1/60 second step scaled by timeScale, not the measured frame time that
		/// Unity reports.
		/// </summary>
		public static float deltaTime { get { return Host.Step*timeScale; } }
		public static float time { get { return (float)Host.time; } }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			foreach(GameObject go in Host.Scene.ToArray())
			{
				go.inScene=false;
			}
			Host.Scene.Clear();
			Host.invokes.Clear();
			// An unregistered name throws KeyNotFoundException here; Unity logs an error that the
			// level cannot be loaded.
			Host.levels[name]();
			loadedLevelName=name;
		}

		public static void Quit()
		{
			Host.quit=true;
		}

		// Opens nothing: prints the address.
		public static void OpenURL(string url)
		{
			System.Console.WriteLine("OpenURL: "+url);
		}
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints=new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key]=value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Input
	{
		internal static bool mouseDown;

		public static bool GetMouseButtonDown(int button)
		{
			// Any button other than 0 always reads false here, since only a left press is
			// simulated.
			return button==0 && mouseDown;
		}
	}

	public static class AudioListener
	{
		public static float volume=1;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		// No sound device: nothing is heard, and a blank clip never ends.
		public bool isPlaying;

		public void PlayOneShot(AudioClip clip)
		{
			isPlaying=true;
		}
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
	}

	public class Animation : Component, IEnumerable
	{
		readonly List<AnimationClip> clips=new List<AnimationClip>();
		string playing;

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name=newName;
			clips.Add(clip);
		}

		public bool Play(string animation)
		{
			if(!clips.Exists(c => c.name==animation))
			{
				MonoBehaviour.print("The animation state "+animation+" could not be played because it couldn't be found!");
				return false;
			}
			playing=animation;
			return true;
		}

		public void Stop()
		{
			playing=null;
		}

		public bool IsPlaying(string name)
		{
			return playing==name;
		}

		public IEnumerator GetEnumerator()
		{
			return clips.GetEnumerator();
		}
	}

	public class NavMeshAgent : Component
	{
		public float speed=3.5f;
		bool stopped;
		bool hasPath;
		Vector3 destination;

		public void Stop()
		{
			stopped=true;
		}

		public bool SetDestination(Vector3 target)
		{
			destination=target;
			hasPath=true;
			return true;
		}

		// Moves in a straight line: there is no navigation mesh.
		internal void Move(float deltaTime)
		{
			if(stopped || !hasPath)
			{
				return;
			}
			Vector3 way=destination-transform.position;
			float step=speed*deltaTime;
			transform.position=way.magnitude<=step ? destination : transform.position+way*(step/way.magnitude);
		}
	}

	public class Collider : Component
	{
		public bool enabled=true;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>The host's part: what Unity's player does around the scripts. Used by the start
	/// and the tests only.</summary>
	public static class Host
	{
		public const float Step=1f/60;
		/// <summary>The objects of the loaded scene.</summary>
		public static readonly List<GameObject> Scene=new List<GameObject>();
		public static bool quit;
		internal static readonly Dictionary<string, System.Action> levels=new Dictionary<string, System.Action>();
		internal static readonly List<Pending> invokes=new List<Pending>();
		internal static double time;

		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		/// <summary>What Application.LoadLevel(name) builds, as Unity loads a scene file.</summary>
		public static void Register(string level, System.Action build)
		{
			levels[level]=build;
		}

		/// <summary>Keeps the object out of the scene, as a prefab is.</summary>
		public static void Prefab(GameObject go)
		{
			go.Remove();
		}

		/// <summary>Runs frames for that many seconds at the fixed step, at least one.</summary>
		public static void Run(float seconds)
		{
			int frames=System.Math.Max(1, (int)System.Math.Round(seconds/Step));
			for(int i=0; i<frames; i++)
			{
				Frame();
			}
		}

		/// <summary>Presses the mouse button for one frame.</summary>
		public static void Click()
		{
			Input.mouseDown=true;
			Frame();
			Input.mouseDown=false;
		}

		internal static GameObject Find(System.Predicate<GameObject> match)
		{
			return Scene.Find(go => go.activeInHierarchy && match(go));
		}

		static void Frame()
		{
			time+=Time.deltaTime;
			List<MonoBehaviour> scripts=new List<MonoBehaviour>();
			foreach(GameObject go in Scene)
			{
				if(go.activeInHierarchy)
				{
					scripts.AddRange(go.Scripts());
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(!script.started && script.gameObject.inScene)
				{
					script.started=true;
					Call(script, "Start", null);
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(script.gameObject.inScene)
				{
					Call(script, "Update", null);
				}
			}
			foreach(GameObject go in Scene.ToArray())
			{
				NavMeshAgent agent=go.GetComponent<NavMeshAgent>();
				if(agent!=null && go.activeInHierarchy)
				{
					agent.Move(Time.deltaTime);
				}
			}
			foreach(Pending pending in invokes.ToArray())
			{
				// Scaled time: while timeScale is 0 nothing is due, not even a delay of 0.
				if(Time.timeScale>0 && pending.due<=time+1e-6 && invokes.Remove(pending))
				{
					Call(pending.target, pending.method, null);
				}
			}
		}

		/// <summary>Calls the script's method of that name, public or private, if it has one; a
		/// method without parameters takes no value. As in Unity, an exception is logged.</summary>
		internal static bool Call(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method=script.GetType().GetMethod(methodName, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(method==null)
			{
				return false;
			}
			try
			{
				method.Invoke(script, method.GetParameters().Length==0 ? null : new object[] { value });
			}
			catch(TargetInvocationException e)
			{
				MonoBehaviour.print(e.InnerException);
			}
			return true;
		}
	}
}
