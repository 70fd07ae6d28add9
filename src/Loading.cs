using UnityEngine;

public class Loading : MonoBehaviour
{

	private UnityEngine.UI.Image LoadingImage;
	private float TempTime;

	// Use this for initialization
	void Start()
	{
		LoadingImage = GameObject.Find("LoadingIndicator").GetComponent<UnityEngine.UI.Image>();	
		TempTime = Time.time;
	}

	// Update is called once per frame
	void Update()
	{
		// Fills from 0 to 1 over 6 seconds, for example 0.5 at 3 seconds, then removes itself.
		if(Time.time < TempTime + 6f) {
			LoadingImage.fillAmount = (Time.time - TempTime) / 6f;
		}
		else DestroyObject(gameObject);
	}
}
