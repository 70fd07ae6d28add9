// Stand-in for the Unity engine (not rebuilt here): MonoBehaviour, a script; its messages (Awake, Start, Update…)
// are found by name (see Host), so it declares none of them.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		/// <summary>Calls the method by name on this behaviour after t seconds of Time.time.</summary>
		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Call { target = this, method = methodName, due = Time.time + time, rate = -1 });

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(c => c.target == (object)this && c.method == methodName);

		/// <summary>Runs the routine to its first yield now, then on in the frames after (null: nothing; inactive object: an error).</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			var co = new Coroutine(this, routine);
			Host.coroutines.Add(co);
			co.Step();
			return co;
		}
	}
}
