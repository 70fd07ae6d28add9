using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-match shop: the fly button of Builder and the grenade price.
/// </summary>
public class Shop : MonoBehaviour
{
	public static Shop Instance { get; private set; }

	public Text FlyModeText, GrenadePriceText;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows on the fly button whether the player flies.
	/// </summary>
	public void RefreshFlyMode()
	{
		FlyModeText.text = PlayerControl.Instance.CheckFreeFly() ? "FLY ON" : "FLY OFF";
	}

	/// <summary>
	/// Shows the grenade price, white when the silver covers it and red when not.
	/// </summary>
	public void RecalculatePricesAndAbility()
	{
		GrenadePriceText.text = LobbyInventory.GrenadeShop.Price.ToString();
		GrenadePriceText.color = LobbyInventory.SilverCoins >= LobbyInventory.GrenadeShop.Price ? Color.white : Color.red;
	}
}
