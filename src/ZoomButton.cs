/*
 * Switches the player's view between normal, a weapon zoom and a sniper scope overlay, keeping the
 * current state in ZoomOn. ZoomONOff is the toggle. ZoomIn and ZoomOut set PlayerControl's
 * fovEffect and PlayerAnimation's zoom. SetSniperCross and ClearSniperCross also show or hide the
 * scope overlay, halve or restore look sensitivity, and hide or show the sniper model's child
 * objects.
 */
using UnityEngine;

public class ZoomButton : MonoBehaviour 
{
	public static ZoomButton Instance { get; private set; }	

	/// <summary>
	/// True after ZoomIn or SetSniperCross. False after ZoomOut, or after a ClearSniperCross that
	/// acted. ZoomONOff branches on it.
	/// </summary>
	public bool ZoomOn;

	public Vector3 ZoomPositionM4Mod;
	public Vector3 ZoomPositionMP5Mod;
	public Vector3 ZoomPositionAK47Mod;
	
	void Awake()
	{
		Instance = this;
	}

	public void CheckSniperOrZoom()
	{
		if ( ZoomOn ) 
		{

		}
	}

	/// <summary>
	/// Leaving a zoom mirrors how it was entered: sniper and SWD clear the scope, and other weapons
	/// zoom out.
	/// </summary>
	public void ZoomONOff () 
	{
		if ( ZoomOn ) 
		{			
			if (PlayerAnimation.Instance.SniperGO.activeSelf || PlayerAnimation.Instance.SWDGO.activeSelf) 
				ClearSniperCross();
			else
				ZoomOut();
		}
		else
		{
			if ( PlayerAnimation.Instance.SniperGO.activeSelf || PlayerAnimation.Instance.SWDGO.activeSelf )
				SetSniperCross();
			else
				if ( PlayerAnimation.Instance.M14ModGO.activeSelf ) 
				{					
					// The three modified weapons move to an inspector-set position while zoomed,
					// and their current local position is kept in OldZoomPosition. M14ModGO uses
					// ZoomPositionM4Mod.
					PlayerControl.Instance.ZoomingObject = PlayerAnimation.Instance.M14ModGO.gameObject;
					PlayerControl.Instance.ZoomPosition = ZoomPositionM4Mod;
					PlayerControl.Instance.OldZoomPosition = PlayerAnimation.Instance.M14ModGO.transform.localPosition;
					ZoomIn();
				}
				else
					if ( PlayerAnimation.Instance.MP5ModGO.activeSelf ) 
					{						
							PlayerControl.Instance.ZoomingObject = PlayerAnimation.Instance.MP5ModGO.gameObject;
							PlayerControl.Instance.ZoomPosition = ZoomPositionMP5Mod;
							PlayerControl.Instance.OldZoomPosition = PlayerAnimation.Instance.MP5ModGO.transform.localPosition;
							ZoomIn();
					}
					else
						if ( PlayerAnimation.Instance.RifleModGO.activeSelf ) 
						{
							PlayerControl.Instance.ZoomingObject = PlayerAnimation.Instance.RifleModGO.gameObject;
							PlayerControl.Instance.ZoomPosition = ZoomPositionAK47Mod;
							PlayerControl.Instance.OldZoomPosition = PlayerAnimation.Instance.RifleModGO.transform.localPosition;
							ZoomIn();
						}
						else
							ZoomIn();
		}		
	}

	public void ZoomIn()
	{		
		if ( PlayerControl.Instance && PlayerControl.Instance.WeapoonCamera )	
		{
			PlayerControl.Instance.fovEffect = 2;
		}

		if ( PlayerAnimation.Instance )	
		{
			PlayerAnimation.Instance.ZoomIn();
		}

		ZoomOn = true;
	}

	public void ZoomOut()
	{		
		if ( PlayerControl.Instance && PlayerControl.Instance.WeapoonCamera )	
		{
			PlayerControl.Instance.fovEffect = 0;
		}

		if ( PlayerAnimation.Instance )	
		{
			PlayerAnimation.Instance.ZoomOut();
		}
		
		ZoomOn = false;
	}

