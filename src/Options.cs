using UnityEngine;

/// <summary>
/// The settings panel. It starts hidden; the settings are static, so they last between scenes.
/// </summary>
public class Options : MonoBehaviour {
	public static bool ShadowsOn;
	public static bool SoundOn = true;
	public static float MouseSensevity = 4;
	public GameObject OptionsButton;
	public static Options Instance { get; private set; }
	void Awake () {
		Instance = this;
		transform.localScale = Vector3.zero;
	}
	public void ShadowsOnOff(){
		ShadowsOn = !ShadowsOn;
	}
	public void SoundOnOff(){
		SoundOn = !SoundOn;
		AudioListener.volume = SoundOn ? 1 : 0;
	}
}
