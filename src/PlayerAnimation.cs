using UnityEngine;

/// <summary>
/// The local player's weapon rig: the weapon objects, the current animation name sent to the others, and the
/// reload and zoom animations.
/// </summary>
public class PlayerAnimation : MonoBehaviour
{
	public static PlayerAnimation Instance { get; private set; }

	public GameObject RifleGO, RifleModGO, M14GO, M14ModGO, PistolGO, PistolGlokGO, PistolDEGO, SniperGO,
	MP5GO, MP5ModGO, UZIGO, UZIModGO, ShotgunGO, ShotgunCydeviaGO, Bazooka, AKSUGO, SWDGO,
	HatchetGO, KarambitGO, NewHatchetGO, Katana, EmptyHandGO, ZombieHandsGO;
	/// <summary>
	/// The hit effect shown where a creature bites.
	/// </summary>
	public GameObject Bang;
	/// <summary>
	/// The current animation, sent with the player's moves.
	/// </summary>
	public string Animation = "Idle";

	Animator WeapoonAnimator;

	void Awake()
	{
		Instance = this;
		WeapoonAnimator = GetComponentInChildren<Animator>();
	}

	public void Walk(float speed)
	{
		Animation = speed > 0f ? "Walk" : "Idle";
	}

	public void Reload()
	{
		Animation = "Reload";
		if(WeapoonAnimator)
		{
			WeapoonAnimator.SetTrigger("Reload");
		}
	}

	/// <summary>
	/// Sets the animator's Zoom to 1.
	/// </summary>
	public void ZoomIn()
	{
		if(WeapoonAnimator)
		{
			WeapoonAnimator.SetFloat("Zoom", 1f, 0f, Time.deltaTime);
		}
	}

	public void ZoomOut()
	{
		if(WeapoonAnimator)
		{
			WeapoonAnimator.SetFloat("Zoom", 0f, 0f, Time.deltaTime);
		}
	}

	/// <summary>
	/// Puts every weapon away.
	/// </summary>
	public void DisableSelectedWeapoon()
	{
		GameObject[] weapoons = { RifleGO, RifleModGO, M14GO, M14ModGO, PistolGO, PistolGlokGO, PistolDEGO, SniperGO,
			MP5GO, MP5ModGO, UZIGO, UZIModGO, ShotgunGO, ShotgunCydeviaGO, Bazooka, AKSUGO, SWDGO,
			HatchetGO, KarambitGO, NewHatchetGO, Katana, EmptyHandGO, ZombieHandsGO };
		foreach(GameObject weapoon in weapoons)
		{
			weapoon.SetActive(false);
		}
	}
}
