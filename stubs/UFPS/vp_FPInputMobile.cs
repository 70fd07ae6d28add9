// Stand-in for UFPS's mobile input, not rebuilt here: the look sensitivity the game sets, and the last one awake.
using UnityEngine;

public class vp_FPInputMobile : MonoBehaviour
{
	public static vp_FPInputMobile Instance { get; private set; }
	public Vector2 MouseLookSensitivity;

	void Awake()
	{
		Instance = this;
	}
}
