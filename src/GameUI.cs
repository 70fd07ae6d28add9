using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match HUD: health, the death and red panels, the killer window, the respawn texts and the zombie
/// countdown.
/// </summary>
public class GameUI : MonoBehaviour
{
	public static GameUI Instance { get; private set; }

	public Text HealthText, DeadTimer, DeadTimer2, KillerNameText, KilledGunText, KilledDamageText;
	public Image KillerWeapoonImage;
	public GameObject KillerPanel, KillerWindow, DeathPanelGO, RedPanelGO, TimePanelGO, TeamPanelGO, SniperCrossGO;
	/// <summary>
	/// The HUD controls hidden while the player is dead.
	/// </summary>
	public GameObject[] NotNeedOnKill;
	/// <summary>
	/// Counts the seconds left before the zombies come in Invasion.
	/// </summary>
	public Text ZombieSpawnCountDown;
	int ZombieSeconds;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Opens the killer window while a killer is named.
	/// </summary>
	public void ShowEnemy()
	{
		if(SpawnDirector.Instance && SpawnDirector.Instance.DeathNameKiller != string.Empty)
		{
			KillerWindow.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Shows the red panel for 0.2 s.
	/// </summary>
	public void RedPanelShowFlash()
	{
		RedPanelGO.SetActive(true);
		CancelInvoke("RedPanelHide");
		Invoke("RedPanelHide", 0.2f);
	}

	/// <summary>
	/// The red panel stays on while the death panel is up.
	/// </summary>
	void RedPanelHide()
	{
		if(!DeathPanelGO.activeSelf)
		{
			RedPanelGO.SetActive(false);
		}
	}

	public void HideNotNeddOnKill()
	{
		foreach(GameObject control in NotNeedOnKill)
		{
			control.SetActive(false);
		}
	}

	public void ShowNotNeddOnKill()
	{
		foreach(GameObject control in NotNeedOnKill)
		{
			control.SetActive(true);
		}
	}

	/// <summary>
	/// Shows ZombieSpawnCountDown counting 10 s down, once a second, then hides it.
	/// </summary>
	public void StartZombieCountDown()
	{
		CancelInvoke("ZombieCountDownStep");
		ZombieSeconds = 10;
		ZombieSpawnCountDown.text = ZombieSeconds.ToString();
		ZombieSpawnCountDown.gameObject.SetActive(true);
		Invoke("ZombieCountDownStep", 1f);
	}

	void ZombieCountDownStep()
	{
		ZombieSeconds--;
		ZombieSpawnCountDown.text = ZombieSeconds.ToString();
		if(ZombieSeconds > 0)
		{
			Invoke("ZombieCountDownStep", 1f);
		}
		else
		{
			ZombieSpawnCountDown.gameObject.SetActive(false);
		}
	}
}
