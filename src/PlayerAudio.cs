using UnityEngine;

/// <summary>
/// The local player's sounds: footsteps on their own source, the others on one shared source.
/// </summary>
public class PlayerAudio : MonoBehaviour
{
	public static PlayerAudio Instance { get; private set; }

	public AudioClip[] Footsteps;
	public AudioClip JumpEnd, JumpStart, DeathClip, BodyShootClip, ReloadClip;
	public AudioSource FootstepsAS, SoundsAS;

	void Awake()
	{
		Instance = this;
	}

	public void DeathSimply()
	{
		PlayClip(DeathClip);
	}

	public void BodyShoot()
	{
		PlayClip(BodyShootClip);
	}

	public void Reload()
	{
		PlayClip(ReloadClip);
	}

	void PlayClip(AudioClip clip)
	{
		SoundsAS.clip = clip;
		SoundsAS.Play();
	}
}
