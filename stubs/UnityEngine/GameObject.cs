// Stand-in for UnityEngine.GameObject: components, active state through the hierarchy, Find by
// path, SendMessage by method name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, isAsset, keep;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.buildingAsset;
			components.Add(new Transform { gameObject = this });
			if (isAsset) return;
			Engine.objects.Add(this);
			if (Engine.building) Engine.built.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && !isAsset && activeInHierarchy) c.Wake();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return c as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => c as T).ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (isAsset || Engine.building) return;
			if (!was && activeInHierarchy) Wake();
			else if (was && !activeInHierarchy) ForTree(b => { if (b.enabled && b.awoken) b.Message("OnDisable"); });
		}

		// Awake and OnEnable for every behaviour of the active part of this hierarchy.
		internal void Wake()
		{
			if (!activeInHierarchy || destroyed) return;
			foreach (Component c in components.ToArray()) c.Wake();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		internal void ForTree(Action<Behaviour> act)
		{
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && !b.destroyed) act(b);
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active) child.gameObject.ForTree(act);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.destroyed) m.Message(methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && (!rooted || t.parent == null)) return go;
			}
			return null;
		}

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			map[this] = copy;
			copy.transform.CopyPose(transform);
			map[transform] = copy.transform;
			if (parent != null) copy.transform.SetParentLocal(parent);
			foreach (Component c in components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component cc = c.Copy(copy);
					copy.components.Add(cc);
					map[c] = cc;
				}
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}
	}
}
