// Stand-in for the Unity engine's Object: names, null checks of destroyed objects, Instantiate, Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		private string _name = string.Empty;

		public virtual string name { get { return _name; } set { _name = value; } }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o._destroyed; }

		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Clone(original, null, true);
			Transform trns = clone is GameObject go ? go.transform : ((Component)clone).transform;
			trns.position = position;
			trns.rotation = rotation;
			Engine.Activate(trns.gameObject);
			return clone;
		}

		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			go.transform.root.gameObject._keepOnLoad = true;
		}

		private static Object Clone(Object original, Transform parent, bool keepSuspended = false)
		{
			GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Engine.Suspended++;
			GameObject root;
			try
			{
				root = CloneTree(source, map);
				root.name = source.name + "(Clone)";
				if (parent != null)
					root.transform.SetParent(parent, false);
				else
				{
					root.transform.localPosition = source.transform.position;
					root.transform.localRotation = source.transform.rotation;
				}
				foreach (var pair in map)
					if (pair.Key is Component from && !(from is Transform))
						CopyFields(from, (Component)pair.Value, map);
			}
			finally
			{
				Engine.Suspended--;
			}
			if (!keepSuspended)
				Engine.Activate(root);
			return (Object)map[original];
		}

		private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name, source.transform.GetType());
			go.tag = source.tag;
			go.layer = source.layer;
			go._activeSelf = source._activeSelf;
			map[source] = go;
			Transform from = source.transform, to = go.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			if (from is RectTransform rf)
			{
				((RectTransform)to).anchoredPosition = rf.anchoredPosition;
				((RectTransform)to).sizeDelta = rf.sizeDelta;
			}
			foreach (Component c in source._components)
			{
				if (c is Transform)
					continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			for (int i = 0; i < from.childCount; i++)
				CloneTree(from.GetChild(i).gameObject, map).transform.SetParent(to, false);
			return go;
		}

		private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every field that passes this test is copied, even ones Unity skips because
					// their type cannot be serialized, such as dictionaries and delegates.
					// Dictionaries, arrays of value types and plain class objects stay shared with
					// the original, while Unity rebuilds [Serializable] objects and arrays. A
					// delegate is rebound to the clone only when its target was cloned.
					bool serialized = engineType || (f.IsPublic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField));
					if (serialized)
						f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (to is Behaviour b)
				b._enabled = ((Behaviour)from)._enabled;
		}

		private static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			if (value is Object || value is Delegate)
			{
				if (value is Delegate d && d.Target != null && map.TryGetValue(d.Target, out object target))
					return Delegate.CreateDelegate(d.GetType(), target, d.Method);
				return map.TryGetValue(value, out object mapped) ? mapped : value;
			}
			if (value is Array array && !array.GetType().GetElementType().IsValueType)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is UnityEventBase ev)
				return ev.CloneWith(d => (Delegate)Remap(d, map));
			if (value is IList list && value.GetType().IsGenericType && !value.GetType().GetGenericArguments()[0].IsValueType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
