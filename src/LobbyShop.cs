/*
 * Holds one static shop state shared by every LobbyShop, and the model that shows the chosen skin.
 * LoadGameSkin takes the team and skin together, so the model matches both.
 */
using UnityEngine;

/// <summary>
/// The lobby shop: the selected skin and the player model that shows it.
/// </summary>
public class LobbyShop : MonoBehaviour {
	public static LobbyShopInterface ShopInterface = new LobbyShopInterface();
	public GameObject GetMoreCoinsWindow;
	public SkinnedMeshRenderer PlayerMesh;
	public static LobbyShop Instance { get; private set; }
	void Awake () {
		Instance = this;
	}
	/// <summary>
	/// Clears each listed skin's Selected flag, so a new choice can be marked without two at once.
	/// </summary>
	public void UnselectAllSkins(){
		LobbyInventory.Standart.Selected = false;
		LobbyInventory.StandartGirl.Selected = false;
		LobbyInventory.RiotCop.Selected = false;
		LobbyInventory.Avanger.Selected = false;
		LobbyInventory.Biker.Selected = false;
		LobbyInventory.Pool.Selected = false;
		LobbyInventory.Mortal.Selected = false;
		LobbyInventory.Anime.Selected = false;
	}
	public void LoadGameSkin(){
		PlayerMesh.material = GameInfo.Instance.GetPlayerSkinMaterial (GameInfo.PlayerID, GameInfo.MySkin);
	}
}
