// Stand-in for the Unity engine's GameObject: components, activity, tag and layer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _keepOnLoad;
		internal bool _isAsset;
		internal int _scene;

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when assigning a tag that is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is taken as the layer here; Unity rejects layers outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_scene = Engine.SceneSerial;
			bool rect = components.Contains(typeof(RectTransform));
			Attach(rect ? new RectTransform() : new Transform());
			Engine.Objects.Add(this);
			foreach (Type t in components)
				if (t != typeof(RectTransform) && t != typeof(Transform))
					AddComponent(t);
		}

		public Transform transform { get { return (Transform)_components[0]; } }
		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!_activeSelf || _destroyed)
					return false;
				Transform parent = transform.parent;
				return parent == null ? !_isAsset : parent.gameObject.activeInHierarchy;
			}
		}

		public bool CompareTag(string value) { return tag == value; }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			_activeSelf = value;
			bool now = activeInHierarchy;
			if (was && !now)
				Engine.Deactivate(this);
			else if (!was && now)
				Engine.Activate(this);
		}

		internal void Attach(Component c)
		{
			c._gameObject = this;
			_components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			// Only the first type of each RequireComponent is added here; Unity also adds the
			// second and third types the attribute can name.
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && Engine.Suspended == 0)
				Engine.Activate(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return _components.FirstOrDefault(c => !c._destroyed && type.IsInstanceOfType(c)); }

		public T[] GetComponents<T>() { return _components.Where(c => !c._destroyed).OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go._activeSelf)
				return;
			found.AddRange(go._components.Where(c => !c._destroyed).OfType<T>());
			for (int i = 0; i < go.transform.childCount; i++)
				Collect(go.transform.GetChild(i).gameObject, found, includeInactive);
		}
	}
}
