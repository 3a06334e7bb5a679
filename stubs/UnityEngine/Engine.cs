// The host's controls of the engine stand-in: scenes and prefab assets are registered here by
// the host, which then runs frames (FixedUpdate steps of 0.02 s, Update, coroutines and invokes,
// then destroys and a level load at the end of the frame), gives input and resets the world.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>(), built = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static bool building, buildingAsset;
		internal static string pendingLevel;
		internal static AsyncOperation pendingLoad;
		static float fixedTime;

		/// <summary>Set by the host for the next frame: the mouse, a mouse press, keys held.</summary>
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		/// <summary>True once Application.Quit has been called.</summary>
		public static bool quit;

		public static void Scene(string name, Action build) { scenes[name] = build; }

		/// <summary>Builds a prefab asset: it never runs, only its copies do.</summary>
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			buildingAsset = true;
			try { return (GameObject)(assets[path] = build()); }
			finally { buildingAsset = false; }
		}

		/// <summary>PlayerPrefs are read from and saved to this file.</summary>
		public static void PrefsFile(string path) { PlayerPrefs.Open(path); }

		public static void LoadLevel(string name)
		{
			Application.LoadLevel(name);
			EndFrame();
		}

		/// <summary>Ends the live objects as a level load does, then empties the world.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			built.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			scenes.Clear();
			assets.Clear();
			pendingLevel = null;
			pendingLoad = null;
			Application.loadedLevelName = "";
			Time.time = fixedTime = 0;
			mouseButtonDown = quit = false;
			keysHeld.Clear();
			PlayerPrefs.Open(null);
			Photon.PhotonStandIn.Reset();
		}

		public static void Frames(int count, float deltaTime = 0.02f)
		{
			for (int i = 0; i < count && !quit; i++) Frame(deltaTime);
		}

		/// <summary>Runs frames for this many seconds of game time.</summary>
		public static void Seconds(float seconds, float deltaTime = 0.02f)
		{
			Frames((int)Math.Ceiling(seconds / deltaTime - 0.001f), deltaTime);
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			DestroyDue();
			Time.time += deltaTime;
			while (fixedTime + 0.02f <= Time.time + 0.0001f)
			{
				fixedTime += 0.02f;
				Time.deltaTime = 0.02f;
				StartPending();
				foreach (Behaviour b in behaviours.ToArray())
					if (b.started && b.Running) b.Message("FixedUpdate");
				foreach (GameObject go in objects.ToArray())
				{
					Rigidbody r = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<Rigidbody>();
					if (r != null) go.transform.position = go.transform.position + r.velocity * 0.02f;
				}
			}
			Time.deltaTime = deltaTime;
			StartPending();
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && b.Running) b.Message("Update");
			foreach (GameObject go in objects.ToArray())
			{
				Animation a = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<Animation>();
				if (a != null) a.Advance(deltaTime);
			}
			foreach (Behaviour b in behaviours.ToArray())
			{
				MonoBehaviour m = b as MonoBehaviour;
				if (m == null || m.destroyed || !m.gameObject.activeInHierarchy) continue;
				foreach (IEnumerator r in m.coroutines.ToArray())
					if (!Step(r)) m.coroutines.Remove(r);
				for (int i = 0; i < m.invokes.Count && !m.destroyed; i++)
					while (m.invokes[i][0] <= Time.time + 0.0001f && !m.destroyed)
					{
						m.invokes[i][0] += m.invokes[i][1];
						m.Message(m.invokeNames[i]);
					}
			}
			Photon.PhotonStandIn.Frame();
			mouseButtonDown = false;
			EndFrame();
		}

		static void StartPending()
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.started && b.Running)
				{
					b.started = true;
					b.Message("Start");
				}
		}

		// Resumes a coroutine unless it waits on an operation not yet done; false when it ended.
		internal static bool Step(IEnumerator routine)
		{
			AsyncOperation op = routine.Current as AsyncOperation;
			if (op != null && !op.isDone) return true;
			return routine.MoveNext();
		}

		// Also run before a frame, so that what the host made between frames and destroyed at
		// once never starts.
		static void DestroyDue()
		{
			foreach (var d in pendingDestroys.ToArray())
				if (d.Value <= Time.time + 0.0001f)
				{
					pendingDestroys.Remove(d);
					DestroyNow(d.Key);
				}
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void EndFrame()
		{
			DestroyDue();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				AsyncOperation op = pendingLoad;
				pendingLevel = null;
				pendingLoad = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep) DestroyNow(go);
				behaviours.RemoveAll(b => b.destroyed);
				Action build;
				string registered = level;
				foreach (string key in scenes.Keys)
					if (string.Equals(key, level, StringComparison.OrdinalIgnoreCase)) registered = key;
				Application.loadedLevelName = registered;
				built.Clear();
				building = true;
				try
				{
					if (scenes.TryGetValue(level, out build)) build();
				}
				finally { building = false; }
				foreach (GameObject go in built.ToArray())
					if (go.transform.parent == null) go.Wake();
				if (op != null) op.isDone = true;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken)
				{
					if (b.Running) b.Message("OnDisable");
					b.Message("OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			go.ForTree(b => { if (b.awoken && b.Running) b.Message("OnDisable"); });
			AllOf(go, b => { if (b.awoken) b.Message("OnDestroy"); });
			MarkDestroyed(go);
			if (go.transform.parent != null) go.transform.SetParentLocal(null);
		}

		static void AllOf(GameObject go, Action<Behaviour> act)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && !c.destroyed) act((Behaviour)c);
			foreach (Transform child in go.transform.children.ToArray()) AllOf(child.gameObject, act);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}
	}
}
