// Stand-in for the Unity engine's GameObject: a named holder of components in the scene, with Unity's (3.x/4.x)
// active flag, component lookup and Find by name or by path; Find sees active objects only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		bool activeSelf = true;

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
				Engine.Register(this);
		}

		// Active when it and all its parents are.
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		// Itself and all its descendants, in hierarchy order.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (inScene && component is MonoBehaviour)
				Engine.Added((MonoBehaviour)(Component)component);
			return component;
		}

		// Finds an active object by name, or by a path of names such as "A/B/C".
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Engine.Objects)
			{
				if (go.destroyed || !go.active)
					continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0)
					return go;
			}
			return null;
		}

		// A copy of this object and its children, in the scene, named "<name>(Clone)" at the top.
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, true);
			copy.transform.CopyLocal(transform);
			if (parent != null)
				copy.transform.SetParentLocal(parent);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component clone = c.CloneFor(copy);
				copy.components.Add(clone);
				if (clone is MonoBehaviour)
				{
					((MonoBehaviour)clone).started = false;
					behaviours.Add((MonoBehaviour)clone);
				}
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform);
			foreach (MonoBehaviour b in behaviours)
				Engine.Added(b);
			return copy;
		}
	}
}
