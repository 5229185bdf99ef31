// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the objects of a scene and
// their components, holding only the members that the scripts, the other stand-ins and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		internal float destroy_at=float.MaxValue;

		public static implicit operator bool(Object o)
		{
			return o!=null && !o.destroyed;
		}

		/// <summary>
		/// Gives only the name, unlike Unity, which adds the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Takes only a GameObject and copies its tag, its local position and shallow copies of its
		/// components, with no children, unlike Unity, which clones the whole hierarchy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source=original as GameObject;
			GameObject copy=new GameObject(source.name+"(Clone)");
			copy.tag=source.tag;
			copy.transform.localPosition=source.transform.localPosition;
			foreach(Component c in source.components.Where(c => !(c is Transform)))
			{
				Component component=(Component)c.MemberwiseClone();
				component.gameObject=copy;
				if(component is MonoBehaviour b)
				{
					b.started=false;
					b.routines=new List<KeyValuePair<IEnumerator, float>>();
				}
				copy.components.Add(component);
			}
			return copy as T;
		}

		/// <summary>
		/// The frame reads this time only on GameObjects, so a component passed here is never
		/// removed, unlike Unity, which destroys that component.
		/// </summary>
		public static void Destroy(Object obj, float t=0f)
		{
			obj.destroy_at=Math.Min(obj.destroy_at, Time.time+t);
		}
	}

	public class GameObject : Object
	{
		public string tag="Untagged";

		public Transform transform;

		internal List<Component> components=new List<Component>();

		public bool activeSelf { get; private set; }=true;

		public bool activeInHierarchy => activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Sets the flag only; OnEnable and OnDisable are never called, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the method of that name on each MonoBehaviour of the object, as Unity does.
		/// </summary>
		public void SendMessage(string method)
		{
			bool received=false;
			foreach(MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				received|=b.call(method);
			}
			if(!received)
			{
				Console.WriteLine("SendMessage "+method+" has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(g => g.activeInHierarchy && g.name==name);
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Engine.scene.Find(g => g.activeInHierarchy && g.tag==tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(g => g.activeInHierarchy && g.tag==tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public override string ToString()
		{
			return gameObject.name;
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Each running coroutine with the game time it waits for.
		internal List<KeyValuePair<IEnumerator, float>> routines=new List<KeyValuePair<IEnumerator, float>>();

		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				WaitForSeconds wait=routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time+(wait==null ? 0f : wait.seconds)));
			}
		}

		internal bool call(string method, params object[] args)
		{
			MethodInfo m=GetType().GetMethod(method, BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance);
			if(m==null || m.GetParameters().Length!=args.Length)
			{
				return false;
			}
			if(m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
			{
				StartCoroutine(routine);
			}
			return true;
		}
	}

	public class Transform : Component
	{
		private Transform up;

		private List<Transform> children=new List<Transform>();

		public Vector3 localPosition;

		public Vector3 localScale=new Vector3(1f, 1f, 1f);

		public Quaternion rotation;

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up=value;
				up?.children.Add(this);
			}
		}

		/// <summary>
		/// Adds the parents' offsets only and ignores their rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 position
		{
			get => up ? up.position+localPosition : localPosition;
			set => localPosition=up ? value-up.position : value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		public int childCount => children.Count;

		/// <summary>
		/// Turns (0, 0, 1) by its own angles, then by each parent's, each as Unity does: z, then x, then y.
		/// </summary>
		public Vector3 forward
		{
			get
			{
				Vector3 v=new Vector3(0f, 0f, 1f);
				for(Transform t=this; t; t=t.up)
				{
					Vector3 e=t.eulerAngles*(float)(Math.PI/180.0);
					v=new Vector3(v.x*MathF.Cos(e.z)-v.y*MathF.Sin(e.z), v.x*MathF.Sin(e.z)+v.y*MathF.Cos(e.z), v.z);
					v=new Vector3(v.x, v.y*MathF.Cos(e.x)-v.z*MathF.Sin(e.x), v.y*MathF.Sin(e.x)+v.z*MathF.Cos(e.x));
					v=new Vector3(v.x*MathF.Cos(e.y)+v.z*MathF.Sin(e.y), v.y, v.z*MathF.Cos(e.y)-v.x*MathF.Sin(e.y));
				}
				return v;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			return children.Find(c => c.gameObject.name==name);
		}
	}

	/// <summary>
	/// A sphere around the object's position.
	/// </summary>
	public class Collider : Component
	{
		public float radius=0.5f;

		public bool isTrigger;
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools=new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name]=value;
		}

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public bool mute;

		public bool isPlaying;

		public float volume=1f;

		public void Play()
		{
			isPlaying=true;
			sound(clip, loop ? " (loop)" : "");
		}

		public void Stop()
		{
			isPlaying=false;
		}

		public void PlayOneShot(AudioClip one)
		{
			sound(one, "");
		}

		// No sound here: each clip started prints a line.
		private void sound(AudioClip played, string how)
		{
			if(!mute && !AudioListener.pause)
			{
				Console.WriteLine("[sound] "+gameObject.name+" plays "+played+how);
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Meets the nearest sphere collider along the ray, leaving out one that holds the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit=new RaycastHit();
			foreach(GameObject g in Engine.scene.Where(g => g.activeInHierarchy))
			{
				Collider c=g.GetComponent<Collider>();
				Vector3 to=g.transform.position-origin;
				float centre=Vector3.Distance(g.transform.position, origin);
				float along=to.x*direction.x+to.y*direction.y+to.z*direction.z;
				float off=c ? c.radius*c.radius-(centre*centre-along*along) : -1f;
				if(c && centre>c.radius && along>0f && off>=0f && along-MathF.Sqrt(off)<distance)
				{
					distance=along-MathF.Sqrt(off);
					hit.collider=c;
				}
			}
			return hit.collider;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text="";
	}
}