	public void ClearSniperCross()
	{	
		// Does nothing unless the sniper or SWD is shown, so ReloadButton can call it for any
		// weapon.
		if (PlayerAnimation.Instance.SniperGO.activeSelf || PlayerAnimation.Instance.SWDGO.activeSelf) 
		{
			ZoomOn = false;

			if ( GameUI.Instance )	GameUI.Instance.SniperCrossGO.SetActive( false );
			if ( PlayerControl.Instance && PlayerControl.Instance.WeapoonCamera )	
			{				
				PlayerControl.Instance.fovEffect = 0;
			}

			if ( PlayerAnimation.Instance )	
			{
				PlayerAnimation.Instance.ZoomOut();
			}

			// Restores full look sensitivity, undoing the halving in SetSniperCross.
			if ( vp_FPInputMobile.Instance ) 	vp_FPInputMobile.Instance.MouseLookSensitivity.x = Options.MouseSensevity;
			if ( vp_FPInputMobile.Instance ) 	vp_FPInputMobile.Instance.MouseLookSensitivity.y = Options.MouseSensevity;			

			if ( PlayerAnimation.Instance && PlayerAnimation.Instance.SniperGO.activeSelf)
			{
				// Shows again the children that SetSniperCross hid. SniperGO needs at least three
				// children and SWDGO at least two.
				PlayerAnimation.Instance.SniperGO.transform.GetChild(0).gameObject.SetActive( true );
				PlayerAnimation.Instance.SniperGO.transform.GetChild(1).gameObject.SetActive( true );
				PlayerAnimation.Instance.SniperGO.transform.GetChild(2).gameObject.SetActive( true );
			}

			if ( PlayerAnimation.Instance && PlayerAnimation.Instance.SWDGO.activeSelf)
			{
				PlayerAnimation.Instance.SWDGO.transform.GetChild(0).gameObject.SetActive( true );
				PlayerAnimation.Instance.SWDGO.transform.GetChild(1).gameObject.SetActive( true );
			}
		}
	
	}

	public void SetSniperCross()
	{
		ZoomOn = true;

		if ( GameUI.Instance )	GameUI.Instance.SniperCrossGO.SetActive( true );
		if ( PlayerControl.Instance && PlayerControl.Instance.WeapoonCamera )	
		{	
			
			PlayerControl.Instance.fovEffect = 3;
		}

		// Look sensitivity is halved while scoped; a setting of 4 becomes 2.
		if ( vp_FPInputMobile.Instance ) 	vp_FPInputMobile.Instance.MouseLookSensitivity.x = Options.MouseSensevity / 2;
		if ( vp_FPInputMobile.Instance ) 	vp_FPInputMobile.Instance.MouseLookSensitivity.y = Options.MouseSensevity / 2;		
		
		if ( PlayerAnimation.Instance && PlayerAnimation.Instance.SniperGO.activeSelf)
		{
			PlayerAnimation.Instance.SniperGO.transform.GetChild(0).gameObject.SetActive( false );
			PlayerAnimation.Instance.SniperGO.transform.GetChild(1).gameObject.SetActive( false );
			PlayerAnimation.Instance.SniperGO.transform.GetChild(2).gameObject.SetActive( false );
		}

		if ( PlayerAnimation.Instance && PlayerAnimation.Instance.SWDGO.activeSelf)
		{
			PlayerAnimation.Instance.SWDGO.transform.GetChild(0).gameObject.SetActive( false );
			PlayerAnimation.Instance.SWDGO.transform.GetChild(1).gameObject.SetActive( false );
		}
	}

	public void HideZoomButton()
	{
		// Scaling to zero hides the button while the object stays active, so Instance and its
		// methods remain usable.
		transform.localScale = Vector3.zero;
	}

	public void ShowZoomButton()
	{
		transform.localScale = Vector3.one;
	}
}
