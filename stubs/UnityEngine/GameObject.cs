// Stand-in for the Unity engine (UnityEngine): GameObject and Transform. There is no Unity here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		// Every GameObject ever made; the frame loop walks it.
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public Transform transform { get; private set; }

		public GameObject() : this(null)
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			Transform t = new Transform();
			Attach(t);
			transform = t;
		}

		// A registered GameObject with no components yet, for Instantiate to fill.
		private GameObject(string name, bool empty)
		{
			this.name = name;
			all.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		// Awake waits until the object is active, as in Unity.
		public void SetActive(bool value)
		{
			active = value;
			foreach (Component component in components.ToArray())
				StandInPlayer.Wake(component as MonoBehaviour);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			StandInPlayer.Wake(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		// Instantiate: copies the object, its components and its children, then wakes the copied behaviours.
		internal static GameObject CopyOf(GameObject original)
		{
			List<MonoBehaviour> copied = new List<MonoBehaviour>();
			GameObject copy = CopyTree(original, null, copied);
			foreach (MonoBehaviour behaviour in copied)
				StandInPlayer.Wake(behaviour);
			return copy;
		}

		private static GameObject CopyTree(GameObject original, Transform parent, List<MonoBehaviour> copied)
		{
			GameObject copy = new GameObject(original.name, true);
			copy.hideFlags = original.hideFlags;
			copy.active = original.active;
			foreach (Component component in original.components)
			{
				Component c = (Component)component.CloneFields();
				c.OnCopied();
				copy.Attach(c);
				if (component == original.transform)
					copy.transform = (Transform)c;
				if (c is MonoBehaviour behaviour)
					copied.Add(behaviour);
			}
			if (parent != null)
				copy.transform.parent = parent;
			foreach (Transform child in original.transform)
				CopyTree(child.gameObject, copy.transform, copied);
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		private Vector3 forwardVector = new Vector3(0f, 0f, 1f);

		internal Transform()
		{
		}

		public Vector3 position { get; set; }

		public Vector3 forward
		{
			get { return forwardVector; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public void LookAt(Transform target)
		{
			// Only forward changes here; Unity's LookAt sets the rotation, which also turns up and
			// right.
			forwardVector = (target.position - position).normalized;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal override void OnCopied()
		{
			parentTransform = null;
			children = new List<Transform>();
		}
	}
}
