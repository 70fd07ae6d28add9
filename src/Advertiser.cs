using UnityEngine;

/// <summary>
/// The ad flags: an ad is due, one is playing, one was shown.
/// </summary>
public class Advertiser : MonoBehaviour {
	public bool needToShow;
	public bool ADSinProgress;
	public bool ADSShown;
	public static Advertiser Instance { get; private set; }
	void Awake () {
		Instance = this;
	}
}
