using UnityEngine;

/// <summary>
/// Gives a creature's AI its Animator, its mover and the animator's current state.
/// </summary>
public class AnimationController : MonoBehaviour
{
	public Animator animator;
	public FPSInputController fps;
	public AnimatorStateInfo currState;

	void Awake()
	{
		if(!animator)
		{
			animator = GetComponentInChildren<Animator>();
		}
		fps = GetComponent<FPSInputController>();
	}

	void Update()
	{
		currState = animator.GetCurrentAnimatorStateInfo(0);
	}
}
