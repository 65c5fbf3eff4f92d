// Plain stand-in for the Unity engine API (the player loop, scenes and the typed-command loop),
// run under the .NET SDK. One frame is 1/30 s of real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const double FrameTime = 1.0 / 30.0;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
		internal static List<Animation> autoPlay = new List<Animation>();
		static List<Action> pendingContacts = new List<Action>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingLoad;
		static bool quitSent;

		internal static bool inFrame, quitRequested;
		internal static double time, unscaledTime, fixedTime, levelLoadTime;
		static double fixedAccum;
		internal static int frameCount;
		internal static float deltaTime = (float)FrameTime, timeScale = 1f, fixedDeltaTime = 0.02f;

		// Exceptions thrown by scripts (they are also printed to stderr, and the frame goes on).
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool Offline = Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1";
		public static IReadOnlyList<string> ScreenLines { get { return GUI.lastPass; } }
		public static string PrefsPath { get { return PlayerPrefs.path; } set { PlayerPrefs.path = value; PlayerPrefs.Load(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Loads at once: tears down every object not kept by DontDestroyOnLoad, then builds.
		public static void LoadScene(string name)
		{
			pendingLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroy)
					DestroyNow(go);
			pendingDestroys.RemoveAll(p => p.Key.destroyed);
			Application.loadedLevelName = name;
			levelLoadTime = time;
			Action build;
			if (scenes.TryGetValue(name, out build))
				build();
		}

		internal static void RequestLoad(string name)
		{
			if (inFrame)
				pendingLoad = name;
			else
				LoadScene(name);
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames && !quitRequested; i++)
				Frame();
		}

		public static void Wait(float seconds) { Step((int)Math.Ceiling(seconds * 30.0 - 1e-6)); }

		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			pendingContacts.Clear();
			autoPlay.Clear();
			pendingLoad = null;
			quitRequested = quitSent = inFrame = false;
			time = unscaledTime = fixedTime = levelLoadTime = fixedAccum = 0;
			frameCount = 0;
			deltaTime = (float)FrameTime;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			Screen.width = 960;
			Screen.height = 640;
			Input.Clear();
			GUI.ResetAll();
			Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Errors.Clear();
		}

		// Sends a message to every script on an active object (e.g. "OnApplicationFocus", true).
		public static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy)
					Send(mb, message, args);
		}

		// ---- the frame ----

		static void Frame()
		{
			inFrame = true;
			try
			{
				frameCount++;
				unscaledTime += FrameTime;
				float dt = (float)(FrameTime * timeScale);
				time += dt;
				deltaTime = dt;

				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					// A script whose object is destroyed in Awake gets no Start.
					if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled && !pendingDestroys.Exists(
						d => d.Value <= time + 1e-6 && (ReferenceEquals(d.Key, mb) || ReferenceEquals(d.Key, mb.gameObject))))
					{
						mb.started = true;
						Send(mb, "Start");
					}
				}
				foreach (Animation a in autoPlay.ToArray())
					if (!a.destroyed && a.isActiveAndEnabled && a.playAutomatically && a.clip != null && !a.isPlaying)
						a.Play();
				autoPlay.Clear();

				fixedAccum += dt;
				while (fixedAccum >= fixedDeltaTime - 1e-7 && fixedDeltaTime > 0f)
				{
					fixedAccum -= fixedDeltaTime;
					fixedTime += fixedDeltaTime;
					deltaTime = fixedDeltaTime;
					Broadcast("FixedUpdate");
					foreach (GameObject go in objects.ToArray())
						if (go.activeInHierarchy)
							foreach (Component c in go.components.ToArray())
								c.FixedTick(fixedDeltaTime);
				}
				deltaTime = dt;

				foreach (Action a in pendingContacts.ToArray())
					a();
				pendingContacts.Clear();

				Broadcast("Update");
				RunCoroutines();
				RunInvokes();
				Broadcast("LateUpdate");
				foreach (GameObject go in objects.ToArray())
					if (go.activeInHierarchy)
						foreach (Component c in go.components.ToArray())
							c.FrameTick(dt, (float)FrameTime);

				GUI.BeginFrame();
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.started && !mb.destroyed && mb.isActiveAndEnabled && Message(mb.GetType(), "OnGUI") != null)
					{
						GUI.BeginScript();
						Send(mb, "OnGUI");
					}
				}
				GUI.EndFrame();

				List<Object> due = new List<Object>();
				for (int i = pendingDestroys.Count - 1; i >= 0; i--)
				{
					if (time >= pendingDestroys[i].Value - 1e-6)
					{
						due.Insert(0, pendingDestroys[i].Key);
						pendingDestroys.RemoveAt(i);
					}
				}
				foreach (Object o in due)
					if (!o.destroyed)
						DestroyNow(o);
				if (pendingLoad != null)
					LoadScene(pendingLoad);
			}
			finally
			{
				inFrame = false;
				Input.EndFrame();
			}
		}

		static void Broadcast(string message)
		{
			if (behaviours.Count == 0)
				return;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
					Send(mb, message);
		}

		// ---- messages ----

		static Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		static Type MessageArg(string name)
		{
			switch (name)
			{
				case "OnTriggerEnter": case "OnTriggerExit": case "OnTriggerStay": return typeof(Collider);
				case "OnCollisionEnter": case "OnCollisionExit": case "OnCollisionStay": return typeof(Collision);
				case "OnApplicationFocus": case "OnApplicationPause": return typeof(bool);
			}
			return null;
		}

		internal static MethodInfo Message(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!messageCache.TryGetValue(type, out byName))
				messageCache[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!byName.TryGetValue(name, out m))
			{
				Type arg = MessageArg(name);
				m = arg != null ? FindMethod(type, name, new[] { arg }, null) : null;
				if (m == null)
					m = FindMethod(type, name, Type.EmptyTypes, null);
				byName[name] = m;
			}
			return m;
		}

		internal static void Send(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Message(mb.GetType(), name);
			if (m == null)
				return;
			object r = Call(mb, m, m.GetParameters().Length == 0 ? null : args);
			IEnumerator e = r as IEnumerator;
			if (e != null && !mb.destroyed && mb.gameObject.activeInHierarchy)
				StartCoroutine(mb, e, null);
		}

		// Public or not, declared on the class or a base; the preferred return type wins among overloads.
		internal static MethodInfo FindMethod(Type type, string name, Type[] args, Type preferReturn)
		{
			MethodInfo other = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length != args.Length)
						continue;
					bool ok = true;
					for (int i = 0; i < ps.Length; i++)
						if (args[i] != null && !ps[i].ParameterType.IsAssignableFrom(args[i]))
							ok = false;
					if (!ok)
						continue;
					if (preferReturn == null || preferReturn.IsAssignableFrom(m.ReturnType))
						return m;
					if (other == null)
						other = m;
				}
			}
			return other;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			string[] lines = e.ToString().Split('\n');
			Console.Error.WriteLine(string.Join("\n", lines, 0, Math.Min(lines.Length, 6)).TrimEnd());
		}

		internal static void Error(string message)
		{
			Errors.Add(new Exception(message));
			Console.Error.WriteLine(message);
		}

		// ---- activation, wake-up and destruction ----

		internal static void ChangeActivity(GameObject root, Action change)
		{
			List<GameObject> list = new List<GameObject>();
			root.CollectTree(list);
			bool[] before = new bool[list.Count];
			for (int i = 0; i < list.Count; i++)
				before[i] = list[i].activeInHierarchy;
			change();
			for (int i = 0; i < list.Count; i++)
				if (before[i] && !list[i].activeInHierarchy)
					Deactivated(list[i]);
			for (int i = 0; i < list.Count; i++)
				if (!before[i] && list[i].activeInHierarchy)
					Activated(list[i]);
		}

		internal static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !go.activeInHierarchy)
					continue;
				if (!c.awoken)
					Wake(c);
				else if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					Send((MonoBehaviour)c, "OnEnable");
			}
		}

		static void Deactivated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				if (mb.awoken && mb.enabled)
					Send(mb, "OnDisable");
				StopCoroutines(mb, x => true);
			}
		}

		internal static void Wake(Component c)
		{
			c.awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
			{
				c.OnWake();
				return;
			}
			Send(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Send(mb, "OnEnable");
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				List<GameObject> list = new List<GameObject>();
				go.CollectTree(list);
				foreach (GameObject g in list)
					if (g.activeInHierarchy)
						foreach (Component c in g.components.ToArray())
							if (c is MonoBehaviour && c.awoken && ((MonoBehaviour)c).enabled)
								Send((MonoBehaviour)c, "OnDisable");
				foreach (GameObject g in list)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && c.awoken)
							Send((MonoBehaviour)c, "OnDestroy");
				if (go.transform.m_parent != null)
					go.transform.m_parent.children.Remove(go.transform);
				// Removed before being marked, since destroyed objects all compare equal to null.
				foreach (GameObject g in list)
				{
					objects.Remove(g);
					foreach (Component c in g.components)
						if (c is MonoBehaviour)
							behaviours.Remove((MonoBehaviour)c);
					g.destroyed = true;
					foreach (Component c in g.components)
						c.destroyed = true;
				}
			}
			else if (o is Transform)
			{
				Error("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			else if (o is Component)
			{
				Component c = (Component)o;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy)
						Send(mb, "OnDisable");
					Send(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				if (mb != null)
					behaviours.Remove(mb);
				c.destroyed = true;
			}
			else
				o.destroyed = true;
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Error("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.methodName = methodName;
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && which(c))
					c.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.startFrame >= frameCount)
					continue;
				if (c.waitFor != null ? !c.waitFor.done : time < c.resumeAt - 1e-6)
					continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					c.done = true;
					return;
				}
				if (c.done)
					return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
						c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					c.stack.Push((IEnumerator)y);
					continue;
				}
				c.startFrame = frameCount;
				c.waitFor = y as Coroutine;
				c.resumeAt = y is WaitForSeconds ? time + ((WaitForSeconds)y).seconds : 0;
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float repeat)
		{
			MethodInfo m = FindMethod(owner.GetType(), name, Type.EmptyTypes, typeof(void));
			if (m == null)
			{
				Error("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.name = name;
			e.method = m;
			e.due = time + delay;
			e.repeat = repeat;
			invokes.Add(e);
		}

		// Each timer fires at most once a frame; a repeating one falls back to once a frame when
		// its rate is shorter than a frame.
		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e) || e.owner.destroyed || time < e.due - 1e-6)
					continue;
				if (e.repeat < 0f)
					invokes.Remove(e);
				else
				{
					e.due += Math.Max(e.repeat, 1e-5f);
					if (e.due < time)
						e.due = time;
				}
				Call(e.owner, e.method, null);
			}
		}

		// ---- the typed commands ----

		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
				if (!Execute(line))
					return;
			Quit();
		}

		public static bool Execute(string line)
		{
			string cmd = line.Trim();
			if (cmd.Length == 0 || cmd.StartsWith("#"))
				return true;
			string[] p = cmd.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			float[] n = new float[p.Length];
			bool numeric = true;
			for (int i = 1; i < p.Length; i++)
				numeric &= float.TryParse(p[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
			switch (p[0].ToLowerInvariant())
			{
				case "click":
					if (p.Length != 3 || !numeric) break;
					Input.Press(n[1], n[2]);
					Input.mouseUp = true;
					Step(1);
					Input.mouseHeld = false;
					Step(1);
					return Done();
				case "press":
					if (p.Length != 3 || !numeric) break;
					Input.Press(n[1], n[2]);
					Step(1);
					return Done();
				case "release":
					if (p.Length != 1) break;
					Input.mouseUp = true;
					Input.mouseHeld = false;
					Step(1);
					Step(1);
					return Done();
				case "drag":
					if (p.Length != 5 || !numeric) break;
					Input.Press(n[1], n[2]);
					Step(1);
					for (int i = 1; i <= 7; i++)
					{
						Input.mousePos = new Vector2(n[1] + (n[3] - n[1]) * i / 7f, n[2] + (n[4] - n[2]) * i / 7f);
						if (i == 7)
						{
							Input.mouseUp = true;
							Input.mouseHeld = false;
						}
						Step(1);
					}
					Step(1);
					return Done();
				case "key":
					KeyCode key;
					if (p.Length != 2 || !Enum.TryParse(p[1], true, out key)) break;
					Input.keysDown.Add(key);
					Input.keysHeld.Add(key);
					Step(1);
					Input.keysHeld.Remove(key);
					Input.keysUp.Add(key);
					Step(1);
					return Done();
				case "wait":
					if (p.Length != 2 || !numeric) break;
					Wait(n[1]);
					return Done();
				case "screen":
					if (p.Length != 1) break;
					foreach (string s in ScreenLines)
						Console.WriteLine(s);
					return true;
				case "touch":
				case "leave":
				case "collide":
					if (p.Length < 3 || !Contact(p)) break;
					return Done();
				case "type":
					if (p.Length < 2) break;
					GUI.typed = cmd.Substring(4).Trim();
					Step(1);
					return Done();
				case "focus":
				case "pause":
					bool state;
					if (p.Length != 2 || !bool.TryParse(p[1], out state)) break;
					SendToAll(p[0].ToLowerInvariant() == "focus" ? "OnApplicationFocus" : "OnApplicationPause", state);
					Step(1);
					return Done();
				case "quit":
					Quit();
					return false;
			}
			Console.WriteLine("? " + cmd);
			return true;
		}

		static bool Done()
		{
			if (!quitRequested)
				return true;
			Quit();
			return false;
		}

		static void Quit()
		{
			quitRequested = true;
			if (quitSent)
				return;
			quitSent = true;
			SendToAll("OnApplicationQuit");
		}

		static bool Contact(string[] p)
		{
			string objName = string.Join(" ", p, 1, p.Length - 2), tag = p[p.Length - 1];
			GameObject target = GameObject.Find(objName) ?? GameObject.FindGameObjectWithTag(objName);
			if (target == null)
				return false;
			// The engine reports contacts only between active objects with enabled colliders.
			GameObject other = Array.Find(GameObject.FindGameObjectsWithTag(tag), go => EnabledCollider(go) != null);
			if (EnabledCollider(target) == null || other == null)
			{
				Console.WriteLine("no contact: " + objName + " and " + tag + " need active objects with enabled colliders");
				return true;
			}
			Collider col = EnabledCollider(other);
			string verb = p[0].ToLowerInvariant();
			string message = verb == "touch" ? "OnTriggerEnter" : verb == "leave" ? "OnTriggerExit" : "OnCollisionEnter";
			object arg = verb == "collide" ? (object)new Collision(col) : col;
			pendingContacts.Add(() =>
			{
				if (!target.activeInHierarchy)
					return;
				foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
					if (!mb.destroyed && mb.awoken)
						Send(mb, message, arg);
			});
			Step(1);
			return true;
		}

		static Collider EnabledCollider(GameObject go)
		{
			return go.activeInHierarchy ? Array.Find(go.GetComponents<Collider>(), c => c.enabled) : null;
		}
	}

	internal class InvokeEntry
	{
		internal MonoBehaviour owner;
		internal string name;
		internal MethodInfo method;
		internal double due;
		internal float repeat;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Both resume a coroutine in the next frame's coroutine pass, the same as yielding null. In
	/// Unity, WaitForEndOfFrame resumes after the same frame is rendered and WaitForFixedUpdate
	/// resumes after the next physics step.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int startFrame;
		internal double resumeAt;
		internal Coroutine waitFor;
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
		public static float fixedTime { get { return (float)Engine.fixedTime; } }
		/// <summary>
		/// This is always 1/30 s, whatever the time scale. In Unity it is the measured real time of
		/// the last frame.
		/// </summary>
		public static float unscaledDeltaTime { get { return (float)Engine.FrameTime; } }
		public static float unscaledTime { get { return (float)Engine.unscaledTime; } }
		/// <summary>
		/// This counts frames at 1/30 s each, the same as unscaledTime. Unity's
		/// realtimeSinceStartup measures wall-clock time.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Engine.unscaledTime; } }
		public static int frameCount { get { return Engine.frameCount; } }
		public static float fixedDeltaTime { get { return Engine.fixedDeltaTime; } set { Engine.fixedDeltaTime = value; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = Math.Max(0f, value); } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// The platform is always Android here. Unity reports the platform the player actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// This depends only on the UNITY_OFFLINE variable read at startup. Unity queries the
		/// device's current network state.
		/// </summary>
		public static NetworkReachability internetReachability
		{
			get { return Engine.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static void LoadLevel(string name)
		{
			// This prints a line to stdout, which Unity does not do. The load itself is deferred
			// to the end of the frame when called during a frame.
			Console.WriteLine("LoadLevel " + name);
			Engine.RequestLoad(name);
		}
		/// <summary>
		/// This only prints the URL. Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit()
		{
			// Nothing exits here. The flag stops Step and makes the command loop send
			// OnApplicationQuit and return after the current command. Unity closes the player.
			Console.WriteLine("Quit");
			Engine.quitRequested = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are plain fields that scripts can assign, and Reset puts them back to
		/// 960 by 640. In Unity they are read-only and report the window's size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
		/// <summary>
		/// This is always 160. Unity reports the display's dpi, or 0 when it is unknown.
		/// </summary>
		public static float dpi { get { return 160f; } }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static Vector2 mousePos, pressPos, lastPos;
		internal static bool mouseDown, mouseUp, mouseHeld;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();

		internal static void Press(float x, float y)
		{
			mousePos = pressPos = lastPos = new Vector2(x, y);
			mouseDown = mouseHeld = true;
		}
		internal static void EndFrame()
		{
			lastPos = mousePos;
			mouseDown = mouseUp = false;
			keysDown.Clear();
			keysUp.Clear();
		}
		internal static void Clear()
		{
			EndFrame();
			mouseHeld = false;
			keysHeld.Clear();
			mousePos = pressPos = lastPos = Vector2.zero;
		}

		/// <summary>
		/// Only button 0 is ever reported, so right and middle buttons always read false. Unity
		/// tracks all three buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		// Unity's convention: origin at the bottom left.
		public static Vector3 mousePosition { get { return new Vector3(mousePos.x, Screen.height - mousePos.y, 0f); } }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool anyKeyDown { get { return mouseDown || keysDown.Count > 0; } }
		/// <summary>
		/// This is always 0 because touches are never simulated. Unity reports the current touches
		/// on touch devices.
		/// </summary>
		public static int touchCount { get { return 0; } }
	}

	public static class Debug
	{
		static void Print(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message) { Print(message); }
		public static void Log(object message, Object context) { Print(message); }
		/// <summary>
		/// Warnings and errors go to stdout as plain lines, just like Log, and the context object
		/// is ignored. Unity marks them by severity in its console and links the context object.
		/// </summary>
		public static void LogWarning(object message) { Print(message); }
		public static void LogWarning(object message, Object context) { Print(message); }
		public static void LogError(object message) { Print(message); }
		public static void LogError(object message, Object context) { Print(message); }
	}

	// Kept in a text file, one "key<TAB>type<TAB>value" a line, written on every change.
	public static class PlayerPrefs
	{
		internal static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
		static Dictionary<string, KeyValuePair<string, string>> prefs;

		static Dictionary<string, KeyValuePair<string, string>> Prefs
		{
			get
			{
				if (prefs == null)
					Load();
				return prefs;
			}
		}

		internal static void Load()
		{
			prefs = new Dictionary<string, KeyValuePair<string, string>>();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				if (f.Length == 3)
					prefs[Unescape(f[0])] = new KeyValuePair<string, string>(f[1], Unescape(f[2]));
			}
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, KeyValuePair<string, string>> p in Prefs)
				lines.Add(Escape(p.Key) + "\t" + p.Value.Key + "\t" + Escape(p.Value.Value));
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllLines(path, lines);
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0)
				return s;
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		static void Set(string key, string type, string value)
		{
			// Every set rewrites the whole file at once. Unity keeps changes in memory until Save
			// is called or the application quits.
			Prefs[key] = new KeyValuePair<string, string>(type, value);
			Save();
		}

		static bool TryGet(string key, string type, out string value)
		{
			KeyValuePair<string, string> v;
			value = null;
			if (!Prefs.TryGetValue(key, out v) || v.Key != type)
				return false;
			value = v.Value;
			return true;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string s;
			int i;
			return TryGet(key, "int", out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string s;
			float f;
			return TryGet(key, "float", out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string s;
			return TryGet(key, "string", out s) ? s : defaultValue;
		}
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key)
		{
			if (Prefs.Remove(key))
				Save();
		}
		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// These are fixed strings. Unity returns values read from the actual device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return "0000000000000000"; } }
		public static string deviceModel { get { return "Stand-in"; } }
	}

	// Placeholder for the Android bridge; nothing is called on the Java side.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		/// <summary>
		/// This always returns default(T) without calling anything. Unity calls the Java method and
		/// converts its result.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void Dispose() { }
	}
}

namespace UnityEngine.UI
{
	// The game writes "using UnityEngine.UI;" but uses nothing from it.
	public static class UIPlaceholder { }
}
