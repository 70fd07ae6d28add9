/*
 * Fills the lobby's player header and statistics panel from GameInfo and LobbyInventory. It shows
 * or hides both by scaling transforms between zero and one rather than deactivating them. Start
 * registers the static Instance and hides both views, and Show and ShowStatisticPanel rescale them
 * and call UpdateInfo to refresh the texts and rank images. While the lobby is in the
 * ServersOrStorePanel or LobbyPanel state, opening or closing the statistics panel swaps PLobby's
 * servers-or-store panel against its back button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPanel : MonoBehaviour {
	public Text NamePlayerText;
	public Text Name2PlayerText;
	public Text LevelPlayerText;
	public Text Level2PlayerText;
	public Text StatisticLevelAndGradeText;
	public Text NumSilverPlayerText;
	public Text NumGoldPlayerText;
	public Text StatisticNumSilverPlayerText;
	public Text StatisticNumGoldPlayerText;
	public Text StatisticXPPlayerText;
	public Text XPPlayerText;
	public Text StatisticKillsText;
	public Text StatisticHeadShotsText;
	public Text StatisticDeathsText;
	public Text StatisticTotalGamesText;
	public Image PlayerRank;
	public Image PlayerRank2;
	public Image XPImage;
	public GameObject StatisticPanel;
	public GameObject AddGoldButton;
	public static MainPanel Instance { get; private set; }
	public GameObject VKFollow,FBFollow;
	void Start () {
		Instance = this;
		Hide();
		HideStatisticPanel();
	}
	public void InitFollowPanel(){
		// Only the RU and UA languages get the VK follow button; every other language gets the FB
		// one.
		if(GameInfo.Lang =="RU" || GameInfo.Lang =="UA"){
			VKFollow.SetActive(true);
			FBFollow.SetActive(false);
		}else{
			VKFollow.SetActive(false);
			FBFollow.SetActive(true);
		}
	}
	public void ShowStatisticPanel(){
		// The second if is this one's body, so the panel opens only while the shop's Weapon
		// category is selected, the Options window has zero x scale and the get-more-coins window
		// is scaled to zero too.
		if(LobbyShop.ShopInterface.SelectedCategory == LobbyShopInterface.MyCategory.Weapon)
		if(Options.Instance.gameObject.transform.localScale.x ==0){
			if(LobbyShop.Instance.GetMoreCoinsWindow.transform.localScale.x == 0){
				StatisticPanel.transform.localScale = Vector3.one;
				if(PLobby.MyLoobyState == PLobbyState.ServersOrStorePanel || PLobby.MyLoobyState == PLobbyState.LobbyPanel){
					PLobby.Instance.ServersOrStorePanel.SetActive(false);
					PLobby.Instance.BackButton.SetActive(true);
				}
				UpdateInfo();
			}
		}
	}
	public void HideStatisticPanel(){
		StatisticPanel.transform.localScale = Vector3.zero;
		// The panel swap is skipped while PLobby.Instance is unset, so the call from Start does
		// not depend on PLobby.
		if(PLobby.Instance){
			if(PLobby.MyLoobyState == PLobbyState.ServersOrStorePanel || PLobby.MyLoobyState == PLobbyState.LobbyPanel){
				PLobby.Instance.ServersOrStorePanel.SetActive(true);
				PLobby.Instance.BackButton.SetActive(false);
			}
		}
	}
	public void Show(){
		transform.localScale = Vector3.one;
		UpdateInfo ();
		// In the room-creation and lobby-panel states the gold and options buttons are hidden;
		// Show never re-enables them in other states.
		if (PLobby.MyLoobyState == PLobbyState.CreateRoom ||PLobby.MyLoobyState == PLobbyState.LobbyPanel) {
			AddGoldButton.SetActive (false);
			if(Options.Instance){
				Options.Instance.OptionsButton.SetActive(false);
			}
		}
	}
	public void Hide (){
		transform.localScale = Vector3.zero;
	}
	public void UpdateInfo(){
		string MyGrade = "Trainee";
		int NewExp = 0;
		NamePlayerText.text = GameInfo.PlayerName;
		Name2PlayerText.text = GameInfo.PlayerName;
		XPPlayerText.text = GameInfo.Experience.ToString()+" XP";
		// The "00000" format pads to five digits, so 42 silver shows as 00042.
		NumSilverPlayerText.text = LobbyInventory.SilverCoins.ToString("00000");
		// The gold text fields are optional and are skipped when unassigned.
		if (NumGoldPlayerText != null) {
			NumGoldPlayerText.text = LobbyInventory.GoldCoins.ToString ("00000");
		}
		Sprite MyRank;
		// GetRankAndGrade writes the level straight into GameInfo.PlayerLevel and returns NewExp
		// as the XP total for the next level, not the amount still needed.
		GameInfo.Instance.GetRankAndGrade(GameInfo.Experience,out MyGrade,out MyRank,out GameInfo.PlayerLevel,out NewExp);
		PlayerRank.sprite = MyRank;
		PlayerRank2.sprite = MyRank;
		int NeedExp = (NewExp - GameInfo.Experience);
		// The fill is the share of that total already earned: 150 XP toward 300 gives 0.5.
		XPImage.fillAmount = (float)GameInfo.Experience / (float)NewExp;
		Debug.Log ("XP to get next lev = " + NewExp + " Need to get lev " + NeedExp);
		// The "00" format pads the level, so level 7 reads LVL 07.
		LevelPlayerText.text = "LVL " + GameInfo.PlayerLevel.ToString ("00");
		Level2PlayerText.text = "LVL " + GameInfo.PlayerLevel.ToString ("00");
		StatisticLevelAndGradeText.text = "LEVEL "+ GameInfo.PlayerLevel.ToString("00")+" "+MyGrade;
		StatisticXPPlayerText.text = GameInfo.Experience+" OUT OF "+NewExp + " XP";
		StatisticNumSilverPlayerText.text = LobbyInventory.SilverCoins.ToString("00000");
		if (StatisticNumGoldPlayerText) {
			StatisticNumGoldPlayerText.text = LobbyInventory.GoldCoins.ToString ("00000");
		}
		StatisticKillsText.text = "KILLS IN TOTAL: "+GameInfo.KillsTotal.ToString();
		StatisticHeadShotsText.text = "HEADSHOTS: "+GameInfo.HeadShots.ToString();
		StatisticDeathsText.text = "DEATHS: "+GameInfo.DeathTotal.ToString();
		StatisticTotalGamesText.text = "TOTAL GAMES PLAYED: "+GameInfo.TotalRounds.ToString();

	}
}
