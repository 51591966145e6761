// Unity 引擎的替身：Object、GameObject、Component、MonoBehaviour、Transform（只有游戏脚本、示例和测试用到的成员）
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		//复制物体及其子物体，指向复制范围内的引用改为指向副本
		public static Object Instantiate(Object original)
		{
			// Unity also accepts a component and clones its whole object; this stub casts to
			// GameObject and throws for anything else. Fields are copied shallowly, so a list
			// field such as Road.connectRoads stays shared between the original and the copy,
			// where Unity gives the copy its own list.
			Dictionary<Object,Object> map = new Dictionary<Object,Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				if (o is Transform || !(o is Component)) continue;
				for (System.Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object old && map.TryGetValue(old, out Object to))
							f.SetValue(o, to);
			}
			copy.Wake();
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object,Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray())
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		//场景中激活的某类组件
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			// Unlike Unity, only the first matching component of each object is returned.
			return Scene.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
		}

		//载入新场景时保留
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		//新物体加入当前场景
		public GameObject() : this("New Game Object") {}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Scene.objects.Add(this);
		}

		//场景中按名称找激活的物体
		public static GameObject Find(string name)
		{
			return Scene.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public void SetActive(bool value)
		{
			// Only Awake is sent here; unlike Unity, OnEnable and OnDisable never run.
			activeSelf = value;
			if (activeInHierarchy) Wake();
		}

		//激活时对未唤醒的脚本调用 Awake
		internal void Wake()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.awoken && activeInHierarchy)
				{
					b.awoken = true;
					Scene.Send(b, "Awake");
				}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Wake();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		/// <summary>
		/// Unlike Unity, tag cannot be set through a component here.
		/// </summary>
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	//世界坐标 = 父物体坐标 + 本地坐标；父物体不旋转子物体
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		//设置父物体时保持世界坐标
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 pos = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = pos;
			}
		}

		//沿自身（按 y 角转过的）坐标轴移动
		public void Translate(float x, float y, float z)
		{
			float a = localEulerAngles.y * Mathf.Deg2Rad;
			float sin = System.MathF.Sin(a), cos = System.MathF.Cos(a);
			position += new Vector3(x * cos + z * sin, y, z * cos - x * sin);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localEulerAngles += eulerAngles;
		}
	}
}
