// Host side of the Unity engine stand-in (not Unity API): one scene of GameObjects, reset to an
// empty start and run frame by frame as the engine's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(MonoBehaviour owner, string name, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static string pendingLevel;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int resumeFrame;

			public bool Due => Time.frameCount >= resumeFrame && Time.time >= resumeAt;

			public void Step()
			{
				if (owner == null || !body.MoveNext())
				{
					routines.Remove(this);
					return;
				}
				resumeFrame = Time.frameCount + 1;
				resumeAt = body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			}
		}

		/// <summary>An empty scene named level, with time, prefs, input and records at their start.</summary>
		public static void Reset(string level = "Scene_MainMenu")
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			Input.axes.Clear();
			ETCInput.Clear();
			Physics.pairs.Clear();
			GUI.draws.Clear();
			GUI.color = Color.white;
			Debug.log.Clear();
			AudioListener.volume = 1;
			Application.platform = RuntimePlatform.WP8Player;
			Application.SetLevel(level);
			UM_InAppPurchaseManager.Clear();
			WP8Native.Clear();
		}

		/// <summary>One frame of the given real length.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live())
			{
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			// FixedUpdate runs exactly once per frame with that frame's deltaTime, unlike Unity,
			// which runs it on a fixed timestep zero or more times per frame.
			if (Time.timeScale != 0)
			{
				SendAll("FixedUpdate");
				Physics.Step();
			}
			SendAll("Update");
			foreach (Routine r in routines.ToArray())
				if (r.Due && routines.Contains(r))
					r.Step();
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (i.owner != null)
					Method(i.owner.GetType(), i.name, 0).Invoke(i.owner, null);
			}
			GUI.draws.Clear();
			// OnGUI is sent once per frame, where Unity may call it several times, once per GUI
			// event.
			SendAll("OnGUI");
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToArray())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null)
			{
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToArray())
					DestroyNow(g);
				Application.SetLevel(pendingLevel);
				pendingLevel = null;
			}
		}

		/// <summary>Frames of the given length for a span of seconds.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (float t = 0; t < seconds - frame / 2; t += frame)
				Frame(frame);
		}

		static IEnumerable<Behaviour> Live() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToArray();

		static void SendAll(string message)
		{
			foreach (Behaviour b in Live())
				if (b.started && b.isActiveAndEnabled)
					Send(b, message);
		}

		internal static void SendToObject(GameObject g, string message, object arg)
		{
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
				if (b.isActiveAndEnabled)
					Send(b, message, arg);
		}

		internal static MethodInfo Method(Type type, string name, int args)
		{
			if (!methods.TryGetValue((type, name, args), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[(type, name, args)] = m;
			}
			return m;
		}

		internal static void Send(Behaviour b, string message, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), message, arg == null ? 0 : 1);
			// An exception thrown by a script's message reaches whoever sent it (Frame,
			// AddComponent or SetActive) with its own stack, unlike Unity, which logs it and goes
			// on with the other scripts.
			try
			{
				m?.Invoke(b, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray())
					DestroyNow(c);
				g.destroyed = true;
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b && b.awoken && b.isActiveAndEnabled)
					Send(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}
	}
}
