// Unity 引擎的替身：运行中的场景与每帧循环（Start/Update、触发器接触、按名称发送消息），以及 Application 与 Resources
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		//替身专有：运行一帧
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b) behaviours.Add(b);
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
			Contacts();
		}

		//两个碰撞盒开始重叠（至少一个有刚体、一个是触发器）时，双方各收到一次 OnTriggerEnter
		static void Contacts()
		{
			// Unlike Unity, no OnTriggerStay or OnTriggerExit is ever sent, any collider that is
			// not a BoxCollider makes the cast throw, and boxes are tested axis-aligned, ignoring
			// rotation and scale.
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy && go.collider != null) colliders.Add(go.collider);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider a = colliders[i];
				if (a.rigidbody == null) continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider b = colliders[j];
					if (j == i || (j < i && b.rigidbody != null) || !(a.isTrigger || b.isTrigger)) continue;
					if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !Overlap((BoxCollider)a, (BoxCollider)b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					SendAll(a.gameObject, "OnTriggerEnter", b);
					SendAll(b.gameObject, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return System.Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && System.Math.Abs(d.y) < (a.size.y + b.size.y) / 2
				&& System.Math.Abs(d.z) < (a.size.z + b.size.z) / 2;
		}

		internal static void SendAll(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b) Send(b, message, arg);
		}

		//按名称调用脚本的消息方法，没有就不调用
		internal static void Send(MonoBehaviour b, string message, object arg = null)
		{
			System.Type type = b.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { arg }, null);
		}

		internal static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		//替身专有：示例按名称登记的场景布置
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		static string loadedLevelName;

		//清掉场景中未保留的物体，布置新场景，再通知保留的脚本
		public static void LoadLevel(string name)
		{
			// Unity finishes a level load on a later frame and passes the level's build index to
			// OnLevelWasLoaded; this stub loads at once and always passes 0.
			Scene.objects.RemoveAll(go => !Scene.Root(go).kept);
			loadedLevelName = name;
			levels[name]();
			if (loadedLevelName != name) return;
			foreach (GameObject go in Scene.objects.ToArray())
				Scene.SendAll(go, "OnLevelWasLoaded", 0);
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		//替身专有：登记资源；预制体离开场景
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject go) Scene.objects.RemoveAll(o => Scene.Root(o) == go);
			assets[path] = asset;
		}

		public static Object Load(string path, System.Type type)
		{
			return assets.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;
		}
	}
}
