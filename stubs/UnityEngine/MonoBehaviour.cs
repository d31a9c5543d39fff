// Stand-in for the Unity engine's MonoBehaviour, its coroutines (null, WaitForSeconds, custom yield instructions) and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> _coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(routine);
			_coroutines.Add(co);
			co.Step(this);
			return co;
		}

		public void StopAllCoroutines() { _coroutines.Clear(); }

		public void Invoke(string methodName, float time) { Engine.Invokes.Add(new Engine.PendingInvoke(this, methodName, Time.time + time)); }
	}

	public sealed class Coroutine
	{
		private readonly IEnumerator _routine;
		private object _current;

		internal Coroutine(IEnumerator routine) { _routine = routine; }

		internal bool Done { get; private set; }

		/// <summary>
		/// Only WaitForSeconds and CustomYieldInstruction hold a routine back; any other yielded
		/// value, a nested Coroutine included, resumes at the next step, whereas Unity waits for a
		/// yielded Coroutine to finish.
		/// </summary>
		internal bool Waiting
		{
			get
			{
				if (_current is WaitForSeconds w)
					return Time.time < w.Until;
				return _current is CustomYieldInstruction c && c.keepWaiting;
			}
		}

		internal void Step(MonoBehaviour owner)
		{
			if (Done || Waiting)
				return;
			bool more;
			try
			{
				more = _routine.MoveNext();
			}
			catch (System.Exception e)
			{
				Engine.LogException(owner, e);
				more = false;
			}
			if (!more)
			{
				Done = true;
				owner._coroutines.Remove(this);
				return;
			}
			_current = _routine.Current;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Until;

		public WaitForSeconds(float seconds) { Until = Time.time + seconds; }
	}

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}
}
