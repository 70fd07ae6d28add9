/*
 * Hides a panel found by name at start, then shows or hides it by scaling it to one or zero.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	public GameObject CoinsPannelGO;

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
		CoinsPannelGO.transform.localScale = Vector3.one;
	}
	
	public void HideCoinsPannel()
	{
		CoinsPannelGO.transform.localScale = Vector3.zero;
	}
}
