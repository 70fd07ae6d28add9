/*
 * Sends a 1000-point "Suicided" damage message through PhotonServer when something collides with
 * this object, naming the local player for Player-tagged colliders and the colliding object itself
 * for anything with a Unit component.
 */
using UnityEngine;

public class DamageBox : MonoBehaviour {
// Use this for initialization
    void Start () {
	}

    void OnCollisionEnter(Collision other)
    {
        if (other != null && other.gameObject.tag == "Player")
        {
            StartDamage();

            // Returning here keeps a Player-tagged object that also has a Unit from being reported
            // twice.
            return;
        }
        if (other.gameObject.GetComponent<Unit>())
        {
            PhotonServer.Instance.SendDamageToEnemy(other.gameObject.name, other.gameObject.name, 1000, "Suicided", false);
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (other != null && other.gameObject.tag == "Player")
        {
            EndDamage();
        }
    }

    public void StartDamage()
    {
        PhotonServer.Instance.SendDamageToEnemy(PhotonNetwork.player.ID.ToString(), GameInfo.PlayerName, 1000, "Suicided", false);
    }

    public void EndDamage()
    {
        CancelInvoke("StartDamage");
    }
}
