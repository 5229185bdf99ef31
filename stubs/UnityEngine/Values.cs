// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: its values, clock, input,
// GUI, audio, prefs and application, holding only the members that the scripts, the other stand-ins
// and the example call. Nothing is drawn or heard: what the GUI drew is kept, and each clip started prints a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public static Vector3 zero => new Vector3();

		public Vector3(float x, float y, float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 operator+(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z);
		}

		public static Vector3 operator-(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z);
		}

		public static Vector3 operator*(Vector3 a, float d)
		{
			return new Vector3(a.x*d, a.y*d, a.z*d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d=a-b;
			return MathF.Sqrt(d.x*d.x+d.y*d.y+d.z*d.z);
		}

		public override string ToString()
		{
			return "("+x.ToString("0.##")+", "+y.ToString("0.##")+", "+z.ToString("0.##")+")";
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x=x;
			this.y=y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	/// <summary>
	/// Keeps the Euler angles it was made from, read back in [0, 360).
	/// </summary>
	public struct Quaternion
	{
		private Vector3 angles;

		public static Quaternion identity => new Quaternion();

		public Vector3 eulerAngles => new Vector3((angles.x%360f+360f)%360f, (angles.y%360f+360f)%360f, (angles.z%360f+360f)%360f);

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angles=new Vector3(x, y, z) };
		}
	}

	public struct Color
	{
		public float a;
	}

	public struct Rect
	{
		private float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x=x;
			this.y=y;
			this.width=width;
			this.height=height;
		}

		public override string ToString()
		{
			return "("+x+", "+y+", "+width+", "+height+")";
		}
	}

	/// <summary>
	/// Keeps the scale that the GUI matrix is made of.
	/// </summary>
	public struct Matrix4x4
	{
		private Vector3 scale;

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { scale=scale };
		}

		public override string ToString()
		{
			return "scale "+scale;
		}
	}

	public static class Time
	{
		public static float time;

		public static float timeScale=1f;
	}

	public static class Screen
	{
		public static int width=1280;

		public static int height=800;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public enum KeyCode
	{
		Escape
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	/// <summary>
	/// What the host feeds for one frame.
	/// </summary>
	public static class Input
	{
		public static List<Touch> touches=new List<Touch>();

		public static List<KeyCode> keysUp=new List<KeyCode>();

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		// What the last frame drew.
		public static List<string> drawn=new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(image+" at "+position+" "+matrix);
		}
	}

	public class GUIStyle
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color;

		public override string ToString()
		{
			return name+" alpha "+color.a.ToString("0.##");
		}
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> values=new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue=0)
		{
			return values.TryGetValue(key, out object v) ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key]=value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return values.TryGetValue(key, out object v) ? (float)v : defaultValue;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Engine.load=name;
		}

		public static void LoadLevel(int index)
		{
			Engine.load=index;
		}

		public static void Quit()
		{
			Engine.quit=true;
		}
	}

	public static class Random
	{
		private static System.Random random=new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds=seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
