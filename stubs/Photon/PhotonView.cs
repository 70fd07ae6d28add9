// Stand-in for Photon Unity Networking (PUN), not rebuilt here: the component that sends RPCs. Each RPC is printed
// and kept in PhotonNetwork.SentRPCs, and runs here at once when its target includes this client.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		string line = "RPC " + methodName + "(" + string.Join(", ", Array.ConvertAll(parameters,
			p => p == null ? "null" : string.Format(CultureInfo.InvariantCulture, "{0}", p))) + ") -> " + target;
		Debug.Log(line);
		PhotonNetwork.SentRPCs.Add(line);
		if (target == PhotonTargets.All || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient))
			Deliver(methodName, parameters);
	}

	/// <summary>Calls every method of that name marked [PunRPC] on the components of this object. Each RPC arrives as a
	/// message of its own: an exception in the receiver is logged, as the engine logs it, and doesn't reach the sender.</summary>
	internal void Deliver(string methodName, object[] parameters)
	{
		foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
		{
			foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (method.Name == methodName && method.IsDefined(typeof(PunRPC), true))
				{
					try { method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, parameters, null); }
					catch (Exception e) { Debug.LogError(e); }
				}
			}
		}
	}
}
