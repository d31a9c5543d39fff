// Stand-in for the Unity engine's UnityEvent and the EventSystems pointer interface.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>
	/// Holds only listeners added in code; Unity's UnityEventBase also keeps persistent listeners
	/// set up in the Inspector and calls them on Invoke.
	/// </summary>
	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> _listeners = new List<Delegate>();

		internal UnityEventBase CloneWith(Func<Delegate, Delegate> remap)
		{
			var copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (Delegate d in _listeners)
				copy._listeners.Add(remap(d));
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { _listeners.Add(call); }

		public void Invoke()
		{
			foreach (Delegate d in _listeners.ToArray())
				((UnityAction)d)();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in _listeners.ToArray())
				((UnityAction<T0>)d)(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public class BaseEventData { }

	public class PointerEventData : BaseEventData { }
}
