// The engine stand-in's frame loop (what Unity's player loop does): lifecycle calls, trigger contacts, coroutines, Invoke, deferred Destroy, time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FixedStep = 1f / 30f;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		static string s_persistent;
		public static string PersistentDataPath
		{
			get => s_persistent ??= Environment.GetEnvironmentVariable("GAME_DATA_PATH") is string e && e.Length > 0 ? e : Path.Combine(AppContext.BaseDirectory, "userdata");
			set { s_persistent = value; PlayerPrefs.Reload(); }
		}

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<GameObject> s_roots = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<(Object obj, float time)> s_destroy = new List<(Object, float)>();
		internal static bool LoadingAsset;

		public static IEnumerable<GameObject> Roots => s_roots.Where(g => !g.m_destroyed).ToArray();
		internal static IEnumerable<GameObject> AllObjects() => s_objects.Where(g => !g.m_destroyed).ToArray();

		internal static void Register(GameObject go) { if (!go.m_isAsset) { s_objects.Add(go); s_roots.Add(go); } }
		internal static void Unregister(GameObject go) { s_objects.Remove(go); s_roots.Remove(go); }
		internal static void RootChanged(GameObject go, bool isRoot)
		{
			if (go.m_isAsset || go.m_destroyed) return;
			s_roots.Remove(go);
			if (isRoot) s_roots.Add(go);
		}
		internal static void RegisterBehaviour(MonoBehaviour mb) { if (!mb.gameObject.m_isAsset) s_behaviours.Add(mb); }
		internal static void ScheduleDestroy(Object obj, float t) => s_destroy.Add((obj, Time.time + t));

		// What the player does outside the game: e.g. SendToAll("OnApplicationPause", true) when the app goes to the background.
		public static void SendToAll(string message, object arg = null)
		{
			foreach (var mb in s_behaviours.ToArray()) if (!mb.m_destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, message, arg);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		// Behaviours made since the last frame began (a window a tap opened): their Start runs next frame.
		public static bool Unstarted => s_behaviours.Any(mb => !mb.m_started && mb.m_awoken && Live(mb));

		// A finger on the screen: pressed at from, drawn to to (if elsewhere), lifted; a frame each.
		public static void Touch(Vector3 from, Vector3 to)
		{
			Input.PointerDown(from);
			Frame();
			if (to != from) { Input.PointerMove(to); Frame(); }
			Input.PointerUp();
			Frame();
		}

		public static void Frame()
		{
			Time.BeginFrame();
			var list = s_behaviours.ToArray();
			foreach (var mb in list)
				if (!mb.m_started && mb.m_awoken && Live(mb)) { mb.m_started = true; var r = Call(mb, "Start"); if (r is IEnumerator e) StartCoroutine(mb, e, null); }
			if (Time.timeScale > 0f)
			{
				// FixedUpdate runs exactly once per frame here, whenever timeScale is above zero,
				// whereas Unity runs it zero or more times a frame to keep pace with its fixed
				// timestep.
				foreach (var mb in list) if (mb.m_started && Live(mb)) Call(mb, "FixedUpdate");
				Physics.StepTriggers();
			}
			foreach (var mb in list) if (mb.m_started && Live(mb)) Call(mb, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Animator a in Object.FindObjectsOfType(typeof(Animator))) a.Tick();
			foreach (var mb in list) if (mb.m_started && Live(mb)) Call(mb, "LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			s_behaviours.RemoveAll(b => b.m_destroyed);
			Input.EndFrame();
			Time.EndFrame();
		}
		static bool Live(MonoBehaviour mb) => !mb.m_destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		public static void Reset()
		{
			foreach (var g in s_roots.ToArray()) if (!g.m_destroyed) g.DestroyNow();
			s_objects.Clear(); s_roots.Clear(); s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroy.Clear();
			Resources.ClearCache();
			ResetStandIns();
			Time.Reset();
			Random.InitState(0);
			PlayerPrefs.Reload();
		}

		// The outside libraries' stand-ins keep static state (sign-in, store, input focus); a reset starts them afresh.
		static void ResetStandIns()
		{
			UICamera.hoveredObject = UICamera.selectedObject = UICamera.lastHit = null;
			UICamera.isDragging = false;
			Input.Reset();
			FB.Reset();
			com.playGenesis.VkUnityPlugin.VkApi.Reset();
			AndroidInAppPurchaseManager.Reset();
			IOSInAppPurchaseManager.Reset();
			UM_GameServiceManager.Reset();
			Amplitude.Reset();
			AstarPath.active = null;
			Physics.Reset();
			Application.Reset();
		}

		static void RunDestroys()
		{
			var due = s_destroy.Where(d => d.time <= Time.time).ToList();
			s_destroy.RemoveAll(d => d.time <= Time.time);
			foreach (var d in due) if (d.obj) d.obj.DestroyNow();
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (s_methods.TryGetValue((type, name, args), out var m)) return m;
			for (var t = type; t != null && t != typeof(object) && m == null; t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.IsGenericMethodDefinition) { m = mi; break; }
			if (m == null && args == 1) m = FindMethod(type, name, 0);
			return s_methods[(type, name, args)] = m;
		}
		internal static object Call(MonoBehaviour mb, string name)
		{
			if (mb == null) return null;
			var m = FindMethod(mb.GetType(), name, 0);
			return m == null ? null : Invoke(mb, m, null);
		}
		internal static bool CallMessage(MonoBehaviour mb, string name, object value)
		{
			var m = FindMethod(mb.GetType(), name, 1);
			if (m == null) return false;
			var r = Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			if (r is IEnumerator e && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e, name);
			return true;
		}
		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name)
		{
			var c = new Coroutine(owner, e, name);
			s_coroutines.Add(c);
			c.Step();
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, object which)
		{
			foreach (var c in s_coroutines.ToArray())
				if (c.m_owner == owner && (which == null || (which is string s ? c.m_name == s : c.m_stack.Count > 0 && c.m_stack[0] == which))) c.Stop();
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var c in s_coroutines.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner == null || c.m_owner.m_destroyed || !c.m_owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
				if (c.m_started == Time.frameCount && !endOfFrame) continue;
				if (c.Ready(endOfFrame)) c.Step();
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		class InvokeEntry { public MonoBehaviour owner; public string name; public float time, rate; }
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) => s_invokes.Add(new InvokeEntry { owner = mb, name = name, time = Time.time + time, rate = rate });
		internal static void CancelInvokes(MonoBehaviour mb, string name) => s_invokes.RemoveAll(i => i.owner == (object)mb && (name == null || i.name == name));
		internal static bool IsInvoking(MonoBehaviour mb, string name) => s_invokes.Any(i => i.owner == (object)mb && (name == null || i.name == name));
		static void RunInvokes()
		{
			foreach (var i in s_invokes.ToArray())
			{
				if (i.owner.m_destroyed) { s_invokes.Remove(i); continue; }
				if (i.time > Time.time || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.rate < 0f) s_invokes.Remove(i); else i.time += Mathf.Max(i.rate, 1e-5f);
				Call(i.owner, i.name);
			}
		}
	}

	public class YieldInstruction { }
	public class CustomYieldInstruction : IEnumerator
	{
		public virtual bool keepWaiting => false;
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}
	public sealed class WaitForSeconds : YieldInstruction { internal float m_seconds; public WaitForSeconds(float seconds) { m_seconds = seconds; } }
	public sealed class WaitForSecondsRealtime : YieldInstruction { internal float m_seconds; public WaitForSecondsRealtime(float seconds) { m_seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// isDone is fixed at true and allowSceneActivation is never read, so an operation counts
		/// as finished as soon as it is yielded; Unity reports real progress and keeps an operation
		/// with allowSceneActivation false short of done.
		/// </summary>
		public virtual bool isDone => true;
		public virtual float progress => isDone ? 1f : 0f;
		public int priority;
		public bool allowSceneActivation = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly List<IEnumerator> m_stack = new List<IEnumerator>();
		internal readonly string m_name;
		internal bool m_done;
		internal int m_started;
		object m_wait;
		float m_until;

		internal Coroutine(MonoBehaviour owner, IEnumerator e, string name) { m_owner = owner; m_stack.Add(e); m_name = name; m_started = Time.frameCount; }
		internal void Stop() { m_done = true; m_stack.Clear(); }

		internal bool Ready(bool endOfFrame)
		{
			switch (m_wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case null: return !endOfFrame;
				case WaitForSeconds _: case WaitForSecondsRealtime _: return !endOfFrame && Time.time >= m_until - 1e-5f;
				case Coroutine c: return !endOfFrame && c.m_done;
				case WWW w: if (endOfFrame) return false; w.WaitDone(); return true;
				case AsyncOperation a: return !endOfFrame && a.isDone;
				// WaitForFixedUpdate falls to this default case, so a coroutine that yields it
				// resumes after Update like a null yield, not after the physics step as in Unity.
				default: return !endOfFrame;
			}
		}

		internal void Step()
		{
			m_wait = null;
			while (!m_done && m_stack.Count > 0)
			{
				var top = m_stack[m_stack.Count - 1];
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
				if (m_done) return;
				if (!more) { m_stack.RemoveAt(m_stack.Count - 1); continue; }
				var cur = top.Current;
				if (cur is IEnumerator nested) { m_stack.Add(nested); continue; }
				m_wait = cur;
				if (cur is WaitForSeconds ws) m_until = Time.time + ws.m_seconds;
				else if (cur is WaitForSecondsRealtime wr) m_until = Time.time + wr.m_seconds;
				else if (cur is Coroutine c && c.m_done) continue;
				return;
			}
			m_done = true;
		}
	}
}
