/*
 * Drives the ammo HUD and reloading for whichever weapon the player is currently showing. The
 * current weapon is found by checking which of PlayerAnimation's weapon objects is active, in a
 * fixed order, and the first active one wins. LoadAmmo copies a weapon's counters from its
 * LobbyInventory shop record into PlayerControl. OnMouseDown moves rounds from TotalAmmo into
 * Ammo, SaveAmmo writes both back, and UpdateClip and ShowNeedAmmoInClip refresh the counter text
 * and the single clip icon. UI references come from the inspector or are looked up by object name.
 */
using UnityEngine;

public class ReloadButton : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it is still null for any code that reads it before this component's
	/// Start has run.
	/// </summary>
	public static ReloadButton Instance { get; private set; }

	public GameObject RifleBulletsImage;
	public GameObject ShotgunBulletsImage;
	public GameObject PistolBulletsImage;
	public GameObject M79BilletImage;
	public UnityEngine.UI.Text ClipCountText;

	void Start () 
	{	
		Instance = this;

		InitComponents();
	}

	/// <summary>
	/// Fills only the references left empty in the inspector, looking each one up by object name,
	/// so repeated calls leave already assigned references alone.
	/// </summary>
	public void InitComponents()
	{
		if ( !RifleBulletsImage )
			RifleBulletsImage = GameObject.Find("RifleClipImage");
		if ( !ShotgunBulletsImage )
			ShotgunBulletsImage = GameObject.Find("ShotgunClipImage");
		if ( !PistolBulletsImage )
			PistolBulletsImage = GameObject.Find("PistolClipImage");
		if ( !M79BilletImage )
			M79BilletImage = GameObject.Find("M79ClipImage");
		if ( !ClipCountText )
			ClipCountText = GameObject.Find("ClipCountText").GetComponent<UnityEngine.UI.Text>();
	}

	/// <summary>
	/// Shows the counter as Ammo/TotalAmmo padded to two digits, so 7 loaded with 45 spare reads
	/// 07/45, and 100 or more prints all its digits. Does nothing when no counter text is known.
	/// </summary>
	public void UpdateClip () 
	{
		if ( ClipCountText )
		{
			// This is the same firearm set that ShowNeedAmmoInClip maps to an icon, so a weapon
			// added there must also be added here, or its counter is blanked.
			if ( PlayerAnimation.Instance.RifleGO.activeSelf || 
				PlayerAnimation.Instance.RifleModGO.activeSelf || 
				PlayerAnimation.Instance.M14GO.activeSelf || 
				PlayerAnimation.Instance.M14ModGO.activeSelf || 
				PlayerAnimation.Instance.PistolGO.activeSelf || 
				PlayerAnimation.Instance.PistolGlokGO.activeSelf || 
				PlayerAnimation.Instance.PistolDEGO.activeSelf || 
				PlayerAnimation.Instance.SniperGO.activeSelf || 
				PlayerAnimation.Instance.MP5GO.activeSelf || 
				PlayerAnimation.Instance.MP5ModGO.activeSelf || 
				PlayerAnimation.Instance.UZIGO.activeSelf || 
				PlayerAnimation.Instance.UZIModGO.activeSelf || 
				PlayerAnimation.Instance.ShotgunGO.activeSelf || 
				PlayerAnimation.Instance.ShotgunCydeviaGO.activeSelf || 
				PlayerAnimation.Instance.Bazooka.activeSelf ||
			    PlayerAnimation.Instance.AKSUGO.activeSelf||
			    PlayerAnimation.Instance.SWDGO.activeSelf
			    )
				ClipCountText.text = PlayerControl.Instance.Ammo.ToString("00") + "/" + PlayerControl.Instance.TotalAmmo.ToString("00");
			else
			{
				// Any other active item, such as HatchetGO, Katana or EmptyHandGO, gets no icon
				// and a blank counter. These image references are used unchecked, so
				// InitComponents must have found them.
				RifleBulletsImage.SetActive( false );
				ShotgunBulletsImage.SetActive( false );
				PistolBulletsImage.SetActive( false );
				M79BilletImage.SetActive( false );
				ClipCountText.text = " ";
			}
		}
	}

	/// <summary>
	/// Calls InitComponents itself, so it works even before Start. It hides all four clip icons,
	/// then shows only the one for the first active weapon in the chain below. If none of these
	/// weapons is active, all four stay hidden.
	/// </summary>
	public void ShowNeedAmmoInClip()
	{
		InitComponents();

		RifleBulletsImage.SetActive( false );
		ShotgunBulletsImage.SetActive( false );
		PistolBulletsImage.SetActive( false );
		M79BilletImage.SetActive( false );

		// Rifles, the sniper, AKSUGO and SWDGO share the rifle icon, while the pistols and the MP5
		// and UZI variants share the pistol icon.
		if ( PlayerAnimation.Instance.RifleGO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.RifleModGO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.M14GO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.M14ModGO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.PistolGO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.PistolGlokGO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.PistolDEGO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.SniperGO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.MP5GO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.MP5ModGO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.UZIGO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.UZIModGO.activeSelf ) 
		{
			PistolBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.ShotgunGO.activeSelf ) 
		{
			ShotgunBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.ShotgunCydeviaGO.activeSelf ) 
		{
			ShotgunBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.Bazooka.activeSelf ) 
		{
			M79BilletImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.AKSUGO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
		else if ( PlayerAnimation.Instance.SWDGO.activeSelf ) 
		{
			RifleBulletsImage.SetActive( true );
		} 
	}

	/// <summary>
	/// Reload handler. It runs when Unity sends OnMouseDown for a click on this object's collider,
	/// and being public it can also be called directly. Shotguns load shell by shell, with a time
	/// that grows with the shell count; Bazooka loads one round; other weapons top up in one fixed
	/// 1.7 second reload. Every path then saves the counters, refreshes the HUD and leaves any
	/// zoom.
	/// </summary>
	public void OnMouseDown()
	{		
		if ( PlayerAnimation.Instance.ShotgunCydeviaGO.activeSelf || PlayerAnimation.Instance.ShotgunGO.activeSelf )
		{
			// Nothing happens when Ammo already reaches MaxAmmo or no spare shells remain. Since
			// TotalAmmo is above zero here, one of the two branches below always sets bullets.
			if ( PlayerControl.Instance.Ammo < PlayerControl.Instance.MaxAmmo && PlayerControl.Instance.TotalAmmo > 0 )
			{
				int bullets = PlayerControl.Instance.MaxAmmo;

				if ( PlayerControl.Instance.TotalAmmo > PlayerControl.Instance.MaxAmmo )
				{
					// A large reserve fills to MaxAmmo. For MaxAmmo 8, Ammo 3 and TotalAmmo 20,
					// bullets is 5, so Ammo becomes 8 and TotalAmmo 15.
					bullets = PlayerControl.Instance.MaxAmmo - PlayerControl.Instance.Ammo;
					PlayerControl.Instance.Ammo = PlayerControl.Instance.MaxAmmo;
					PlayerControl.Instance.TotalAmmo -= ( ushort )bullets;
				}
				else
					if ( PlayerControl.Instance.TotalAmmo <= PlayerControl.Instance.MaxAmmo && PlayerControl.Instance.TotalAmmo != 0 )
					{
						// A small reserve loads whichever is less, the room left or the reserve.
						// For MaxAmmo 8, Ammo 3 and TotalAmmo 4, bullets is 4, so Ammo becomes 7
						// and TotalAmmo 0.
						bullets = Mathf.Min( PlayerControl.Instance.MaxAmmo - PlayerControl.Instance.Ammo, PlayerControl.Instance.TotalAmmo );
						PlayerControl.Instance.Ammo += ( ushort )bullets;
						PlayerControl.Instance.TotalAmmo -= ( ushort )bullets;
					}

				// The time is 0.6 seconds per shell plus one extra step, matching the spacing in
				// ReloadShotgunSound. For 5 shells it is 3.6 seconds, while the last shell's
				// animation starts at 3.0.
				PlayerControl.Instance.ReloadTime = ( bullets + 1 ) * 0.6f;
				PlayerControl.Instance.ReloadTempTime = Time.time;
				// The counters are already updated at this point; only the per-shell animation,
				// sound and network message are spread over time.
				ReloadShotgunSound( bullets );
			}
		}		
		else
			if ( PlayerAnimation.Instance.Bazooka.activeSelf )
			{
				// This reads as Ammo == 0 & !(shop TotalAmmo == 0): a round is loaded only into an
				// empty launcher while the shop record still holds spare rounds. Because & does
				// not short-circuit, both sides are evaluated.
				if ( PlayerControl.Instance.Ammo == 0 &! (LobbyInventory.BazookaShop.TotalAmmo == 0))
				{
					PlayerControl.Instance.Ammo = 1;
					// Both the shop record and PlayerControl lose one spare round here. The
					// SaveAmmo call at the end then copies PlayerControl's TotalAmmo over the shop
					// value.
					LobbyInventory.BazookaShop.TotalAmmo--;
					PlayerControl.Instance.TotalAmmo--;
				
					LobbyInventory.BazookaShop.Ammo = 1;
					PlayerAnimation.Instance.Reload();
					PlayerAudio.Instance.Reload();
					// Plays the reload locally and sends the Reload animation to all enemies
					// through PhotonServer, the same three steps ReloadItself repeats for each
					// shell.
					PhotonServer.Instance.SendAnimationToAllEnemies("Reload");
					PlayerControl.Instance.ReloadTime = 1.7f;
					PlayerControl.Instance.ReloadTempTime = Time.time;	
				}
			}
		else
		{						
			// For other weapons, a reload happens only when the magazine is below MaxAmmo and some
			// reserve remains.
			if ( PlayerControl.Instance.Ammo < PlayerControl.Instance.MaxAmmo && PlayerControl.Instance.TotalAmmo != 0 )
			{
				// Since MaxAmmo is above Ammo here, TotalAmmo > MaxAmmo already implies TotalAmmo
				// > Ammo. For MaxAmmo 30, Ammo 10 and TotalAmmo 90, bullets is 20, giving 30 and
				// 70.
				if ( PlayerControl.Instance.TotalAmmo > PlayerControl.Instance.Ammo && PlayerControl.Instance.TotalAmmo > PlayerControl.Instance.MaxAmmo )
				{
					int bullets = PlayerControl.Instance.MaxAmmo - PlayerControl.Instance.Ammo;
					PlayerControl.Instance.Ammo += ( ushort )bullets;
					PlayerControl.Instance.TotalAmmo -= ( ushort )bullets;
				}
				else
				{
					// For MaxAmmo 30, Ammo 10 and TotalAmmo 12, bullets is min(20, 12) = 12,
					// giving 22 and 0.
					int bullets = Mathf.Min( PlayerControl.Instance.MaxAmmo - PlayerControl.Instance.Ammo, PlayerControl.Instance.TotalAmmo );
					PlayerControl.Instance.Ammo += ( ushort )bullets;
					PlayerControl.Instance.TotalAmmo -= ( ushort )bullets;
				}

				PlayerAnimation.Instance.Reload();
				PlayerAudio.Instance.Reload();
				PhotonServer.Instance.SendAnimationToAllEnemies("Reload");
				// The reload time is the same however many rounds were moved.
				PlayerControl.Instance.ReloadTime = 1.7f;
				PlayerControl.Instance.ReloadTempTime = Time.time;				
			}
		}

		// Runs even when no reload happened, writing the unchanged counters back to the shop
		// record.
		SaveAmmo();

		UpdateClip();

		// Reloading leaves any zoom. ZoomOut resets the zoom field of view, and ClearSniperCross
		// acts only when the sniper or SWD is active.
		if ( ZoomButton.Instance )
		{			
			ZoomButton.Instance.ZoomOut();
			ZoomButton.Instance.ClearSniperCross();		
		}
	}

	/// <summary>
	/// Schedules one ReloadItself call per shell, at 0.6, 1.2, 1.8 seconds and so on; when
	/// NumBullets is 0 or less, nothing is scheduled. Invoke finds the method by its name string,
	/// so renaming ReloadItself without changing the string quietly stops these calls.
	/// </summary>
	public void ReloadShotgunSound( int NumBullets )
	{
		for ( int num = 1; num <= NumBullets; num ++ ) 
		{
			Invoke( "ReloadItself", 0.6f * num );
		}				
	}

	void ReloadItself()
	{
		PlayerAnimation.Instance.Reload();
		PlayerAudio.Instance.Reload();
		PhotonServer.Instance.SendAnimationToAllEnemies("Reload");
	}
		
	/// <summary>
	/// Copies Ammo, TotalAmmo and MaxAmmo from the first active weapon's shop record into
	/// PlayerControl, then refreshes the clip icon. If no listed object is active, nothing is
	/// copied.
	/// </summary>
	public void LoadAmmo()
	{				
		if ( PlayerAnimation.Instance.RifleGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.AK47Shop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.AK47Shop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.AK47Shop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.M14GO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.M14Shop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.M14Shop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.M14Shop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.MP5GO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.MP5Shop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.MP5Shop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.MP5Shop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.UZIGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.UZIShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.UZIShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.UZIShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.RifleModGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.AK47ModShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.AK47ModShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.AK47ModShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.M14ModGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.M14ModShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.M14ModShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.M14ModShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.MP5ModGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.MP5ModShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.MP5ModShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.MP5ModShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.UZIModGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.UZIModShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.UZIModShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.UZIModShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.PistolGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.BerettaShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.BerettaShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.BerettaShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.PistolGlokGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.GlokShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.GlokShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.GlokShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.PistolDEGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.DesertEagleShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.DesertEagleShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.DesertEagleShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.SniperGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.SniperShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.SniperShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.SniperShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.ShotgunGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.ShotgunShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.ShotgunShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.ShotgunShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.ShotgunCydeviaGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.ShotgunCydeviaShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.ShotgunCydeviaShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.ShotgunCydeviaShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.Bazooka.activeSelf )
		{
			// Bazooka copies no MaxAmmo, so the previous weapon's value stays in PlayerControl.
			PlayerControl.Instance.Ammo = LobbyInventory.BazookaShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.BazookaShop.TotalAmmo;
		}
		else if ( PlayerAnimation.Instance.AKSUGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.AKSUShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.AKSUShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.AKSUShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.SWDGO.activeSelf )
		{
			PlayerControl.Instance.Ammo = LobbyInventory.SWDShop.Ammo;
			PlayerControl.Instance.TotalAmmo = LobbyInventory.SWDShop.TotalAmmo;
			PlayerControl.Instance.MaxAmmo = LobbyInventory.SWDShop.MaxAmmo;
		}
		else if ( PlayerAnimation.Instance.HatchetGO.activeSelf )
		{			
			// The items from HatchetGO onward only set Ammo to 9999, leaving TotalAmmo and MaxAmmo
			// from the previous weapon. SaveAmmo has no case for them, so 9999 never reaches a
			// shop record.
			PlayerControl.Instance.Ammo = 9999;
		}
		else if ( PlayerAnimation.Instance.KarambitGO.activeSelf )
		{			
			PlayerControl.Instance.Ammo = 9999;
		}
		else if ( PlayerAnimation.Instance.NewHatchetGO.activeSelf )
		{			
			PlayerControl.Instance.Ammo = 9999;
		}
		else if ( PlayerAnimation.Instance.Katana.activeSelf )
		{			
			PlayerControl.Instance.Ammo = 9999;
		}
		else if ( PlayerAnimation.Instance.EmptyHandGO.activeSelf )
		{			
			PlayerControl.Instance.Ammo = 9999;
		}
		else if ( PlayerAnimation.Instance.ZombieHandsGO.activeSelf )
		{			
			PlayerControl.Instance.Ammo = 9999;
		}

		ShowNeedAmmoInClip();
	}

	/// <summary>
	/// The reverse of LoadAmmo for the first active weapon, writing only Ammo and TotalAmmo;
	/// MaxAmmo is never saved. Does nothing when PlayerAnimation has no instance.
	/// </summary>
	public void SaveAmmo()
	{
		if ( PlayerAnimation.Instance )
		{
			if ( PlayerAnimation.Instance.RifleGO.activeSelf )
			{
				LobbyInventory.AK47Shop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.AK47Shop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				// Returning on the first match keeps the same priority order as LoadAmmo's else-if
				// chain.
				return;
			}
			
			if ( PlayerAnimation.Instance.M14GO.activeSelf )
			{
				LobbyInventory.M14Shop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.M14Shop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.MP5GO.activeSelf )
			{
				LobbyInventory.MP5Shop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.MP5Shop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.UZIGO.activeSelf )
			{
				LobbyInventory.UZIShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.UZIShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.RifleModGO.activeSelf )
			{
				LobbyInventory.AK47ModShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.AK47ModShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.M14ModGO.activeSelf )
			{
				LobbyInventory.M14ModShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.M14ModShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.MP5ModGO.activeSelf )
			{
				LobbyInventory.MP5ModShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.MP5ModShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.UZIModGO.activeSelf )
			{
				LobbyInventory.UZIModShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.UZIModShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.PistolGO.activeSelf )
			{
				LobbyInventory.BerettaShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.BerettaShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.PistolGlokGO.activeSelf )
			{
				LobbyInventory.GlokShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.GlokShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.PistolDEGO.activeSelf )
			{
				LobbyInventory.DesertEagleShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.DesertEagleShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.SniperGO.activeSelf )
			{
				LobbyInventory.SniperShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.SniperShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.ShotgunGO.activeSelf )
			{
				LobbyInventory.ShotgunShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.ShotgunShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.ShotgunCydeviaGO.activeSelf )
			{
				LobbyInventory.ShotgunCydeviaShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.ShotgunCydeviaShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.Bazooka.activeSelf )
			{
				LobbyInventory.BazookaShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.BazookaShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.AKSUGO.activeSelf )
			{
				LobbyInventory.AKSUShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.AKSUShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
			
			if ( PlayerAnimation.Instance.SWDGO.activeSelf )
			{
				LobbyInventory.SWDShop.Ammo = PlayerControl.Instance.Ammo;
				LobbyInventory.SWDShop.TotalAmmo = PlayerControl.Instance.TotalAmmo;
				return;
			}
		}
	}
}
