// Unity 引擎的替身：Vector3、Mathf、Time、Input、Screen、Debug、Random、PlayerPrefs 与几个枚举和特性
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return System.MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180;
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Time
	{
		/// <summary>
		/// These are plain writable fields here. In Unity, deltaTime and time are read-only and set
		/// by the engine each frame.
		/// </summary>
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { A, D }

	public static class Input
	{
		//替身专有：由示例设置的重力感应和按住的键
		public static Vector3 acceleration;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		public static int height = 1280;
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	//保存在工作目录的 PlayerPrefs.txt：第一次使用时读取，Save 时写入
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static string GetString(string key) { return Prefs.TryGetValue(key, out string v) ? v : ""; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static void DeleteAll() { Prefs.Clear(); }
		/// <summary>
		/// This stub writes the file only when Save is called. Unity also saves preferences on
		/// application quit.
		/// </summary>
		public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum TextAnchor { LowerCenter }

	public class SerializeField : System.Attribute {}

	public class HideInInspector : System.Attribute {}
}
