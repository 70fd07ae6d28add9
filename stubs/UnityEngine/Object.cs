// Stand-in for the Unity engine (not rebuilt here): Object, the base of every engine object (fake null,
// Instantiate that clones a whole hierarchy, deferred Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

		/// <summary>Destroys the object at the end of the frame, or t seconds later.</summary>
		public static void Destroy(Object o, float t = 0)
		{
			if (o) Host.destroys.Add((o, Time.time + t));
		}

		public static void DestroyObject(Object o) => Destroy(o);
		public static void DestroyImmediate(Object o) => Host.DestroyNow(o, true);

		/// <summary>Keeps the object's root GameObject when another level loads.</summary>
		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? (o as Component)?.gameObject;
			// This stub marks the root of a child object's hierarchy to be kept, unlike Unity,
			// which keeps only root objects and gives a warning for a child instead.
			if (go) go.transform.root.gameObject.keep = true;
		}

		static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			var source = original as GameObject ?? (original as Component)?.gameObject;
			// Only a GameObject or a Component can be copied in this stub, unlike Unity, which
			// also instantiates other objects such as a Material.
			if (!source) throw new ArgumentException("The Object you want to instantiate is null or not a GameObject or Component.");
			var map = new Dictionary<Object, Object>();
			var copy = CloneObject(source, map);
			copy.name = source.name + "(Clone)";
			var t = copy.transform;
			t.localPosition = position ?? source.transform.position;
			t.localRotation = rotation ?? source.transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (!Host.building) Host.AwakeTree(copy);
			return (T)map[original];
		}

		static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = go;
			var st = source.transform;
			go.transform.localPosition = st.localPosition;
			go.transform.localRotation = st.localRotation;
			go.transform.localScale = st.localScale;
			map[st] = go.transform;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				if (c is Behaviour b) ((Behaviour)n).isEnabled = b.isEnabled;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (var child in st.children)
				CloneObject(child.gameObject, map).transform.SetParentLocal(go.transform);
			return go;
		}

		/// <summary>Copies every field declared below the engine base classes, re-pointing references into the copy.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// This stub copies every instance field, private and [NonSerialized] ones included,
			// unlike Unity, which copies only serialized fields.
			for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var n) ? n : o;
				case Array a when a.Rank == 1:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
					return arr;
				case IList l when v.GetType().IsGenericType:
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) list.Add(Remap(e, map));
					return list;
				case IDictionary d when v.GetType().IsGenericType:
					var dict = (IDictionary)Activator.CreateInstance(v.GetType());
					foreach (DictionaryEntry e in d) dict.Add(Remap(e.Key, map), Remap(e.Value, map));
					return dict;
				default: return v;
			}
		}
	}
}
