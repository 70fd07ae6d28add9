// Stand-in for UFPS's player event handler, not rebuilt here: prints the Reset and Die messages the player is sent.
using UnityEngine;

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	void Reset()
	{
		Debug.Log(name + " reset");
	}

	void Die()
	{
		Debug.Log(name + " died");
	}
}
