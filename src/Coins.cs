using UnityEngine;

public class Coins : MonoBehaviour {

	public GameObject CoinsPannelGO;

	/// <summary>
	/// The panel starts hidden. It is found by name, so a scene without AddGoldPanel leaves the
	/// field null and the hide call throws.
	/// </summary>
	void Start()
	{
		CoinsPannelGO = GameObject.Find("AddGoldPanel");
		HideCoinsPannel();
	}

	void Update()
	{

	}

	public void ShowCoinsPannel()
	{
		// Shown and hidden by scaling rather than SetActive, so the object stays active.
		CoinsPannelGO.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	
	public void HideCoinsPannel()
	{
		CoinsPannelGO.transform.localScale = new Vector3(0f, 0f, 0f);
	}
}
