// Plain stand-in for the Unity engine API (object model: Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform), run under the .NET SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		/// <summary>
		/// The ID is the runtime identity hash code, which is not guaranteed unique between live
		/// objects in this stub, unlike Unity, where each live object's instance ID is unique.
		/// </summary>
		public int GetInstanceID() { return GetHashCode(); }

		internal Object ShallowClone() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			if (!Engine.inFrame && t <= 0f)
				Engine.DestroyNow(obj);
			else
				Engine.pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Engine.time + Math.Max(t, 0f)));
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.dontDestroy = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						return c;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			return found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool dontDestroy;
		Transform m_transform;

		/// <summary>
		/// Any string is accepted as a tag in this stub, with no check, unlike Unity, which throws
		/// when a tag not defined in the project's tag settings is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.go = this;
			components.Add(m_transform);
			Engine.objects.Add(this);
		}
		public GameObject(string name, params Type[] types) : this(name)
		{
			foreach (Type t in types)
				AddComponent(t);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfFlag)
					return false;
				Transform p = m_transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfFlag || destroyed)
				return;
			Engine.ChangeActivity(this, () => activeSelfFlag = value);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1 })
					if (t != null && GetComponent(t) == null)
						AddComponent(t);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.behaviours.Add((MonoBehaviour)c);
			if (activeInHierarchy)
				Engine.Wake(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}
		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T t = GetComponent<T>();
			if (t != null)
				return t;
			foreach (Transform child in m_transform.children)
			{
				t = child.gameObject.GetComponentInChildren<T>();
				if (t != null)
					return t;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}
		void CollectInChildren<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in m_transform.children)
				child.gameObject.CollectInChildren(found, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject go in Engine.objects)
				{
					if (go.name != parts[0] || go.transform.parent != null || !go.activeInHierarchy)
						continue;
					Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					if (t != null && t.gameObject.activeInHierarchy)
						return t.gameObject;
				}
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}

		internal void CollectTree(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in m_transform.children)
				child.gameObject.CollectTree(list);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go != null ? go.transform : null; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		// Called once when the component first wakes up on an active object (non-scripts).
		internal virtual void OnWake() { }
		// Called on a MemberwiseClone made by Instantiate.
		internal virtual void AfterClone() { }
		// Engine ticks on active objects: after LateUpdate, and in each fixed step.
		internal virtual void FrameTick(float dt, float unscaledDt) { }
		internal virtual void FixedTick(float dt) { }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !destroyed && go != null && go.activeInHierarchy && mb.awoken)
					Engine.Send(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value != null ? new[] { value.GetType() } : Type.EmptyTypes, typeof(IEnumerator));
			if (m == null)
			{
				Engine.Error("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = (IEnumerator)Engine.Call(this, m, value != null ? new object[] { value } : null);
			return e == null ? null : Engine.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.name == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == this && i.name == methodName); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Vector3 lpos = Vector3.zero;
		internal Quaternion lrot = Quaternion.identity;
		internal Vector3 lscale = Vector3.one;
		internal Transform m_parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Quaternion localRotation { get { return lrot; } set { lrot = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_parent == null ? lpos : m_parent.localToWorldMatrix.MultiplyPoint3x4(lpos); }
			set { lpos = m_parent == null ? value : m_parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? lrot : m_parent.rotation * lrot; }
			set { lrot = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_parent == null ? lscale : Vector3.Scale(m_parent.lossyScale, lscale); } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(lpos, lrot, lscale);
				return m_parent == null ? local : m_parent.localToWorldMatrix * local;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		// Axes follow the world matrix, so a mirrored (negative) scale flips them.
		public Vector3 forward { get { return localToWorldMatrix.MultiplyVector(Vector3.forward).normalized; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return localToWorldMatrix.MultiplyVector(Vector3.right).normalized; } }
		public Vector3 up { get { return localToWorldMatrix.MultiplyVector(Vector3.up).normalized; } }

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_parent)
				return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			Engine.ChangeActivity(gameObject, () =>
			{
				if (m_parent != null)
					m_parent.children.Remove(this);
				m_parent = p;
				if (p != null)
					p.children.Add(this);
			});
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				lscale = new Vector3(ps.x != 0 ? ws.x / ps.x : ws.x, ps.y != 0 ? ws.y / ps.y : ws.y, ps.z != 0 ? ws.z / ps.z : ws.z);
			}
		}

		/// <summary>
		/// An out-of-range index throws the List indexer's ArgumentOutOfRangeException in this
		/// stub, unlike Unity, which throws a UnityException for a child index out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) { next = c; break; }
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_parent) if (t == p) return true; return false; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.Self ? rotation * v : v; }

		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self)
				lrot = lrot * q;
			else
				rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f)
				rotation = Quaternion.LookRotation(d, worldUp);
		}
	}

	// Instantiate: deep copy of a GameObject subtree; references into the copied subtree are
	// pointed at the copies. Scripts are made fresh and get their public/[SerializeField]
	// fields copied (as Unity serialization does); engine components are MemberwiseClones.
	static class Cloner
	{
		internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (original is Component)
				srcGo = ((Component)original).gameObject;
			if (srcGo == null)
			{
				Object copy = original.ShallowClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject root = CloneTree(srcGo, null, map, made);
			root.name = srcGo.name + "(Clone)";
			root.transform.lpos = place ? pos : srcGo.transform.position;
			root.transform.lrot = place ? rot : srcGo.transform.rotation;
			foreach (GameObject g in made)
				foreach (Component c in g.components)
					if (!(c is Transform))
						Remap(c, map);
			foreach (GameObject g in made)
				if (g.activeInHierarchy)
					Engine.Activated(g);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelfFlag = src.activeSelfFlag;
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.lpos = src.transform.lpos;
			go.transform.lrot = src.transform.lrot;
			go.transform.lscale = src.transform.lscale;
			if (parent != null)
			{
				go.transform.m_parent = parent;
				parent.children.Add(go.transform);
			}
			made.Add(go);
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				Component cc;
				if (c is MonoBehaviour)
				{
					cc = (Component)Activator.CreateInstance(c.GetType(), true);
					CopySerialized(c, cc);
					Engine.behaviours.Add((MonoBehaviour)cc);
				}
				else
				{
					cc = (Component)c.ShallowClone();
					cc.awoken = false;
					cc.AfterClone();
				}
				cc.go = go;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map, made);
			return go;
		}

		static void CopySerialized(Component from, Component to)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
						f.SetValue(to, f.GetValue(from));
				}
			}
			((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static void Remap(object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					Object mapped;
					if (typeof(Object).IsAssignableFrom(ft))
					{
						Object v = f.GetValue(target) as Object;
						if ((object)v != null && map.TryGetValue(v, out mapped))
							f.SetValue(target, mapped);
					}
					else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
					{
						Array a = f.GetValue(target) as Array;
						if (a == null)
							continue;
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							Object v = copy.GetValue(i) as Object;
							if ((object)v != null && map.TryGetValue(v, out mapped))
								copy.SetValue(mapped, i);
						}
						f.SetValue(target, copy);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
					{
						IList l = f.GetValue(target) as IList;
						if (l == null)
							continue;
						IList copy = (IList)Activator.CreateInstance(ft);
						foreach (object o in l)
						{
							Object v = o as Object;
							copy.Add((object)v != null && map.TryGetValue(v, out mapped) ? mapped : o);
						}
						f.SetValue(target, copy);
					}
				}
			}
		}
	}

	// Attributes the scripts may carry; they change nothing here.
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type t) { m_Type0 = t; }
		/// <summary>
		/// Only one or two required types can be given in this stub, unlike Unity's
		/// RequireComponent, which also has a three-type constructor and a third m_Type2 field.
		/// </summary>
		public RequireComponent(Type t, Type t2) { m_Type0 = t; m_Type1 = t2; }
	}
	/// <summary>
	/// The bounds, header text and tooltip text are discarded in this stub, unlike Unity, whose
	/// RangeAttribute, HeaderAttribute and TooltipAttribute keep them in public readonly fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
