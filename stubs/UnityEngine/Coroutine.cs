// Stand-in for the Unity engine (not rebuilt here): Coroutine, a running routine of a MonoBehaviour; it waits on
// null or anything else (a frame), WaitForSeconds or a WWW (until isDone), and runs a yielded IEnumerator nested.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		float until;
		internal readonly int startFrame = Host.frameCount;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		/// <summary>Runs on to the next yield that waits; done when the routine ends or its object is gone or inactive.</summary>
		internal void Step()
		{
			while (!done)
			{
				if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
				if (waiting is WaitForSeconds && Time.time < until || waiting is WWW w && !w.isDone) return;
				var top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e); done = true; return; }
				if (!more) { stack.Pop(); done = stack.Count == 0; waiting = null; continue; }
				waiting = top.Current;
				if (waiting is IEnumerator nested) { stack.Push(nested); waiting = null; continue; }
				if (waiting is WaitForSeconds s) until = Time.time + s.seconds;
				return;
			}
		}
	}
}
