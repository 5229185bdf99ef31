// Stand-in for the Unity engine's host side, which is not rebuilt here: the scenes that the host
// registers by build index, the current scene's objects, and one frame as Unity runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step=0.02f;

		public static List<GameObject> scene=new List<GameObject>();

		public static bool quit;

		internal static object load;

		// Game time is summed in double, so that a wait of whole steps ends on the step it names.
		private static double clock;

		private static List<KeyValuePair<string, Action>> levels=new List<KeyValuePair<string, Action>>();

		private static HashSet<(Collider, Collider)> touching=new HashSet<(Collider, Collider)>();

		/// <summary>
		/// A new run: no scenes, objects or prefs, time 0, the default screen.
		/// </summary>
		public static void Reset()
		{
			levels.Clear();
			scene.Clear();
			PlayerPrefs.values.Clear();
			Time.time=0f;
			clock=0.0;
			Time.timeScale=1f;
			AudioListener.pause=false;
			Screen.width=1280;
			Screen.height=800;
			quit=false;
			load=null;
		}

		public static void Register(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>
		/// Start, Update, coroutines, OnGUI, trigger contacts; then time moves, and pending destroys and
		/// level loads take effect.
		/// </summary>
		public static void Frame()
		{
			foreach(MonoBehaviour b in behaviours().Where(b => !b.started))
			{
				b.started=true;
				b.call("Start");
			}
			foreach(MonoBehaviour b in behaviours().Where(b => b.started))
			{
				b.call("Update");
			}
			foreach(MonoBehaviour b in behaviours())
			{
				List<KeyValuePair<IEnumerator, float>> waiting=b.routines;
				b.routines=waiting.FindAll(r => Time.time<r.Value);
				foreach(KeyValuePair<IEnumerator, float> r in waiting.Where(r => Time.time>=r.Value))
				{
					b.StartCoroutine(r.Key);
				}
			}
			GUI.drawn.Clear();
			foreach(MonoBehaviour b in behaviours())
			{
				b.call("OnGUI");
			}
			// Physics does not step while time is frozen.
			if(Time.timeScale>0f)
			{
				contacts();
			}
			clock+=step*Time.timeScale;
			Time.time=(float)clock;
			foreach(GameObject g in scene.Where(g => g.destroy_at<=Time.time))
			{
				g.destroyed=true;
			}
			scene.RemoveAll(g => g.destroyed);
			Input.touches.Clear();
			Input.keysUp.Clear();
			if(load!=null)
			{
				int index=load is int i ? i : levels.FindIndex(l => l.Key==(string)load);
				load=null;
				scene.ForEach(g => g.destroyed=true);
				scene.Clear();
				Application.loadedLevel=index;
				Application.loadedLevelName=levels[index].Key;
				levels[index].Value();
			}
		}

		private static List<MonoBehaviour> behaviours()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		/// <summary>
		/// OnTriggerEnter on both objects when two colliders, one a trigger, begin to overlap.
		/// </summary>
		private static void contacts()
		{
			List<Collider> all=scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c).ToList();
			HashSet<(Collider, Collider)> now=new HashSet<(Collider, Collider)>();
			foreach(Collider a in all)
			{
				foreach(Collider b in all.Where(b => b!=a && (a.isTrigger || b.isTrigger)))
				{
					if(Vector3.Distance(a.transform.position, b.transform.position)<a.radius+b.radius && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						foreach(MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
						{
							m.call("OnTriggerEnter", b);
						}
					}
				}
			}
			touching=now;
		}
	}
}
