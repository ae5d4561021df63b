// Stand-in for the Unity engine: only what AdsControl and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates just enough of Unity for AdsControl: all records every component created,
	/// AddComponent runs Awake, and Time.Pass resumes coroutines.
	/// </summary>
	public class Object
	{
		public bool destroyed, kept;
		/// <summary>
		/// Only sets a flag, and the object stays in all; Unity removes it later in the same frame.
		/// </summary>
		public static void Destroy (Object obj) { obj.destroyed = true; }
		public static void DontDestroyOnLoad (Object target) { target.kept = true; }
		public static Object[] FindObjectsOfType (Type type) { return MonoBehaviour.all.FindAll (m => type.IsInstanceOfType (m) && !m.gameObject.destroyed).ToArray (); }
	}

	public class GameObject : Object
	{
		public T AddComponent<T> () where T : MonoBehaviour
		{
			T c = (T)Activator.CreateInstance (typeof (T), true);
			c.gameObject = this;
			c.SendMessage ("Awake");
			return c;
		}
	}

	public class MonoBehaviour : Object
	{
		public static List<MonoBehaviour> all = new ();
		public GameObject gameObject;
		public MonoBehaviour () { all.Add (this); }
		public void SendMessage (string name) { GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null); }
		public void StartCoroutine (IEnumerator routine) { Time.Resume (routine); }
	}

	public record WaitForSeconds (float seconds);

	public static class Time
	{
		public static float time;
		static List<(float at, IEnumerator routine)> waiting = new ();
		internal static void Resume (IEnumerator routine)
		{
			// Each yielded value is cast to WaitForSeconds, so yielding null throws here, unlike
			// Unity, where it waits one frame.
			if (routine.MoveNext ())
				waiting.Add ((time + ((WaitForSeconds)routine.Current).seconds, routine));
		}
		// Lets seconds pass, resuming the coroutines whose wait is over.
		public static void Pass (float seconds)
		{
			time += seconds;
			foreach (var w in waiting.FindAll (w => w.at <= time)) {
				waiting.Remove (w);
				Resume (w.routine);
			}
		}
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> ints = new ();
		public static bool HasKey (string key) { return ints.ContainsKey (key); }
		public static int GetInt (string key) { return ints.GetValueOrDefault (key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Random { public static int Range (int min, int max) { return System.Random.Shared.Next (min, max); } }
	public static class Application { public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); } }
	public static class Screen { public static int width = 1024, height = 768; }
	public record struct Vector3 (float x, float y, float z) { public static Vector3 zero; }
	public struct Quaternion { public static Quaternion identity; }
	public class GUIStyle {}
	public class Texture2D {}

	public record struct Matrix4x4 (Vector3 scale)
	{
		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) { return new (scale); }
	}

	public record struct Rect (float x, float y, float width, float height);

	public static class GUI
	{
		public static Matrix4x4 matrix = new (new (1, 1, 1));
		public static int depth;
		public static (float x, float y)? click;
		static Rect Draw (string what, Rect r)
		{
			Vector3 s = matrix.scale;
			r = new Rect (r.x * s.x, r.y * s.y, r.width * s.x, r.height * s.y);
			Console.WriteLine (what + " " + r);
			return r;
		}
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect r = Draw ("Button", position);
			bool hit = click is var (x, y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
			if (hit)
				click = null;
			return hit;
		}
		public static void DrawTexture (Rect position, Texture2D image) { Draw ("DrawTexture", position); }
		public static void Label (Rect position, string text, GUIStyle style) { Draw ("Label " + text, position); }
	}
}
