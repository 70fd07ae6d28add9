// Stand-in for the Unity engine (not rebuilt here): GameObject, a named, tagged object holding its components
// (its Transform first), active or not, found by name or tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Holds its components in one list with the Transform first, and adds itself to Host's live
	/// objects when constructed.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isPrefab, keep;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.all.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which rejects a tag not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Activates or deactivates the object; OnEnable/OnDisable (and a first Awake) follow outside a scene build.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was == activeInHierarchy || isPrefab || Host.building || destroyed) return;
			if (value) Host.AwakeTree(this);
			else foreach (var go in ActiveTree(this).ToList())
				foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
					if (b.awake && b.isEnabled) Host.SendMessageTo(b, "OnDisable", null);
		}

		/// <summary>The object and its descendants that are active below it (pre-order).</summary>
		internal static IEnumerable<GameObject> ActiveTree(GameObject go)
		{
			yield return go;
			foreach (var c in go.transform.children.ToList())
				if (c.gameObject.activeSelf)
					foreach (var d in ActiveTree(c.gameObject)) yield return d;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => activeInHierarchy ? ActiveTree(this).SelectMany(g => g.components.OfType<T>()).ToArray() : new T[0];

		public T GetComponentInParent<T>()
		{
			if (!activeInHierarchy) return default;
			for (var t = transform; t != null; t = t.parent)
				foreach (var c in t.gameObject.components.OfType<T>()) return c;
			return default;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds a component (after those its RequireComponent attributes name); Awake at once outside a scene build.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			if (type == typeof(Transform)) return transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && !isPrefab && !Host.building && activeInHierarchy && !destroyed) Host.Wake(b);
			return c;
		}

		public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });
		public void SendMessage(string methodName) => Send(methodName, new object[0]);
		void Send(string methodName, object[] args)
		{
			// A message no component receives is dropped silently here, unlike Unity, whose
			// SendMessage logs an error by default.
			foreach (var c in components.ToList()) Host.SendMessageTo(c, methodName, args);
		}

		public static GameObject Find(string name) => Host.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}
}
